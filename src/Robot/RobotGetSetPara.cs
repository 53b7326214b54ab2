/*
 * Holds one arm's per-station transfer settings as integer properties that raise PropertyChanged
 * on every assignment. Bound views therefore refresh when RobotOperations.GetPara fills the
 * object, and SetPara sends the edited values back to the robot.
 */
using System;
using System.ComponentModel;

namespace Brivono.Dalvarix.Model.Robot
{
    public class RobotGetSetPara : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checking for null first avoids invoking an event with no subscribers; the names passed
        /// in must match the property names exactly, or bound views will not update.
        /// </summary>
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        private int _rwPosition;
        public int RWPosition
        {
            get
            {
                return _rwPosition;
            }

            set
            {
                // The event fires even when the new value equals the old one.
                _rwPosition = value;
                NotifyPropertyChanged("RWPosition");
            }
        }

        private int _zPosition;
        public int ZPosition
        {
            get
            {
                return _zPosition;
            }

            set
            {
                _zPosition = value;
                NotifyPropertyChanged("ZPosition");
            }
        }

        private int _tPosition;
        public int TPosition
        {
            get
            {
                return _tPosition;
            }

            set
            {
                _tPosition = value;
                NotifyPropertyChanged("TPosition");
            }
        }

        private int _proCount;
        public int ProCount
        {
            get
            {
                return _proCount;
            }

            set
            {
                _proCount = value;
                NotifyPropertyChanged("ProCount");
            }
        }

        private int   _pJianJu;
        public int PJianJu
        {
            get
            {
                return _pJianJu;
            }

            set
            {
                _pJianJu = value;
                NotifyPropertyChanged("PJianJu");
            }
        }

        /// <summary>
        /// SetPara sends this one value with both SOFAddr and SSTAddr.
        /// </summary>
        private int _upDownOffest;
        public int UpDownOffest
        {
            get
            {
                return _upDownOffest;
            }

            set
            {
                _upDownOffest = value;
                NotifyPropertyChanged("UpDownOffest");
            }
        }

        /// <summary>
        /// Read from REXT 1 and written with SEXT 1, neither of which takes a station, so every
        /// station and arm share this value.
        /// </summary>
        private int _frontBackOffest;
        public int FrontBackOffest
        {
            get
            {
                return _frontBackOffest;
            }

            set
            {
                _frontBackOffest = value;
                NotifyPropertyChanged("FrontBackOffest");
            }
        }
    }
}
