/*
 * Decodes one compatibility record: a device type GUID, an inclusive hardware range present only
 * when version exceeds 1, then a counted list of software GUIDs. Size tells the enclosing list
 * where the next record begins.
 */
using System;
using System.Collections.Generic;

namespace X1FlashWriterLib.Core
{
  public class SwCompatibilityRecord : ISwCompatibilityRecord
  {
    private readonly uint version;

    public SwCompatibilityRecord(byte[] data, uint version)
    {
      this.version = version;
      DeviceTypeGuid = BitConverter.ToUInt32(data, 0);
      int countOffset = 4;
      int hwRangeSize = 0;
      if (version > 1U)
      {
        HwMin = BitConverter.ToUInt32(data, 4);
        HwMax = BitConverter.ToUInt32(data, 8);
        countOffset = 12;
        hwRangeSize = 8;
      }

      uint swGuidCount = BitConverter.ToUInt32(data, countOffset);
      SwGuids = new List<uint>();
      for (int index = 0; index < swGuidCount; ++index)
        SwGuids.Add(BitConverter.ToUInt32(data, index * 4 + countOffset + 4));
      // Device GUID plus count plus 4 per GUID plus 8 for the range; example: version 1 with two
      // GUIDs gives (2+2)*4+0 = 16.
      Size = ((int) swGuidCount + 2) * 4 + hwRangeSize;
    }

    public uint DeviceTypeGuid { get; }

    public List<uint> SwGuids { get; }

    public uint HwMin { get; set; }

    public uint HwMax { get; set; }

    public int Size { get; }
  }
}
