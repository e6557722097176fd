/*
 * Reads a container descriptor: after a 16-byte header is dropped, a 32-bit file count follows,
 * then 16-byte entries of software GUID, major, minor and release version.
 */
using System;

namespace X1FlashWriterLib.Core
{
	public class GenericContainerDescriptor
	{
		public const int Size = 16;

		private byte[] rawData;

		public GenericContainerDescriptor(byte[] rawData)
		{
			// Copies everything after the header, and input shorter than 16 bytes throws. Entry i
			// begins at 4 + 16 * i, e.g. entry 1 has its GUID at 20 and its release at 32.
			this.rawData = new byte[rawData.Length - 16];
			Buffer.BlockCopy(rawData, 16, this.rawData, 0, this.rawData.Length);
		}

		public uint NumberOfFiles()
		{
			return BitConverter.ToUInt32(rawData, 0);
		}

		public uint GetSwGuid(int index)
		{
			return BitConverter.ToUInt32(rawData, 4 + index * 16);
		}

		public uint GetMajorVersion(int index)
		{
			return BitConverter.ToUInt32(rawData, 4 + index * 16 + 4);
		}

		public uint GetMinorVersion(int index)
		{
			return BitConverter.ToUInt32(rawData, 4 + index * 16 + 8);
		}

		public uint GetReleaseVersion(int index)
		{
			return BitConverter.ToUInt32(rawData, 4 + index * 16 + 12);
		}
	}
}
