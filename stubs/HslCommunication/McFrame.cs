// Stand-in for HslCommunication: 3E binary frames of the MC protocol (D data registers, B bits).
using System;
using System.Collections.Generic;
using System.IO;

namespace HslCommunication.Core
{
    public static class McFrame
    {
        public const ushort ReadCommand = 0x0401;
        public const ushort WriteCommand = 0x1401;
        public const ushort WordUnit = 0x0000;
        public const ushort BitUnit = 0x0001;
        public const byte DeviceD = 0xA8;
        public const byte DeviceB = 0xA0;

        /// <summary>
        /// "d230" is data register 230 (decimal); "b520" is link relay 0x520 (hexadecimal).
        /// </summary>
        public static (byte device, int offset) ParseAddress(string address)
        {
            var number = address.Substring(1);
            switch (char.ToUpperInvariant(address[0]))
            {
                case 'D': return (DeviceD, int.Parse(number));
                case 'B': return (DeviceB, Convert.ToInt32(number, 16));
            }
            throw new ArgumentException("Unsupported address " + address);
        }

        /// <summary>
        /// Builds a request: subheader, route, data length, monitoring timer, command, subcommand,
        /// 3-byte address, device code, point count and any write data.
        /// </summary>
        public static byte[] BuildRequest(ushort command, ushort subCommand, string address, int points, byte[] data)
        {
            var (device, offset) = ParseAddress(address);
            var body = new List<byte> { 0x10, 0x00 };
            body.AddRange(BitConverter.GetBytes(command));
            body.AddRange(BitConverter.GetBytes(subCommand));
            body.Add((byte)offset);
            body.Add((byte)(offset >> 8));
            body.Add((byte)(offset >> 16));
            body.Add(device);
            body.AddRange(BitConverter.GetBytes((ushort)points));
            if (data != null) body.AddRange(data);
            var frame = new List<byte> { 0x50, 0x00, 0x00, 0xFF, 0xFF, 0x03, 0x00 };
            frame.AddRange(BitConverter.GetBytes((ushort)body.Count));
            frame.AddRange(body);
            return frame.ToArray();
        }

        /// <summary>
        /// Reads one frame, request or response, and returns what follows its 9-byte header.
        /// </summary>
        public static byte[] ReadBody(Stream stream)
        {
            var header = new byte[9];
            stream.ReadExactly(header);
            var body = new byte[BitConverter.ToUInt16(header, 7)];
            stream.ReadExactly(body);
            return body;
        }

        /// <summary>
        /// Bit-unit data carries one point per nibble, the first point in the high nibble.
        /// </summary>
        public static byte[] PackBits(IReadOnlyList<bool> bits)
        {
            var data = new byte[(bits.Count + 1) / 2];
            for (int i = 0; i < bits.Count; i++)
            {
                if (bits[i]) data[i / 2] |= (byte)(i % 2 == 0 ? 0x10 : 0x01);
            }
            return data;
        }

        public static bool[] UnpackBits(byte[] data, int offset, int points)
        {
            var bits = new bool[points];
            for (int i = 0; i < points; i++)
            {
                var b = data[offset + i / 2];
                bits[i] = (i % 2 == 0 ? b >> 4 : b & 0x0F) != 0;
            }
            return bits;
        }
    }
}
