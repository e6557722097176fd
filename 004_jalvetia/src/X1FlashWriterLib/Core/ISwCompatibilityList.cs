/*
 * Declares a versioned list of software compatibility records. It can be searched for a device
 * type by hardware version or by software GUID. Each record pairs a device type with its allowed
 * software GUIDs and a hardware range from HwMin to HwMax.
 */
using System;
using System.Collections.Generic;

namespace X1FlashWriterLib.Core
{
    public interface ISwCompatibilityList
    {
        /// <summary>
        /// The list is typed with the concrete SwCompatibilityRecord, while both lookups return the
        /// ISwCompatibilityRecord interface.
        /// </summary>
        List<SwCompatibilityRecord> CompatibleSwRecords { get; set; }
        UInt32 Version { get; set; }

        ISwCompatibilityRecord GetCompatibilityRecordHwVersion(UInt32 deviceTypeGuid, UInt32 hwVersion);

        ISwCompatibilityRecord GetCompatibilityRecordSwGuid(UInt32 deviceTypeGuid, UInt32 swGuid);
    }

    public interface ISwCompatibilityRecord
    {
        UInt32 DeviceTypeGuid { get; }

        List<UInt32> SwGuids { get; }

        UInt32 HwMin { get; }

        UInt32 HwMax { get; }
    }
}
