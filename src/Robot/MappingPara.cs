/*
 * Holds mapping parameters as int properties that raise PropertyChanged whenever they are set, so
 * listeners can react to edits. Each property reads and writes its own private field. Only ProSize
 * has a non-zero starting value, 4, and the rest start at 0. No value is range-checked, so
 * MinThickness can be set above MaxThickness and nothing rejects it.
 */
using System.ComponentModel;

namespace Brivono.Dalvarix.Model.Robot
{
    public class MappingPara : INotifyPropertyChanged 
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private int _proSize = 4;
        private int _rwPosition;
        private int _zPosition;
        private int _tPosition;
        private int _maxThickness;
        private int _minThickness;
        private int _maxXieDu;
        /// <summary>
        /// 与芯片的距离
        /// </summary>
        private int _minDistance;
        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached. Listeners match on
        /// the name string, so it must stay equal to the property name if the property is renamed.
        /// </summary>
        private void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        /// <summary>
        /// 晶舟容纳数量
        /// </summary>
        public int ProSize
        {
            get { return _proSize; }
            // Nothing compares the old and new values, so an event is always raised. For example,
            // setting ProSize to 4 on a new instance still notifies, even though it already held
            // 4.
            set
            {
                _proSize = value; NotifyPropertyChanged("ProSize");
            }
        }


        /// <summary>
        /// 机械手位置
        /// </summary>
        public int RWPosition
        {
            get { return _rwPosition; }
            set { _rwPosition = value; NotifyPropertyChanged("RWPosition"); }
        }

        /// <summary>
        /// 机械手的Z高度
        /// </summary>
        public int ZPosition
        {
            get { return _zPosition; }
            set { _zPosition = value; NotifyPropertyChanged("ZPosition"); }
        }


        /// <summary>
        /// 机械手R角度
        /// </summary>
        public int TPosition
        {
            get { return _tPosition; }
            set { _tPosition = value; NotifyPropertyChanged("TPosition"); }
        }


        /// <summary>
        /// 芯片厚度最大值
        /// </summary>
        public int MaxThickness
        {
            get { return _maxThickness; }
            set { _maxThickness = value; NotifyPropertyChanged("MaxThickness"); }
        }


        /// <summary>
        /// 芯片厚度最小值
        /// </summary>
        public int MinThickness
        {

            get { return _minThickness; }
            set { _minThickness = value; NotifyPropertyChanged("MinThickness"); }
        }



        /// <summary>
        /// 最大斜边
        /// </summary>
        public int MaxXieDu
        {
            get { return _maxXieDu; }
            set { _maxXieDu = value; NotifyPropertyChanged("MaxXieDu"); }
        }



        /// <summary>
        /// 与芯片之间的间距
        /// </summary>
        public int MinDistance
        {
            get { return _minDistance; }
            set { _minDistance = value; NotifyPropertyChanged("MinDistance"); }
        }



    }
}
