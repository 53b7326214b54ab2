/*
 * Holds general settings as plain auto-properties with initializer defaults, and changing a value
 * raises no event. Properties without an initializer, such as the path strings, stay null until
 * assigned. Point-typed values use System.Drawing.Point, an int X/Y pair.
 */
using System.Drawing;

namespace Brivono.Dalvarix.Model
{
    public class UpperPCGeneralParam
    {
        /// <summary>
        /// Has no initializer, so it is null until set, and anything that builds a path from it
        /// needs it assigned first.
        /// </summary>
        public string SocketDataPath { get; set; }

        /// <summary>
        /// Defaults to 2 and is not checked, so 0 or a negative value is kept as given.
        /// </summary>
        public int ImageResuleCount { get; set; } = 2;

        /// <summary>
        /// 相机CH
        /// </summary>
        public int CH { get; set; } = 7;

        /// <summary>
        /// 小相机CH
        /// </summary>
        public int SmallCH { get; set; } = 7;

        /// <summary>
        /// 小相机 曝光
        /// </summary>
        public int SmallValue { get; set; } = 100;

        /// <summary>
        /// The five color strings share one default text but are separate properties, so changing
        /// one leaves the rest at that default.
        /// </summary>
        public string OneLightModelColor { get; set; } = "#FF0000FF";
        public string TwoLightModelColor { get; set; } = "#FF0000FF";
        public string ThreeLightModelColor { get; set; } = "#FF0000FF";
        public string FourLightModelColor { get; set; } = "#FF0000FF";
        public string FiveLightModelColor { get; set; } = "#FF0000FF";
        /// <summary>
        /// 登高卡位图像大小
        /// </summary>
        public int CameraImageLength { get; set; } = 5120;
        /// <summary>
        /// 登高卡位图像大小
        /// </summary>
        public int CameraImageHeight { get; set; } = 5120;
        /// <summary>
        /// 读取数据时需要读取的数据的数量
        /// </summary>
        public int CaseImagesCount { get; set; } = 400;

        /// <summary>
        /// 锡膏AI阈值
        /// </summary>
        public Point AIRect { get; set; } = new Point(90, 90);

        /// <summary>
        /// 代码的Z轴移动距离
        /// </summary>
        public string ZMoveSpace { get; set; } = "ZMoveSpace";

        /// <summary>
        /// 小相机Z轴偏移
        /// </summary>
        public string ZOffset { get; set; } = "ZOffset";
        /// <summary>
        /// 小相机像素
        /// </summary>
        public Point SmallCameraArea { get; set; } = new Point(0, 0);

        /// <summary>
        /// 小相机各权重
        /// </summary>
        public Point CTCdistance { get; set; } = new Point(0, 0);

        /// <summary>
        /// AI.设置路径
        /// </summary>
        public string AiconfigRootPath { get; set; }

        /// <summary>
        /// 小相机IP
        /// </summary>
        public string SmallCameraIp { get; set; } = "169.254.1.10";
        /// <summary>
        /// 小相机通道
        /// </summary>
        public int SmallCameraLightChannel { get; set; } = 7;
        /// <summary>
        /// 小相机的光源等级
        /// </summary>
        public int SmallCameraLightGrade { get; set; } = 100;
        /// <summary>
        /// 小相机的曝光时间
        /// </summary>
        public int SmallCameraExpose { get; set; } = 300;

        /// <summary>
        /// Each serial port name is its own string and is stored without validation, so changing
        /// one does not affect the others, even those that share its default.
        /// </summary>
        public string SerialNameHuan { get; set; } = "COM3";

        public string SerialNameDian { get; set; } = "COM2";

        public string SerialNameWaiHuan { get; set; } = "COM3";

        public string SerialNameWaiDian { get; set; } = "COM3";

        public string CodeSerialName { get; set; } = "COM1";
    }
}
