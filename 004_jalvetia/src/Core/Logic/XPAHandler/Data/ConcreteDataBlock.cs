using System;
using Jalvetia.Obvono.Core.Utilities;

namespace Core.Logic.XPAHandler.Data
{
    /// <summary>
    /// One block of a parameter (XPA) or photo-album (XPH) file: a 16-byte header (tag in the low
    /// 16 bits of the first word, size of the whole block, options, CRC-32 at byte 12 computed over
    /// the block with the CRC field zeroed) followed by the block's data.
    /// </summary>
    public class ConcreteDataBlock
    {
        public const int HeaderSize = 16;
        private const int CrcOffset = 12;

        #region Constructors

        public ConcreteDataBlock()
        {
        }

        public ConcreteDataBlock(byte[] aRawData)
        {
            GetHeaderData(aRawData);
            GetDataBuffer(aRawData, HeaderSize);
        }

        #endregion

        public uint Tag { get; set; }

        public uint Size { get; set; }

        public uint Options { get; set; }

        public uint Crc { get; set; }

        public byte[] Data { get; set; }

        /// <summary>
        /// Reads tag, size, options and CRC from the first 16 bytes; the CRC is not checked here.
        /// </summary>
        public void GetHeaderData(byte[] aRawData)
        {
            Tag = BitConverter.ToUInt16(aRawData, 0);
            Size = BitConverter.ToUInt32(aRawData, 4);
            Options = BitConverter.ToUInt32(aRawData, 8);
            Crc = BitConverter.ToUInt32(aRawData, CrcOffset);
        }

        /// <summary>
        /// Takes the bytes from the offset to the end of the block as the data.
        /// </summary>
        public void GetDataBuffer(byte[] aRawData, int offset)
        {
            Data = new byte[aRawData.Length - offset];
            Buffer.BlockCopy(aRawData, offset, Data, 0, Data.Length);
        }

        /// <summary>
        /// The data part as written; blocks with fields of their own put them before the data.
        /// </summary>
        public virtual byte[] GetData()
        {
            return Data ?? new byte[0];
        }

        /// <summary>
        /// The whole block as written: header and data, with size and CRC filled in.
        /// </summary>
        public byte[] GetRawData()
        {
            byte[] data = GetData();
            var rawData = new byte[HeaderSize + data.Length];
            BitConverter.GetBytes(Tag).CopyTo(rawData, 0);
            BitConverter.GetBytes((uint)rawData.Length).CopyTo(rawData, 4);
            BitConverter.GetBytes(Options).CopyTo(rawData, 8);
            data.CopyTo(rawData, HeaderSize);
            BitConverter.GetBytes(Crc32.Compute(rawData)).CopyTo(rawData, CrcOffset);
            return rawData;
        }

        /// <summary>
        /// True when the CRC stored at byte 12 matches the CRC of the block with that field zeroed.
        /// </summary>
        public static bool IsCrcValid(byte[] aRawData)
        {
            var array = (byte[])aRawData.Clone();
            Array.Clear(array, CrcOffset, 4);
            return Crc32.Compute(array) == BitConverter.ToUInt32(aRawData, CrcOffset);
        }
    }
}
