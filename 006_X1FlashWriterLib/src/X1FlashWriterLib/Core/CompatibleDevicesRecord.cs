/*
 * Gives read access to one compatibility record: three 32-bit values at offsets 0, 4 and 8 of the
 * array it is given, which it keeps without copying.
 */
using System;

namespace X1FlashWriterLib.Core
{
	public class CompatibleDevicesRecord
	{
		public const int Size = 12;

		private byte[] rawData;

		public CompatibleDevicesRecord(byte[] rawData)
		{
			this.rawData = rawData;
		}

		public uint DeviceTypeIdentGuid()
		{
			return BitConverter.ToUInt32(rawData, 0);
		}

		public uint MinimumHardwareVersion()
		{
			return BitConverter.ToUInt32(rawData, 4);
		}

		public uint MaximumHardwareVersion()
		{
			return BitConverter.ToUInt32(rawData, 8);
		}
	}
}
