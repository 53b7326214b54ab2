/*
 * Keeps one process-wide TCP connection to the robot controller in a static socket and exchanges
 * ASCII line commands over it. Connect opens the socket and discards any greeting bytes, Send
 * writes a CRLF-terminated command and reads back one reply, and Close tears the socket down and
 * clears IsConnect. Every caller shares the same socket and flag.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Brivono.Dalvarix.Model.Robot
{
    public static class RobotClient
    {
        static Socket _clientSocket;
        public static bool IsConnect = false;
        /// <summary>
        /// Closes any earlier socket first. Returns false on any failure, including an unparsable
        /// address, and leaves IsConnect false.
        /// </summary>
        public static bool Connect(string _server, int _port)
        {
            Close();
            try
            {
                IPEndPoint edPoint = new IPEndPoint(IPAddress.Parse(_server), _port);
                _clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                _clientSocket.Connect(edPoint);
                // The waits give the controller time to send whatever it emits on connect; each
                // non-empty read of up to 1024 bytes is discarded so it is not taken as the reply
                // to the first command.
                Thread.Sleep(500);
                int l = _clientSocket.Available;
                if (l > 0)
                {
                    byte[] rec_bytes = new byte[1024];
                    //将接受到的数据存入到输入  arr中
                    _clientSocket.Receive(rec_bytes);
                }
                Thread.Sleep(100);
                l = _clientSocket.Available;
                if (l > 0)
                {
                    byte[] rec_bytes = new byte[1024];
                    //将接受到的数据存入到输入  arr中
                    _clientSocket.Receive(rec_bytes);
                }
                IsConnect = true;
                return true;
            }
            catch
            {
                IsConnect = false;
                return false;
            }
        }

        static string offline = "Robot Socket Off Line!";
        /// <summary>
        /// Sends one command terminated by CRLF and returns the reply with CRLF removed, or "" when
        /// not connected, given an empty message, or when the peer closed, which also closes the socket.
        /// </summary>
        public static string Send(string msg)
        {
            if (_clientSocket == null || msg == string.Empty) return "";
            try
            {
                // Drains leftover bytes, up to 1024 per call, before sending, so the single
                // Receive below reads the reply to this command rather than an earlier one.
                int l = _clientSocket.Available;
                if (l > 0)
                {
                    byte[] rec_bytes = new byte[1024];
                    //将接受到的数据存入到输入  arr中
                    _clientSocket.Receive(rec_bytes);
                }
                byte[] buff = Encoding.ASCII.GetBytes(msg + "\r\n");
                _clientSocket.Send(buff);
                // After RES the connection is closed without waiting for a reply, so the caller
                // gets the offline text and must call Connect again.
                if (msg == "RES")
                {
                    Close();
                    return offline;
                }
                //设置接收数据的字节数组大小
                var recBytes = new byte[1024];
                //将接受到的数据存入到输入  arr中
                int recLen = _clientSocket.Receive(recBytes);
                if (recLen == 0) { Close(); return ""; }
                //字节数组转换为字符串
                var recStr = Encoding.ASCII.GetString(recBytes, 0, recLen);
                // Every CRLF is removed, including any inside the reply, so ">\r\n" becomes ">",
                // the value callers compare against.
                recStr = recStr.Replace("\r\n", "");
                return recStr;
            }
            catch
            {
                // Any socket exception marks the link down and returns the offline text, which
                // callers treat as a failed reply because it is neither ">" nor "0".
                IsConnect = false;
                Close();
                return offline;
            }
        }

        /// <summary>
        /// Writes the command without draining, without reading a reply and without a try block, so
        /// it returns "" unless the send throws to the caller.
        /// </summary>
        public static string SendStop(string msg)
        {
            if (_clientSocket == null || msg == string.Empty) return "";
            byte[] buff = Encoding.ASCII.GetBytes(msg + "\r\n");
            _clientSocket.Send(buff);
            return "";
        }

        /// <summary>
        /// Safe to call when already closed; errors are swallowed and it ends with a null socket
        /// and IsConnect false.
        /// </summary>
        public static void Close()
        {
            try
            {
                if (_clientSocket != null)
                {
                    _clientSocket.Close();
                    _clientSocket = null;
                }
            }
            catch
            {

            }
            try
            {
                if (_clientSocket != null)
                {
                    _clientSocket.Shutdown(SocketShutdown.Both);
                }
            }
            catch
            {

            }
            _clientSocket = null;
            IsConnect = false;
        }

        /// <summary>
        /// Does nothing when not connected and returns true in every case; the four positions
        /// change only when the "RCP A" reply has at least four comma-separated fields, and a
        /// non-numeric field throws from Convert.ToInt32 uncaught.
        /// </summary>
        public static bool ReadAllParameters(ref SettingDatas paras)
        {
            if (IsConnect)
            {
                var ars = Send("RCP A").Split(',');
                if (ars.Length >= 4)
                {
                    paras.RobotRpos = Convert.ToInt32(ars[0]);
                    paras.UpRobotForkpos = Convert.ToInt32(ars[1]);
                    paras.RobotZpos = Convert.ToInt32(ars[2]);
                    paras.DownRobotForkpos = Convert.ToInt32(ars[3]);
                }
                // Each flag is true only for an exact "0" reply; an offline or empty reply leaves
                // it false.
                paras.IsUpHave = Send(RobotCmd.INPUTAAddr + "6") == "0";
                paras.IsDownHave = Send(RobotCmd.INPUTAAddr + "9") == "0";
            }

            return true;
        }
    }
}
