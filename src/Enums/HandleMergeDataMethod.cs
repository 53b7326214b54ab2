/*
 * Two choices for merge data: fix it, or leave it unhandled.
 */
using System.ComponentModel;

namespace Brivono.Dalvarix.Model.Enums
{
    public enum HandleMergeDataMethod
    {
        [Description("修复处理")]
        Fix,

        [Description("不作处理")]
        NotToHandle
    }
}
