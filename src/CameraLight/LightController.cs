/*
 * Drives a light controller over one shared static serial port by writing six-byte frames.
 * OpenSerialPort closes any previous port, opens a new one at 115200 baud, 8 data bits, no parity
 * and one stop bit, and reports whether it opened. The setters then write to whatever port the
 * field holds, and CloseSerialPort releases it. Every setter silently does nothing when the port
 * is null or closed and swallows write errors, so callers get no feedback on a failed send.
 */
using System;
using System.IO.Ports;

namespace Brivono.Dalvarix.Model.CameraLight
{
    /// <summary>
    /// 光控器 只写了光强的代码 光源亮灭都是用光强值控制的
    /// </summary>
    public static class LightController
    {
        /// <summary>
        /// Shared by every caller. It is closed and replaced on each open and set to null after a
        /// successful close, so later sends quietly do nothing.
        /// </summary>
        public static SerialPort serialPort;

        public static bool OpenSerialPort(string PortNum)
        {
            // Closing first releases a port held by an earlier open before the new instance tries
            // to claim it.
            serialPort?.Close();
            serialPort = new SerialPort();
            return InitCOM(PortNum);
        }

        public static void CloseAllChannl()
        {
            // Sends intensity 0 to channels 1 through 8, eight frames in all; channel 0 is not
            // sent here.
            for (int i = 1; i < 9; i++)
            {
                SetCHIntensity(i, 0);
            }
        }

        public static bool CloseSerialPort()
        {
            try
            {
                // Returning true when nothing is held lets callers close repeatedly without error.
                if (serialPort == null)
                    return true;
                serialPort.Close();
                if (serialPort != null)
                {
                    if (serialPort.IsOpen)
                    {
                        return false;
                    }
                    else
                    {
                        serialPort = null;
                        return true;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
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
                // Open failures, such as a missing or busy port, are swallowed, so the result
                // depends only on IsOpen afterwards.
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
                // The address is 0x0A plus the channel, so ch 0 gives 0x0A and ch 1 gives 0x0B.
                byte address = (byte)(0x0A + ch);
                // The last byte is the XOR of the first five; for ch 1 at intensity 0 that is
                // 0xD1^0x0B^0x01 = 0xDB. Intensity is cast to a byte, so 300 is sent as 44.
                byte[] sendData = new byte[] { 0xD1, address, 0x01, (byte)Intensity, 0x00, (byte)(0xD1 ^ address ^ 0x01 ^ (byte)Intensity ^ 0x00) };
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
                // The frame layout matches SetCHIntensity except that the third byte is 0x00, and
                // that byte also enters the XOR checksum.
                byte[] sendData = new byte[] { 0xD1, address, 0x00, (byte)Intensity, 0x00, (byte)(0xD1 ^ address ^ 0x00 ^ (byte)Intensity ^ 0x00) };
                serialPort.Write(sendData, 0, sendData.Length);
            }
            catch { }
        }

    }
}
