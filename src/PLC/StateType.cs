namespace Brivono.Dalvarix.Model.PLC
{
    /// <summary>
    /// The explicit values fix each state's number, so reordering members does not change them.
    /// </summary>
    public enum StateType
    {
        /// <summary>
        /// 急停状态
        /// </summary>
        iEmergencyStop = 0,

        /// <summary>
        /// 复位状态
        /// </summary>
        iReturnZero = 1,

        iAutoRunning = 2,

        iImageSysChecking = 3
    }
}
