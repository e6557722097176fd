using System;
using System.Collections.Generic;

namespace X1FlashWriterLib.Core
{
    /// <summary>
    /// Represents a <see cref="SwCompatibilityRecord"/>.
    /// </summary>
    public class SwCompatibilityRecord
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwCompatibilityRecord"/> class.
        /// </summary>
        /// <param name="data">The raw data of the record.</param>
        public SwCompatibilityRecord(byte[] data)
        {
            // Record layout is the device type GUID, the GUID count, then that many 4-byte
            // software GUIDs.
            this.DeviceTypeGuid = BitConverter.ToUInt32(data, 0);
            uint noOfGuids = BitConverter.ToUInt32(data, 4);
            // Rejects a count that would read past the buffer; integer division ignores trailing
            // bytes that do not fill a whole GUID.
            if (noOfGuids > (data.Length - 8) / 4)
            {
                throw new Exception("Sw compatibility record is corrupted!");
            }

            this.SwGuids = new List<uint>();
            for (int i = 0; i < noOfGuids; i++)
            {
                this.SwGuids.Add(BitConverter.ToUInt32(data, i * 4 + 8));
            }

            // Size covers only the head and the counted GUIDs, for example 4 GUIDs give 24 bytes,
            // even if the buffer is longer.
            this.Size = ((int)noOfGuids + 2) * 4;
        }

        /// <summary>
        /// Gets the device type guid.
        /// </summary>
        /// <value>
        /// The <see cref="DeviceTypeGuid" />.
        /// </value>
        public uint DeviceTypeGuid { get; }

        /// <summary>
        /// Gets the software guids.
        /// </summary>
        /// <value>
        /// The <see cref="SwGuids" />.
        /// </value>
        public List<uint> SwGuids { get; }

        /// <summary>
        /// Gets the size of the record.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public int Size { get; }
    }
}
