/*
 * Reads a software binary descriptor: after a 16-byte header is dropped, five 32-bit values follow
 * at offsets 0 to 16, so the input needs at least 36 bytes.
 */
using System;

namespace X1FlashWriterLib.Core
{
	public class GenericSwBinaryDescriptor
	{
		public const int Size = 16;

		private byte[] rawData;

		public GenericSwBinaryDescriptor(byte[] rawData)
		{
			this.rawData = new byte[rawData.Length - 16];
			Buffer.BlockCopy(rawData, 16, this.rawData, 0, this.rawData.Length);
		}

		public uint AssociatedDataTag()
		{
			return BitConverter.ToUInt32(rawData, 0);
		}

		public uint GetMajorVersion()
		{
			return BitConverter.ToUInt32(rawData, 4);
		}

		public uint GetMinorVersion()
		{
			return BitConverter.ToUInt32(rawData, 8);
		}

		public uint GetReleaseVersion()
		{
			return BitConverter.ToUInt32(rawData, 12);
		}

		public uint GetSwGuid()
		{
			return BitConverter.ToUInt32(rawData, 16);
		}
	}
}
