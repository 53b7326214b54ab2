/*
 * Three choices for physical data: throw the file, merge it manually, or treat it as NG.
 */
using System.ComponentModel;

namespace Brivono.Dalvarix.Model.Enums
{
    public enum HandlePhysicalDataMethod
    {
        [Description("抛档")]
        ThrowFile,

        [Description("手动合并")]
        ManualMerge,

        [Description("NG处理")]
        RegardedAsNG
    }
}
