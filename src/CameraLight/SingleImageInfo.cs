namespace Brivono.Dalvarix.Model.CameraLight
{
    /// <summary>
    /// One captured image with its title and index, as raw bytes ready for saving or display.
    /// </summary>
    public class SingleImageInfo
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 标题序号
        /// </summary>
        public string ImageIndex { get; set; }

        /// <summary>
        /// 图片数据
        /// </summary>
        public byte[] BmpDatas { get; set; }   
    }
}
