/*
 * Wraps a raw record of minimum required tool versions and exposes each one as a major/minor pair
 * of 16-bit values read with BitConverter. The five readers take consecutive 4-byte slots at
 * offsets 0, 4, 8, 12 and 16, each holding major then minor. ToString joins them into one
 * multi-line report.
 */
using System;

namespace X1FlashWriterLib.Core
{
  public class ProgrammingToolMinimumVersions
  {
    /// <summary>
    /// Declared record length; the readers only touch bytes 0 to 19, so the array must hold at
    /// least those 20 bytes.
    /// </summary>
    public const int Size = 40;
    private byte[] rawData;

    public ProgrammingToolMinimumVersions(byte[] rawData)
    {
      // Keeps the caller's array rather than a copy, so later changes to it show through.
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
    /// Example: ObvonoW bytes 02 00 05 00 yield the line "OBVONO-W: 2.5" on little-endian machines.
    /// </summary>
    public override string ToString()
    {
      ushort major;
      ushort minor;
      ObvonoW(out major, out minor);
      string obvonoWText = "MinimumToolVersions:" + Environment.NewLine + "OBVONO-W: " + major.ToString() + "." +
                    minor.ToString() + Environment.NewLine;
      ObvonoI(out major, out minor);
      string obvonoIText = obvonoWText + "OBVONO-i: " + major.ToString() + "." + minor.ToString() + Environment.NewLine;
      ObvonoA(out major, out minor);
      string obvonoAText = obvonoIText + "OBVONO-A: " + major.ToString() + "." + minor.ToString() + Environment.NewLine;
      HHP(out major, out minor);
      string hhpText = obvonoAText + "1313: " + major.ToString() + "." + minor.ToString() + Environment.NewLine;
      FlashWriter(out major, out minor);
      return hhpText + "X1FlashWriter: " + major.ToString() + "." + minor.ToString();
    }
  }
}
