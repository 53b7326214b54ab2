/*
 * Three choices for entity yield data: throw a normal file, throw an NG file, or don't throw.
 */
using System.ComponentModel;

namespace Brivono.Dalvarix.Model.Enums
{
    public enum HandleEntityYieldDataMethod
    {
        [Description("正常抛档")]
        ThrowNormalFile,

        [Description("异常抛档")]
        ThrowNGFile,

        [Description("不抛档")]
        NotToThrow
    }
}
