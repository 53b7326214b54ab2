/*
 * Plain data types for inspection points, defect types, report rows, results and merge settings,
 * plus extension methods that turn stored configuration rows into typed values. Most classes are
 * property bags with no logic. The exceptions are the point comparer, which treats points with the
 * same X and Y as one; NgTypeInfo, which keeps a parsed integer copy of its UI index; and
 * HeDangData, which raises PropertyChanged so a bound view can refresh. AlgoParamKey names
 * algorithm parameters, and its GetValue and GetStringValue methods find a row by ParamName and
 * convert its text by ParamType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Brivono.Client.SDK;
using Brivono.Dalvarix.DataService;

namespace Brivono.Dalvarix.Model
{
    public class TitleHengZong
    {
        public string Title { get; set; }
        public int ZongNum { get; set; }
        public int HengNum { get; set; }
    }

    public class RegionCount
    {
        public int Region { get; set; }
        public int Count { get; set; }
    }

    public class BigImageInfo
    {
        public int BigImageIdx { get; set; }

        public List<SinglePoint> Singles { get; set; }

        /// <summary>
        /// Starting with an empty list lets callers add points right away without a null check.
        /// </summary>
        public BigImageInfo()
        {
            Singles = new List<SinglePoint>();
        }
    }

    public class SinglePoint
    {
        public string NgType { get; set; }
        public string NgName { get; set; }
        public string IsUseAiAdgust { get; set; }
        public int Y { get; set; }

        public int X { get; set; }


        public int BigImgX { get; set; }


        public int BigImgY { get; set; }

        public int BigImgIndex { get; set; }

        public string Brush { get; set; }


        public int PixelX { get; set; }
        public int PixelY { get; set; }

        public int Region { get; set; }
    }

    /// <summary>
    /// Equality looks only at X and Y; NgType, Region, big-image coordinates and the other fields
    /// are ignored, so Distinct with this comparer keeps the first point at each X, Y.
    /// </summary>
    public class SinglePointComparer : IEqualityComparer<SinglePoint>
    {
        public bool Equals(SinglePoint x, SinglePoint y)
        {
            return x.X == y.X && x.Y == y.Y;
        }

        public int GetHashCode(SinglePoint obj)
        {
            // XOR of the two coordinates: (3,5) and (5,3) both hash to 6, but Equals still tells
            // them apart; every point whose X equals its Y hashes to 0.
            return obj.X.GetHashCode() ^ obj.Y.GetHashCode();
        }
    }

    public class ResultRoate1
    {
        public float Rotate { get; set; }
    }

    public class ResultRoate
    {
        #region Public Properties

        public int Type { get; set; }
        public string Title { get; set; }

        public string Index { get; set; }

        public string ShareIndex { get; set; }
        public float Rotate { get; set; }

        public string Csv_output { get; set; }

        public int NeedWaring { get; set; }

        #endregion Public Properties
    }

    public class ResultCsv
    {
        #region Public Properties

        public int Index { get; set; }
        public string Title { get; set; }
        public string CsvPath { get; set; }
        public string DcdPath { get; set; }
        public bool SendCsvDone { get; set; }
        public bool MergeDone { get; set; }

        public bool IsManual { get; set; }

        #endregion Public Properties
    }

    public class NgTypeInfo
    {
        #region Public Properties

        public string Name { get; set; }

        public string UIIndex
        {
            get { return _uiindex; }
            set
            {
                _uiindex = value;
                // TryParse writes the field even on failure, so a non-numeric or null index sets
                // selectIndex to 0, while "3" gives 3. The setter updates both values together,
                // but selectIndex is a public field and can also be changed on its own.
                int.TryParse(_uiindex, out selectIndex);
            }
        }

        public string SolidColorBrush { get; set; }

        public string Color { get; set; }

        public string BaobiaoNum { get; set; }

        public int NumLimit { get; set; }

        public bool IsCheck { get; set; }

        public bool IsAiCheck { get; set; }

        public string GroupNum { get; set; }

        public bool IsCutCheck { get; set; }
        public int selectIndex;

        private string _uiindex;

        #endregion Public Properties
    }

    public class ReportData
    {
        #region Private Fields

        private string name;
        /// <summary>
        /// Initialized here, so Lists is non-null until a caller assigns something else through the
        /// setter.
        /// </summary>
        private List<int> lists = new List<int>();

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// 裂缺类型
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 各个象限缺陷数量
        /// </summary>
        public List<int> Lists
        {
            get { return lists; }
            set { lists = value; }
        }

        #endregion Public Properties
    }

    /// <summary>
    /// Each property except PriorityNo stores its value and then raises PropertyChanged with its
    /// own name.
    /// </summary>
    public class HeDangData : INotifyPropertyChanged
    {
        #region Private Fields

        private bool _isuse;
        private string _showname;
        private string _filepath;
        private int _xno;
        private int _yno;
        private int _binno;
        private int _startno;
        private int _rotatetype;
        private bool _xreserve;
        private bool _yreserve;
        private Guid _mergeFileUID;

        #endregion Private Fields

        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events

        #region Public Properties

        public bool IsUse
        {
            get { return _isuse; }
            set
            {
                _isuse = value;
                // This is raised on every set, even when the new value equals the old one.
                NotifyPropertyChanged("IsUse");
            }
        }

        public string ShowName
        {
            get { return _showname; }
            set
            {
                _showname = value;
                NotifyPropertyChanged("ShowName");
            }
        }

        public string FilePath
        {
            get { return _filepath; }
            set
            {
                _filepath = value;
                NotifyPropertyChanged("FilePath");
            }
        }

        public int XNo
        {
            get { return _xno; }
            set
            {
                _xno = value;
                NotifyPropertyChanged("XNo");
            }
        }

        public int YNo
        {
            get { return _yno; }
            set
            {
                _yno = value;
                NotifyPropertyChanged("YNo");
            }
        }

        public int BinNo
        {
            get { return _binno; }
            set
            {
                _binno = value;
                NotifyPropertyChanged("BinNo");
            }
        }

        public int StartNo
        {
            get { return _startno; }
            set
            {
                _startno = value;
                NotifyPropertyChanged("StartNo");
            }
        }

        public int RotateType
        {
            get { return _rotatetype; }
            set
            {
                _rotatetype = value;
                NotifyPropertyChanged("RotateType");
            }
        }

        public bool XReserve
        {
            get { return _xreserve; }
            set
            {
                _xreserve = value;
                NotifyPropertyChanged("XReserve");
            }
        }

        public bool YReserve
        {
            get { return _yreserve; }
            set
            {
                _yreserve = value;
                NotifyPropertyChanged("YReserve");
            }
        }

        /// <summary>
        /// Unlike the other properties, PriorityNo raises no PropertyChanged, so a bound view will
        /// not see changes to it.
        /// </summary>
        public int PriorityNo { get; set; }

        public Guid MergeFileUID
        {
            get { return _mergeFileUID; }
            set
            {
                _mergeFileUID = value;
                NotifyPropertyChanged("MergeFileUID");
            }
        }

        #endregion Public Properties

        #region Private Methods

        private void NotifyPropertyChanged(string name)
        {
            // With no subscriber the event is null, and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion Private Methods
    }

    /// <summary>
    /// Marks the type for runtime serializers that require this attribute; its two private fields
    /// are what gets stored.
    /// </summary>
    [Serializable]
    public class RuleData
    {
        #region Private Fields

        private int no;
        private string showname;

        #endregion Private Fields

        #region Public Properties

        public int No
        {
            get { return no; }
            set { no = value; }
        }

        public string ShowName
        {
            get { return showname; }
            set { showname = value; }
        }

        #endregion Public Properties
    }

    public class FinalResult
    {
        #region Private Fields

        private int no;

        // 合档后，每个csv对应的合档文件大图，每个小图对应的异常类型
        private Dictionary<Point, string> _mergingRes;

        private string showname;
        private bool _isSuccess;

        #endregion Private Fields

        #region Public Properties

        public int No
        {
            get { return no; }
            set { no = value; }
        }

        /// <summary>
        /// There is no default: MergingRes stays null until assigned, and its keys are
        /// System.Drawing.Point values compared by X and Y.
        /// </summary>
        public Dictionary<Point, string> MergingRes
        {
            get { return _mergingRes; }
            set { _mergingRes = value; }
        }

        public string ShowName
        {
            get { return showname; }
            set { showname = value; }
        }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }

        #endregion Public Properties
    }

    /// <summary>
    /// Constant parameter names as stored in ParamName; the extension methods below look rows up by
    /// such names.
    /// </summary>
    public static class AlgoParamKey
    {
        public const string ok_save_ratio = "ok_save_ratio";
        public const string led_type = "led_type";
        public const string ok_need_save = "ok_need_save";
        public const string ng_need_save = "ng_need_save";
        public const string save_path = "save_path";
        public const string save_csv_path = "save_csv_path";
        public const string have_diance = "have_diance";
        public const string width_threshold_sb = "width_threshold_sb";
        public const string height_threshold_sb = "height_threshold_sb";
        public const string img_size = "img_size";
        public const string img_crop_size_w = "img_crop_size_w";
        public const string img_crop_size_h = "img_crop_size_h";
        public const string dist_two_leds_w = "dist_two_leds_w";
        public const string dist_two_leds_h = "dist_two_leds_h";
        public const string margin_led_w = "margin_led_w";
        public const string margin_led_h = "margin_led_h";
        public const string overlap_w = "overlap_w";
        public const string overlap_h = "overlap_h";
        public const string min_area = "min_area";
        public const string mark_index = "mark_index";
        public const string x_reverse = "x_reverse";
        public const string y_reverse = "y_reverse";
        public const string rotate_angle = "rotate_angle";

        public static object GetValue(this IEnumerable<Dalvarix.DataService.Entities.Configuration> configurations, string name)
        {
            // The match is exact and case-sensitive, and when names are duplicated the first row
            // in enumeration order wins.
            var configuration = configurations.FirstOrDefault(i => i.ParamName == name);
            // A missing name yields null rather than a default, which lets callers tell an absent
            // row from zero.
            if (configuration == null) return null;

            return configuration.GetValue();
        }

        public static object GetValue(this Dalvarix.DataService.Entities.Configuration configuration)
        {
            // ParamType is matched case-sensitively against four names; any other type, including
            // null, returns the raw ParamValue string.
            switch (configuration.ParamType)
            {
                case "int":
                    // Unparseable text falls back to a default: "12" gives a boxed 12, and "abc"
                    // gives 0.
                    return int.TryParse(configuration.ParamValue, out var intResult) ? intResult : 0;

                case "double":
                    return double.TryParse(configuration.ParamValue, out var doubleResult) ? doubleResult : 0d;

                case "bool":
                    // bool.TryParse accepts "true" or "False" in any letter case but not "1";
                    // anything else gives false.
                    return bool.TryParse(configuration.ParamValue, out var boolResult) ? boolResult : false;

                case "int_array":
                    // The value is parsed as JSON through ToJsonEntity; for example, "[1,2,3]"
                    // gives a list of three ints.
                    return configuration.ParamValue.ToJsonEntity<List<int>>();
            }

            return configuration.ParamValue;
        }

        public static string GetStringValue(this IEnumerable<Dalvarix.DataService.Entities.Configuration> configurations, string name)
        {
            var configuration = configurations.FirstOrDefault(i => i.ParamName == name);
            // Unlike GetValue, a missing name gives an empty string, never null.
            if (configuration == null) return string.Empty;

            return configuration.GetStringValue();
        }

        public static string GetStringValue(this Dalvarix.DataService.Entities.Configuration configuration)
        {
            // A null row and a null ParamValue both come back as an empty string.
            return configuration?.ParamValue ?? string.Empty;
        }
    }
}
