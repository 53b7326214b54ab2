/*
 * Flags enum of file merge outcomes: six failure bits for reading files, converting bin values and
 * merging, plus Finish. The values are distinct powers of two, so they combine with bitwise OR.
 */
using System;
using System.ComponentModel;

namespace Brivono.Dalvarix.Model.Enums
{
    /// <summary>
    /// No member equals zero, so a state with no bits set has no name. For example, ReadOutsideFile
    /// | ConvertBinValue is 0x003.
    /// </summary>
    [Flags]
    public enum FileMergeState
    {
        [Description("读取外档文件异常!")]
        ReadOutsideFile = 0x001,

        [Description("转化bin值异常!")]
        ConvertBinValue = 0x002,

        [Description("根据算法合并外档异常!")]
        MergeOutsideFileByAlgorithm = 0x004,

        [Description("读取拼接文件异常!")]
        ReadStitchedFile = 0x008,


        [Description("根据算法合并拼接档异常!")]
        MergeStitchedFileByAlgorithm = 0x010,

        [Description("手动校准后合档异常!")]
        ManualMerge = 0x020,

        [Description("已合档")]
        Finish = 0x040
    }
}
