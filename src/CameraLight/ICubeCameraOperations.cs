/*
 * Wraps a native camera SDK for one camera and exposes it as open, start, stop, software-triggered
 * capture and close operations whose results are reported through events. ICube holds the P/Invoke
 * declarations and the integer codes the native library expects. ICubeCameraOperations always
 * drives camera index 0 and must be opened with OpenAndInitCamrea before Start, GetImage or Stop
 * can succeed. Captured frames come back on a native callback, are copied into a managed byte
 * array and raised through OnGetImageFinished. Status text goes out through OnCameraStatesChanged,
 * and exception text through OntempChange.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace Brivono.Dalvarix.Model.CameraLight
{
    /// <summary>
    /// Exception type that carries only a message string and adds no extra data.
    /// </summary>
    class clSerialException : Exception
    {
        public clSerialException(string error) : base(error)
        {
        }
    }

    #region ICube

    /// <summary>
    /// Static holder for the native library's constants, structures and entry points; every method
    /// here goes straight to the native library with no managed checks.
    /// </summary>
    class ICube
    {
        /// <summary>
        /// Every DllImport below names this library, so the native file is resolved on the first
        /// call into any of them.
        /// </summary>
        public const string DLL_NAME = "ICubeSDK64.dll";
        /// <summary>
        /// Native status codes: zero is success, one is a generic error, and the negative values
        /// name specific failures; OpenAndInitCamrea tells IC_DRIVER_VERSION apart from other
        /// GetName failures.
        /// </summary>
        public const int IC_SUCCESS = 0;
        public const int IC_ERROR = 1;
        public const int IC_IF_NOT_OPEN = -1;
        public const int IC_WRONG_PARAM = -2;
        public const int IC_OUT_OF_MEMORY = -3;
        public const int IC_ALREADY_DONE = -4;
        public const int IC_WRONG_CLOCK_VAL = -5;
        public const int IC_COM_LIB_INIT = -6;
        public const int IC_NOT_IF_STARTED = -7;
        public const int IC_WRONG_ROI_ID = -8;
        public const int IC_IF_NOT_ENABLED = -9;
        public const int IC_COLOR_CAM_ONLY = -10;
        public const int IC_DRIVER_VERSION = -11;
        public const int IC_D3D_INIT = -12;

        // for Get Mode List
        public const int MODE_320x240 = 0;
        public const int MODE_640x480 = 1;
        public const int MODE_752x480 = 2;
        public const int MODE_800x600 = 3;
        public const int MODE_1024x768 = 4;
        public const int MODE_1280x1024 = 5;
        public const int MODE_1600x1200 = 6;
        public const int MODE_2048x1536 = 7;
        public const int MODE_2592x1944 = 8;
        public const int MODE_3840x2748 = 9;

        //for binning skipping
        public const int MODE_SKIP = 0;
        public const int MODE_BIN = 1;
        public const int BIN_SKIP_OFF = 0;
        public const int BIN_SKIP_2ND_PIXEL = 1;
        public const int BIN_SKIP_4TH_PIXEL = 2;

        // for Measure field auto exposure
        public const int MEASUREFIELD_100 = 2;
        public const int MEASUREFIELD_60 = 1;
        public const int MEASUREFIELD_30 = 0;

        //for Shutter type
        public const int SHUTTER_ROLLING = 0;
        public const int SHUTTER_GLOBAL_RESET = 1;
        public const int SHUTTER_GLOBAL = 2;

        // Enable set
        public const int OFF = 0;
        public const int ON = 1;

        // Trigger Invert
        public const int FALLING_EDGE = 0;
        public const int RISING_EDGE = 1;

        // Strobe mode
        public const int DELAYED_TRIGGER_RETURN = 0;
        public const int IMMEDIATE_TRIGGER_RETURN = 1;

        // IS_COLOR_BIT_DEPT
        public const int IS_8BIT = 0;
        public const int IS_16BIT = 1;

        // Debayer
        public const int DE_BAYER_3x3 = 0;
        public const int DE_BAYER_5x5 = 1;

        // Gamma Mode
        public const int GAMMA_MODE_DEFAULT = 2;
        public const int GAMMA_MODE_sRGB = 1;
        public const int GAMMA_MODE_ITU709 = 0;

        // DISPLAY mode
        public const int DISPLAY_GDI = 0;
        public const int DISPLAY_D3D = 1;

        // Parameter
        public const int REG_BRIGHTNESS = 0x00000001;
        public const int REG_CONTRAST = 0x00000002;
        public const int REG_GAMMA = 0x00000003;
        public const int REG_FLIPPED_V = 0x00000004;
        public const int REG_FLIPPED_H = 0x00000005;
        public const int REG_WHITE_BALANCE = 0x00000006;
        public const int REG_EXPOSURE_TIME = 0x00000007;
        public const int REG_EXPOSURE_TARGET = 0x00000008;
        public const int REG_RED = 0x00000009;
        public const int REG_GREEN = 0x0000000A;
        public const int REG_BLUE = 0x0000000B;
        public const int REG_BLACKLEVEL = 0x0000000C;
        public const int REG_GAIN = 0x0000000D;
        public const int REG_COLOR = 0x0000000E;
        public const int REG_PLL = 0x0000000F;
        public const int REG_STROBE_LENGHT = 0x00000010;
        public const int REG_STROBE_DELAY = 0x00000011;
        public const int REG_TRIGGER_DELAY = 0x00000012;
        public const int REG_SATURATION = 0x00000013;
        public const int REG_COLOR_ENHANCE = 0x00000014;
        public const int REG_TRIGGER_INVERT = 0x00000015;
        public const int REG_RECONNECTIONS = 0x00000016;
        public const int REG_MEASURE_FIELD_AE = 0x00000017;
        public const int REG_AVI_STATE = 0x00000018;
        public const int REG_FOCUS = 0x00000019;
        public const int REG_SHUTTER = 0x0000001A;
        public const int REG_ROI_ID = 0x0000001B;
        public const int REG_ROI_CYCLE = 0x0000001C;
        public const int REG_DEFECT_COR = 0x0000002B;
        public const int REG_BAD_FRAME = 0x00000051;
        public const int REG_GOOD_FRAME = 0x00000052;
        public const int REG_SW_TRIG_MODE = 0x0000005E;
        public const int REG_ROI_FPGA_ONE_FRAME = 0x00000060;
        public const int REG_CALLBACK_BR_FRAMES = 0x00000061;
        public const int REG_FGPA_VBLANKING = 0x00000062;
        public const int REG_FGPA_HBLANKING = 0x00000063;
        public const int REG_FGPA_CLK_DIVIDER = 0x00000064;
        public const int REG_FGPA_ON_BOARD = 0x00000065;
        public const int REG_SET_GPIO = 0x00000066;
        public const int REG_GET_GPIO = 0x00000067;
        public const int REG_SET_GPIO_MODE = 0x00000068;
        public const int REG_MASK_ROI_ID = 0x00000069;
        public const int REG_RED_OFFSET = 0x0000006A;
        public const int REG_GREEN_OFFSET = 0x0000006B;
        public const int REG_BLUE_OFFSET = 0x0000006C;
        public const int REG_HUE = 0x0000006D;
        public const int REG_COLOR_CORRECTION = 0x0000006E;
        public const int REG_GAMMA_ENABLE = 0x0000006F;
        public const int REG_GAMMA_MODE = 0x00000070;
        public const int REG_INVERT_PIXEL = 0x00000071;
        public const int REG_TNR = 0x00000073;
        public const int REG_BAYER_CONVERSION = 0x00000074;
        public const int REG_COLOR_PROCESSING = 0x00000075;
        public const int REG_USB_SPEED = 0x00000076;
        public const int REG_DEVICE_SPEED = 0x00000077;
        public const int REG_DATA_TRANSMISSION = 0x00000078;
        public const int REG_SIGNIFICANT_BITS = 0x0000007D;
        public const int REG_GRAPHIC_MODE = 0x0000007E;
        public const int REG_EDGE_ENHANCEMENT = 0x00000080;
        public const int REG_EDGE_ENHANCEMENT_GAIN = 0x00000081;

        // Parameter value
        public const int DEFAULT_GAMMA = 64;

        /// <summary>
        /// Two numbering sets share values 0 to 4; the second set uses a trailing underscore on
        /// ROI_ID_2_, ROI_ID_3_ and ROI_ID_4_ because C# does not allow two members with the same
        /// name.
        /// </summary>
        public const int ROI_ID_1_2 = 0;
        public const int ROI_ID_1_1 = 1;
        public const int ROI_ID_2 = 2;
        public const int ROI_ID_3 = 3;
        public const int ROI_ID_4 = 4;

        public const int ROI_ID_0 = 0;
        public const int ROI_ID_1 = 1;
        public const int ROI_ID_2_ = 2;
        public const int ROI_ID_3_ = 3;
        public const int ROI_ID_4_ = 4;
        public const int ROI_ID_5 = 5;

        // Constant
        public const int ROI_STEP_SIZE = 4;

        /// <summary>
        /// Trigger commands passed to ICubeSDK_SetTrigger: OpenAndInitCamrea arms TRIG_SW_START or
        /// switches to TRIG_STOP, and GetImage sends TRIG_SW_DO to fire one capture.
        /// </summary>
        public const int TRIG_SW_START = 0;
        public const int TRIG_SW_DO = 1;
        public const int TRIG_HW_START = 2;
        public const int TRIG_STOP = 3;
        public const int TRIG_SW_START_2 = 4;
        public const int TRIG_HW_START_2 = 5;

        public const int DLL_VERSION = 0;
        public const int API_VERSION = 1;

        /// <summary>
        /// CALLBACK_RGB is the mode used both when registering the callback and when starting, so
        /// the callback receives processed RGB data and not raw data.
        /// </summary>
        public const int CALLBACK_RAW = 0;
        public const int CALLBACK_RGB = 1;

        public const int DISPLAY_NORMAL = 0;
        public const int DISPLAY_FIT_TO_WINDOW = 1;
        public const int DISPLAY_RECT = 2;

        public const int AVI_DIB = 0;

        /// <summary>
        /// Buffer capacities for strings the native side writes; NETCAM_NAME_LENGTH sizes the
        /// StringBuilder passed to ICubeSDK_GetName.
        /// </summary>
        public const int NETCAM_NAME_LENGTH = 14;
        public const int NETCAM_SERIAL_LENGTH = 10;
        public const int NETCAM_VERSION_LENGTH = 9;

        /// <summary>
        /// Return values of ICubeSDK_IsOpen and ICubeSDK_IsStarted, compared against directly in
        /// CloseCamrea, Start and Stop.
        /// </summary>
        public const int IS_CLOSED = 0;
        public const int IS_OPEN = 1;
        public const int IS_STOPPED = 0;
        public const int IS_STARTED = 1;


        /// <summary>
        /// Display rectangle passed by value to ICubeSDK_SetDisplayMode; C# structs default to
        /// sequential layout, so the four ints keep this order.
        /// </summary>
        public struct DISP_PROPERTY
        {
            public int left;
            public int top;
            public int right;
            public int bottom;   

        };

        /// <summary>
        /// Sequential layout keeps the field order identical to the native structure filled by
        /// ICubeSDK_GetCamParameterRange; the int flags act as booleans and the uint fields hold
        /// default, minimum and maximum.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PARAM_PROPERTY
        {
            public int bEnabled;
            public int bAuto;
            public int bOnePush;
            public uint nDef;
            public uint nMin;
            public uint nMax;
        };

        /// <summary>
        /// Float variant of the same layout, used for exposure ranges where limits are not whole
        /// numbers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PARAM_PROPERTY_f
        {
            public int bEnabled;
            public int bAuto;
            public int bOnePush;
            public float nDef;
            public float nMin;
            public float nMax;
        };

        /// <summary>
        /// Region of interest: resolution plus top-left position, passed by reference so the native
        /// side can read or fill it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ROI_PROPERTY
        {
            public int bEnabled;
            public int nXRes;
            public int nYRes;
            public int nXPos;
            public int nYPos;
        };

        [StructLayout(LayoutKind.Sequential)]
        public struct ROI_RANGE_PROPERTY
        {
            public int nXMin;
            public int nXMax;
            public int nYMin;
            public int nYMax;
        };

        // DLL Interface
        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_Init();

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_Open(int nCamIndex);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_Close(int nCamIndex);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_IsOpen(int nCamIndex);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SetCallback(int nCamIndex, int nMode, IntPtr pCallbackFunc, int pCBContext);

        /// <summary>
        /// ImgHandle and Preview control native display; Start passes IntPtr.Zero and
        /// DISPLAY_NORMAL, so frames are delivered only through the callback.
        /// </summary>
        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_Start(int nCamIndex, IntPtr ImgHandle, int Preview, int Callback);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_IsStarted(int nCamIndex);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_Stop(int nCamIndex);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetSize(int nCamIndex, ref int pnXRes, ref int pnYRes);

        /// <summary>
        /// The caller owns the StringBuilder; its capacity must cover what the native side writes.
        /// </summary>
        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetName(int nCamIndex, StringBuilder Name);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetBrokenFrames(int nCamIndex, ref int pnFrames);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetGoodFrames(int nCamIndex, ref int pnFrames);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SetDisplayMode(int nCamIndex, int nMode, DISP_PROPERTY property);
        [DllImport(DLL_NAME)]
        public static extern void ICubeSDK_GetVersion(int nType, StringBuilder pVersion);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetFWVersion(int nCamIndex, StringBuilder pVersion);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetSerialNum(int nCamIndex, StringBuilder pVersion);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SetResolution(int nCamIndex, ref ROI_PROPERTY property);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetResolution(int nCamIndex, ref ROI_PROPERTY property);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetResolutionRange(int nCamIndex, ref ROI_RANGE_PROPERTY property);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SetResolutionParam(int nCamIndex, IntPtr ImgHandle, int Preview, int Callback);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SetMode(int nCamIndex, int nMode);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetMode(int nCamIndex, ref int pMode);

        /// <summary>
        /// pLength goes in as the capacity of pList and comes back as the number of modes written.
        /// </summary>
        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetModeList(int nCamIndex, ref int pLength, int[] pList);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SetBinSkip(int nCamIndex, int nParameter, int nMode);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetBinSkip(int nCamIndex, ref int nParameter, int nMode);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetBinSkipList(int nCamIndex, int nMode, ref int pLenght, ref int pList);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SaveToFile(int nCamIndex, string Name);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SaveAvi(int nCamIndex, string Name, int nMode, int nTimeInSecs);
        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SetTrigger(int nCamIndex, int nMode);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetTrigger(int nCamIndex, ref int nMode);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SetCamParameter(int nCamIndex, int Type, uint Value);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetCamParameter(int nCamIndex, int Type, ref uint Value);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetCamParameterRange(int nCamIndex, int Type, ref PARAM_PROPERTY property);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SetExposure(int nCamIndex, float Value);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetExposure(int nCamIndex, ref float Value);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetExposureRange(int nCamIndex, ref PARAM_PROPERTY_f property);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_GetParamAuto(int nCamIndex, int Type, ref int bAuto);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SetParamAuto(int nCamIndex, int Type, int bAuto);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SetParamAutoDef(int nCamIndex, int Type);

        [DllImport(DLL_NAME)]
        public static extern int ICubeSDK_SetParamOnePush(int nCamIndex, int Type);
    }

    /// <summary>
    /// Controls a single camera (index 0) through ICube and turns native results into events:
    /// status messages, error messages and captured frames.
    /// </summary>
    public class ICubeCameraOperations
    {
        public event tempChangeEventHandler OntempChange;
        private string _cameraName;
        private string _temp;

        /// <summary>
        /// The setter raises OntempChange before storing the new value, and the event carries
        /// textInfo, not the new Temp value; ExportText uses this to publish its message.
        /// </summary>
        public String Temp
        {
            get
            {
                return _temp;
            }
            set
            {
                if (_temp != value)
                {
                    if (OntempChange != null)
                    {
                        OntempChange(this, textInfo);
                    }
                }
                _temp = value;
            }
        }

        private bool _isGetImageSuccess;
        public delegate void GetImageFinishEventHandler(object sender, bool IsSuccess, byte[] imageData);
        public event GetImageFinishEventHandler OnGetImageFinished;
        /// <summary>
        /// Plain flag with no event; nothing in this class sets it.
        /// </summary>
        public bool IsGetImageSuccess
        {
            get { return _isGetImageSuccess; }
            set { _isGetImageSuccess = value; }
        }

        private string _cameraStates;
        public delegate void CameraStatesChangedEventHandler(object sender, string state);
        public event CameraStatesChangedEventHandler OnCameraStatesChanged;
        /// <summary>
        /// Unlike Temp, the setter raises OnCameraStatesChanged on every assignment, even when the
        /// text is unchanged, so repeated identical errors are still reported.
        /// </summary>
        public String CameraStates
        {
            get
            {
                return _cameraStates;
            }
            set
            {
                _cameraStates = value;
                if (OnCameraStatesChanged != null)
                {
                    OnCameraStatesChanged(this, _cameraStates);
                }
            }
        }

        /// <summary>
        /// Message last handed to ExportText; it is what OntempChange delivers.
        /// </summary>
        String textInfo = "";
        /// <summary>
        /// Camera index passed to every native call; OpenAndInitCamrea sets it to 0 and nothing
        /// changes it afterwards.
        /// </summary>
        private int g_iCurrentCam = 0;
        private int g_iCurrentFormat = 0;
        /// <summary>
        /// Filled by ICubeSDK_GetModeList; its length of 10 matches the capacity OpenAndInitCamrea
        /// passes in nNumOfModes.
        /// </summary>
        private int[] g_ModIndexCam = new int[10];
        private int g_TriggerMode = 0;
        /// <summary>
        /// nParamNum and nParamName are parallel arrays of NUM_OF_PARAM entries: a register code
        /// and its display name at the same position.
        /// </summary>
        public const int NUM_OF_PARAM = 3;
        private int g_iCurrentParam = 0;
        private int[] nParamNum = { ICube.REG_BRIGHTNESS, ICube.REG_CONTRAST, ICube.REG_EXPOSURE_TIME };
        private string[] nParamName = { "REG_BRIGHTNESS", "REG_CONTRAST", "REG_EXPOSURE_TIME" };
        private int _mode = 0;
        /// <summary>
        /// Counter for ExportText; starting at -1 makes the first message index 0.
        /// </summary>
        private int index = -1;
        /// <summary>
        /// Holds the delegate whose function pointer is given to native code; a delegate passed as
        /// a function pointer must stay reachable for as long as native code may call it, so it is
        /// kept in a field rather than a local.
        /// </summary>
        private MyCallback cb;
        private static bool bSaveRaw;
        private static bool bTimerEnabled;

        public ICubeCameraOperations()
        {
        }

        /// <summary>
        /// Runs the full setup in a fixed order: library init, name check, open, read mode list,
        /// register callback, set the first listed mode, then set the trigger. Each step stops the
        /// sequence on failure, reports through ExportInfo and returns false. Mode 1 arms software
        /// triggering for GetImage; any other value sends TRIG_STOP.
        /// </summary>
        public bool OpenAndInitCamrea(int mode)
        {
            _mode = mode;
           
            StringBuilder pcString = new StringBuilder(ICube.NETCAM_NAME_LENGTH);
            int nRet = 0;

            // ICubeSDK_Init returns the number of cameras found, so anything below 1 means no
            // device.
            int nNumOfCams = ICube.ICubeSDK_Init();

            if (nNumOfCams < 1)
            {
                ExportInfo("No SmallCamera devices");
                return false;
            }
            // Reading the name of camera 0 before opening it is also where a driver mismatch shows
            // up.
            nRet = ICube.ICubeSDK_GetName(0, pcString);
            if (nRet != ICube.IC_SUCCESS)
            {
                if (nRet == ICube.IC_DRIVER_VERSION)
                {
                    ExportInfo("Error: driver version mismatch");
                }
                else
                {
                    ExportInfo("Error getting model name");
                }
                return false;
            }
            g_iCurrentCam = 0;

            // Capacity going in; the native call overwrites it with the number of modes found.
            int nNumOfModes = 10;

            nRet = ICube.ICubeSDK_Open(g_iCurrentCam);
            if (nRet != ICube.IC_SUCCESS)
            {
                ExportInfo("Error: ICubeSDK_Open");
                return false;
            }

            nRet = ICube.ICubeSDK_GetModeList(g_iCurrentCam, ref nNumOfModes, g_ModIndexCam);
            if (nRet != ICube.IC_SUCCESS)
            {
                ExportInfo("Error: ICubeSDK_GetModeList");
                return false;
            }
            // The callback must be registered before Start, because frames are delivered only
            // through it.
            cb = new MyCallback(MyCallbackFunc);
            IntPtr newPtr = Marshal.GetFunctionPointerForDelegate(cb);
            nRet = ICube.ICubeSDK_SetCallback(g_iCurrentCam, ICube.CALLBACK_RGB, newPtr, 0);
            if (nRet != ICube.IC_SUCCESS)
            {
                ExportInfo("Error: Set callback");
                return false;
            }
            // Selects the first mode the camera reported. Example: a list of {1, 5} selects 1, the
            // MODE_640x480 value.
            g_iCurrentFormat = g_ModIndexCam[0];
            nRet = ICube.ICubeSDK_SetMode(g_iCurrentCam, g_iCurrentFormat);
            if (nRet != ICube.IC_SUCCESS)
            {
                ExportInfo("Error: ICubeSDK_SetMode");
                return false;
            }
            // TRIG_SW_START leaves the camera waiting for TRIG_SW_DO from GetImage, so each frame
            // is taken on demand.
            if (mode == 1)
            {
                nRet = ICube.ICubeSDK_SetTrigger(g_iCurrentCam, ICube.TRIG_SW_START);
                if (nRet != ICube.IC_SUCCESS)
                {
                    ExportInfo("Error: ICubeSDK_SetTrigger TRIG_SW_START");
                    return false;
                }
            }
            else
            {
                nRet = ICube.ICubeSDK_SetTrigger(g_iCurrentCam, ICube.TRIG_STOP);
                if (nRet != ICube.IC_SUCCESS)
                {
                    ExportInfo("Error: ICubeSDK_SetTrigger TRIG_STOP");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false only when the camera is open and ICubeSDK_Close fails. A camera that is
        /// already closed, or an exception from the native calls, leads to true.
        /// </summary>
        public bool CloseCamrea()
        {
            try
            {
                if (ICube.ICubeSDK_IsOpen(g_iCurrentCam) == ICube.IS_OPEN)
                {
                    if (ICube.ICubeSDK_Close(g_iCurrentCam) != ICube.IC_SUCCESS)
                    {
                        ExportInfo("Error: ICubeSDK_Close");
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception) { }
            return true;
        }

        /// <summary>
        /// Starts streaming with no display window and RGB callback delivery. Fails with the same
        /// message whether the camera is not open or the native start fails.
        /// </summary>
        public bool Start()
        {
            if (ICube.ICubeSDK_IsOpen(g_iCurrentCam) == ICube.IS_OPEN)
            {
                if (ICube.ICubeSDK_Start(g_iCurrentCam, IntPtr.Zero, ICube.DISPLAY_NORMAL, ICube.CALLBACK_RGB) != ICube.IC_SUCCESS)
                {
                    ExportInfo("Error: ICubeSDK_Start");
                    return false;
                }
            }
            else {
                ExportInfo("Error: ICubeSDK_Start");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the camera is not open, is open but not started, or the native stop
        /// fails; stopping an idle camera therefore counts as a failure.
        /// </summary>
        public bool Stop()
        {
            if (ICube.ICubeSDK_IsOpen(g_iCurrentCam) == ICube.IS_OPEN)
            {
                if (ICube.ICubeSDK_IsStarted(g_iCurrentCam) == ICube.IS_STARTED)
                {
                    if (ICube.ICubeSDK_Stop(g_iCurrentCam) != ICube.IC_SUCCESS)
                    {
                        ExportInfo("Error: ICubeSDK_Stop");
                        return false;
                    }
                }
                else
                {
                    ExportInfo("Error: ICubeSDK_Stop");
                    return false;
                }
            }
            else {
                ExportInfo("Error: ICubeSDK_Stop");
                return false;
            }
            return true;

        }
        /// <summary>
        /// Sends one software trigger and returns whether the command was accepted; the image
        /// itself arrives later through MyCallbackFunc and OnGetImageFinished, not as a return
        /// value. Needs the camera opened with mode 1 and started.
        /// </summary>
        public bool GetImage()
        {
            try
            {
                int nRet = ICube.ICubeSDK_SetTrigger(g_iCurrentCam, ICube.TRIG_SW_DO);
                if (nRet != ICube.IC_SUCCESS)
                {
                    ExportInfo("Error: ICubeSDK_SetTrigger");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                // Exceptions go to ExportText and OntempChange, while native error codes go to
                // ExportInfo and OnCameraStatesChanged.
                ExportText("辅助相机软触发拍照出错" + _cameraName + ":" + ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Each call raises a new index, so Temp always changes and OntempChange fires with txt.
        /// Example: the first call moves index from -1 to 0, sets Temp to "0" and delivers txt.
        /// </summary>
        public void ExportText(string txt)
        {
            index++;
            textInfo = txt;
            Temp = index.ToString();
        }

        public void ExportInfo(string txt)
        {
            CameraStates = txt;
        }

        /// <summary>
        /// Called on native code's schedule with a buffer valid only for the duration of the call,
        /// so the bytes are copied out before the event is raised.
        /// </summary>
        private int MyCallbackFunc(IntPtr pBuf, int lBufferSize, int pCBContext)
        {
            try
            {
                // A negative lBufferSize makes this allocation throw, so the catch reports failure
                // with null data.
                byte[] data = new byte[lBufferSize];
                Marshal.Copy(pBuf, data, 0, lBufferSize);
                // With nobody subscribed the frame is dropped, so no exception reaches native code.
                OnGetImageFinished?.Invoke(this, true, data);
            }
            catch (Exception)
            {
                OnGetImageFinished?.Invoke(this, false, null);
            }
            // Returns success to native code in every case, including when the copy or a
            // subscriber fails.
            return ICube.IC_SUCCESS;
        }
        /// <summary>
        /// Signature native code calls through the pointer from
        /// Marshal.GetFunctionPointerForDelegate; parameter types and order must match what the
        /// native side passes.
        /// </summary>
        public delegate int MyCallback(IntPtr pBuf, int lBufferSize, int pCBContext);
        public delegate void tempChangeEventHandler(object sender, String e);
    }
    #endregion
}
