/*
 * Plain result structs returned by data export and sorting operations. Each one pairs an IsSuccess
 * flag and an ErrorID code with a message, and some add the produced lines or values. Because
 * these are structs, a default instance has IsSuccess false, ErrorID 0 and null list and
 * dictionary fields, so callers must assign those fields before use. MyData pairs a bin value with
 * a message, and ShiftType names two shifts.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.ComponentModel;
namespace Brivono.Dalvarix.Model
{
    /// <summary>
    /// 批量入数据的一些方法
    /// </summary>

    public struct ResultsOutcsv
    {
        public bool IsSuccess;//操作是否成功
        public int ErrorID;//ID位，如果成功，ID都为0，ID为-1：位置未知错误 ；ID为1:找不到文件；如果失败，ID从4开始,4:找不到文件夹，5：表头和数据库字段类型不匹配
        public string ErrorMessage;//操作描述
        public List<string> DataSft;//输出的判定字符
        public bool AddCol;

    };
    public struct ResultsOutArr
    {
        public bool IsSuccess;//操作是否成功
        public int ErrorID;//ID位，如果成功，ID都为0，ID为-1：位置未知错误 ；如果失败，ID从4开始,4:找不到文件夹
        public string ErrorMessage;//操作描述
    }
    /// <summary>
    /// DC数据的输出结构体
    /// </summary>
    public struct ResultsManual
    {
        public bool IsSuccess;//操作是否成功
        public int ErrorID;//ID位，如果成功，ID都为0，ID为-1：sft与dc行列不符，无法增加坐标；ID从1开始表示找不增加坐标列的标志位
        public string ErrorMessage;//操作描述
        public List<string> DataSft;//输出的判定字符
        public Dictionary<Point, string> DataDc;
    };
    /// <summary>
    /// SortDataListNoDC输出的结构体
    /// </summary>
    public struct ResultsNodc
    {
        public bool IsSuccess;//操作是否成功
        public int ErrorID;//ID位，如果成功，都为0，
        public string ErrorMessage;//操作描述
        public List<string> DataSft;//输出的判定字符拼接
        public int Rowstart;
        public List<string> DataDc;
    };
    public struct MyData
    {
        public string BinValue;
        public string Message;
    }
    /// <summary>
    /// The Description attributes carry the display text. The explicit values 0 and 1 let stored
    /// integers cast back to the enum.
    /// </summary>
    public enum ShiftType
    {
        [Description("白班")]
        A = 0,
        [Description("晚班")]
        B = 1,
    }
}
