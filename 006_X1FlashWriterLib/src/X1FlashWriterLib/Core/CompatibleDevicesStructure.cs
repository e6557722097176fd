/*
 * Reads a compatibility table laid out as a 32-bit record count followed by 12-byte records, hands
 * each record out as a copied CompatibleDevicesRecord, and renders the whole table as text.
 */
using System;

namespace X1FlashWriterLib.Core
{
	public class CompatibleDevicesStructure
	{
		public const int HeaderSize = 4;

		private byte[] rawData;

		public CompatibleDevicesStructure()
		{
			// Four zero bytes form a header with a record count of 0, so ToString returns an empty
			// string.
			rawData = new byte[4];
		}

		public CompatibleDevicesStructure(byte[] rawData)
		{
			this.rawData = rawData;
		}

		public int Size => rawData.Length;

		public uint NumberOfRecords()
		{
			return BitConverter.ToUInt32(rawData, 0);
		}

		public CompatibleDevicesRecord GetRecord(int index)
		{
			byte[] array = new byte[CompatibleDevicesRecord.Size];
			// Record i starts after the 4-byte header, e.g. record 2 starts at 4 + 2 * 12 = 28; an
			// index past the data makes BlockCopy throw.
			Buffer.BlockCopy(rawData, 4 + index * CompatibleDevicesRecord.Size, array, 0, CompatibleDevicesRecord.Size);
			return new CompatibleDevicesRecord(array);
		}

		public override string ToString()
		{
			if (NumberOfRecords() == 0)
			{
				return string.Empty;
			}
			string text = "Compatible Devices";
			for (int i = 0; i < NumberOfRecords(); i++)
			{
				CompatibleDevicesRecord record = GetRecord(i);
				text = text + "\nGuid: " + record.DeviceTypeIdentGuid().ToString() + ", min HW: " + record.MinimumHardwareVersion().ToString() + ", max HW:" + record.MaximumHardwareVersion().ToString();
			}
			return text;
		}
	}
}
