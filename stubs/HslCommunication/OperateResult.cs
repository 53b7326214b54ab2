// Stand-in for HslCommunication's result types: success flag, message and content.
namespace HslCommunication
{
    public class OperateResult
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }

        public OperateResult() { }

        public OperateResult(string message)
        {
            Message = message;
        }

        public static OperateResult CreateSuccessResult()
        {
            // Message stays null on success in this stub; HslCommunication fills in a success
            // text.
            return new OperateResult { IsSuccess = true };
        }
    }

    public class OperateResult<T> : OperateResult
    {
        public T Content { get; set; }

        public OperateResult() { }

        public OperateResult(string message) : base(message) { }

        public static OperateResult<T> CreateSuccessResult(T content)
        {
            return new OperateResult<T> { IsSuccess = true, Content = content };
        }
    }
}
