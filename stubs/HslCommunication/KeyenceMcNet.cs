// Stand-in for HslCommunication's Keyence MC client: talks to the PLC over TCP in 3E binary frames.
using System;
using HslCommunication.Core;
using System.Net.Sockets;

namespace HslCommunication.Profinet.Keyence
{
    public class KeyenceMcNet
    {
        private readonly string _ip;
        private readonly int _port;
        private TcpClient _client;
        private NetworkStream _stream;

        public KeyenceMcNet(string ipAddress, int port)
        {
            _ip = ipAddress;
            _port = port;
        }

        public OperateResult ConnectServer()
        {
            try
            {
                _client = new TcpClient();
                _client.Connect(_ip, _port);
                // The receive timeout is fixed at 3000 ms in this stub, whereas HslCommunication
                // exposes it as a settable ReceiveTimeOut property.
                _client.ReceiveTimeout = 3000;
                _stream = _client.GetStream();
                return OperateResult.CreateSuccessResult();
            }
            catch (Exception ex)
            {
                return new OperateResult(ex.Message);
            }
        }

        public OperateResult ConnectClose()
        {
            _client?.Close();
            _client = null;
            _stream = null;
            return OperateResult.CreateSuccessResult();
        }

        public OperateResult<int[]> ReadInt32(string address, ushort length)
        {
            var result = Exchange(McFrame.BuildRequest(McFrame.ReadCommand, McFrame.WordUnit, address, length * 2, null));
            if (!result.IsSuccess) return new OperateResult<int[]>(result.Message);
            var values = new int[length];
            for (int i = 0; i < length; i++) values[i] = BitConverter.ToInt32(result.Content, i * 4);
            return OperateResult<int[]>.CreateSuccessResult(values);
        }

        public OperateResult<bool[]> ReadBool(string address, ushort length)
        {
            var result = Exchange(McFrame.BuildRequest(McFrame.ReadCommand, McFrame.BitUnit, address, length, null));
            if (!result.IsSuccess) return new OperateResult<bool[]>(result.Message);
            return OperateResult<bool[]>.CreateSuccessResult(McFrame.UnpackBits(result.Content, 0, length));
        }

        public OperateResult Write(string address, int value)
        {
            return Exchange(McFrame.BuildRequest(McFrame.WriteCommand, McFrame.WordUnit, address, 2, BitConverter.GetBytes(value)));
        }

        public OperateResult Write(string address, double value)
        {
            return Exchange(McFrame.BuildRequest(McFrame.WriteCommand, McFrame.WordUnit, address, 4, BitConverter.GetBytes(value)));
        }

        public OperateResult Write(string address, bool value)
        {
            return Exchange(McFrame.BuildRequest(McFrame.WriteCommand, McFrame.BitUnit, address, 1, McFrame.PackBits(new[] { value })));
        }

        /// <summary>
        /// Sends one request and returns the response data after the end code.
        /// </summary>
        private OperateResult<byte[]> Exchange(byte[] request)
        {
            // Without ConnectServer this stub fails every request with "Not connected", whereas
            // HslCommunication then opens a short-lived connection for each request.
            if (_stream == null) return new OperateResult<byte[]>("Not connected");
            try
            {
                _stream.Write(request, 0, request.Length);
                var body = McFrame.ReadBody(_stream);
                var endCode = BitConverter.ToUInt16(body, 0);
                if (endCode != 0) return new OperateResult<byte[]>("PLC end code 0x" + endCode.ToString("X4"));
                var data = new byte[body.Length - 2];
                Array.Copy(body, 2, data, 0, data.Length);
                return OperateResult<byte[]>.CreateSuccessResult(data);
            }
            catch (Exception ex)
            {
                return new OperateResult<byte[]>(ex.Message);
            }
        }
    }
}
