/*
 * Defines the XML configuration model for bin assignment and mark points. BinType carries an AOI
 * NG bin number, a maximum bin value, a Bins list of BinItem entries and a FixBins list of
 * FixBinItem entries. BinItem maps an integer bin to an NG type and a new bin value, while
 * FixBinItem holds Bin and NewBin as strings plus an IsNg flag. MarkPoints separately holds a
 * minimum count and a list of X/Y MarkPoint coordinates. Every class implements
 * INotifyPropertyChanged so UI bindings can follow edits.
 */
using Brivono.Dalvarix.Model.Config;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Brivono.Dalvarix.Model.Config
{
    /// <summary>
    /// TypeName sets the element name used for each entry inside an XmlArray, so list items appear
    /// as BinType, BinItem, FixBinItem or MarkPoint tags.
    /// </summary>
    [XmlType(TypeName = "BinType")]
    public class BinType : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Creates an empty Bins list so callers can add entries at once.
        /// </summary>
        public BinType()
        {
            Bins = new ObservableCollection<BinItem>();
        }

        private int _aoiNgBin;
        /// <summary>
        /// ElementName fixes the XML tag, so renaming the property keeps saved files readable.
        /// </summary>
        [XmlElement(ElementName = "AOINGBin")]
        public int AOINGBin
        {
            get => _aoiNgBin;
            set
            {
                _aoiNgBin = value;
                NotifyPropertyChanged("AOINGBin");
            }
        }

        private int _maxBinValue;
        [XmlElement(ElementName = "MaxBinValue")]
        public int MaxBinValue
        {
            get => _maxBinValue;
            set
            {
                _maxBinValue = value;
                NotifyPropertyChanged("MaxBinValue");
            }
        }

        /// <summary>
        /// Null until the constructor assigns it; replacing the whole list raises Bins, but item
        /// changes are reported only by the collection itself.
        /// </summary>
        private ObservableCollection<BinItem> _bins;
        [XmlArray("Bins")]
        public ObservableCollection<BinItem> Bins
        {
            get => _bins;
            set
            {
                _bins = value;
                NotifyPropertyChanged("Bins");
            }
        }

        /// <summary>
        /// Created at field initialization instead of in the constructor, giving the same empty
        /// start as Bins; the XML tag is FixBins, not the property name.
        /// </summary>
        private ObservableCollection<FixBinItem> fixBinItems = new ObservableCollection<FixBinItem>();
        [XmlArray("FixBins")]
        public ObservableCollection<FixBinItem> FixBinItems
        {
            get => fixBinItems;
            set
            {
                fixBinItems = value;
                NotifyPropertyChanged("FixBinItems");
            }
        }
    }

    [XmlType(TypeName = "FixBinItem")]
    public class FixBinItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Bin and NewBin are text here, whereas BinItem stores its values as int, so comparing the
        /// two needs a conversion.
        /// </summary>
        private string _bin;
        [XmlAttribute]
        public string Bin
        {
            get => _bin;
            set
            {
                _bin = value;
                NotifyPropertyChanged("Bin");
            }
        }

        /// <summary>
        /// Written as the attribute text true or false; a missing attribute leaves it false.
        /// </summary>
        private bool isNg;
        [XmlAttribute]
        public bool IsNg
        {
            get => isNg;
            set
            {
                isNg = value;
                NotifyPropertyChanged("IsNg");
            }
        }

        private string _newbin;
        [XmlAttribute]
        public string NewBin
        {
            get => _newbin;
            set
            {
                _newbin = value;
                NotifyPropertyChanged("NewBin");
            }
        }


    }

    [XmlType(TypeName = "BinItem")]
    public class BinItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// The three integers appear as attributes on one BinItem element; an attribute that is not
        /// a valid integer makes deserialization throw.
        /// </summary>
        private int _binValue;
        [XmlAttribute]
        public int BinValue
        {
            get => _binValue;
            set
            {
                _binValue = value;
                NotifyPropertyChanged("BinValue");
            }
        }

        private int _ngType;
        [XmlAttribute]
        public int NGtype
        {
            get => _ngType;
            set
            {
                _ngType = value;
                NotifyPropertyChanged("NGtype");
            }
        }

        private int _newBinValue;
        [XmlAttribute]
        public int NewBinValue
        {
            get => _newBinValue;
            set
            {
                _newBinValue = value;
                NotifyPropertyChanged("NewBinValue");
            }
        }
    }

    [XmlType(TypeName = "MarkPoints")]
    public class MarkPoints : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Starts with an empty Points list, so a new instance serializes an empty Points element
        /// rather than omitting it.
        /// </summary>
        public MarkPoints()
        {
            Points = new ObservableCollection<MarkPoint>();
        }

        private int _minCount;
        [XmlElement(ElementName = "MinCount")]
        public int MinCount { get => _minCount; set { _minCount = value; } }

        private ObservableCollection<MarkPoint> _points;
        [XmlArray("Points")]
        public ObservableCollection<MarkPoint> Points
        {
            get => _points;
            set
            {
                _points = value;
                NotifyPropertyChanged("Points");
            }
        }
    }

    [XmlType(TypeName = "MarkPoint")]
    public class MarkPoint : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        private int _x;
        /// <summary>
        /// X and Y are whole-number attributes on each MarkPoint element inside Points.
        /// </summary>
        [XmlAttribute]
        public int X
        {
            get => _x;
            set { _x = value; NotifyPropertyChanged("X"); }
        }

        private int _y;
        [XmlAttribute]
        public int Y
        {
            get => _y;
            set { _y = value; NotifyPropertyChanged("Y"); }
        }
    }
}
