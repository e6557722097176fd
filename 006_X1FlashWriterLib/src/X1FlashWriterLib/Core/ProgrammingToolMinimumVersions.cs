/*
 * Decodes a tool-minimum-version record: five pairs of 16-bit major and minor numbers at offsets 0
 * to 19, each returned through out parameters, and ToString lists them one per line. Only the
 * first 20 of the Size of 40 bytes are used.
 */
using System;

namespace X1FlashWriterLib.Core
{
	public class ProgrammingToolMinimumVersions
	{
		public const int Size = 40;

		private byte[] rawData;

		public ProgrammingToolMinimumVersions(byte[] rawData)
		{
			this.rawData = rawData;
		}

		public void ObvonoW(out ushort major, out ushort minor)
		{
			major = BitConverter.ToUInt16(rawData, 0);
			minor = BitConverter.ToUInt16(rawData, 2);
		}

		public void ObvonoI(out ushort major, out ushort minor)
		{
			major = BitConverter.ToUInt16(rawData, 4);
			minor = BitConverter.ToUInt16(rawData, 6);
		}

		public void ObvonoA(out ushort major, out ushort minor)
		{
			major = BitConverter.ToUInt16(rawData, 8);
			minor = BitConverter.ToUInt16(rawData, 10);
		}

		public void HHP(out ushort major, out ushort minor)
		{
			major = BitConverter.ToUInt16(rawData, 12);
			minor = BitConverter.ToUInt16(rawData, 14);
		}

		public void FlashWriter(out ushort major, out ushort minor)
		{
			major = BitConverter.ToUInt16(rawData, 16);
			minor = BitConverter.ToUInt16(rawData, 18);
		}

		/// <summary>
		/// Each line reads label, major, a dot and minor, e.g. 3 and 12 give "3.12"; the fourth
		/// pair is labelled "1313", and the last line has no trailing newline.
		/// </summary>
		public override string ToString()
		{
			ushort major;
			ushort minor;
			ObvonoW(out major, out minor);
			string text = "MinimumToolVersions:" + Environment.NewLine + "OBVONO-W: " + major + "." + minor + Environment.NewLine;
			ObvonoI(out major, out minor);
			text = text + "OBVONO-i: " + major + "." + minor + Environment.NewLine;
			ObvonoA(out major, out minor);
			text = text + "OBVONO-A: " + major + "." + minor + Environment.NewLine;
			HHP(out major, out minor);
			text = text + "1313: " + major + "." + minor + Environment.NewLine;
			FlashWriter(out major, out minor);
			return text + "X1FlashWriter: " + major + "." + minor;
		}
	}
}
