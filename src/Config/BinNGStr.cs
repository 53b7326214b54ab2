/*
 * Models an XML list that pairs each bin value with an NG string, both kept as text attributes.
 * BinNGSrings owns an observable collection of BinNGStringItem entries, written under a
 * BinNGStringItems element. Every setter in both classes raises PropertyChanged so bound views
 * refresh.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Brivono.Dalvarix.Model.Config
{
    public class BinNGSrings: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached; the name passed must equal the
        /// property name for bindings to react.
        /// </summary>
        void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        /// <summary>
        /// Initialized here so a new instance starts with an empty list rather than null.
        /// </summary>
        private ObservableCollection<BinNGStringItem> _binNGStringItems=new ObservableCollection<BinNGStringItem>();
        /// <summary>
        /// Replacing the list raises BinNGStringItems, while adding or removing items is reported
        /// only by the collection's own events.
        /// </summary>
        [XmlArray("BinNGStringItems")]
        public ObservableCollection<BinNGStringItem> BinNGStringItems
        {
            get => _binNGStringItems;
            set { _binNGStringItems = value; NotifyPropertyChanged("BinNGStringItems"); }
        }
    }
    public class BinNGStringItem: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;


        void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        private string _binValue;
        /// <summary>
        /// Each value is written as an attribute on its item element, so it must stay plain text.
        /// </summary>
        [XmlAttribute]
        public string BinValue
        {
            get => _binValue;
            set
            {
                _binValue = value;
                NotifyPropertyChanged("BinValue");
            }
        }
        private string _binNGStr;
        [XmlAttribute]
        public string BinNGStr
        {
            get => _binNGStr;
            set
            {
                _binNGStr = value;
                NotifyPropertyChanged("BinNGStr");
            }
        }
    }
}
