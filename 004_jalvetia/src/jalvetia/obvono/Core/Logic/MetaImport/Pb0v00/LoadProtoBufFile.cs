/*
 * Reads one meta file record from the stream's current position: a 44-byte header of eleven 4-byte
 * fields, then a Deflate-compressed payload whose length the header gives. It returns the header's
 * first and third fields through the out parameters. It rejects the record unless the crypto
 * option is zero, both lengths are in range and both CRCs match. It returns the inflated bytes and
 * leaves the stream just past the compressed block.
 */
using System;
using System.IO;
using System.IO.Compression;

using Jalvetia.Obvono.Core.Utilities;

namespace Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00
{
    public static class LoadProtoBufFile
    {
        public static byte[] DoLoadNewGenFile(MemoryStream memStream, out uint protobufMagic, out uint updateNo)
        {
            // One 4-byte buffer is reused for every header field, so the order of these reads is
            // the header layout.
            byte[] bArray = new byte[4];

            memStream.Read(bArray, 0, 4); // TimeStamp
            updateNo = BitConverter.ToUInt32(bArray, 0);

            memStream.Read(bArray, 0, 4); // Reserved                                    

            memStream.Read(bArray, 0, 4); // Magic
            protobufMagic = BitConverter.ToUInt32(bArray, 0);

            // Read only to advance past the field; the value is discarded.
            memStream.Read(bArray, 0, 4); // Major
            memStream.Read(bArray, 0, 4); // CryptoOption
            if (BitConverter.ToUInt32(bArray, 0) != 0)
            {
                throw new ArgumentException("Meta file CryptoOption field not yet supported.");
            }

            memStream.Read(bArray, 0, 4); // Reserved
            memStream.Read(bArray, 0, 4); // Reserved

            memStream.Read(bArray, 0, 4); // ComprDataLength
            int comprDataLength = BitConverter.ToInt32(bArray, 0);
            // The compressed length must be 10 to 524288 bytes, and it is checked before the
            // payload buffer is allocated from it.
            if (comprDataLength < 10 || comprDataLength > (512 * 1024))
            {
                throw new ArgumentException(String.Format("Meta file ComprDataLength invalid [{0}].", comprDataLength));
            }

            memStream.Read(bArray, 0, 4); // ComprDataCrc
            uint comprDataCrc = BitConverter.ToUInt32(bArray, 0);

            memStream.Read(bArray, 0, 4); // RawDataLength
            int rawDataLength = BitConverter.ToInt32(bArray, 0);
            // The raw length must be 10 to 921600 (10 * 90 * 1024) bytes.
            if (rawDataLength < 10 || rawDataLength > (10 * 90 * 1024))
            {
                throw new ArgumentException(String.Format("Meta file RawDataLength invalid [{0}].", rawDataLength));
            }

            memStream.Read(bArray, 0, 4); // RawDataCrc
            uint rawDataCrc = BitConverter.ToUInt32(bArray, 0);

            // GET THE COMPRESSED DATA!
            bArray = new byte[comprDataLength];
            memStream.Read(bArray, 0, comprDataLength);
            // The CRC covers the whole compressed block and is checked before any inflating.
            if (Crc32.Compute(bArray) != comprDataCrc)
            {
                throw new ArgumentException("The XPA file is corrupted and cannot be opened.");
            }
            // UUUH: Need to increase buffer size because decompress of random data might overflow!
            int maxDecompressedLength = rawDataLength + 16 * 1024;
            // For example, rawDataLength 100000 gives an initial capacity and hard cap of 116384
            // bytes.
            MemoryStream tmpMemStream = new MemoryStream(maxDecompressedLength);

            using (var originalFileStream = new MemoryStream(bArray, false))
            {
                originalFileStream.Position = 0;
                // DeflateStream expects raw Deflate data with no zlib or gzip wrapper.
                using (var im = new DeflateStream(originalFileStream, CompressionMode.Decompress, true))
                {
                    byte[] copyBuffer = new byte[64 * 1024];
                    int read;
                    while ((read = im.Read(copyBuffer, 0, copyBuffer.Length)) > 0)
                    {
                        // The check runs before each write, so output that would pass the cap
                        // aborts at once. Output between rawDataLength and the cap still passes
                        // here.
                        if (tmpMemStream.Length + read > maxDecompressedLength)
                        {
                            throw new ArgumentException("Length (after decompress) does not match.");
                        }
                        tmpMemStream.Write(copyBuffer, 0, read);
                    }
                }
            }

            // Update bArray with the decompressed data
            bArray = tmpMemStream.ToArray();
            // Output longer than rawDataLength but within the cap is not rejected here, only by
            // the CRC check that follows.
            if (bArray.Length < rawDataLength) // Check length first, as decompression on random data might cause buffer overflow!
            {
                throw new ArgumentException("Length (after decompress) does not match.");
            }
            if (Crc32.Compute(bArray) != rawDataCrc)
            {
                throw new ArgumentException("CRC (after decompress) does not match.");
            }
            // The returned array is a fresh copy of the inflated bytes.
            return bArray;
        }
    }
}
