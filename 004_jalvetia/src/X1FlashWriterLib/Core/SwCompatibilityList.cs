/*
 * Parses a binary compatibility list: a version word, a record count, and that many
 * variable-length SwCompatibilityRecord entries packed back to back. The two lookups scan the
 * records in stored order. Each returns the first record whose device type matches and whose
 * hardware range or software GUID list fits, and throws when none does.
 */
using System;
using System.Collections.Generic;

namespace X1FlashWriterLib.Core
{
  public class SwCompatibilityList : ISwCompatibilityList
  {
    public SwCompatibilityList(byte[] data)
    {
      // Layout: uint Version at 0, uint record count at 4, first record at 8; the version is
      // passed to each record because it decides the record layout.
      Version = BitConverter.ToUInt32(data, 0);
      CompatibleSwRecords = new List<SwCompatibilityRecord>();
      uint recordCount = BitConverter.ToUInt32(data, 4);
      int startIndex = 8;
      for (int index = 0; index < recordCount; ++index)
      {
        // Each record receives all remaining bytes and reports its own Size, which advances
        // startIndex; example: a version 2 record with three GUIDs has Size (3+2)*4+8 = 28, so the
        // next one starts at 36.
        byte[] destinationArray = new byte[data.Length - startIndex];
        Buffer.BlockCopy(data, startIndex, destinationArray, 0, destinationArray.Length);
        SwCompatibilityRecord compatibilityRecord = new SwCompatibilityRecord(destinationArray, Version);
        CompatibleSwRecords.Add(compatibilityRecord);
        startIndex += compatibilityRecord.Size;
      }
    }

    public uint Version { get; set; }

    public List<SwCompatibilityRecord> CompatibleSwRecords { get; set; }

    public ISwCompatibilityRecord GetCompatibilityRecordHwVersion(uint deviceTypeGuid, uint hwVersion)
    {
      foreach (SwCompatibilityRecord compatibleSwRecord in CompatibleSwRecords)
      {
        // Version 1 records carry no hardware range, so any hwVersion matches; otherwise HwMin and
        // HwMax are inclusive bounds. Because && binds tighter than ||, the device type check
        // applies in both cases.
        if (compatibleSwRecord.DeviceTypeGuid == deviceTypeGuid &&
            (Version == 1U || hwVersion >= compatibleSwRecord.HwMin &&
             hwVersion <= compatibleSwRecord.HwMax))
          return compatibleSwRecord;
      }

      throw new Exception("No CompatibilityRecord found for DeviceTypeGuid: " + deviceTypeGuid.ToString() +
                          " and HwVersion: " + hwVersion.ToString());
    }

    public ISwCompatibilityRecord GetCompatibilityRecordSwGuid(uint deviceTypeGuid, uint lomaSwGuid)
    {
      foreach (SwCompatibilityRecord compatibleSwRecord in CompatibleSwRecords)
      {
        // Matches on lomaSwGuid; callers then test a second GUID against the same record's
        // SwGuids.
        if (compatibleSwRecord.DeviceTypeGuid == deviceTypeGuid &&
            compatibleSwRecord.SwGuids.Contains(lomaSwGuid))
          return compatibleSwRecord;
      }

      throw new Exception("No CompatibilityRecord found for DeviceTypeGuid: " + deviceTypeGuid.ToString() +
                          " and SwGuid: " + lomaSwGuid.ToString());
    }
  }
}
