// Stand-in for a Keyence PLC: a TCP server on this machine that keeps D words and B bits and
// answers 3E binary MC read and write frames, so every value written can be read back.
using System;
using System.IO;
using HslCommunication.Core;
using System.Net.Sockets;
using System.Threading;
using StandIns;

namespace KeyencePlcServer
{
    public class PlcServer : StandInServer
    {
        public readonly ushort[] D = new ushort[65536];
        public readonly bool[] B = new bool[65536];

        public PlcServer(int port) : base(port)
        {
        }

        protected override void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        var body = McFrame.ReadBody(stream);
                        byte[] reply;
                        lock (this) reply = Handle(body);
                        stream.Write(reply, 0, reply.Length);
                    }
                }
                catch (IOException) { }
            }
        }

        /// <summary>
        /// body: timer(2) command(2) subcommand(2) address(3) device(1) points(2) data.
        /// Word access to B covers 16 bits per word from the address.
        /// </summary>
        private byte[] Handle(byte[] body)
        {
            ushort command = BitConverter.ToUInt16(body, 2);
            ushort sub = BitConverter.ToUInt16(body, 4);
            int offset = body[6] | body[7] << 8 | body[8] << 16;
            byte device = body[9];
            int points = BitConverter.ToUInt16(body, 10);
            bool bitUnit = sub == McFrame.BitUnit;
            // Only D and B device codes are served, and any other device gets an error end code,
            // whereas a Keyence PLC speaking MC protocol also serves devices such as M, X and Y.
            bool known = device == McFrame.DeviceD || device == McFrame.DeviceB;
            if (!known || (bitUnit && device != McFrame.DeviceB) || offset + points * (bitUnit ? 1 : 16) > 65536)
                return Reply(0xC056, new byte[0]);

            if (command == McFrame.ReadCommand)
            {
                if (bitUnit)
                {
                    var bits = new bool[points];
                    Array.Copy(B, offset, bits, 0, points);
                    return Reply(0, McFrame.PackBits(bits));
                }
                var data = new byte[points * 2];
                for (int i = 0; i < points; i++)
                {
                    var word = ReadWord(device, offset, i);
                    data[i * 2] = (byte)word;
                    data[i * 2 + 1] = (byte)(word >> 8);
                }
                return Reply(0, data);
            }
            if (command == McFrame.WriteCommand)
            {
                if (bitUnit)
                {
                    McFrame.UnpackBits(body, 12, points).CopyTo(B, offset);
                    return Reply(0, new byte[0]);
                }
                for (int i = 0; i < points; i++)
                {
                    WriteWord(device, offset, i, BitConverter.ToUInt16(body, 12 + i * 2));
                }
                return Reply(0, new byte[0]);
            }
            // Any command other than batch read and batch write gets an error end code here,
            // whereas a real MC-protocol PLC also answers others such as random read.
            return Reply(0xC059, new byte[0]);
        }

        private ushort ReadWord(byte device, int offset, int index)
        {
            if (device == McFrame.DeviceD) return D[offset + index];
            int word = 0;
            for (int bit = 0; bit < 16; bit++)
            {
                if (B[offset + index * 16 + bit]) word |= 1 << bit;
            }
            return (ushort)word;
        }

        private void WriteWord(byte device, int offset, int index, ushort value)
        {
            if (device == McFrame.DeviceD)
            {
                D[offset + index] = value;
                return;
            }
            for (int bit = 0; bit < 16; bit++)
            {
                B[offset + index * 16 + bit] = (value >> bit & 1) != 0;
            }
        }

        private static byte[] Reply(ushort endCode, byte[] data)
        {
            var reply = new byte[11 + data.Length];
            reply[0] = 0xD0;
            reply[3] = 0xFF;
            reply[4] = 0xFF;
            reply[5] = 0x03;
            BitConverter.GetBytes((ushort)(2 + data.Length)).CopyTo(reply, 7);
            BitConverter.GetBytes(endCode).CopyTo(reply, 9);
            data.CopyTo(reply, 11);
            return reply;
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = new PlcServer(args.Length > 0 ? int.Parse(args[0]) : 8000);
            server.Start();
            Console.WriteLine("Keyence PLC stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
