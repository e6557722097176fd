/*
 * Converts a topology device between objects and its byte form. The byte constructor reads the
 * node id, the hardware record and every whole software record that fits. ToByteArray writes the
 * same fields back in the same order and widths. Text fields pass through Text and Bytes, which
 * handle the fixed widths and NUL padding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// A device of the system topology. Its byte form is the node id (4 bytes), the 84-byte
    /// hardware record and any number of 60-byte software records, numbers little-endian and texts
    /// padded with NULs (read back with NULs as spaces).
    /// </summary>
    public class X1TopoDevice
    {
        public X1TopoDevice()
        {
            SwVersions = new List<X1SwVersionInfo>();
        }

        /// <summary>
        /// rawData needs at least 88 bytes (4 + 84). A shorter array makes BitConverter or the text
        /// decoding throw.
        /// </summary>
        public X1TopoDevice(byte[] rawData) : this()
        {
            NodeId = BitConverter.ToUInt32(rawData, 0);
            HwVersion = new X1HwVersionInfo
            {
                DeviceTypeGuid = BitConverter.ToUInt32(rawData, 4),
                MajorVer = BitConverter.ToUInt32(rawData, 8),
                MinorVer = BitConverter.ToUInt32(rawData, 12),
                SerialNumber = BitConverter.ToUInt32(rawData, 16),
                EcnNumber = BitConverter.ToUInt32(rawData, 20),
                HwModifier = BitConverter.ToUInt32(rawData, 24),
                DeviceNameTextGuid = BitConverter.ToUInt32(rawData, 28),
                ManufacturingDate = Text(rawData, 32, 12),
                ModelNumber = Text(rawData, 44, 12),
                OemInformation = Text(rawData, 56, 32)
            };
            // Software records start at 88, and only whole 60-byte records are read. With 200
            // bytes, 88 + 60 = 148 fits, so one record is added; 148 + 60 = 208 does not, and the
            // last 52 bytes are ignored.
            for (int offset = 4 + X1HwVersionInfo.Size; offset + X1SwVersionInfo.Size <= rawData.Length; offset += X1SwVersionInfo.Size)
            {
                SwVersions.Add(new X1SwVersionInfo
                {
                    Major = BitConverter.ToUInt32(rawData, offset),
                    Minor = BitConverter.ToUInt32(rawData, offset + 4),
                    Release = BitConverter.ToUInt32(rawData, offset + 8),
                    Build = BitConverter.ToUInt32(rawData, offset + 12),
                    UserId = Text(rawData, offset + 16, 4).ToCharArray(),
                    BuildDate = Text(rawData, offset + 20, 12),
                    BuildTime = Text(rawData, offset + 32, 12),
                    IdentifierFlags = BitConverter.ToUInt32(rawData, offset + 44),
                    SvnRev = BitConverter.ToUInt32(rawData, offset + 48),
                    SvnFlags = BitConverter.ToUInt32(rawData, offset + 52),
                    SwGuid = BitConverter.ToUInt32(rawData, offset + 56)
                });
            }
        }

        public uint NodeId { get; set; }

        public X1HwVersionInfo HwVersion { get; set; }

        /// <summary>
        /// Created in the parameterless constructor, which the byte constructor chains to, so the
        /// list is never null.
        /// </summary>
        public List<X1SwVersionInfo> SwVersions { get; }

        public byte[] ToByteArray()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // A device without a hardware record is written as zeros in all 84 bytes.
            X1HwVersionInfo hw = HwVersion ?? new X1HwVersionInfo();
            writer.Write(NodeId);
            // This order matches the offsets 4 to 28 read by the constructor, so the output parses
            // back.
            foreach (uint value in new[] { hw.DeviceTypeGuid, hw.MajorVer, hw.MinorVer, hw.SerialNumber, hw.EcnNumber, hw.HwModifier, hw.DeviceNameTextGuid })
            {
                writer.Write(value);
            }
            // A text read by the constructor comes back with spaces where NULs were. For example,
            // "AB" in 12 bytes reads as "AB" plus 10 spaces and is written back with spaces, not
            // NULs.
            writer.Write(Bytes(hw.ManufacturingDate, 12));
            writer.Write(Bytes(hw.ModelNumber, 12));
            writer.Write(Bytes(hw.OemInformation, 32));
            foreach (X1SwVersionInfo sw in SwVersions)
            {
                writer.Write(sw.Major);
                writer.Write(sw.Minor);
                writer.Write(sw.Release);
                writer.Write(sw.Build);
                // A null UserId is written as 4 zero bytes.
                writer.Write(Bytes(sw.UserId == null ? null : new string(sw.UserId), 4));
                writer.Write(Bytes(sw.BuildDate, 12));
                writer.Write(Bytes(sw.BuildTime, 12));
                writer.Write(sw.IdentifierFlags);
                writer.Write(sw.SvnRev);
                writer.Write(sw.SvnFlags);
                writer.Write(sw.SwGuid);
            }
            writer.Flush();
            // The length is 88 + 60 per software record; two records give 208 bytes.
            return stream.ToArray();
        }

        private static string Text(byte[] data, int offset, int length)
        {
            // Decodes exactly length bytes, with NUL padding turned into spaces rather than
            // trimmed.
            return Encoding.UTF8.GetString(data, offset, length).Replace('\0', ' ');
        }

        /// <summary>
        /// Returns a zero-filled buffer of exactly length bytes. A longer text is cut to fit, which
        /// can split a multi-byte UTF-8 character.
        /// </summary>
        private static byte[] Bytes(string text, int length)
        {
            var bytes = new byte[length];
            byte[] source = Encoding.UTF8.GetBytes(text ?? string.Empty);
            Buffer.BlockCopy(source, 0, bytes, 0, Math.Min(length, source.Length));
            return bytes;
        }
    }
}
