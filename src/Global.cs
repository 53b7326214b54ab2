/*
 * Holds the application's process-wide settings as static members: folder and file paths, camera,
 * serial port and lighting options, colors and a few geometry constants, each starting from a
 * built-in default. ReadParameters has ParamManager load the general parameter record and copies a
 * subset of its values over those defaults. Members it does not copy, such as every path except
 * AiconfigRootPath and SocketDataPath, keep their defaults. Because everything is static and
 * settable, a value changed anywhere is seen everywhere for the rest of the process. ParametersKey
 * supplies the stored names of these parameters, and CreateSingleImageDirs builds a date-based
 * image folder.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using Brivono.Dalvarix.Model.Config;

namespace Brivono.Dalvarix.Model
{
    public static class Parameters
    {
        #region Public Fields

        /// <summary>
        /// Starts null; nothing in this class assigns it.
        /// </summary>
        public static User User;
        /// <summary>
        /// The defaults use both forward and back slashes; Windows path APIs accept either
        /// separator.
        /// </summary>
        public static string SorceImage { get; set; } = @"D:\workspace\client\inference\SorceImage";
        public static string AiInference { get; set; } = @"D:\workspace\client\inference";
        public static string AiconfigRootPath1 { get; set; } = @"D:\workspace\client\inference\config";

        public static string AiMycsvRootPath { get; set; } = @"E:\workspace\client\inference\my_csv";

        // 定位算法保存分割信息的地方
        public static string SegmentDataPath { get; set; } = @"D:\workspace\client\inference\config\segment\data\";

        // AI进行推理的图片存放的地方
        public static string AiIngRootDirPath { get; set; } = "f:/npy_path/ing/";

        public static string AiIngDirPath { get; set; } = "f:/npy_path/ai_ing/";

        // 存放边缘的检测出异常的pos集合
        public static string NPYPosSetPath { get; set; } = "f:/npy_path/pos_set/";

        // 存放边缘的检测出异常的index文件
        public static string NPYIndexPath { get; set; } = "f:/npy_path/index/";

        public static string NPYAiIndexPath { get; set; } = @"F:\npy_path\ai_index\";

        public static string NPYPointsPath { get; set; } = @"f:\npy_path\points";

        public static string AiOkRootDirPath { get; set; } = "f:/npy_path/ok/";

        public static string ManualDirPath { get; set; } = "f:/npy_path/manual_csv";

        public static string NPYMergeCsv { get; set; } = "f:/npy_path/merge_csv/";

        // 本地缺陷日志记录存储路径
        public static string DataLogsPath { get; set; } = @"D:\SoftDatas\DataLogs\";

        public static string AiconfigTemplateDirPath { get; set; } = @"E:\workspace\client\inference\config\template";
        /// <summary>
        /// Evaluated once, when the class is first used, from the working directory at that moment,
        /// so starting the process from another folder moves every path built on it.
        /// </summary>
        public static string ConfigsDir { get; set; } = Path.Combine(Environment.CurrentDirectory, "Configurations");
        /// <summary>
        /// Built from ConfigsDir's initial value; reassigning ConfigsDir later changes neither this
        /// nor ReportTitlePath.
        /// </summary>
        public static string WrongNumPath { get; set; } = Path.Combine(ConfigsDir, "ALARM CONTROLLER.txt");
        public static string ReportTitlePath { get; set; } = Path.Combine(ConfigsDir, "CSVTITLE.MKC");

        #endregion Public Fields

        #region Public Properties

        /// <summary>
        /// These are public fields, not properties, and ReadParameters does not reload them.
        /// </summary>
        public static int AreaHeight = 7790;
        public static int AreaWidth = 7790;

        /// <summary>
        /// 单个点的实际尺寸
        /// </summary>
        public static double PointSize = 1.52;

        public static double xiShu = 1.13;

        /// <summary>
        /// 规则阵列检测次数
        /// </summary>
        public static int TakeCount = 2;

        /// <summary>
        /// AI推理超时时间
        /// </summary>
        public static int AITimeout { get; set; } = 300000;

        /// <summary>
        /// Plain concatenation with a backslash: a ConfigsDir of C:\app\Configurations gives
        /// C:\app\Configurations\LEDTYPES. Like the two paths above, these four keep that initial
        /// value if ConfigsDir is reassigned.
        /// </summary>
        public static string ProTypeDataDir { get; set; } = ConfigsDir + @"\LEDTYPES";
        public static string MechaniceSetingsDir { get; set; } = ConfigsDir + @"\MaterialType";
        public static string ProTypeTypeDataDir { get; set; } = ConfigsDir + @"\TypesType";
        public static string Configpath { get; set; } = ConfigsDir + @"\Parameters.ini";
        public static string DiancePath { get; set; } = @"D:\SoftDatas\DianCeDang";
        public static string BrivonoReportRootPath { get; set; } = @"D:\SoftDatas\BrivonoReports";
        public static string AutoFocusDemoPath { get; set; } = @"D:\SoftDatas\JJ\";
        public static string DirPathSection { get; set; } = "DIRPATH";
        public static string AiconfigPath { get; set; } = @"E:\workspace\client\inference\config\config.ini";
        public static string AiconfigClientPath { get; set; } = @"E:\workspace\client\inference\config\config_client.ini";
        public static string AiconfigTemplatePath { get; set; } = @"E:\workspace\client\inference\config\config_template.ini";
        public static string RunMainPath { get; set; } = @"D:\workspace\client\inference\config\runInfo.txt";
        public static string ConfigStatisticsPath { get; set; } = @"E:\workspace\config\config\statistics.txt";
        public static string BatPath { get; set; } = @"D:\workspace\client\inference\main.exe";
        public static string AOIPath { get; set; } = @"D:\workspace\client\inference\config\InspectClient.exe";
        public static string AiconfigRootPath { get; set; } = @"E:\workspace\client\inference\config\";

        /// <summary>
        /// Marked obsolete but still loaded by ReadParameters, as are CaseImagesCount,
        /// SmallCameraIp, SmallCameraLightChannel and the two Wai serial names.
        /// </summary>
        [Obsolete("弃用")]
        public static Point AIRect { get; set; } = new Point(90, 90);

        public static int CameraImageLength { get; set; } = 5120;
        public static int CameraImageHeight { get; set; } = 5120;

        [Obsolete("弃用")]
        public static int CaseImagesCount { get; set; } = 400;

        public static string CodeSerialName { get; set; } = "COM1";

        /// <summary>
        /// Keyence PLC address used by KeyenceHelper.ConnectDevice.
        /// </summary>
        public static string PlcIp { get; set; } = "192.168.0.10";

        /// <summary>
        /// Not copied by ReadParameters, so the PLC port and address keep these defaults unless
        /// they are set in code.
        /// </summary>
        public static int PlcPort { get; set; } = 8000;

        public static string OneLightModelColor { get; set; } = "#FF0000FF";

        public static string TwoLightModelColor { get; set; } = "#FF0000FF";
        public static string ThreeLightModelColor { get; set; } = "#FF0000FF";
        public static string FourLightModelColor { get; set; } = "#FF0000FF";
        public static string FiveLightModelColor { get; set; } = "#FF0000FF";
        public static int ImageResuleCount { get; set; } = 2;

        /// <summary>
        /// Obsolete and never reloaded by ReadParameters, so these two addresses and the two ports
        /// below keep their defaults.
        /// </summary>
        [Obsolete("弃用")]
        public static byte[] Ip1Address { get; set; } = { 127, 0, 0, 1 };

        [Obsolete("弃用")]
        public static byte[] Ip2Address { get; set; } = { 192, 168, 10, 2 };

        [Obsolete("弃用")]
        public static int Port1 { get; set; } = 8001;

        [Obsolete("弃用")]
        public static int Port2 { get; set; } = 8002;

        /// <summary>
        ///  点灯串口名称
        /// </summary>
        public static string SerialNameDian { get; set; } = "COM2";

        /// <summary>
        /// 换灯串口名称
        /// </summary>
        public static string SerialNameHuan { get; set; } = "COM3";

        [Obsolete("弃用")]
        public static string SerialNameWaiHuan { get; set; } = "COM3";

        [Obsolete("弃用")]
        public static string SerialNameWaiDian { get; set; } = "COM3";

        public static Point SmallCameraArea { get; set; } = new Point(0, 0);

        [Obsolete("弃用")]
        public static string SmallCameraIp { get; set; } = "169.254.1.10";

        public static int SmallCameraExpose { get; set; } = 300;

        [Obsolete("弃用")]
        public static int SmallCameraLightChannel { get; set; } = 7;

        /// <summary>
        /// SmallCH and SmallValue default to the same 7 and 100 as the obsolete channel and grade,
        /// and ReadParameters loads all four separately.
        /// </summary>
        public static int SmallCameraLightGrade { get; set; } = 100;
        public static int SmallCH { get; set; } = 7;
        public static int SmallValue { get; set; } = 100;
        public static string SocketDataPath { get; set; } = @"E:\workspace\client\inference\config\SocketData.txt";
        public static string TestBrivonoCsvPath { get; set; } = @"D:\backUp\user\Projects\project\customer\documents\A3N208230077-08_my_csv_new_parallel.csv";
        public static string TestSanCsvPath { get; set; } = @"D:\backUp\user\Projects\project\customer\documents\A3N208230077-08.txt";
        public static string UserPath { get; set; } = @"C:\Program Files\WindowsBrivonoPlus\Users.txt";
        public static string PrivateKeyPath { get; set; } = @"C:\Program Files\WindowsBrivonoPlus\Private.xml";
        public static string PulickKeyPath { get; set; } = @"C:\Program Files\WindowsBrivonoPlus\Public.xml";
        public static string THISMACTPath { get; set; } = @"C:\Program Files\WindowsBrivonoPlus\THISMACT.Xml";

        /// <summary>
        /// 大灯板与镜头在XY轴方向上的距离
        /// </summary>
        public static Point CTCdistance { get; set; } = new Point();

        /// <summary>
        /// Until ReadParameters runs, ZMoveSpace and ZOffset hold their own key names as values
        /// rather than loaded settings.
        /// </summary>
        public static string ZMoveSpace { get; set; } = "ZMoveSpace";

        public static string ZOffset { get; set; } = "ZOffset";
        #endregion Public Properties

        /// <summary>
        /// Returns true only when loading and every copy finish; any exception is swallowed and the
        /// method returns false.
        /// </summary>
        public static bool ReadParameters()
        {
            try
            {
                // Reloads the record from the configuration service on each call, replacing
                // ParamManager's cached copy before it is read below.
                ParamManager.Instance.LoadUpperPCGeneralParam();

                var generalParams = ParamManager.Instance.UpperPCGeneralParam;
                // Values already copied when an exception occurs stay assigned, so a false result
                // can leave some settings new and others at their earlier values.
                AiconfigRootPath = generalParams.AiconfigRootPath;
                AIRect = generalParams.AIRect;
                CameraImageHeight = generalParams.CameraImageHeight;
                CameraImageLength = generalParams.CameraImageLength;
                CaseImagesCount = generalParams.CaseImagesCount;
                CodeSerialName = generalParams.CodeSerialName;
                CTCdistance = generalParams.CTCdistance;
                FiveLightModelColor = generalParams.FiveLightModelColor;
                FourLightModelColor = generalParams.FourLightModelColor;
                ImageResuleCount = generalParams.ImageResuleCount;
                OneLightModelColor = generalParams.OneLightModelColor;
                SerialNameDian = generalParams.SerialNameDian;
                SerialNameHuan = generalParams.SerialNameHuan;
                SerialNameWaiDian = generalParams.SerialNameWaiDian;
                SerialNameWaiHuan = generalParams.SerialNameWaiHuan;
                SmallCameraArea = generalParams.SmallCameraArea;
                SmallCameraExpose = generalParams.SmallCameraExpose;
                SmallCameraIp = generalParams.SmallCameraIp;
                SmallCameraLightChannel = generalParams.SmallCameraLightChannel;
                SmallCameraLightGrade = generalParams.SmallCameraLightGrade;
                SmallCH = generalParams.SmallCH;
                SmallValue = generalParams.SmallValue;
                SocketDataPath = generalParams.SocketDataPath;
                ThreeLightModelColor = generalParams.ThreeLightModelColor;
                TwoLightModelColor = generalParams.TwoLightModelColor;

                ZMoveSpace = generalParams.ZMoveSpace;
                ZOffset = generalParams.ZOffset;
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static string CreateSingleImageDirs(string ledType)
        {
            // Now is read once, so the year, month and day folders agree even if the call runs
            // across midnight.
            var current = DateTime.Now;
            var year = current.ToString("yyyy");
            var yearMonth = current.ToString("yyyyMM");
            var yearMonthDay = current.ToString("yyyyMMdd");
            // The result has the form SingleImageDir\yyyy\yyyyMM\yyyyMMdd\ledType, with each level
            // repeating the date parts of the level above.
            var path = Path.Combine(StaticConfigs.DalvarixTypeInfos.SingleImageDir, year, yearMonth, yearMonthDay, ledType);

            // CreateDirectory also builds any missing parent folders; an existing path is returned
            // as it is.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }
    }

    /// <summary>
    /// Each value spells the name of the Parameters member of the same name. These are static
    /// settable fields, not constants.
    /// </summary>
    public static class ParametersKey
    {
        #region Public Fields

        public static string ImageResuleCount = "ImageResuleCount";
        public static string CaseImagesCount = "CaseImagesCount";
        public static string CameraImageLength = "CameraImageLength";
        public static string CameraImageHeight = "CameraImageHeight";
        public static string SerialNameDian = "SerialNameDian";
        public static string SerialNameHuan = "SerialNameHuan";
        public static string SerialNameWaiHuan = "SerialNameWaiHuan";
        public static string SerialNameWaiDian = "SerialNameWaiDian";
        public static string Ip1Address = "Ip1Address";
        public static string Ip2Address = "Ip2Address";
        public static string Port1 = "Port1";
        public static string Port2 = "Port2";
        public static string AITimeout = "AITimeout";
        public static string AiconfigRootPath = "AiconfigRootPath";
        public static string SocketDataPath = "SocketDataPath";
        public static string CodeSerialName = "CodeSerialName";
        public static string SmallCameraIp = "SmallCameraIp";
        public static string SmallCameraExpose = "SmallCameraExpose";
        public static string SmallCameraLightChannel = "SmallCameraLightChannel";
        public static string SmallCameraLightGrade = "SmallCameraLightGrade";
        public static string SmallCameraArea = "SmallCameraArea";
        public static string AIRect = "AIRect";
        public static string CTCdistance = "CTCdistance";
        public static string SmallCH = "SmallCH";
        public static string SmallValue = "SmallValue";
        public static string OneLightModelColor = "OneLightModelColor";
        public static string TwoLightModelColor = "TwoLightModelColor";
        public static string ThreeLightModelColor = "ThreeLightModelColor";
        public static string FourLightModelColor = "FourLightModelColor";
        public static string FiveLightModelColor = "FiveLightModelColor";
        public static string ZMoveSpace = "ZMoveSpace";
        public static string ZOffset = "ZOffset";
        #endregion Public Fields
    }
}
