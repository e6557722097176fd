using System;
using System.IO;
using System.Linq;
using System.Text;
using Jalvetia.Obvono.Core.Utilities;

namespace Obvono.Tests.Flash
{
    /// <summary>
    /// Builds firmware files as stubs/make-firmware.py does: blocks of tag, size, options and CRC-32 (taken
    /// with the CRC field zeroed); XFW files of a header, a software descriptor and an application block.
    /// </summary>
    internal static class Firmware
    {
        public const uint Magic = 0x5A5AAA55;

        public static byte[] Block(uint tag, byte[] body)
        {
            byte[] block = Words(tag, (uint)(16 + body.Length), 0, 0).Concat(body).ToArray();
            BitConverter.GetBytes(Crc32.Compute(block)).CopyTo(block, 12);
            return block;
        }

        public static byte[] Words(params uint[] words)
        {
            return words.SelectMany(BitConverter.GetBytes).ToArray();
        }

        public static byte[] Text(string text, int size)
        {
            var bytes = new byte[size];
            Encoding.ASCII.GetBytes(text).CopyTo(bytes, 0);
            return bytes;
        }

        /// <summary>
        /// The 60-byte software version record.
        /// </summary>
        public static byte[] Version(uint major, uint minor, uint release, uint build, uint guid, string date = "2022-01-15")
        {
            return Words(major, minor, release, build).Concat(Text("SIM", 4)).Concat(Text(date, 12)).Concat(Text("10:00:00", 12))
                .Concat(Words(4, 5000, 0, guid)).ToArray();
        }

        /// <summary>
        /// Header, software descriptor and main application block; version 1 keeps the compatible devices in
        /// the descriptor (tag 0x900), version 2 in the header.
        /// </summary>
        public static byte[] Xfw(uint deviceType, uint hwMin, uint hwMax, byte[] version, uint fileVersion = 2)
        {
            byte[] devices = Words(1, deviceType, hwMin, hwMax);
            byte[] header, descriptor;
            if (fileVersion == 1)
            {
                header = Block(0xE855, Words(1));
                // magic at 24, two tags at 28, tag table at 40; data offsets count from byte 20
                descriptor = Block(0xE856, new byte[8].Concat(Words(Magic, 2, 0, 0, 0x701, 56 - 20, 0x900, 116 - 20)).Concat(version).Concat(devices).ToArray());
            }
            else
            {
                header = Block(0xE855, Words(2).Concat(devices).ToArray());
                // magic at 28, one tag at 32, tag table at 44; data offsets count from byte 24
                descriptor = Block(0xE857, new byte[12].Concat(Words(Magic, 1, 0, 0, 0x701, 52 - 24)).Concat(version).ToArray());
            }
            byte[] application = Block(0xE860, Enumerable.Range(0, 300).Select(i => (byte)i).ToArray());
            return header.Concat(descriptor).Concat(application).ToArray();
        }

        /// <summary>
        /// An XFP 1.0.0 of the files, with their compatible devices and, when given, the software compatibility
        /// list after them.
        /// </summary>
        public static byte[] Xfp(uint[] deviceTypes, byte[] swCompatibilityList, params byte[][] xfws)
        {
            byte[] description = Encoding.UTF8.GetBytes("test package");
            byte[] body = Words(1, 0, 0).Concat(Text("Test", 64)).Concat(Text("T-1", 16)).Concat(Text("2022-01-15", 18))
                .Concat(Words((uint)description.Length)).Concat(description)
                .Concat(Words((uint)deviceTypes.Length)).Concat(deviceTypes.SelectMany(type => Words(type, 0, 99)))
                .Concat(swCompatibilityList ?? new byte[0]).ToArray();
            return Block(0xE854, body).Concat(xfws.SelectMany(xfw => xfw)).ToArray();
        }

        public static string Write(string path, byte[] data)
        {
            File.WriteAllBytes(path, data);
            return path;
        }
    }
}
