/*
 * Holds machine settings that XmlSerializer reads and writes under a SettingDatas root element,
 * and raises PropertyChanged as values change. Each property wraps one private backing field: the
 * getter returns the field, and the setter stores the value and then calls NotifyPropertyChanged
 * with the property's name. Most properties fix their XML element name with XmlElement, so
 * renaming the property in code leaves saved files readable. The IsOpen, LightChannel and
 * LightGrade groups carry no attribute and are written under their own property names. Fields with
 * initializers supply defaults that stay in place when a loaded file lacks the matching element.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Brivono.Dalvarix.Model
{
    /// <summary>
    /// Serializable affects runtime binary serialization only. XmlSerializer ignores it and uses
    /// the XmlRoot and XmlElement attributes plus the public parameterless constructor.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "SettingDatas")]
    public class SettingDatas : INotifyPropertyChanged
    {
        /// <summary>
        /// The double backing fields start at 0 and keep fractional values, unlike the int fields
        /// further down.
        /// </summary>
        private double _xiShuHeng;
        private double _xiShuZong;
        private double _length;
        private double _width;
        private double _hengSpacing;
        private double _zongSpacing;
        private double _hengDistance;
        private double _zongDistance;
        /// <summary>
        /// The bool fields start false, and a file that lacks one of their elements leaves that
        /// flag false after loading.
        /// </summary>
        private bool _isUseSamllCamera;
        private bool _isUseMapping;
        private bool _box1Statu;
        private bool _box2Statu;
        private bool _box3Statu;
        private bool _box4Statu;
        private bool _zhengkongStatu;
        /// <summary>
        /// Int fields without an initializer start at 0, so these positions, speeds and wait times
        /// read 0 until they are configured or loaded.
        /// </summary>
        private int _smallLocationX;
        private int _smallLocationY;
        private int _locationX;
        private int _locationY;
        private int _robotX;
        private int _robotY;
        private int _takeImageZpos;
        private int _cPosition;
        private int _xY_ManualSpeed;
        private int _xyAutoSpeed;
        private int _yAutoSpeed;
        private int _xAutoSpeed;
        private int _xyArriveSpeed;
        private int _xmsd;
        private int _xjsd;
        private int _xjiansd;
        private int _yjsd;
        private int _yjiansd;
        private int _ymsd;
        private int _z_ManualSpeed;
        private int _z_AutoSpeed;
        private int _rSpeed_SD;
        private int _rAutoSpeed;
        private int _waitTime1;
        private int _waitTime2;
        private int _waitTime3;
        private int _waitTime4;
        private int _lightTime;
        /// <summary>
        /// _zhenkongStatu is a field separate from _zhengkongStatu above, and each backs its own
        /// property and XML element.
        /// </summary>
        private bool _zhenkongStatu;
        private int _xPos;
        private int _yPos;
        private int _zPos;
        private int _cRotation;
        private int _cPos;
        /// <summary>
        /// These two fields back the properties RobotSeed1 and RobotSeed2. Only the property and
        /// attribute spelling reaches the XML, so the field names do not.
        /// </summary>
        private int _robotSpeed1;
        private int _robotSpeed2;
        private int _zimhSize;
        private bool _isUpHave;
        private bool _isDownHave;
        /// <summary>
        /// The four fields from _upRobotForkpos to _robotRpos are doubles, so they keep fractional
        /// values that the int axis fields cannot hold.
        /// </summary>
        private double _upRobotForkpos;
        private double _downRobotForkpos;
        private double _robotZpos;
        private double _robotRpos;
        /// <summary>
        /// The fields are grouped by the suffixes Bei, WaiBei, Dian, Huan and UV, and each suffix
        /// has one IsOpen flag, one LightChannel value and one LightGrade value.
        /// </summary>
        private bool _isOpenBei;
        private bool _isOpenWaiBei;
        private bool _isOpenDian;
        private bool _isOpenHuan;
        private bool _isOpenUV;
        private int _lightChannelBei;
        private int _lightChannelWaiBei;
        private int _lightChannelDian;
        private int _lightChannelHuan;
        private int _lightChannelUV;
        private int _lightGradeBei;
        private int _lightGradeWaiBei;
        private int _lightGradeDian;
        private int _lightGradeHuan;
        private int _lightGradeUV;
        /// <summary>
        /// The Zhou5Initial and Zhou5Pos fields start at 0, unlike the Zhou5 speed and code fields
        /// below, which have non-zero initializers.
        /// </summary>
        private int _zhou5Initial;
        private int _zhou5Pos;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object before it
        /// applies elements. Field initializers run first, so defaults such as StationLightTime 15
        /// are already set when the elements are read.
        /// </summary>
        public SettingDatas()
        {

        }
        /// <summary>
        /// Every property setter raises this event. XmlSerializer does not write events, so
        /// subscribers never appear in the saved file.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached, passing this instance and the
        /// given name. No setter compares the old and new values, so assigning an equal value still
        /// raises the event.
        /// </summary>
        private void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// X偏移
        /// </summary>
        [XmlElement(ElementName = "XiShuHeng")]
        public double XiShuHeng {
            get { return _xiShuHeng; }
            // Assigning this raises PropertyChanged with "XiShuHeng". That string must change
            // along with any rename of the property, or listeners stop matching it.
            set { _xiShuHeng = value; NotifyPropertyChanged("XiShuHeng"); }
        }
        /// <summary>
        /// Y偏移
        /// </summary>
        [XmlElement(ElementName = "XiShuZong")]
        public double XiShuZong {
            get { return _xiShuZong; }
            set { _xiShuZong = value; NotifyPropertyChanged("XiShuZong"); }
        }
        /// <summary>
        /// Length and Width are doubles, so an XML value such as 12.5 loads as 12.5. The same text
        /// in an int element below would fail to parse and abort the load.
        /// </summary>
        [XmlElement(ElementName = "Length")]
        public double Length {
            get { return _length; }
            set { _length = value; NotifyPropertyChanged("Length"); }
        }
        [XmlElement(ElementName = "Width")]
        public double Width {
            get { return _width; }
            set { _width = value; NotifyPropertyChanged("Width"); }
        }
        /// <summary>
        /// The spacing and distance pairs are doubles too, default to 0, and are stored exactly as
        /// given, with no range check.
        /// </summary>
        [XmlElement(ElementName = "HengSpacing")]
        public double HengSpacing {
            get { return _hengSpacing; }
            set { _hengSpacing = value; NotifyPropertyChanged("HengSpacing"); }
        }
        [XmlElement(ElementName = "ZongSpacing")]
        public double ZongSpacing {
            get { return _zongSpacing; }
            set { _zongSpacing = value; NotifyPropertyChanged("ZongSpacing"); }
        }
        [XmlElement(ElementName = "HengDistance")]
        public double HengDistance {
            get { return _hengDistance; }
            set { _hengDistance = value; NotifyPropertyChanged("HengDistance"); }
        }
        [XmlElement(ElementName = "ZongDistance")]
        public double ZongDistance {
            get { return _zongDistance; }
            set { _zongDistance = value; NotifyPropertyChanged("ZongDistance"); }
        }
        /// <summary>
        /// The element name keeps the IsUseSamllCamera spelling, and a file must use it exactly.
        /// XmlSerializer skips an element spelled differently, which leaves the flag false.
        /// </summary>
        [XmlElement(ElementName = "IsUseSamllCamera")]
        public bool IsUseSamllCamera {
            get { return _isUseSamllCamera; }
            set { _isUseSamllCamera = value; NotifyPropertyChanged("IsUseSamllCamera"); }
        }
        [XmlElement(ElementName = "IsUseMapping")]
        public bool IsUseMapping {
            get { return _isUseMapping; }
            set { _isUseMapping = value; NotifyPropertyChanged("IsUseMapping"); }
        }
        /// <summary>
        /// Four independent flags, each saved as its own element with the text true or false.
        /// Setting one never touches the others.
        /// </summary>
        [XmlElement(ElementName = "Box1Statu")]
        public bool Box1Statu {
            get { return _box1Statu; }
            set { _box1Statu = value; NotifyPropertyChanged("Box1Statu"); }
        }
        [XmlElement(ElementName = "Box2Statu")]
        public bool Box2Statu {
            get { return _box2Statu; }
            set { _box2Statu = value; NotifyPropertyChanged("Box2Statu"); }
        }
        [XmlElement(ElementName = "Box3Statu")]
        public bool Box3Statu {
            get { return _box3Statu; }
            set { _box3Statu = value; NotifyPropertyChanged("Box3Statu"); }
        }
        [XmlElement(ElementName = "Box4Statu")]
        public bool Box4Statu {
            get { return _box4Statu; }
            set { _box4Statu = value; NotifyPropertyChanged("Box4Statu"); }
        }
        /// <summary>
        /// ZhengkongStatu and ZhenkongStatu further down are two distinct bool settings with
        /// separate elements, so writing one leaves the other unchanged.
        /// </summary>
        [XmlElement(ElementName = "ZhengkongStatu")]
        public bool ZhengkongStatu {
            get { return _zhengkongStatu; }
            set { _zhengkongStatu = value; NotifyPropertyChanged("ZhengkongStatu"); }
        }
        /// <summary>
        /// SmallLocationX/Y and LocationX/Y are separate int pairs. Each coordinate is stored and
        /// notified on its own, so setting X and then Y raises two events.
        /// </summary>
        [XmlElement(ElementName = "SmallLocationX")]
        public int SmallLocationX {
            get { return _smallLocationX; }
            set { _smallLocationX = value; NotifyPropertyChanged("SmallLocationX"); }
        }
        [XmlElement(ElementName = "SmallLocationY")]
        public int SmallLocationY {
            get { return _smallLocationY; }
            set { _smallLocationY = value; NotifyPropertyChanged("SmallLocationY"); }
        }
        [XmlElement(ElementName = "LocationX")]
        public int LocationX {
            get { return _locationX; }
            set { _locationX = value; NotifyPropertyChanged("LocationX"); }
        }
        [XmlElement(ElementName = "LocationY")]
        public int LocationY {
            get { return _locationY; }
            set { _locationY = value; NotifyPropertyChanged("LocationY"); }
        }
        /// <summary>
        /// 机械手在MTF图像时传入的X坐标
        /// </summary>
        [XmlElement(ElementName = "RobotX")]
        public int RobotX {
            get { return _robotX; }
            set { _robotX = value; NotifyPropertyChanged("RobotX"); }
        }
        /// <summary>
        /// 机械手在MTF图像时传入的Y坐标
        /// </summary>
        [XmlElement(ElementName = "RobotY")]
        public int RobotY {
            get { return _robotY; }
            set { _robotY = value; NotifyPropertyChanged("RobotY"); }
        }
        /// <summary>
        /// 机械手在MTF图像时传入的Z坐标
        /// </summary>
        [XmlElement(ElementName = "TakeImageZpos")]
        public int TakeImageZpos {
            get { return _takeImageZpos; }
            set { _takeImageZpos = value; NotifyPropertyChanged("TakeImageZpos"); }
        }
        /// <summary>
        /// 真空盘C轴的角度
        /// </summary>
        [XmlElement(ElementName = " CPosition")]
        public int CPosition {
            get { return _cPosition; }
            set { _cPosition = value; NotifyPropertyChanged("CPosition"); }
        }      
        /// <summary>
        /// Speed properties are plain ints with no range check, so 0 or a negative value is stored
        /// and saved exactly as given.
        /// </summary>
        [XmlElement(ElementName = "XY_ManualSpeed")]
        public int XY_ManualSpeed {
            get { return _xY_ManualSpeed; }
            set { _xY_ManualSpeed = value; NotifyPropertyChanged("XY_ManualSpeed"); }
        }
        [XmlElement(ElementName = "XYAutoSpeed")]
        public int XYAutoSpeed {
            get { return _xyAutoSpeed; }
            set { _xyAutoSpeed = value; NotifyPropertyChanged("XYAutoSpeed"); }
        }
        [XmlElement(ElementName = "YAutoSpeed")]
        public int YAutoSpeed {
            get { return _yAutoSpeed; }
            set { _yAutoSpeed = value; NotifyPropertyChanged("YAutoSpeed"); }
        }
        [XmlElement(ElementName = "XYArriveSpeed")]
        public int XYArriveSpeed {
            get { return _xyArriveSpeed; }
            set { _xyArriveSpeed = value; NotifyPropertyChanged("XYArriveSpeed"); }
        }
        /// <summary>
        /// XMSD and the X/Y properties after it store one value per axis for each kind. Each is
        /// independent in code and has its own XML element.
        /// </summary>
        [XmlElement(ElementName = "XMSD")]
        public int XMSD {
            get { return _xmsd; }
            set { _xmsd = value; NotifyPropertyChanged("XMSD"); }
        }
        [XmlElement(ElementName = "XAutoSpeed")]
        public int XAutoSpeed {
            get { return _xAutoSpeed; }
            set { _xAutoSpeed = value; NotifyPropertyChanged("XAutoSpeed"); }
        }
        [XmlElement(ElementName = "XJSD")]
        public int XJSD {
            get { return _xjsd; }
            set { _xjsd = value; NotifyPropertyChanged("XJSD"); }
        }
        [XmlElement(ElementName = "XJianSD")]
        public int XJianSD {
            get { return _xjiansd; }
            set { _xjiansd = value; NotifyPropertyChanged("XJianSD"); }
        }
        [XmlElement(ElementName = "YJSD")]
        public int YJSD {
            get { return _yjsd; }
            set { _yjsd = value; NotifyPropertyChanged("YJSD"); }
        }
        [XmlElement(ElementName = "YJianSD")]
        public int YJianSD {
            get { return _yjiansd; }
            set { _yjiansd = value; NotifyPropertyChanged("YJianSD"); }
        }
        [XmlElement(ElementName = "YMSD")]
        public int YMSD {
            get { return _ymsd; }
            set { _ymsd = value; NotifyPropertyChanged("YMSD"); }
        }
        [XmlElement(ElementName = "Z_ManualSpeed")]
        public int Z_ManualSpeed {
            get { return _z_ManualSpeed; }
            set { _z_ManualSpeed = value; NotifyPropertyChanged("Z_ManualSpeed"); }
        }
        [XmlElement(ElementName = "Z_AutoSpeed")]
        public int Z_AutoSpeed {
            get { return _z_AutoSpeed; }
            set { _z_AutoSpeed = value; NotifyPropertyChanged("Z_AutoSpeed"); }
        }
        [XmlElement(ElementName = "RSpeed_SD")]
        public int RSpeed_SD {
            get { return _rSpeed_SD; }
            set { _rSpeed_SD = value; NotifyPropertyChanged("RSpeed_SD"); }
        }
        [XmlElement(ElementName = "RAutoSpeed")]
        public int RAutoSpeed {
            get { return _rAutoSpeed; }
            set { _rAutoSpeed = value; NotifyPropertyChanged("RAutoSpeed"); }
        }
        /// <summary>
        /// WaitTime1 to WaitTime4 and LightTime are stored as given, including 0, which is their
        /// value until configured or loaded.
        /// </summary>
        [XmlElement(ElementName = "WaitTime1")]
        public int WaitTime1 {
            get { return _waitTime1; }
            set { _waitTime1 = value; NotifyPropertyChanged("WaitTime1"); }
        }
        [XmlElement(ElementName = "WaitTime2")]
        public int WaitTime2 {
            get { return _waitTime2; }
            set { _waitTime2 = value; NotifyPropertyChanged("WaitTime2"); }
        }
        [XmlElement(ElementName = "WaitTime3")]
        public int WaitTime3 {
            get { return _waitTime3; }
            set { _waitTime3 = value; NotifyPropertyChanged("WaitTime3"); }
        }
        [XmlElement(ElementName = "WaitTime4")]
        public int WaitTime4 {
            get { return _waitTime4; }
            set { _waitTime4 = value; NotifyPropertyChanged("WaitTime4"); }
        }
        [XmlElement(ElementName = "LightTime")]
        public int LightTime {
            get { return _lightTime; }
            set { _lightTime = value; NotifyPropertyChanged("LightTime"); }
        }

        /// <summary>
        /// Initialized to 15, so a settings file written without a StationLightTime element still
        /// loads as 15 rather than 0. An element that is present overrides it.
        /// </summary>
        private int _StationLightTime = 15;

        [XmlElement(ElementName = "StationLightTime")]
        public int StationLightTime
        {
            get { return _StationLightTime; }
            set { _StationLightTime = value;NotifyPropertyChanged("StationLightTime"); }
        }
         
        [XmlElement(ElementName = "ZhenkongStatu")]
        public bool ZhenkongStatu {
            get { return _zhenkongStatu; }
            set { _zhenkongStatu = value; NotifyPropertyChanged("ZhenkongStatu"); }
        }
        /// <summary>
        /// XPos, YPos, ZPos, CRotation and CPos are ints. CPos is separate from CPosition above and
        /// has its own element.
        /// </summary>
        [XmlElement(ElementName = "XPos")]
        public int XPos {
            get { return _xPos; }
            set { _xPos = value; NotifyPropertyChanged("XPos"); }
        }
        [XmlElement(ElementName = "YPos")]
        public int YPos {
            get { return _yPos; }
            set { _yPos = value; NotifyPropertyChanged("YPos"); }
        }
        [XmlElement(ElementName = "ZPos")]
        public int ZPos {
            get { return _zPos; }
            set { _zPos = value; NotifyPropertyChanged("ZPos"); }
        }
        [XmlElement(ElementName = "CRotation")]
        public int CRotation {
            get { return _cRotation; }
            set { _cRotation = value; NotifyPropertyChanged("CRotation"); }
        }
        [XmlElement(ElementName = "CPos")]
        public int CPos {
            get { return _cPos; }
            set { _cPos = value; NotifyPropertyChanged("CPos"); }
        }
        /// <summary>
        /// The element name is fixed to RobotSeed1, so renaming the property would keep existing
        /// files loadable only because this attribute keeps the name.
        /// </summary>
        [XmlElement(ElementName = "RobotSeed1")]
        public int RobotSeed1 {
            get { return _robotSpeed1; }
            set { _robotSpeed1 = value; NotifyPropertyChanged("RobotSeed1"); }
        }
        [XmlElement(ElementName = "RobotSeed2")]
        public int RobotSeed2 {
            get { return _robotSpeed2; }
            set { _robotSpeed2 = value; NotifyPropertyChanged("RobotSeed2"); }
        }
        /// <summary>
        /// Z码高
        /// </summary>
        [XmlElement(ElementName = "ZimhSize")]
        public int ZimhSize {
            get { return _zimhSize; }
            set { _zimhSize = value; NotifyPropertyChanged("ZimhSize"); }
        }
        /// <summary>
        /// 上机械手是否有Fork
        /// </summary>
        [XmlElement(ElementName = "IsUpHave")]
        public bool IsUpHave {
            get { return _isUpHave; }
            set { _isUpHave = value; NotifyPropertyChanged("IsUpHave"); }
        }
        /// <summary>
        /// 下机械手是否有Fork
        /// </summary>
        [XmlElement(ElementName = "IsDownHave")]
        public bool IsDownHave {
            get { return _isDownHave; }
            set { _isDownHave = value; NotifyPropertyChanged("IsDownHave"); }
        }

        /// <summary>
        /// 定位上Fork位置
        /// </summary>
        [XmlElement(ElementName = "UpRobotForkpos")]
        public double UpRobotForkpos {
            get { return _upRobotForkpos; }
            set { _upRobotForkpos = value; NotifyPropertyChanged("UpRobotForkpos"); }
        }
        /// <summary>
        /// 定位下Fork位置
        /// </summary>
        [XmlElement(ElementName = "DownRobotForkpos")]
        public double DownRobotForkpos {
            get { return _downRobotForkpos; }
            set { _downRobotForkpos = value; NotifyPropertyChanged("DownRobotForkpos"); }
        }

        /// <summary>
        /// 上机械手Z向位置
        /// </summary>
        [XmlElement(ElementName = "RobotZpos")]
        public double RobotZpos {
            get { return _robotZpos; }
            set { _robotZpos = value; NotifyPropertyChanged("RobotZpos"); }
        }

        /// <summary>
        /// 上机械手R向位置
        /// </summary>
        [XmlElement(ElementName = "RobotRpos")]
        public double RobotRpos {
            get { return _robotRpos; }
            set { _robotRpos = value; NotifyPropertyChanged("RobotRpos"); }
        }
        /// <summary>
        /// The properties from IsOpenBei through LightGradeUV have no XmlElement attribute.
        /// XmlSerializer still writes them because they are public and read/write, using each
        /// property name as the element name, so renaming one stops older files from loading that
        /// value.
        /// </summary>
        public bool IsOpenBei {
            get { return _isOpenBei; }
            set { _isOpenBei = value; NotifyPropertyChanged("IsOpenBei"); }
        }
        public bool IsOpenWaiBei {
            get { return _isOpenWaiBei; }
            set { _isOpenWaiBei = value; NotifyPropertyChanged("IsOpenWaiBei"); }
        }
        public bool IsOpenDian {
            get { return _isOpenDian; }
            set { _isOpenDian = value; NotifyPropertyChanged("IsOpenDian"); }
        }
        public bool IsOpenHuan {
            get { return _isOpenHuan; }
            set { _isOpenHuan = value; NotifyPropertyChanged("IsOpenHuan"); }
        }
        public bool IsOpenUV {
            get { return _isOpenUV; }
            set { _isOpenUV = value; NotifyPropertyChanged("IsOpenUV"); }
        }
        /// <summary>
        /// Channel setters ignore values of 0 or less and keep the previous value, but they still
        /// raise PropertyChanged. For example, with the channel at 3, setting 0 leaves 3, and
        /// listeners that re-read it get 3.
        /// </summary>
        public int LightChannelBei {
            get { return _lightChannelBei; }
            set { if (value > 0) _lightChannelBei = value; NotifyPropertyChanged("LightChannelBei"); }
        }
        public int LightChannelWaiBei {
            get { return _lightChannelWaiBei; }
            set { if (value > 0) _lightChannelWaiBei = value; NotifyPropertyChanged("LightChannelWaiBei"); }
        }
        public int LightChannelDian {
            get { return _lightChannelDian; }
            set { if (value > 0) _lightChannelDian = value; NotifyPropertyChanged("LightChannelDian"); }
        }
        public int LightChannelHuan {
            get { return _lightChannelHuan; }
            set { if (value > 0) _lightChannelHuan = value; NotifyPropertyChanged("LightChannelHuan"); }
        }
        /// <summary>
        /// Follows the same positive-only rule as the other channels. The field starts at 0 and 0
        /// is rejected, so it leaves 0 only when a positive value arrives.
        /// </summary>
        public int LightChannelUV {
            get { return _lightChannelUV; }
            set { if (value > 0) _lightChannelUV = value; NotifyPropertyChanged("LightChannelUV"); }
        }
        /// <summary>
        /// Grade setters accept any int, including 0 and negatives, unlike the channel setters
        /// above.
        /// </summary>
        public int LightGradeBei {
            get { return _lightGradeBei; }
            set { _lightGradeBei = value; NotifyPropertyChanged("LightGradeBei"); }
        }
        public int LightGradeWaiBei {
            get { return _lightGradeWaiBei; }
            set { _lightGradeWaiBei = value; NotifyPropertyChanged("LightGradeWaiBei"); }
        }
        public int LightGradeDian {
            get { return _lightGradeDian; }
            set { _lightGradeDian = value; NotifyPropertyChanged("LightGradeDian"); }
        }
        public int LightGradeHuan {
            get { return _lightGradeHuan; }
            set { _lightGradeHuan = value; NotifyPropertyChanged("LightGradeHuan"); }
        }
        public int LightGradeUV {
            get { return _lightGradeUV; }
            set { _lightGradeUV = value; NotifyPropertyChanged("LightGradeUV"); }
        }

        /// <summary>
        /// Zhou5Initial and Zhou5Pos have no initializer, so they read 0 until configured or
        /// loaded.
        /// </summary>
        [XmlElement(ElementName = "Zhou5Initial")]
        public int Zhou5Initial
        {
            get { return _zhou5Initial; }
            set { _zhou5Initial = value; NotifyPropertyChanged("Zhou5Initial"); }
        }

        [XmlElement(ElementName = "Zhou5Pos")]
        public int Zhou5Pos
        {
            get { return _zhou5Pos; }
            set { _zhou5Pos = value; NotifyPropertyChanged("Zhou5Pos"); }
        }

        /// <summary>
        /// Defaults to 100, and that value is kept when the XML lacks a Zhou5AutoSpeed element.
        /// </summary>
        private int _zhou5autospeed = 100;

        [XmlElement(ElementName = "Zhou5AutoSpeed")]
        public int Zhou5AutoSpeed
        {
            get { return _zhou5autospeed; }
            set { _zhou5autospeed = value; NotifyPropertyChanged("Zhou5AutoSpeed"); }
        }


        /// <summary>
        /// Defaults to 500. A present Zhou5XJSpeed element overrides it, and an empty or fractional
        /// element fails int parsing.
        /// </summary>
        private int _zhou5xjspeed = 500;

        [XmlElement(ElementName = "Zhou5XJSpeed")]
        public int Zhou5XJSpeed
        {
            get { return _zhou5xjspeed; }
            set { _zhou5xjspeed = value; NotifyPropertyChanged("Zhou5XJSpeed"); }
        }

        /// <summary>
        /// Defaults to 50, the lowest of the three Zhou5 speed defaults (100, 500 and 50).
        /// </summary>
        private int _zhou5dianspeed = 50;

        [XmlElement(ElementName = "Zhou5DianSpeed")]
        public int Zhou5DianSpeed
        {
            get { return _zhou5dianspeed; }
            set { _zhou5dianspeed = value; NotifyPropertyChanged("Zhou5DianSpeed"); }
        }

        /// <summary>
        /// Defaults to 30. It is stored as an int, so a fractional value in the file will not load.
        /// </summary>
        private int _zhou5findcoderotate = 30;

        [XmlElement(ElementName = "Zhou5FindCodeRotate")]
        public int Zhou5FindCodeRotate
        {
            get { return _zhou5findcoderotate; }
            set { _zhou5findcoderotate = value; NotifyPropertyChanged("Zhou5FindCodeRotate"); }
        }

        /// <summary>
        /// Defaults to 1. No lower bound is checked, so 0 or a negative count is stored as given.
        /// </summary>
        private int _zhou5findcodecount = 1;

        [XmlElement(ElementName = "Zhou5FindCodeCount")]
        public int Zhou5FindCodeCount
        {
            get { return _zhou5findcodecount; }
            set { _zhou5findcodecount = value; NotifyPropertyChanged("Zhou5FindCodeCount"); }
        }
    }
}
