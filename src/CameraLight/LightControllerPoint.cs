/*
 * Drives a light controller through its own static serial port, kept apart from LightController's
 * port, using six-byte frames that start with 0xB1. OpenSerialPort replaces any existing port with
 * a new 115200-baud 8N1 port and reports whether it opened. The setters write to that port and
 * skip sending when it is null or closed. CloseSerialPort closes the port and clears the field
 * only once the port reports closed.
 */
using System;
using System.IO.Ports;

namespace Brivono.Dalvarix.Model.CameraLight
{
    /// <summary>
    /// 光控器 只写了光强的代码 光源亮灭都是用光强值控制的
    /// </summary>
    public static class LightControllerPoint
    {
        public static SerialPort serialPort;

        public static bool OpenSerialPort(string PortNum)
        {
            // Releases any port held by an earlier open before reopening.
            serialPort?.Close();
            serialPort = new SerialPort();
            return InitCOM(PortNum);
        }

        public static void CloseAllChannl()
        {
            // Clears channels 1 through 4 with intensity 0, four frames in all.
            for (int i = 1; i < 5; i++)
            {
                SetCHIntensity(i, 0);
            }
        }

        public static bool CloseSerialPort()
        {
            // A null port counts as already closed.
            if (serialPort == null)
                return true;
            else
            {
                try
                {
                    serialPort.Close();
                    if (serialPort.IsOpen)
                    {
                        return false;
                    }
                    else
                    {
                        // Clearing the field makes later setter calls return without writing.
                        serialPort = null;
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        // 初始化串口
        private static bool InitCOM(string PortName)
        {
            serialPort = new SerialPort(PortName, 115200, Parity.None, 8, StopBits.One);              //实例化SerialPort
            serialPort.ReceivedBytesThreshold = 1;                    // 信息处理阈值设置
            serialPort.RtsEnable = true;                              //设置控制线路获取或设置一个指示是否发送启用请求 (RTS) 信号在数据传输过程中的值

            return OpenPort();
        }

        private static bool OpenPort()
        {
            try
            {
                // Exceptions from Open are swallowed, so a missing or busy port yields false
                // rather than throwing.
                serialPort.Open();
            }
            catch { }
            if (serialPort.IsOpen)//判断串口是否开启
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 设置CH通道强度，如果ch==0,设置整体强度为Intensity
        /// </summary>
        public static void SetCHIntensity(int ch, int Intensity)
        {
            try
            {
                if (serialPort == null)
                    return;
                if (!serialPort.IsOpen)
                    return;
                // For example, ch 2 gives address 0x0C.
                byte address = (byte)(0x0A + ch);
                // The checksum is the XOR of the first five bytes; for ch 2 at intensity 100 it is
                // 0xB1^0x0C^0x01^0x64 = 0xD8. Intensities above 255 wrap when cast to a byte.
                byte[] sendData = new byte[] { 0xB1, address, 0x01, (byte)Intensity, 0x00, (byte)(0xB1 ^ address ^ 0x01 ^ (byte)Intensity ^ 0x00) };
                serialPort.Write(sendData, 0, sendData.Length);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 软件开关灯
        /// ch=0:关 ch=Intensity=1:开
        /// </summary>
        public static void SetSoftCHIntensity(int ch, int Intensity)
        {
            try
            {
                if (serialPort == null)
                    return;
                if (!serialPort.IsOpen)
                    return;
                byte address = (byte)(0x0A + ch);
                // This frame differs from SetCHIntensity only in the third byte, 0x00, which
                // changes the checksum as well.
                byte[] sendData = new byte[] { 0xB1, address, 0x00, (byte)Intensity, 0x00, (byte)(0xB1 ^ address ^ 0x00 ^ (byte)Intensity ^ 0x00) };
                serialPort.Write(sendData, 0, sendData.Length);
            }
            catch { }
        }
    }
}
