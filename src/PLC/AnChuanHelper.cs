/*
 * Keeps the PC in step with a motion controller through CMotionAPI register reads and writes, with
 * registers named by address strings. ConnectDevice checks that the controller opens and builds a
 * 100 ms timer, which StartCheck starts. On each tick the timer takes g_lock, opens the
 * controller, reads one block of ML values and a set of MB bits, and copies them into
 * StaticConfigs.settings and into properties that raise an event when their value changes.
 * SetBoolean and SetInt take the same lock and open and close the controller around a single
 * register write. Setparameters and ChangeTypeSetparameters push a SettingDatas object to the
 * controller as a long run of these single writes.
 */
using Brivono.Client.SDK;
using Brivono.Dalvarix.Model.Config;
using Brivono.Dalvarix.Model.PLC.MotionAPI;
using System.Collections.Generic;
using System.IO.Ports;
using System.Timers;

namespace Brivono.Dalvarix.Model.PLC
{
    public static class AnChuanHelper
    {
        /// <summary>
        /// Set true by ConnectDevice once its open and timeout calls succeed; nothing in this class
        /// sets it back to false.
        /// </summary>
        public static bool IsConnect = false;
        /// <summary>
        /// Shared by every connect and disconnect call. Each ConnectCard closes it and puts the new
        /// handle here, so the helpers do not keep one handle each.
        /// </summary>
        private static uint g_hController = 0;
        /// <summary>
        /// Held from ConnectCard to DisConnect, so the poll timer and callers never use the handle
        /// at the same time.
        /// </summary>
        private static readonly object g_lock = new object();
        public static string sLedTypeName = "";
        /// <summary>
        /// Shared one-element buffers that SetBoolean passes to ymcSetRegisterData; bitZero holds a
        /// single 0. They are public and mutable, so changing an element changes what every later
        /// SetBoolean call writes.
        /// </summary>
        public static ushort[] bitOne = { 1 };
        public static ushort[] bitZero = new ushort[1];
        /// <summary>
        /// Register names go unchanged to ymcGetRegisterDataHandle. Names starting ML are the ones
        /// SetInt and the poll's block read treat as 32-bit ints; names starting MB are read by
        /// GetRegisterBoolData as one 16-bit word.
        /// </summary>
        public static string Addr_SmallLocation_X = "ML02020";
        public static string Addr_SmallLocation_Y = "ML02022";
        public static string Addr_Location_X = "ML02024";
        public static string Addr_Location_Y = "ML02026";
        public static string Addr_Robot_X = "ML02028";
        public static string Addr_Robot_Y = "ML02030";
        public static string Addr_TakeImage_Z = "ML02032";
        public static string Addr_CPosition = "ML02034";

        public static string Addr_XY_ManualSpeed = "ML02090";
        public static string Addr_X_AutoSpeed = "ML02092";
        public static string Addr_Y_AutoSpeed = "ML02096";
        public static string Addr_Z_ManualSpeed = "ML02098";
        public static string Addr_Z_AutoSpeed = "ML02100";
        public static string Addr_R_Speed_SD = "ML02102";
        public static string Addr_R_Speed = "ML02104";

        public static string Addr_X_JSD = "ML02036";
        public static string Addr_X_JianSD = "ML02038";
        public static string Addr_Y_JSD = "ML02040";
        public static string Addr_Y_JianSD = "ML02042";
        public static string Addr_WaitTime1 = "ML02044";
        public static string Addr_WaitTime2 = "ML02046";
        public static string Addr_WaitTime3 = "ML02048";
        public static string Addr_WaitTime4 = "ML02050";
        public static string Addr_LightTime = "ML02052";
        public static string Addr_TakeImageCount = "ML02056";
        public static string Addr_LightMode1 = "ML02058";
        public static string Addr_LightMode2 = "ML02060";
        public static string Addr_LightMode3 = "ML02062";
        public static string Addr_LightMode4 = "ML02064";
        public static string Addr_LightMode5 = "ML02066";
        public static string Addr_LightModeAngle = "ML02068";
        public static string Addr_TriggerOnce = "MB001017";
        public static string Addr_TriggerLightMode = "ML02072";
        public static int TakePositionStartX = 5000;
        public static int TakePositionStartY = 7000;
        public static string TakeCount = "ML02076";
        public static string Addr_AxisType = "ML02078";
        public static string Addr_MoveDistance = "ML02080";

        public static string Addr_IsUseSmallCamera = "MB010025";
        public static string Addr_XLeft = "MB000010";
        public static string Addr_XRight = "MB000011";
        public static string Addr_YFront = "MB000210";
        public static string Addr_YBack = "MB000211";
        public static string Addr_ZUp = "MB000410";
        public static string Addr_ZDown = "MB000411";
        public static string Addr_CPlus = "MB000610";
        public static string Addr_CMinus = "MB000611";
        public static string Addr_CundongZheng = "MB010023";
        public static string Addr_CundongFu = "MB010024";
        public static string Addr_ZhenKong = "MB001015";
        public static string Addr_MT_RobotX = "MB001020";
        public static string Addr_MT_RobotY = "MB001021";
        public static string Addr_MT_SmallLocationX = "MB001022";
        public static string Addr_MT_SmallLocationY = "MB001023";
        public static string Addr_MT_LocationX = "MB001024";
        public static string Addr_MT_LocationY = "MB001025";
        public static string Addr_MT_Z = "MB001026";
        public static string Addr_MT_C = "MB001027";
        public static string Addr_UV = "MB001016";
        public static string Addr_ZhenKongStatus = "MB001029";
        public static string Addr_ABStatus = "MB001031";
        public static string Addr_ACStatus = "MB001032";
        public static string Addr_ADStatus = "MB001033";
        public static string Addr_AEStatus = "MB001034";
        public static string Addr_Box1 = "MB001039";
        public static string Addr_Box2 = "MB001040";
        public static string Addr_Box3 = "MB001041";
        /// <summary>
        /// Addr_WrongNum and the four position addresses below must stay entries of IntAddrList:
        /// the poll finds their slot with IndexOf, and a missing entry gives index -1, which throws
        /// inside the poll's try block and skips the rest of that tick.
        /// </summary>
        public static string Addr_WrongNum = "ML02012";
        public static string Addr_Xpos = "ML02000";
        public static string Addr_Ypos = "ML02002";
        public static string Addr_Zpos = "ML02004";
        public static string Addr_Cpos = "ML02006";
        public static string Addr_ArriveRobot = "MB001035";
        public static string Addr_ArriveSamllCamrea = "MB010036";
        public static string Addr_ReturnZoreComplete = "MB010013";
        public static string Addr_AllImageComplete = "MB001037";
        public static string Addr_Autoruning = "MB010005";
        public static string Addr_EmergencyStop = "MB010007";
        public static string Addr_PCReady = "MB010020";
        public static string Addr_ReturnZore = "MB010012";
        public static string Addr_Satrt = "MB010011";
        public static string Addr_SatrtCheck = "MB010006";
        public static string Addr_SatrtSamllCamrea = "777";
        public static string Addr_SamllCamreaOver = "MB010038";
        public static string Addr_WarningControl = "MB010016";
        public static string Addr_XiangLiangSheng = "MB010015";
        public static string Addr_Angle = "ML02088";
        public static string Addr_Rotation = "ML02252";
        public static string Addr_TestRotation = "MB001028";

        public static string Addr_Stop = "MB010010";
        public static string Addr_Box1Over = "MB001011";
        public static string Addr_Box2Over = "MB001012";
        public static string Addr_Box3Over = "MB001014";
        public static string Addr_Box4Over = "MB001013";
        public static string Addr_Dian_1 = "MB02073C";
        public static string Addr_Dian_2 = "MB02073D";
        public static string Addr_Dian_3 = "MB02073E";
        public static string Addr_Dian_4 = "MB02073F";
        /// <summary>
        /// Created by ConnectDevice, started by StartCheck, and stopped and set to null by
        /// CloseDevice; Dt_Elapsed handles each Elapsed.
        /// </summary>
        public static System.Timers.Timer dt;
        /// <summary>
        /// The poll reads Count ints (11 here) in one call, starting at the first entry, so the
        /// list must name consecutive ML registers two apart in ascending order, and an item's list
        /// index is its slot in the read buffer. For example, ML02012 is at index 6 and reads
        /// pData[6].
        /// </summary>
        public static List<string> IntAddrList = new List<string>
        {
            "ML02000",
            "ML02002",
            "ML02004",
            "ML02006",
            "ML02008",
            "ML02010",
            "ML02012",
            "ML02014",
            "ML02016",
            "ML02018",
            "ML02020"
        };

        private static int _infoNum = 10;
        /// <summary>
        /// Updated by each poll that gets past the block read, from Addr_Box1 to Addr_Box3, and set
        /// to false by SetBox1Zero to SetBox3Zero; unlike the properties below, a change raises no
        /// event.
        /// </summary>
        public static bool IfBox1Clear = false;
        public static bool IfBox2Clear = false;
        public static bool IfBox3Clear = false;
        public static string Addr_Focus = "MB001210";
        public static string Addr_Z_Excursion = "ML02082";
        public static string Addr_Z_Down_Excursion = "ML02084";
        public static string Addr_Z_Move = "MB001211";
        public static string Addr_Final_Pos = "MB001212";
        public static string Addr_Light_Focus = "ML02086";
        public static string Addr_Warning = "MB010022";
        public delegate void ProcessReadyChangedEventHandler(object sender, bool Value);
        /// <summary>
        /// Raised with a null sender, on the poll's timer thread, only when ProcessReady takes a
        /// new value.
        /// </summary>
        public static event ProcessReadyChangedEventHandler OnProcessReadyChangedChanged;
        private static bool _processReady;
        /// <summary>
        /// Fed from the Addr_ArriveRobot bit by the poll. Because the field starts false, a poll
        /// that reads false raises no event, while a first read of true does.
        /// </summary>
        public static bool ProcessReady
        {
            get
            {
                return _processReady;
            }
            set
            {
                if (value != _processReady)
                {
                    _processReady = value;
                    OnProcessReadyChangedChanged?.Invoke(null, value);
                }
            }
        }
        public delegate void StartSamllImgChangedEventHandler(object sender, bool Value);
        public static event StartSamllImgChangedEventHandler OnStartSamllImgChange;
        private static bool _startSamllImg;
        /// <summary>
        /// Fed from Addr_ArriveSamllCamrea by the poll; it raises OnStartSamllImgChange only on a
        /// change.
        /// </summary>
        public static bool StartSamllImg
        {
            get
            {
                return _startSamllImg;
            }
            set
            {
                if (value != _startSamllImg)
                {
                    _startSamllImg = value;
                    OnStartSamllImgChange?.Invoke(null, value);
                }
            }
        }
        public delegate void IsReturnZeroChangedEventHandler(object sender, bool Value);
        public static event IsReturnZeroChangedEventHandler OnIsReturnZeroChanged;
        public static bool IfArriveRobot = false;
        private static bool _isReturnZero;
        /// <summary>
        /// Fed from Addr_ReturnZoreComplete by the poll; an equal value returns before the event.
        /// </summary>
        public static bool IsReturnZero
        {
            get
            {
                return _isReturnZero;
            }
            set
            {
                if (_isReturnZero == value) return;
                _isReturnZero = value;
                OnIsReturnZeroChanged?.Invoke(null, value);
            }
        }
        public delegate void EmergencyStopChangedEventHandler(object sender, bool Value);
        public static event EmergencyStopChangedEventHandler OnEmergencyStopChanged;
        private static bool _emergencyStop;
        /// <summary>
        /// Fed from Addr_EmergencyStop by the poll. A failed bit read counts as false, so a read
        /// error while the stop is set raises this event with false.
        /// </summary>
        public static bool EmergencyStop
        {
            get
            {
                return _emergencyStop;
            }
            set
            {
                if (_emergencyStop != value)
                {
                    _emergencyStop = value;
                    OnEmergencyStopChanged?.Invoke(null, value);
                }
            }
        }
        public delegate void WrongNumChangedEventHandler(object sender, int Value);
        public static event WrongNumChangedEventHandler OnWrongNumChanged;
        private static int _wrongNum;
        /// <summary>
        /// Fed from the ML02012 slot of the poll's block read. InfoNum raises the same event, so a
        /// handler cannot tell from the event alone which property changed.
        /// </summary>
        public static int WrongNum
        {
            get
            {
                return _wrongNum;
            }
            set
            {
                if (value != _wrongNum)
                {
                    _wrongNum = value;
                    OnWrongNumChanged?.Invoke(null, value);
                }
            }
        }
        /// <summary>
        /// Starts at 10. A new value raises OnWrongNumChanged, which WrongNum raises too.
        /// </summary>
        public static int InfoNum
        {
            get { return _infoNum; }
            set
            {
                if (value != _infoNum)
                {
                    _infoNum = value;
                    OnWrongNumChanged?.Invoke(null, value);
                }
            }
        }
        public delegate void AutoRuningChangedEventHandler(object sender, bool Value);
        public static event AutoRuningChangedEventHandler OnAutoRuningChanged;
        private static bool _autoRuning;
        /// <summary>
        /// Fed from Addr_Autoruning by the poll and raised only on change.
        /// </summary>
        public static bool AutoRuning
        {
            get
            {
                return _autoRuning;
            }
            set
            {
                if (value != _autoRuning)
                {
                    _autoRuning = value;
                    OnAutoRuningChanged?.Invoke(null, value);
                }
            }
        }
        public delegate void AllImageOverChangedEventHandler(object sender, bool Value);
        public static event AllImageOverChangedEventHandler OnAllImageOverChanged;
        private static bool _isAllImgover;
        /// <summary>
        /// Fed from Addr_AllImageComplete by the poll and raised only on change.
        /// </summary>
        public static bool IsAllImgover
        {
            get
            {
                return _isAllImgover;
            }
            set
            {
                if (value != _isAllImgover)
                {
                    _isAllImgover = value;
                    OnAllImageOverChanged?.Invoke(null, value);
                }
            }
        }
        #region 读PLC寄存器
        /// <summary>
        /// Opens the controller with a device timeout of 0, while ConnectCard uses 10000. It does
        /// not take g_lock, and it writes the new handle over whatever g_hController held without
        /// closing it. The timer it builds does not run until StartCheck is called.
        /// </summary>
        public static bool ConnectDevice()
        {
            CMotionAPI.COM_DEVICE com = new CMotionAPI.COM_DEVICE();
            com.ComDeviceType = 4;
            com.PortNumber = 1;
            com.CpuNumber = 1;
            com.NetworkNumber = 0;
            com.StationNumber = 0;
            com.UnitNumber = 0;
            com.IPAddress = "";
            com.Timeout = 0;

            var oRet = CMotionAPI.ymcOpenController(ref com, ref g_hController);
            if (oRet != APIDefine.MMC_OK)
            {
                return false;
            }
            // Sets a 30000 ms timeout for API calls; a failure here returns false after the open
            // has already succeeded, and that handle stays in g_hController.
            oRet = CMotionAPI.ymcSetAPITimeoutValue(30000);
            if (oRet != APIDefine.MMC_OK)
            {
                return false;
            }
            IsConnect = true;
            // Each call builds a new timer and replaces dt. AutoReset is left at its default, so
            // Elapsed fires every 100 ms, and ticks that arrive during a slow poll wait on g_lock.
            dt = new System.Timers.Timer();
            dt.Interval = 100;
            dt.Elapsed += Dt_Elapsed;
            return true;
        }

        /// <summary>
        /// Does nothing before ConnectDevice, or after CloseDevice sets dt to null, until
        /// ConnectDevice runs again.
        /// </summary>
        public static void StartCheck()
        {
            if (dt != null)
            {
                dt.Start();
            }
        }
        /// <summary>
        /// Takes g_lock so that it cannot close the handle in the middle of a poll or a write.
        /// </summary>
        public static bool CloseDevice()
        {
            lock (g_lock)
            {
                if (g_hController != 0)
                {
                    // When the close fails, the method returns before reaching the timer, so
                    // polling carries on.
                    var oRet = CMotionAPI.ymcCloseController(g_hController);
                    if (oRet != APIDefine.MMC_OK)
                    {
                        return false;
                    }
                }
                // Stopping and clearing dt here makes a later StartCheck do nothing until
                // ConnectDevice builds a new timer.
                if (dt != null)
                {
                    dt.Stop();
                    dt = null;
                }
                return true;
            }
        }





        /// <summary>
        /// Per-operation connect used by every read and write helper, with a 10000 ms device
        /// timeout. It leaves the timer and IsConnect alone, closes the current handle, including
        /// the one ConnectDevice opened, and puts the new handle in g_hController.
        /// </summary>
        public static bool ConnectCard()
        {
            // Its result is ignored, so a handle that fails to close is overwritten by the open
            // below.
            DisConnect();
            CMotionAPI.COM_DEVICE com = new CMotionAPI.COM_DEVICE();
            com.ComDeviceType = 4;
            com.PortNumber = 1;
            com.CpuNumber = 1;
            com.NetworkNumber = 0;
            com.StationNumber = 0;
            com.UnitNumber = 0;
            com.IPAddress = "";
            com.Timeout = 10000;

            // On failure the method returns false; whatever ymcOpenController left in
            // g_hController stays there for the next DisConnect.
            var oRet = CMotionAPI.ymcOpenController(ref com, ref g_hController);
            if (oRet != APIDefine.MMC_OK)
            {
                return false;
            }

            oRet = CMotionAPI.ymcSetAPITimeoutValue(30000);
            if (oRet != APIDefine.MMC_OK)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Closes whatever handle is current and sets it to zero. A zero handle counts as nothing to
        /// close and returns true.
        /// </summary>
        public static bool DisConnect()
        {
            // Takes no lock itself; WriteConnected and Dt_Elapsed call it while holding g_lock.
            if (g_hController != 0)
            {
                var oRet = CMotionAPI.ymcCloseController(g_hController);
                if (oRet != APIDefine.MMC_OK)
                {
                    return false;
                }
                // Zeroed only after a successful close; after a failed close the handle is kept,
                // and later calls try to close it again.
                g_hController = 0;
            }
            return true;
        }


        /// <summary>
        /// Runs one write between ConnectCard and DisConnect while holding g_lock. Returns false
        /// when the open or the write fails; every path, a failed open included, closes the
        /// controller.
        /// </summary>
        private static bool WriteConnected(System.Func<bool> write)
        {
            lock (g_lock)
            {
                try
                {
                    // Because && short-circuits, the write never runs after a failed ConnectCard;
                    // the finally block still calls DisConnect.
                    return ConnectCard() && write();
                }
                finally
                {
                    DisConnect();
                }
            }
        }

        /// <summary>
        /// Writes one 16-bit word, 1 or 0, to a bit register. Each call opens the controller first
        /// and closes it again. Returns false when the open, the handle lookup or the write fails.
        /// </summary>
        public static bool SetBoolean(string address, bool flag)
        {
            // Runs inside g_lock, so a write made while a poll is running waits for the whole poll
            // to finish.
            return WriteConnected(() =>
            {
                // Picks the shared buffer rather than allocating one, so the written word is 1 for
                // true and 0 for false.
                var bit = flag ? bitOne : bitZero;
                uint ret = 0, hRegister = 0;
                // Each call looks the name up again; no handle is kept across calls.
                ret = CMotionAPI.ymcGetRegisterDataHandle(address, ref hRegister);
                if (ret != APIDefine.MMC_OK)
                {
                    return false;
                }
                else
                {
                    // Writes one element, the single ushort in the chosen buffer.
                    ret = CMotionAPI.ymcSetRegisterData(hRegister, 1, bit);
                    return ret == APIDefine.MMC_OK;
                }
            });
        }

        /// <summary>
        /// Writes one 32-bit value to an ML register, following the same open, write and close
        /// pattern and result as SetBoolean.
        /// </summary>
        public static bool SetInt(string address, int value)
        {
            // Runs the lookup and write below inside WriteConnected, so it shares the lock and the
            // open and close cycle with SetBoolean.
            return WriteConnected(() =>
            {
                uint hRegister = 0;
                uint lNumberOfData = 1;
                // The value is copied into a one-element int array because ymcSetRegisterData
                // takes a buffer.
                int[] pData = { value };
                var retcode = CMotionAPI.ymcGetRegisterDataHandle(address, ref hRegister);
                if (retcode != APIDefine.MMC_OK)
                {
                    return false;
                }
                else
                {
                    retcode = CMotionAPI.ymcSetRegisterData(hRegister, lNumberOfData, pData);
                    return retcode == APIDefine.MMC_OK;
                }
            });
        }

        /// <summary>
        /// Runs on the timer's thread and holds g_lock for the whole tick, so every change event
        /// raised below runs inside the lock, and writes from other threads wait until the handlers
        /// return.
        /// </summary>
        private static void Dt_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (g_lock)
            {
                try
                {
                    // The result is not checked here, so the steps below run whether or not the
                    // open worked.
                    ConnectCard();
                    // With the 11 entries in the list, this reads ML02000 through ML02020 in one
                    // call.
                    ushort iNumberOfDatas = (ushort)IntAddrList.Count;
                    uint hRegister = 0, lNumberOfData = 0;
                    string cRegisterName = IntAddrList[0];
                    // Only the first name is looked up; the block read below starts at this
                    // register.
                    var retcode = CMotionAPI.ymcGetRegisterDataHandle(cRegisterName, ref hRegister);
                    if (retcode != APIDefine.MMC_OK)
                    {
                        return;
                    }
                    int[] pData = new int[iNumberOfDatas];
                    // On failure the tick ends here, before any value is copied; settings and
                    // properties keep their last values, and the finally block closes the
                    // controller.
                    retcode = CMotionAPI.ymcGetRegisterData(hRegister, iNumberOfDatas, pData, ref lNumberOfData);
                    if (retcode != APIDefine.MMC_OK)
                    {
                        return;
                    }
                    // IndexOf turns each address into its buffer slot; for Addr_Xpos (ML02000)
                    // that is pData[0], and for Addr_WrongNum (ML02012) pData[6].
                    WrongNum = pData[IntAddrList.IndexOf(Addr_WrongNum)];
                    StaticConfigs.settings.XPos = pData[IntAddrList.IndexOf(Addr_Xpos)];
                    StaticConfigs.settings.YPos = pData[IntAddrList.IndexOf(Addr_Ypos)];
                    StaticConfigs.settings.ZPos = pData[IntAddrList.IndexOf(Addr_Zpos)];
                    StaticConfigs.settings.CPos = pData[IntAddrList.IndexOf(Addr_Cpos)];
                    // Each bit needs its own handle lookup and read. A failed read returns false
                    // and is stored like a real false value.
                    StaticConfigs.settings.ZhenkongStatu = GetRegisterBoolData(Addr_ZhenKongStatus);
                    StaticConfigs.settings.Box1Statu = GetRegisterBoolData(Addr_ABStatus);
                    StaticConfigs.settings.Box2Statu = GetRegisterBoolData(Addr_ACStatus);
                    StaticConfigs.settings.Box3Statu = GetRegisterBoolData(Addr_ADStatus);
                    StaticConfigs.settings.Box4Statu = GetRegisterBoolData(Addr_AEStatus);
                    // Each setter below fires its event on this thread only when the read value
                    // differs from the stored one.
                    AutoRuning = GetRegisterBoolData(Addr_Autoruning);
                    IsReturnZero = GetRegisterBoolData(Addr_ReturnZoreComplete);
                    ProcessReady = GetRegisterBoolData(Addr_ArriveRobot);
                    StartSamllImg = GetRegisterBoolData(Addr_ArriveSamllCamrea);
                    IsAllImgover = GetRegisterBoolData(Addr_AllImageComplete);
                    EmergencyStop = GetRegisterBoolData(Addr_EmergencyStop);
                    IfBox1Clear = GetRegisterBoolData(Addr_Box1);
                    IfBox2Clear = GetRegisterBoolData(Addr_Box2);
                    IfBox3Clear = GetRegisterBoolData(Addr_Box3);
                }
                catch (System.Exception ex)
                {
                    // Catches exceptions from any step above, such as a -1 index or a throwing
                    // event handler; the error is logged, the steps after it are skipped for this
                    // tick, and the timer keeps running.
                    Logger.LogError("Dt_Elapsed出错", ex);
                }
                finally
                {
                    // Every path, a failed step included, closes the controller ConnectCard opened.
                    DisConnect();
                }
            }
        }


        /// <summary>
        /// Takes no lock and opens nothing itself, so it expects a caller that holds g_lock and has
        /// an open handle; only Dt_Elapsed calls it.
        /// </summary>
        private static bool GetRegisterBoolData(string cRegisterName_MB)
        {
            uint hRegister = 0, lNumberOfData = 0;
            ushort[] pData = new ushort[1];
            uint retcode;
            retcode = CMotionAPI.ymcGetRegisterDataHandle(cRegisterName_MB, ref hRegister);
            if (retcode != APIDefine.MMC_OK)
            {
                return false;
            }

            retcode = CMotionAPI.ymcGetRegisterData(hRegister, 1, pData, ref lNumberOfData);
            if (retcode != APIDefine.MMC_OK)
            {
                return false;
            }
            // Only an exact 1 counts as true, so a word of 2 or 0xFFFF reads as false.
            return pData[0] == 1;
        }
        #endregion



        /// <summary>
        /// Each write below opens and closes the controller on its own, and no return value is
        /// checked, so a failed write does not stop the ones after it.
        /// </summary>
        public static void Setparameters(SettingDatas sd)
        {
            // PC-ready is cleared first, and the half-second pause comes before any other write is
            // made.
            SetBoolean(Addr_PCReady, false);
            System.Threading.Thread.Sleep(500);
            SetBoolean(Addr_Box1Over, false);
            SetBoolean(Addr_Box2Over, false);
            SetBoolean(Addr_Box3Over, false);
            SetBoolean(Addr_Box4Over, false);
            // Cleared here and written again from sd.IsUseSamllCamera further down, so it ends at
            // the value from sd.
            SetBoolean(Addr_IsUseSmallCamera, false);
            SetBoolean(Addr_TestRotation, false);
            // Clearing these status bits on the device means the next poll reads false for them
            // and raises the matching change events if the stored values were true.
            SetBoolean(Addr_ArriveRobot, false);
            SetBoolean(Addr_ArriveSamllCamrea, false);
            SetBoolean(Addr_Box4Over, false);
            SetBoolean(Addr_ReturnZoreComplete, false);
            SetBoolean(Addr_AllImageComplete, false);
            SetBoolean(Addr_EmergencyStop, false);
            SetBoolean(Addr_Autoruning, false);
            // Zeroing the error count register makes the next poll set WrongNum to 0 and raise
            // OnWrongNumChanged if it was not already 0.
            SetInt(Addr_WrongNum, 0);
            SetInt(Addr_Angle, 0);
            SetInt(Addr_Rotation, 0);

            // Positions, speeds and timings below come straight from sd with no range check.
            SetInt(Addr_Location_X, sd.LocationX);
            SetInt(Addr_Location_Y, sd.LocationY);
            SetInt(Addr_Robot_X, sd.RobotX);
            SetInt(Addr_Robot_Y, sd.RobotY);
            SetInt(Addr_TakeImage_Z, sd.TakeImageZpos);
            SetInt(Addr_CPosition, sd.CPosition);

            SetBoolean(Addr_IsUseSmallCamera, sd.IsUseSamllCamera);
            SetInt(Addr_XY_ManualSpeed, sd.XY_ManualSpeed);
            SetInt(Addr_X_AutoSpeed, sd.XAutoSpeed);
            SetInt(Addr_X_JSD, sd.XJSD);
            SetInt(Addr_X_JianSD, sd.XJianSD);
            SetInt(Addr_Y_AutoSpeed, sd.YAutoSpeed);
            SetInt(Addr_Y_JSD, sd.YJSD);
            SetInt(Addr_Y_JianSD, sd.YJianSD);
            SetInt(Addr_Z_ManualSpeed, sd.Z_ManualSpeed);
            SetInt(Addr_Z_AutoSpeed, sd.Z_AutoSpeed);
            SetInt(Addr_R_Speed, sd.RAutoSpeed);
            SetInt(Addr_R_Speed_SD, sd.RSpeed_SD);
            SetInt(Addr_WaitTime1, sd.WaitTime1);
            SetInt(Addr_WaitTime2, sd.WaitTime2);
            SetInt(Addr_WaitTime3, sd.WaitTime3);
            SetInt(Addr_WaitTime4, sd.WaitTime4);
            SetInt(Addr_LightTime, sd.LightTime);


            // The small-location pair is written last, after every other value.
            SetSmallparameters(sd);
        }

        /// <summary>
        /// Writes only the two small-location values, with the same open and close on each write as
        /// SetInt.
        /// </summary>
        public static void SetSmallparameters(SettingDatas sd)
        {
            SetInt(Addr_SmallLocation_X, sd.SmallLocationX);
            SetInt(Addr_SmallLocation_Y, sd.SmallLocationY);
        }
        /// <summary>
        /// Writes the same values from sd as Setparameters, but with the small-location pair first,
        /// without first clearing the status bits and counters, and without the 500 ms pause.
        /// </summary>
        public static void ChangeTypeSetparameters(SettingDatas sd)
        {
            SetInt(Addr_SmallLocation_X, sd.SmallLocationX);
            SetInt(Addr_SmallLocation_Y, sd.SmallLocationY);
            SetInt(Addr_Location_X, sd.LocationX);
            SetInt(Addr_Location_Y, sd.LocationY);
            SetInt(Addr_Robot_X, sd.RobotX);
            SetInt(Addr_Robot_Y, sd.RobotY);
            SetInt(Addr_TakeImage_Z, sd.TakeImageZpos);
            SetInt(Addr_CPosition, sd.CPosition);

            SetBoolean(Addr_IsUseSmallCamera, sd.IsUseSamllCamera);
            SetInt(Addr_XY_ManualSpeed, sd.XY_ManualSpeed);
            SetInt(Addr_X_AutoSpeed, sd.XAutoSpeed);
            SetInt(Addr_X_JSD, sd.XJSD);
            SetInt(Addr_X_JianSD, sd.XJianSD);
            SetInt(Addr_Y_AutoSpeed, sd.YAutoSpeed);
            SetInt(Addr_Y_JSD, sd.YJSD);
            SetInt(Addr_Y_JianSD, sd.YJianSD);
            SetInt(Addr_Z_ManualSpeed, sd.Z_ManualSpeed);
            SetInt(Addr_Z_AutoSpeed, sd.Z_AutoSpeed);
            SetInt(Addr_R_Speed, sd.RAutoSpeed);
            SetInt(Addr_R_Speed_SD, sd.RSpeed_SD);
            SetInt(Addr_WaitTime1, sd.WaitTime1);
            SetInt(Addr_WaitTime2, sd.WaitTime2);
            SetInt(Addr_WaitTime3, sd.WaitTime3);
            SetInt(Addr_WaitTime4, sd.WaitTime4);
            SetInt(Addr_LightTime, sd.LightTime);
        }

        /// <summary>
        /// The result of SetInt is ignored, and the flag is cleared right away; the next poll reads
        /// Addr_Box1 again and overwrites IfBox1Clear with whatever the device holds.
        /// </summary>
        public static void SetBox1Zero()
        {
            SetInt(Addr_Box1, 0);
            IfBox1Clear = false;
        }

        /// <summary>
        /// Same steps as SetBox1Zero, using Addr_Box2 and IfBox2Clear.
        /// </summary>
        public static void SetBox2Zero()
        {
            SetInt(Addr_Box2, 0);
            IfBox2Clear = false;
        }

        /// <summary>
        /// Same steps as SetBox1Zero, using Addr_Box3 and IfBox3Clear.
        /// </summary>
        public static void SetBox3Zero()
        {
            SetInt(Addr_Box3, 0);
            IfBox3Clear = false;
        }
    }
}
