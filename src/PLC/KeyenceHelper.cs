/*
 * Bridges the PC program and a Keyence PLC through the HslCommunication MC client. It keeps the
 * PLC device addresses as strings, writes settings and command bits, and mirrors PLC status into
 * static properties. ConnectDevice creates the client and a 100 ms timer, and StartCheck starts
 * that timer. On each tick Dt_Elapsed block-reads one word range and four bit ranges, then copies
 * the values into StaticConfigs.settings and into properties that raise static events. Every read
 * and write locks the shared client instance, so timer polling and writes from other threads never
 * use it at the same moment. CloseDevice tears down both the client and the timer.
 */
using HslCommunication;
using HslCommunication.Core;
using HslCommunication.Profinet.Keyence;
using Brivono.Client.SDK;
using Brivono.Dalvarix.Model.Config;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Brivono.Dalvarix.Model.PLC
{
    public static class KeyenceHelper
    {
        /// <summary>
        /// Shared client: null until ConnectDevice runs, and null again after CloseDevice. The
        /// instance itself is the lock object for every read and write, so it must not be swapped
        /// while a lock on it is held.
        /// </summary>
        public static KeyenceMcNet kyMcFinsNet;
        /// <summary>
        /// Set true only after ConnectServer succeeds; set false on a failed connect, a thrown
        /// exception or CloseDevice.
        /// </summary>
        public static bool IsConnect = false;
        public static string sLedTypeName = "";
        /// <summary>
        /// ConnectDevice fills this from MechaniceSetingsDir and the current sLedTypeName, so
        /// sLedTypeName has to be set before connecting. For example, a type name of A1 gives
        /// A1.xml in that directory.
        /// </summary>
        public static string TypeXmlPath = "";
        /// <summary>
        /// Static field initializer, evaluated once when the class is first used, so later changes
        /// to Parameters.MechaniceSetingsDir don't change this path.
        /// </summary>
        public static string XmlTempeletPath = Parameters.MechaniceSetingsDir + "\\Template.xml";

        #region 小车位置
        /// <summary>
        /// Written by SetSmallparameters and ChangeTypeSetparameters; Setparameters doesn't write
        /// these two registers.
        /// </summary>
        public static string Addr_SmallLocation_X = "d230";
        public static string Addr_SmallLocation_Y = "d232";
        #endregion
      
        #region 机械爪位置
        //预留
        public static string Addr_Location_X = "d240";
        public static string Addr_Location_Y = "d242";
        #endregion

        #region 点点PLC地址
        /// <summary>
        /// Word addresses step by two because each int is written as a 32-bit value that fills two
        /// registers. These targets come from SettingDatas in Setparameters and
        /// ChangeTypeSetparameters.
        /// </summary>
        public static string Addr_Robot_X = "d220";
        public static string Addr_Robot_Y = "d222";
        public static string Addr_TakeImage_Z = "d224";
        public static string Addr_CPosition = "d226";
         
        /// <summary>
        /// Speed and acceleration registers receive the SettingDatas value multiplied by 1000, so a
        /// setting of 5 is written as 5000.
        /// </summary>
        public static string Addr_XY_ManualSpeed = "d200";
        public static string Addr_XY_AutoSpeed = "d210";
        public static string Addr_XY_ArriveSpeed = "d310";

        public static string Addr_Z_ManualSpeed = "d204";
        public static string Addr_Z_AutoSpeed = "d214"; 

        public static string Addr_R_Speed_SD = "d206";
        public static string Addr_R_Speed = "d216";

        public static string Addr_X_JSD = "d250";
        public static string Addr_X_JianSD = "d252";
        public static string Addr_Y_JSD = "d304";
        public static string Addr_Y_JianSD = "d306";

        /// <summary>
        /// Wait times and LightTime are written unscaled. StationLightTime is multiplied by 600, so
        /// 2 is written as 1200.
        /// </summary>
        public static string Addr_WaitTime1 = "d280";
        public static string Addr_WaitTime2 = "d282";
        public static string Addr_WaitTime3 = "d284";
        public static string Addr_WaitTime4 = "d286";
        public static string Addr_LightTime = "d288";
        public static string Addr_StationLightTime = "d56";

        public static string Addr_XZhuanTakeImageCount = "d258";
        public static string Addr_TakeImageCount = "d260";

        public static string Addr_LightMode1 = "d262";
        public static string Addr_LightMode2 = "d264";
        public static string Addr_LightMode3 = "d266";
        public static string Addr_LightMode4 = "d290";
        public static string Addr_LightMode5 = "d292";

        //对应主灯的背光灯的亮度
        public static string Addr_LightModeAngle = "d268";
        public static string Addr_TriggerOnce = "b210";
        public static string Addr_TriggerLightMode = "d270";
        #endregion
        public static int TakePositionStartX = 1000;
        public static int TakePositionStartY = 3000;

        public static string TakeCount = "d234";

        public static string Addr_AxisType = "d254";
        public static string Addr_MoveDistance = "d256";

        /// <summary>
        /// Setparameters clears this bit early and sets it again from sd.IsUseSamllCamera later in
        /// the same call, so the PLC sees false for a short time.
        /// </summary>
        public static string Addr_IsUseSmallCamera = "b411";


        #region 按钮点动控制
        //预留            
        public static string Addr_XLeft = "b201";          //X-
        public static string Addr_XRight = "b202";         //X+
        public static string Addr_YFront = "b203";         //Y-
        public static string Addr_YBack = "b204";          //Y+
        public static string Addr_ZUp = "b205";            //Z-
        public static string Addr_ZDown = "b206";          //Z+
        public static string Addr_CPlus = "b207";          //C+
        public static string Addr_CMinus = "b208";         //C-

        public static string Addr_CundongZheng = "b307";
        public static string Addr_CundongFu = "b308";
        public static string Addr_ZhenKong = "b309";
        /// <summary>
        /// b516 is the last entry of BoolAddrList1, and each tick copies it into
        /// StaticConfigs.settings.ZhengkongStatu.
        /// </summary>
        public static string Addr_ZhenKong_Status = "b516";
        public static string Addr_MT_RobotX = "b301";
        public static string Addr_MT_RobotY = "b302";
        public static string Addr_MT_SmallLocationX = "b305";
        public static string Addr_MT_SmallLocationY = "b306";
        public static string Addr_MT_LocationX = "b312";
        public static string Addr_MT_LocationY = "b313";

        public static string Addr_MT_Z = "b303";            //Z+Z-
        public static string Addr_MT_C = "b304";          //C+C-
        public static string Addr_UV = "b313";

        /// <summary>
        /// b511 to b515 are read within BoolAddrList1 and copied each tick into the vacuum status
        /// and Box1Statu to Box4Statu fields of the settings.
        /// </summary>
        public static string Addr_ZhenKongStatus = "b511";
        public static string Addr_ABStatus = "b512";
        public static string Addr_ACStatus = "b513";
        public static string Addr_ADStatus = "b514";
        public static string Addr_AEStatus = "b515";

        /// <summary>
        /// b520 to b523 make up BoolAddrList3. Each tick copies them into IfBox1Clear to
        /// IfBox4Clear, and SetBox1Zero to SetBox4Zero write them back to false.
        /// </summary>
        public static string Addr_Box1 = "b520";
        public static string Addr_Box2 = "b521";
        public static string Addr_Box3 = "b522";

        public static string Addr_Box4 = "b523";
        /// <summary>
        /// d108 sits at index 4 of IntAddrList and feeds WrongNum on each tick; Setparameters
        /// resets it to 0.
        /// </summary>
        public static string Addr_WrongNum = "d108";
        #endregion

        #region 位置
        /// <summary>
        /// Current axis positions, refreshed every tick into StaticConfigs.settings as raw register
        /// values without scaling.
        /// </summary>
        public static string Addr_Xpos = "d100";
        public static string Addr_Ypos = "d102";
        public static string Addr_Zpos = "d104";
        public static string Addr_Cpos = "d106";
        #endregion
        #region 主机通知Keyence
        /// <summary>
        /// These flags are read back every tick through BoolAddrList, and Setparameters writes them
        /// all to false during its reset.
        /// </summary>
        public static string Addr_ArriveRobot = "b500";
        public static string Addr_ArriveSamllCamrea = "b501";
        #endregion

        #region Keyence通知主机
        public static string Addr_ReturnZoreComplete = "b505";
        public static string Addr_AllImageComplete = "b507";
        public static string Addr_Autoruning = "b506";
        #endregion
        #region Keyence通知主机
        public static string Addr_EmergencyStop = "b504";
        #endregion

        #region  主机通知Keyence
        /// <summary>
        /// Setparameters clears this bit first and then pauses 500 ms before writing the remaining
        /// resets and settings.
        /// </summary>
        public static string Addr_PCReady = "b400";
        public static string Addr_ReturnZore = "b406";
        public static string Addr_Satrt = "b502";                   //控制运动的开始
        public static string Addr_SatrtCheck = "b405";              //禁止修改地点硬位置的寄存器
        public static string Addr_SatrtSamllCamrea = "777";         //拍小图的开始
        #endregion

        #region Keyence通知主机
        public static string Addr_SamllCamreaOver = "b401";
        #endregion

        #region
        public static string Addr_WarningControl = "b410";
        public static string Addr_XiangLiangSheng = "b421";
        #endregion

        #region 角度
        /// <summary>
        /// Setparameters writes 0 to both registers during its reset.
        /// </summary>
        public static string Addr_Angle = "d244";
        public static string Addr_Rotation = "d320";
        public static string Addr_TestRotation = "b420";
        #endregion

        #region
        public static string Addr_Stop = "b404";
        #endregion

        #region 相机错误
        /// <summary>
        /// Setparameters writes the four Box over bits to false as part of its reset.
        /// </summary>
        public static string Addr_Box1Over = "b412";
        public static string Addr_Box2Over = "b413";
        public static string Addr_Box3Over = "b414";
        public static string Addr_Box4Over = "b415";
        public static string Addr_Box1Warn = "b517";
        public static string Addr_Box2Warn = "b518";
        public static string Addr_Box3Warn = "b519";
        #endregion

        /// <summary>
        /// Each list describes one block read, which starts at the list's first entry and has a
        /// length equal to the list's count. A value is picked from the result at the IndexOf
        /// position of its address, so every entry must sit at its true offset from the first
        /// address. An address missing from its list yields index -1, which throws; the exception
        /// is logged and the rest of that tick is skipped.
        /// </summary>
        public static List<string> BoolAddrList = new List<string>() { "b500", "b501", "b502", "b503", "b504", "b505", "b506", "b507", "b508", "b509" };
        public static List<string> BoolAddrList1 = new List<string>() { "b510", "b511", "b512", "b513", "b514", "b515", "b516" };
        public static List<string> BoolAddrList2 = new List<string>() { "b430", "b431", "b432", "b433", "b434", "b435", "b436" };
        /// <summary>
        /// ReadInt32 returns one value per two word registers, so these 15 entries, stepping by
        /// two, cover d100 through d129 in a single call.
        /// </summary>
        public static List<string> IntAddrList = new List<string>() { "d100", "d102", "d104", "d106", "d108", "d110", "d112", "d114", "d116", "d118", "d120", "d122", "d124", "d126", "d128" };
        public static List<string> BoolAddrList3 = new List<string>() { "b520", "b521", "b522", "b523" };

        #region 控制
        /// <summary>
        /// Read back in BoolAddrList2 on every tick and copied into IsCanPut through
        /// IsFindCodeError.
        /// </summary>
        public static string Addr_CanPut = "b430";
        public static string Addr_CanFindCode = "b431";
        public static string Addr_FindCodeComplete = "b432";
        public static string Addr_DingWeiRorateComplete = "b433";
        public static string Addr_CanGet = "b434";
        public static string Addr_CanPhoto = "b435";
        public static string Addr_FindCodeError = "b436";

        public static string Addr_PutComplete = "b440";
        public static string Addr_FindCodeAgain = "b441";
        public static string Addr_CodeGet = "b442";
        public static string Addr_CodeError = "b445";
        public static string Addr_DingWeiRorateAgain = "b443";
        public static string Addr_GetComplete = "b444";


        #endregion
        /// <summary>
        /// Polling timer, created by ConnectDevice, started by StartCheck, and stopped and released
        /// by CloseDevice. Its Elapsed handler runs on a thread-pool thread, so handlers of the
        /// events below run there too, not on a UI thread.
        /// </summary>
        public static System.Timers.Timer dt;
        private static bool _processReady;
        /// <summary>
        /// 指示机器人是否已到位，可拍大图
        /// </summary>
        public static bool ProcessReady
        {
            get { return _processReady; }
            set
            {
                // The event fires only on a transition. The poll assigns this property every 100
                // ms, so subscribers see each change once. Sender is null because the class is
                // static.
                if (value != _processReady)
                {
                    _processReady = value;
                    OnProcessReadyChangedChanged?.Invoke(null, value);
                }
            }
        }

        public delegate void ProcessReadyChangedEventHandler(object sender, bool Value);
        public static event ProcessReadyChangedEventHandler OnProcessReadyChangedChanged;

        private static bool _startSamllImg;

        /// <summary>
        /// 指示是否可以开始拍小图
        /// </summary>
        public static bool StartSamllImg
        {
            get { return _startSamllImg; }
            set
            {
                // Same transition-only rule as ProcessReady: repeated equal values from the poll
                // don't raise the event.
                if (value != _startSamllImg)
                {
                    _startSamllImg = value;
                    OnStartSamllImgChange?.Invoke(null, value);
                }
            }
        }
        public delegate void StartSamllImgChangedEventHandler(object sender, bool Value);
        public static event StartSamllImgChangedEventHandler OnStartSamllImgChange;

        private static bool _isReturnZero;
        public static bool IsReturnZero
        {
            get { return _isReturnZero; }
            set
            {
                // Fires only when the value read from the return-complete bit differs from the
                // stored one.
                if (value != _isReturnZero)
                {
                    _isReturnZero = value;
                    OnIsReturnZeroChanged?.Invoke(null, value);
                }
            }
        }
        public delegate void IsReturnZeroChangedEventHandler(object sender, bool Value);
        public static event IsReturnZeroChangedEventHandler OnIsReturnZeroChanged;

        private static bool _emergencyStop;
        /// <summary>
        /// 急停
        /// </summary>
        public static bool EmergencyStop
        {
            get
            {
                return _emergencyStop;
            }
            set
            {
                    // There is no change check here, so the event is raised on every assignment.
                    // The poll assigns this on each successful read, so handlers run about every
                    // 100 ms with the current value.
                    _emergencyStop = value;
                    if (OnEmergencyStopChanged != null)
                        OnEmergencyStopChanged(null, value);
            }
        }
        public delegate void EmergencyStopChangedEventHandler(object sender, bool Value);
        public static event EmergencyStopChangedEventHandler OnEmergencyStopChanged;
        private static int _wrongNum;
        public static int WrongNum
        {
            get
            {
                return _wrongNum;
            }
            set
            {
                // Fires only on a change. The value is the raw d108 read, not a count kept by this
                // class.
                if (_wrongNum != value)
                {
                    _wrongNum = value;
                    if (OnWrongNumChanged != null)
                    {
                        OnWrongNumChanged(null, value);
                    }
                }
            }
        }
        private static int _infoNum = 10;
        public static int InfoNum
        {
            get
            {
                return _infoNum;
            }
            set
            {
                // This setter raises OnWrongNumChanged too, so a handler can't tell from its
                // arguments whether WrongNum or InfoNum changed. The starting value is 10.
                if (value != _infoNum)
                {
                    _infoNum = value;
                    if (OnWrongNumChanged != null)
                    {
                        OnWrongNumChanged(null, value);
                    }
                }
            }
        }
        public delegate void WrongNumChangedEventHandler(object sender, int Value);
        public static event WrongNumChangedEventHandler OnWrongNumChanged;

        private static bool _autoRuning;
        public static bool AutoRuning
        {
            get
            {
                return _autoRuning;
            }
            set
            {
                if (_autoRuning != value)
                {
                    _autoRuning = value;
                    if (OnAutoRuningChanged != null)
                    {
                        OnAutoRuningChanged(null, value);
                    }
                }
            }
        }
        public delegate void AutoRuningChangedEventHandler(object sender, bool Value);
        public static event AutoRuningChangedEventHandler OnAutoRuningChanged;

        private static bool _isAllImgover;
        public static bool IsAllImgover
        {
            get
            {
                return _isAllImgover;
            }
            set
            {
                if (_isAllImgover != value)
                {
                    _isAllImgover = value;
                    if (OnAllImageOverChanged != null)
                    {
                        OnAllImageOverChanged(null, value);
                    }
                }
            }
        }
        public delegate void AllImageOverChangedEventHandler(object sender, bool Value);
        public static event AllImageOverChangedEventHandler OnAllImageOverChanged;

        private static bool _iscanput;
        public static bool IsCanPut
        {
            get
            {
                return _iscanput;
            }
            set
            {
                // These flags have no change event; the guard only skips a redundant store.
                // Readers have to poll them, and they are refreshed each tick from BoolAddrList2.
                if (_iscanput != value)
                {
                    _iscanput = value;
                }
            }
        }

        private static bool _iscanfindcode;
        public static bool IsCanFindCode
        {
            get
            {
                return _iscanfindcode;
            }
            set
            {
                if (_iscanfindcode != value)
                {
                    _iscanfindcode = value;
                }
            }
        }

        private static bool _isfindcodecomplete;
        public static bool IsFindCodeComplete
        {
            get
            {
                return _isfindcodecomplete;
            }
            set
            {
                if (_isfindcodecomplete != value)
                {
                    _isfindcodecomplete = value;
                }
            }
        }

        private static bool _isdingweiroratecomplete;
        public static bool IsDingWeiRorateComplete
        {
            get
            {
                return _isdingweiroratecomplete;
            }
            set
            {
                if (_isdingweiroratecomplete != value)
                {
                    _isdingweiroratecomplete = value;
                }
            }
        }

        private static bool _iscanget;
        public static bool IsCanGet
        {
            get
            {
                return _iscanget;
            }
            set
            {
                if (_iscanget != value)
                {
                    _iscanget = value;
                }
            }
        }

        private static bool _iscanphoto;
        public static bool IsCanPhoto
        {
            get
            {
                return _iscanphoto;
            }
            set
            {
                if (_iscanphoto != value)
                {
                    _iscanphoto = value;
                }
            }
        }
        private static bool _isfindcodeerror;
        public static bool IsFindCodeError
        {
            get
            {
                return _isfindcodeerror;
            }
            set
            {
                if (_isfindcodeerror != value)
                {
                    _isfindcodeerror = value;
                }
            }
        }

        /// <summary>
        /// Local mirrors of b520 to b523. The poll overwrites them, and the SetBoxZero methods
        /// clear them right away.
        /// </summary>
        public static bool IfBox1Clear = false;
        public static bool IfBox2Clear = false;
        public static bool IfBox3Clear = false;
        public static bool IfBox4Clear = false;

        /// <summary>
        /// Addr_Zhou5ZhengCunDong and Addr_Zhou5FuCunDong hold the same bits, b307 and b308, as
        /// Addr_CundongZheng and Addr_CundongFu, so writing either name drives the same bit.
        /// </summary>
        public static string Addr_Zhou5ZhengDianDong = "b228";
        public static string Addr_Zhou5FuDianDong = "b229";
        public static string Addr_Zhou5ZhengCunDong = "b307";
        public static string Addr_Zhou5FuCunDong = "b308";
        public static string Addr_Zhou5Return = "b230";
        /// <summary>
        /// Written only by SetWaiparameters from sd.Zhou5Initial; ChangeTypeSetparameters leaves
        /// this register unchanged.
        /// </summary>
        public static string Addr_Zhou5Location = "d728";
        public static string Addr_Zhou5FindCodeAngle = "d46";
        public static string Addr_Zhou5DingWeiAngle = "d48";
        public static string Addr_Zhou5FindCodeCount = "d54";
        public static string Addr_Zhou5DianDongSpeed = "d708";
        public static string Addr_Zhou5AddMinusSpeed = "d746";
        public static string Addr_Zhou5AutoSpeed = "d218";

        //外部控制模块
        //预留   100PLUS
        public static string Addr_WaiZhenKong = "b200";
        public static string Addr_RorateJiaJin = "b213";
        public static string Addr_RorateShengJiang = "b214";
        //100PLUS
        public static string Addr_WaiLight = "b209";
        public static string Addr_WiaFindLight = "b215";

        /// <summary>
        /// d128 is the last IntAddrList entry. The poll divides it by 1000 with integer division,
        /// so a raw 90500 becomes 90.
        /// </summary>
        public static string Addr_Zhou5Pos = "d128";
        public static string Addr_Zhou5ShoudongRotate = "b438";

        public static string Addr_Dian_Red = "b542";
        public static string Addr_Dian_Green = "b543";
        public static string Addr_Dian_Blue = "b540";
        public static string Addr_Dian_White = "b541";



        /// <summary>
        /// Writes a 32-bit int. Nothing happens while no client exists, and the OperateResult from
        /// Write is discarded, so a failed write raises no error to the caller.
        /// </summary>
        public static void SetInt(string address, int num)
        {
            // The local copy keeps the instance that was locked even if CloseDevice clears the field.
            var net = kyMcFinsNet;
            if (net != null)
            {
                lock (net)
                {
                    net.Write(address, num);
                }
            }
        }
        /// <summary>
        /// Same snapshot-and-lock pattern as SetInt, applied to a double value.
        /// </summary>
        public static void SetDouble(string address, double num)
        {
            var net = kyMcFinsNet;
            if (net != null)
            {
                lock (net)
                {
                    net.Write(address, num);
                }
            }
        }
        /// <summary>
        /// Same snapshot-and-lock pattern as SetInt, writing a single bit.
        /// </summary>
        public static void SetBoolean(string address, bool flag)
        {
            var net = kyMcFinsNet;
            if (net != null)
            {
                lock (net)
                {
                    net.Write(address, flag);
                }
            }
        }
        /// <summary>
        /// Timer handler. The word block is read under one lock and the four bit blocks under a
        /// second lock. Writes from other threads can therefore slip in between the two, but never
        /// in the middle of a read.
        /// </summary>
        static void Dt_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The list counts become the ushort lengths for ReadInt32 and ReadBool. A list of
                // 10 addresses reads 10 consecutive bits starting at its first entry.
                ushort boolCount = (ushort)BoolAddrList.Count;
                ushort boolCount1 = (ushort)BoolAddrList1.Count;
                ushort boolCount2 = (ushort)BoolAddrList2.Count;
                ushort boolCount3 = (ushort)BoolAddrList3.Count;
                ushort IntCount = (ushort)IntAddrList.Count;

                if (kyMcFinsNet != null)
                {
                    OperateResult<int[]> operateResult;
                    lock (kyMcFinsNet)
                    {
                        operateResult = kyMcFinsNet.ReadInt32(IntAddrList[0], IntCount);
                    }
                    // When a read returns no content, these settings keep their previous values
                    // until a later tick succeeds.
                    if (operateResult != null && operateResult.Content != null)
                    {
                        // Worked example: d108 is at index 4 of IntAddrList, so WrongNum takes
                        // Content[4]; Addr_Xpos, d100, takes Content[0].
                        WrongNum = operateResult.Content[IntAddrList.IndexOf(Addr_WrongNum)];
                        StaticConfigs.settings.XPos = operateResult.Content[IntAddrList.IndexOf(Addr_Xpos)];
                        StaticConfigs.settings.YPos = operateResult.Content[IntAddrList.IndexOf(Addr_Ypos)];
                        StaticConfigs.settings.ZPos = operateResult.Content[IntAddrList.IndexOf(Addr_Zpos)];
                        StaticConfigs.settings.CPos = operateResult.Content[IntAddrList.IndexOf(Addr_Cpos)];
                        StaticConfigs.settings.Zhou5Pos = operateResult.Content[IntAddrList.IndexOf(Addr_Zhou5Pos)] / 1000;
                    }
                }

                if (kyMcFinsNet != null)
                {
                    OperateResult<bool[]> operateResult;
                    OperateResult<bool[]> operateResult1;
                    OperateResult<bool[]> operateResult2;
                    OperateResult<bool[]> operateResult3;
                    lock (kyMcFinsNet)
                    {
                        operateResult = kyMcFinsNet.ReadBool(BoolAddrList[0], boolCount);
                        operateResult1 = kyMcFinsNet.ReadBool(BoolAddrList1[0], boolCount1);
                        operateResult2 = kyMcFinsNet.ReadBool(BoolAddrList2[0], boolCount2);
                        operateResult3 = kyMcFinsNet.ReadBool(BoolAddrList3[0], boolCount3);
                    }
                    if (operateResult != null && operateResult.Content != null)
                    {
                        StaticConfigs.settings.ZhenkongStatu = operateResult1.Content[BoolAddrList1.IndexOf(Addr_ZhenKongStatus)];
                        StaticConfigs.settings.Box1Statu = operateResult1.Content[BoolAddrList1.IndexOf(Addr_ABStatus)];
                        StaticConfigs.settings.Box2Statu = operateResult1.Content[BoolAddrList1.IndexOf(Addr_ACStatus)];
                        StaticConfigs.settings.Box3Statu = operateResult1.Content[BoolAddrList1.IndexOf(Addr_ADStatus)];
                        StaticConfigs.settings.Box4Statu = operateResult1.Content[BoolAddrList1.IndexOf(Addr_AEStatus)];
                        StaticConfigs.settings.ZhengkongStatu = operateResult1.Content[BoolAddrList1.IndexOf(Addr_ZhenKong_Status)];
                        // Assigning through the properties raises their events from this timer
                        // thread, in the order written here.
                        AutoRuning = operateResult.Content[BoolAddrList.IndexOf(Addr_Autoruning)];
                        IsReturnZero = operateResult.Content[BoolAddrList.IndexOf(Addr_ReturnZoreComplete)];
                        ProcessReady = operateResult.Content[BoolAddrList.IndexOf(Addr_ArriveRobot)];
                        StartSamllImg = operateResult.Content[BoolAddrList.IndexOf(Addr_ArriveSamllCamrea)];
                        IsAllImgover = operateResult.Content[BoolAddrList.IndexOf(Addr_AllImageComplete)];
                        EmergencyStop = operateResult.Content[BoolAddrList.IndexOf(Addr_EmergencyStop)];
                    }
                    if (operateResult2 != null)
                    {
                        IsCanPut = operateResult2.Content[BoolAddrList2.IndexOf(Addr_CanPut)];
                        IsCanFindCode = operateResult2.Content[BoolAddrList2.IndexOf(Addr_CanFindCode)];
                        IsFindCodeComplete = operateResult2.Content[BoolAddrList2.IndexOf(Addr_FindCodeComplete)];
                        IsDingWeiRorateComplete = operateResult2.Content[BoolAddrList2.IndexOf(Addr_DingWeiRorateComplete)];
                        IsCanGet = operateResult2.Content[BoolAddrList2.IndexOf(Addr_CanGet)];
                        IsCanPhoto = operateResult2.Content[BoolAddrList2.IndexOf(Addr_CanPhoto)];
                        IsFindCodeError = operateResult2.Content[BoolAddrList2.IndexOf(Addr_FindCodeError)];
                    }
                    if (operateResult3 != null)
                    {
                        IfBox1Clear = operateResult3.Content[BoolAddrList3.IndexOf(Addr_Box1)];
                        IfBox2Clear = operateResult3.Content[BoolAddrList3.IndexOf(Addr_Box2)];
                        IfBox3Clear = operateResult3.Content[BoolAddrList3.IndexOf(Addr_Box3)];
                        IfBox4Clear = operateResult3.Content[BoolAddrList3.IndexOf(Addr_Box4)];
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the tick is logged, including a bad index or a client cleared
                // by CloseDevice, and the next tick tries again.
                Logger.LogError("Dt_Elapsed出错", ex);
            }
        }
        /// <summary>
        /// Creates a new client at Parameters.PlcIp and PlcPort on each call, after closing the previous
        /// one and stopping its timer. On success it builds the timer but does not start it, so
        /// StartCheck must follow.
        /// </summary>
        public static bool ConnectDevice()
        {
            // Closing first releases any previous client and timer, so repeated connects don't
            // leave an old timer polling a stale client.
            CloseDevice();
            kyMcFinsNet = new KeyenceMcNet(Parameters.PlcIp, Parameters.PlcPort);
            try
            {
                OperateResult result = kyMcFinsNet.ConnectServer();
                if (result.IsSuccess)
                {
                    TypeXmlPath = Parameters.MechaniceSetingsDir + "\\" + sLedTypeName + ".xml";
                    IsConnect = true;
                    dt = new System.Timers.Timer();
                    // Ticks every 100 ms once started. A slow read can make ticks overlap, but the
                    // lock keeps them from using the client at the same time.
                    dt.Interval = 100;
                    dt.Elapsed += Dt_Elapsed;
                    return true;
                }
                else
                {
                    IsConnect = false;
                    return false;
                }
            }
            catch
            {
                // An exception from ConnectServer is handled like a failed connect. In both cases
                // the new client stays in kyMcFinsNet and no timer is created.
                IsConnect = false;
                return false;
            }
        }

        /// <summary>
        /// Has no effect before a successful ConnectDevice or after CloseDevice, because dt is null
        /// in both cases.
        /// </summary>
        public static void StartCheck()
        {
            if (dt != null)
            {
                dt.Start();
            }
        }

        /// <summary>
        /// Returns true only when it actually closed a client, and false when none was open.
        /// </summary>
        public static bool CloseDevice()
        {
            var net = kyMcFinsNet;
            if (net == null)
            {
                return false;
            }
            lock (net)
            {
                // Checked again inside the lock because another thread may have closed and cleared
                // the field after the snapshot above.
                if (kyMcFinsNet != null)
                {
                    kyMcFinsNet.ConnectClose();
                    IsConnect = false;
                    kyMcFinsNet = null;
                    if (dt != null)
                    {
                        dt.Stop();
                        dt = null;
                    }
                    return true;
                }
                else
                { return false; }
            }
        }

        /// <summary>
        /// Full settings push: clears PCReady, waits, resets the handshake and alarm bits and the
        /// counters, then writes the motion, timing and Zhou5 settings. The small-camera location
        /// isn't written here; SetSmallparameters does that.
        /// </summary>
        public static void Setparameters(SettingDatas sd)
        {
            SetBoolean(KeyenceHelper.Addr_PCReady, false);
            // Blocks the calling thread for 500 ms between clearing PCReady and the rest of the
            // writes.
            Thread.Sleep(500);
            SetBoolean(KeyenceHelper.Addr_Box1Over, false);
            SetBoolean(KeyenceHelper.Addr_Box2Over, false);
            SetBoolean(KeyenceHelper.Addr_Box3Over, false);
            SetBoolean(KeyenceHelper.Addr_Box4Over, false);
            SetBoolean(KeyenceHelper.Addr_IsUseSmallCamera, false);
            SetBoolean(KeyenceHelper.Addr_TestRotation, false);
            SetBoolean(KeyenceHelper.Addr_ArriveRobot, false);
            SetBoolean(KeyenceHelper.Addr_ArriveSamllCamrea, false);
            SetBoolean(KeyenceHelper.Addr_Box4Over, false);
            SetBoolean(KeyenceHelper.Addr_ReturnZoreComplete, false);
            SetBoolean(KeyenceHelper.Addr_AllImageComplete, false);
            SetBoolean(KeyenceHelper.Addr_EmergencyStop, false);
            SetBoolean(KeyenceHelper.Addr_Autoruning, false);
            SetInt(KeyenceHelper.Addr_WrongNum, 0);
            SetInt(KeyenceHelper.Addr_Angle, 0);
            SetInt(KeyenceHelper.Addr_Rotation, 0);

            SetInt(KeyenceHelper.Addr_Location_X, sd.LocationX);
            SetInt(KeyenceHelper.Addr_Location_Y, sd.LocationY);

            SetInt(KeyenceHelper.Addr_Robot_X, sd.RobotX);
            SetInt(KeyenceHelper.Addr_Robot_Y, sd.RobotY);
            SetInt(KeyenceHelper.Addr_TakeImage_Z, sd.TakeImageZpos);
            SetInt(KeyenceHelper.Addr_CPosition, sd.CPosition);
            // Gives the small-camera bit, cleared earlier in this method, its configured value.
            SetBoolean(KeyenceHelper.Addr_IsUseSmallCamera, sd.IsUseSamllCamera);

            SetInt(KeyenceHelper.Addr_XY_ManualSpeed, sd.XY_ManualSpeed * 1000);
            SetInt(KeyenceHelper.Addr_XY_AutoSpeed, sd.XYAutoSpeed * 1000);
            SetInt(KeyenceHelper.Addr_XY_ArriveSpeed, sd.XYArriveSpeed * 1000);
            SetInt(KeyenceHelper.Addr_X_JSD, sd.XJSD * 1000);
            SetInt(KeyenceHelper.Addr_X_JianSD, sd.XMSD * 1000);
            SetInt(KeyenceHelper.Addr_Y_JSD, sd.YJSD * 1000);
            SetInt(KeyenceHelper.Addr_Y_JianSD, sd.YMSD * 1000);
            SetInt(KeyenceHelper.Addr_Z_ManualSpeed, sd.Z_ManualSpeed * 1000);
            SetInt(KeyenceHelper.Addr_Z_AutoSpeed, sd.Z_AutoSpeed * 1000);
            SetInt(KeyenceHelper.Addr_R_Speed, sd.RAutoSpeed * 1000);
            SetInt(KeyenceHelper.Addr_R_Speed_SD, sd.RSpeed_SD * 1000);

            SetInt(KeyenceHelper.Addr_WaitTime1, sd.WaitTime1);
            SetInt(KeyenceHelper.Addr_WaitTime2, sd.WaitTime2);
            SetInt(KeyenceHelper.Addr_WaitTime3, sd.WaitTime3);
            SetInt(KeyenceHelper.Addr_WaitTime4, sd.WaitTime4);
            //预留  100PLUS 提亮，反光设置时间    
            SetInt(KeyenceHelper.Addr_LightTime, sd.LightTime);
            SetInt(KeyenceHelper.Addr_StationLightTime, sd.StationLightTime * 600);

            // Finishes with the Zhou5 writes, which include the initial Zhou5 location.
            SetWaiparameters(sd);
        }

        /// <summary>
        /// Writes the Zhou5 location, speeds, find-code angle and count. The speeds and the angle
        /// are multiplied by 1000; the location and the count are written as they are.
        /// </summary>
        public static void SetWaiparameters(SettingDatas sd)
        {
            SetInt(KeyenceHelper.Addr_Zhou5Location, sd.Zhou5Initial);
            SetInt(KeyenceHelper.Addr_Zhou5AutoSpeed, sd.Zhou5AutoSpeed * 1000);
            SetInt(KeyenceHelper.Addr_Zhou5AddMinusSpeed, sd.Zhou5XJSpeed * 1000);
            SetInt(KeyenceHelper.Addr_Zhou5DianDongSpeed, sd.Zhou5DianSpeed * 1000);
            SetInt(KeyenceHelper.Addr_Zhou5FindCodeAngle, sd.Zhou5FindCodeRotate * 1000);
            SetInt(KeyenceHelper.Addr_Zhou5FindCodeCount, sd.Zhou5FindCodeCount);
        }

        /// <summary>
        /// Writes only the two small-location registers and changes nothing else on the PLC.
        /// </summary>
        public static void SetSmallparameters(SettingDatas sd)
        {
            SetInt(KeyenceHelper.Addr_SmallLocation_X, sd.SmallLocationX);
            SetInt(KeyenceHelper.Addr_SmallLocation_Y, sd.SmallLocationY);
        }

        /// <summary>
        /// Writes the same settings as Setparameters plus the small location. It clears no flags,
        /// has no 500 ms pause and doesn't write the Zhou5 initial location, so PLC status bits
        /// keep their state.
        /// </summary>
        public static void ChangeTypeSetparameters(SettingDatas sd)
        {
            SetInt(KeyenceHelper.Addr_SmallLocation_X, sd.SmallLocationX);
            SetInt(KeyenceHelper.Addr_SmallLocation_Y, sd.SmallLocationY);

            SetInt(KeyenceHelper.Addr_Location_X, sd.LocationX);
            SetInt(KeyenceHelper.Addr_Location_Y, sd.LocationY);

            SetInt(KeyenceHelper.Addr_Robot_X, sd.RobotX);
            SetInt(KeyenceHelper.Addr_Robot_Y, sd.RobotY);
            SetInt(KeyenceHelper.Addr_TakeImage_Z, sd.TakeImageZpos);
            SetInt(KeyenceHelper.Addr_CPosition, sd.CPosition);
            SetBoolean(KeyenceHelper.Addr_IsUseSmallCamera, sd.IsUseSamllCamera);

            SetInt(KeyenceHelper.Addr_XY_ManualSpeed, sd.XY_ManualSpeed * 1000);
            SetInt(KeyenceHelper.Addr_XY_AutoSpeed, sd.XYAutoSpeed * 1000);
            SetInt(KeyenceHelper.Addr_XY_ArriveSpeed, sd.XYArriveSpeed * 1000);
            SetInt(KeyenceHelper.Addr_X_JSD, sd.XJSD * 1000);
            SetInt(KeyenceHelper.Addr_X_JianSD, sd.XMSD * 1000);
            SetInt(KeyenceHelper.Addr_Y_JSD, sd.YJSD * 1000);
            SetInt(KeyenceHelper.Addr_Y_JianSD, sd.YMSD * 1000);
            SetInt(KeyenceHelper.Addr_Z_ManualSpeed, sd.Z_ManualSpeed * 1000);
            SetInt(KeyenceHelper.Addr_Z_AutoSpeed, sd.Z_AutoSpeed * 1000);
            SetInt(KeyenceHelper.Addr_R_Speed, sd.RAutoSpeed * 1000);
            SetInt(KeyenceHelper.Addr_R_Speed_SD, sd.RSpeed_SD * 1000);

            SetInt(KeyenceHelper.Addr_WaitTime1, sd.WaitTime1);
            SetInt(KeyenceHelper.Addr_WaitTime2, sd.WaitTime2);
            SetInt(KeyenceHelper.Addr_WaitTime3, sd.WaitTime3);
            SetInt(KeyenceHelper.Addr_WaitTime4, sd.WaitTime4);
            //预留  100PLUS 提亮，反光设置时间    
            SetInt(KeyenceHelper.Addr_LightTime, sd.LightTime);
            SetInt(KeyenceHelper.Addr_StationLightTime, sd.StationLightTime * 600);

            SetInt(KeyenceHelper.Addr_Zhou5AutoSpeed, sd.Zhou5AutoSpeed * 1000);
            SetInt(KeyenceHelper.Addr_Zhou5AddMinusSpeed, sd.Zhou5XJSpeed * 1000);
            SetInt(KeyenceHelper.Addr_Zhou5DianDongSpeed, sd.Zhou5DianSpeed * 1000);
            SetInt(KeyenceHelper.Addr_Zhou5FindCodeAngle, sd.Zhou5FindCodeRotate * 1000);
            SetInt(KeyenceHelper.Addr_Zhou5FindCodeCount, sd.Zhou5FindCodeCount);
        }


        /// <summary>
        /// Clears the PLC bit and the local mirror together, so readers see false before the next
        /// poll. If the write fails, a later tick copies the PLC's value back.
        /// </summary>
        public static void SetBox1Zero()
        {
            KeyenceHelper.SetBoolean(KeyenceHelper.Addr_Box1, false);
            IfBox1Clear = false;
        }
        public static void SetBox2Zero()
        {
            KeyenceHelper.SetBoolean(KeyenceHelper.Addr_Box2, false);
            IfBox2Clear = false;
        }
        public static void SetBox3Zero()
        {
            KeyenceHelper.SetBoolean(KeyenceHelper.Addr_Box3, false);
            IfBox3Clear = false;
        }
        public static void SetBox4Zero()
        {
            KeyenceHelper.SetBoolean(KeyenceHelper.Addr_Box4, false);
            IfBox4Clear = false;
        }



        /// <summary>
        /// None of the methods in this class writes or polls these addresses.
        /// </summary>
        public static string Addr_Focus = "b320";
        public static string Addr_Z_Excursion = "d310";
        public static string Addr_Z_Down_Excursion = "d312";
        public static string Addr_Z_Move = "b321";
        public static string Addr_Final_Pos = "b322";

        public static string Addr_Warning = "b423";
        public static string Addr_Warning2 = "b424";
    }
}
