// Part of the stand-in for the wheelchair electronics (the simulated X1 system): the builder of the sample
// system's device files (stubs/sample-system), in the formats the program reads from a real system.

using System;
using System.IO;
using System.IO.Compression;
using Jalvetia.Obvono.Core.Utilities;
using ProtoBuf;

namespace Obvono.SampleSystemBuilder
{
    /// <summary>
    /// Writes the system's new-gen file format, the inverse of LoadProtoBufFile.DoLoadNewGenFile:
    /// outer magic, update number, reserved, inner magic, major, crypto option (0), two reserved
    /// words, compressed length and CRC, raw length and CRC (all little-endian u32), then the
    /// protobuf message compressed with raw deflate.
    /// </summary>
    public static class NewGenFile
    {
        public static byte[] Write<T>(uint outerMagic, uint innerMagic, T message, uint updateNo = 1)
        {
            var raw = new MemoryStream();
            Serializer.Serialize(raw, message);
            return Write(outerMagic, innerMagic, raw.ToArray(), updateNo);
        }

        public static byte[] Write(uint outerMagic, uint innerMagic, byte[] raw, uint updateNo = 1)
        {
            var compressed = new MemoryStream();
            using (var deflate = new DeflateStream(compressed, CompressionMode.Compress, true))
            {
                deflate.Write(raw, 0, raw.Length);
            }
            byte[] data = compressed.ToArray();

            var file = new MemoryStream();
            var writer = new BinaryWriter(file);
            foreach (uint word in new[] { outerMagic, updateNo, 0u, innerMagic, 0u, 0u, 0u, 0u,
                         (uint)data.Length, Crc32.Compute(data), (uint)raw.Length, Crc32.Compute(raw) })
            {
                writer.Write(word);
            }
            writer.Write(data);
            writer.Flush();
            return file.ToArray();
        }

        /// <summary>
        /// Offset of a header word in a file written above (word 0 is the outer magic).
        /// </summary>
        public static int WordOffset(int word) => 4 * word;
    }
}
