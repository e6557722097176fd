/*
 * Wraps a raw data block and, on construction, checks the CRC-32 stored at byte offset 12,
 * throwing when it does not match.
 */
using System;
using Jalvetia.Obvono.Core.Utilities;

namespace X1FlashWriterLib.Core
{
	public class DataBlock
	{
		private const uint CrcOffset = 12u;

		public byte[] RawData { get; set; }

		public DataBlock(byte[] rawData)
		{
			RawData = rawData;
			byte[] crcInput = new byte[rawData.Length];
			Buffer.BlockCopy(rawData, 0, crcInput, 0, rawData.Length);
			// The check runs on a copy whose four CRC bytes are zeroed, so the checksum covers the
			// block without its own CRC value.
			for (int i = 0; i < 4; i++)
			{
				crcInput[i + (int)CrcOffset] = 0;
			}
			uint computedCrc = Crc32.Compute(crcInput);
			uint storedCrc = BitConverter.ToUInt32(rawData, (int)CrcOffset);
			if (computedCrc != storedCrc)
			{
				throw new Exception("CRC of DataBlock doesn't match! Expected CRC: " + computedCrc.ToString("X") + ", Actual CRC " + storedCrc.ToString("X"));
			}
		}

		/// <summary>
		/// Only the 16 bits at offset 0 form the tag, even though the result is returned as a uint.
		/// </summary>
		public uint GetTag()
		{
			return BitConverter.ToUInt16(RawData, 0);
		}
	}
}
