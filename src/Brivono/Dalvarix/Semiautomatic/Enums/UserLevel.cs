/*
 * Lists three user levels (operator, engineer and administrator), each with a Chinese Description
 * label and default values 0, 1 and 2.
 */
using System.ComponentModel;

namespace Brivono.Dalvarix.Semiautomatic.Enums
{
    public enum UserLevel
    {
        [Description("作业员")]
        Operator,

        [Description("工程师")]
        Engineer,

        [Description("管理员")]
        Administrator
    }
}
