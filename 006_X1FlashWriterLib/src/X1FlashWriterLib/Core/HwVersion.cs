/*
 * Decodes an 84-byte hardware version record: seven 32-bit numbers at offsets 0 to 24, followed by
 * ASCII text fields of 12, 12 and 32 bytes at offsets 28, 40 and 52. A second constructor builds a
 * record from just the device-type GUID and the two hardware version numbers.
 */
using System;
using System.Text;

namespace X1FlashWriterLib.Core
{
	public class HwVersion
	{
		public const int Size = 84;

		private byte[] rawData;

		public HwVersion(byte[] rawData)
		{
			this.rawData = rawData;
		}

		public HwVersion(uint deviceTypeGuid, uint majorHwVersion, uint minorHwVersion)
		{
			// Everything past the first 12 bytes stays zero, so the serial number and the later
			// numbers read as 0. The formatted text fields come out as spaces, and ModelNumber as
			// an empty string.
			rawData = new byte[84];
			Buffer.BlockCopy(BitConverter.GetBytes(deviceTypeGuid), 0, rawData, 0, 4);
			Buffer.BlockCopy(BitConverter.GetBytes(majorHwVersion), 0, rawData, 4, 4);
			Buffer.BlockCopy(BitConverter.GetBytes(minorHwVersion), 0, rawData, 8, 4);
		}

		public uint DeviceTypeGuid()
		{
			return BitConverter.ToUInt32(rawData, 0);
		}

		public uint MajorHwVersion()
		{
			return BitConverter.ToUInt32(rawData, 4);
		}

		public uint MinorHwVersion()
		{
			return BitConverter.ToUInt32(rawData, 8);
		}

		public uint SerialNumber()
		{
			return BitConverter.ToUInt32(rawData, 12);
		}

		public uint EcnNumer()
		{
			return BitConverter.ToUInt32(rawData, 16);
		}

		public uint HwModifier()
		{
			return BitConverter.ToUInt32(rawData, 20);
		}

		public uint DeviceNameTextGuid()
		{
			return BitConverter.ToUInt32(rawData, 24);
		}

		public string ManufacturingDate(bool formatString = true)
		{
			string text = new ASCIIEncoding().GetString(rawData, 28, 12);
			if (formatString)
			{
				text = FormatString(text);
			}
			return text;
		}

		public string ModelNumber(bool formatString = true)
		{
			// ModelNumber trims the result even when formatString is false; the other text fields
			// are returned untrimmed.
			string text = new ASCIIEncoding().GetString(rawData, 40, 12);
			if (formatString)
			{
				text = FormatString(text);
			}
			return text.Trim();
		}

		public string OemInformation(bool formatString = true)
		{
			string text = new ASCIIEncoding().GetString(rawData, 52, 32);
			if (formatString)
			{
				text = FormatString(text);
			}
			return text;
		}

		/// <summary>
		/// Replaces NUL padding with spaces, so a 12-byte field holding a 5-character value returns
		/// that value plus seven spaces.
		/// </summary>
		private string FormatString(string original)
		{
			return original.Replace('\0', ' ');
		}
	}
}
