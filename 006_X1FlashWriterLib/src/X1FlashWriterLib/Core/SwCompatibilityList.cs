using System;
using System.Collections.Generic;

namespace X1FlashWriterLib.Core
{
    /// <summary>
    /// Represents a <see cref="SwCompatibilityList"/>.
    /// </summary>
    public class SwCompatibilityList
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwCompatibilityList"/> class.
        /// </summary>
        /// <param name="data">The rawdata of the xfp file.</param>
        public SwCompatibilityList(byte[] data)
        {
            // Layout is a 4-byte list version, a 4-byte record count, then the records back to
            // back, all little-endian as read by BitConverter on the usual platforms.
            this.Version = BitConverter.ToUInt32(data, 0);
            this.CompatibleSwRecords = new List<SwCompatibilityRecord>();
            uint noOfRecords = BitConverter.ToUInt32(data, 4);

            int offset = 8;
            for (int i = 0; i < noOfRecords; i++)
            {
                // Each record needs at least its 8-byte head (device type GUID plus GUID count)
                // before the count can be read.
                if (data.Length - offset < 8)
                {
                    throw new Exception("Sw compatibility list is corrupted!");
                }

                uint noOfGuids = BitConverter.ToUInt32(data, offset + 4);
                // Computed as long so a huge GUID count cannot overflow int; for example 3 GUIDs
                // give (3 + 2) * 4 = 20 bytes.
                long recordSize = (noOfGuids + 2L) * 4;
                if (recordSize > data.Length - offset)
                {
                    throw new Exception("Sw compatibility list is corrupted!");
                }

                byte[] recordData = new byte[recordSize];
                Buffer.BlockCopy(data, offset, recordData, 0, recordData.Length);
                SwCompatibilityRecord record = new SwCompatibilityRecord(recordData);
                CompatibleSwRecords.Add(record);
                // Advances by the size the record reports, which equals recordSize, so the next
                // record starts right after this one.
                offset += record.Size;
            }
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>
        /// The <see cref="Version" />.
        /// </value>
        public uint Version { get; set; }

        /// <summary>
        /// Gets the compatible software records.
        /// </summary>
        /// <value>
        /// The <see cref="CompatibleSwRecords" />.
        /// </value>
        public List<SwCompatibilityRecord> CompatibleSwRecords { get; set; }

        /// <summary>
        /// Returns the compatibility record to a given device type GUID.
        /// </summary>
        /// <param name="deviceTypeGuid">The device type GUID.</param>
        /// <returns>The <see cref="SwCompatibilityRecord"/> to the given device
        /// type GUID.</returns>
        /// <exception cref="System.Exception">No CompatibilityRecord found for
        /// DeviceTypeGuid:  + deviceTypeGuid.</exception>
        public SwCompatibilityRecord GetCompatibilityRecord(uint deviceTypeGuid)
        {
            // The first record with a matching device type wins; later duplicates are never
            // returned.
            foreach (SwCompatibilityRecord record in CompatibleSwRecords)
            {
                if (record.DeviceTypeGuid == deviceTypeGuid)
                {
                    return record;
                }
            }

            // A missing device type throws rather than returning null, so callers must expect an
            // exception for unknown devices.
            throw new Exception("No CompatibilityRecord found for DeviceTypeGuid: " + deviceTypeGuid);
        }
    }
}
