/*
 * Process-wide mutable state shared through static fields and properties: configuration objects,
 * key and user paths, running and AI feature flags, and shared lists. Path fields read their value
 * from Parameters once, when the class is first initialized.
 */
using System.Collections.Generic;

namespace Brivono.Dalvarix.Model.Config
{
    public static class StaticConfigs
    {
       public static DalvarixTypeConfigs DalvarixTypeInfos;

        public static SettingDatas settings;


        public static string THISMACTPath = Parameters.THISMACTPath;

        public static string userPath = Parameters.UserPath;
        public static bool IsAutoRunning { get; set; }= true;

        /// <summary>
        /// 是否开启角度
        /// </summary>
        public static bool IsAIRotateEnable { get; set; } = true;
        /// <summary>
        /// 是否开启检测产品
        /// </summary>
        public static bool IsAICheckEnable { get; set; }= true;





        public static List<TitleHengZong> TitleHengZongs = new List<TitleHengZong>();


        public static bool OnePiceOver = true;
        public  static bool ChangeStop =false;




        public static List<NgTypeInfo> currentNgpeList= new List<NgTypeInfo>();



        /// <summary>
        /// Starts with five default entries, so indexes 0 to 4 can be used without adding items
        /// first.
        /// </summary>
        public static List<HeDangData> heDangDatas = new List<HeDangData>
        {
            new HeDangData(),
            new HeDangData(),
            new HeDangData(),
            new HeDangData(),
            new HeDangData()
        };




        public static string PulickKeyPath = Parameters.PulickKeyPath;
        /// <summary>
        /// 私钥位置
        /// </summary>
        public static string PrivateKeyPath = Parameters.PrivateKeyPath;


        /// <summary>
        /// 总数
        /// </summary>
        public static int LiaoHeNum = 10;
        /// <summary>
        /// 一个定位
        /// </summary>
        public static int num = 0;
        public static List<string> IngList = new List<string>();

        /// <summary>
        /// Shared lock object; code that locks on it serializes with every other user of the same
        /// object.
        /// </summary>
        public static object ssisLocker = new object();
    }

}
