using System;

namespace Brivono.Dalvarix.Model.CameraLight
{
    /// <summary>
    /// Carries one frame's size, buffer and position data from the camera callback to later
    /// processing steps.
    /// </summary>
    public class ProcessingCallbackModel
    {
        /// <summary>
        /// 照片的宽度
        /// </summary>
        public int ImgWidth { get; set; }
        /// <summary>
        /// 照片的高度
        /// </summary>
        public int ImgHeight { get; set; }
        /// <summary>
        /// 照片的单像素大小
        ///（Bit depth）
        /// /// </summary>
        public int ImgBufferPitch { get; set; }

        /// <summary>
        /// 是否为镜头的角度图
        /// </summary>
        public bool IsAngleImage { get; set; }
        /// <summary>
        /// 是否为镜头上的BarCode
        /// </summary>
        public uint Surface { get; set; }



        /// <summary>
        /// Csv的地址
        /// </summary>
        public string CSVPath { get; set; }  

        /// <summary>
        /// 一张图片转换后的缓冲区
        /// </summary>
        public nint Buffersize { get; set; }
        /// <summary>
        /// 本地照片的地址
        /// </summary>
        public string ImagePath { get; set; }
        /// <summary>
        /// 定位的位置上的对应的数组
        /// </summary>
        public int[] Positions { get; set; }
        /// <summary>
        ///镜头的位置
        /// </summary>
        public int SelfPosition { get; set; }
        /// <summary>
        /// 是否为第一个数据
        /// </summary>
        public bool IsFirstArr { get; set; }


        /// <summary>
        /// H-High  D-Dark
        /// </summary>
        public string IsDorH { get; set; }

        /// <summary>
        /// 角度  AG
        /// </summary>
        public string IsRotateStatus { get; set; }
    }
}
