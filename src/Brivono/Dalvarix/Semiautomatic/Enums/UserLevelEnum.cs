using System.ComponentModel;

namespace Brivono.Dalvarix.Semiautomatic.Enums
{
    /// <summary>
    /// The numbers rise with privilege, so comparisons between levels depend on keeping this order.
    /// </summary>
    public enum UserLevelEnum
    {
        /// <summary>
        /// 作业员
        /// </summary>
        [Description("作业员")]
        Operator = 0,

        /// <summary>
        /// 工程师
        /// </summary>
        [Description("工程师")]
        Engineer = 1,

        /// <summary>
        /// 管理员
        /// </summary>
        [Description("管理员")]
        Administrator = 2,

    }
}
