/*
 * Three choices for single yield data: delete it, don't throw the file, or throw it without
 * deleting.
 */
using System.ComponentModel;

namespace Brivono.Dalvarix.Model.Enums
{
    public enum HandleSingleYieldDataMethod
    {
        [Description("删除处理")]
        Delete,

        [Description("不抛档")]
        NotToThrowFile,

        [Description("不删除抛档")]
        ThrowFileWithoutDelete
    }
}
