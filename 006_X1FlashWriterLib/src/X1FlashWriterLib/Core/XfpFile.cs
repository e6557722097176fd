/*
 * Splits a container file into blocks, each starting with a type word and a byte size word, and
 * groups them into XfwFile objects. An XfwHeader block starts a new group, later blocks join it,
 * and each group's blocks are joined into one array for XfwFile. The Get methods read header
 * fields at fixed offsets from the start of RawData, so they assume the XfpHeader block comes
 * first. GetSwCompatibilityList also depends on the header size that the constructor records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace X1FlashWriterLib.Core
{
    public class XfpFile
    {
        /// <summary>
        /// Offset of the size word inside each block; the type word is at 0.
        /// </summary>
        private const int SizeOffset = 4;
        /// <summary>
        /// Used both as the offset of the first version number and as the byte length of the text
        /// read by GetJalvetiaRef.
        /// </summary>
        private const int HeaderSize = 16;
        /// <summary>
        /// Offset of the description length word; the description text starts four bytes later, at
        /// 130.
        /// </summary>
        private const int DescriptionSizeOffset = 126;

        /// <summary>
        /// Byte length of the XfpHeader block, set by the constructor; it stays 0 when no such
        /// block is found.
        /// </summary>
        private int xfpHeaderSize = 0;

        /// <summary>
        /// Parses the array that ToArray returns from the stream's contents.
        /// </summary>
        public XfpFile(string fileName, MemoryStream rawData)
            : this(fileName, rawData.ToArray())
        {
        }

        public XfpFile(string fileName, byte[] rawData)
        {
            this.FileName = fileName;
            this.RawData = rawData;
            this.XfwFiles = new List<XfwFile>();

            bool breakOut = false;
            int readPosition = 0;
            // Blocks of the group being gathered; AddXfwFile turns them into an XfwFile before
            // each new XfwHeader clears the list.
            List<byte[]> xfwBlocksList = new List<byte[]>();

            while (!breakOut)
            {
                if (readPosition < this.RawData.Length)
                {
                    // Type, size and option words are read before any check, so at least 12 bytes
                    // must remain here. The size covers the whole block, e.g. a block of size 0x40
                    // at position 0x100 ends at 0x13F and the next one starts at 0x140.
                    uint blocktype = BitConverter.ToUInt32(this.RawData, readPosition);
                    uint blockSize = BitConverter.ToUInt32(this.RawData, readPosition + SizeOffset);
                    uint blockOption = BitConverter.ToUInt32(this.RawData, readPosition + 8);
                    // A zero size would never advance and an oversized one would overrun the data,
                    // so both end parsing with an exception.
                    if (blockSize == 0 || (this.RawData.Length - readPosition) < blockSize)
                    {
                        string err = "Msg_XfpCorupted";
                        try
                        {
                            // Tries to replace the resource key with localized text; if the lookup
                            // throws, the key itself becomes the message.
                            err = Jalvetia.Obvono.Core.Utilities.Localization.ObvonoResourceProvider.FindResource(err);
                        }
                        catch
                        {
                        }

                        throw new Exception(err);
                    }

                    byte[] blockData = new byte[(int)blockSize];
                    Buffer.BlockCopy(this.RawData, readPosition, blockData, 0, (int)blockSize);

                    if (blocktype == (uint)DataBlockTypes.XfpHeader)
                    {
                        // Header
                        DataBlock header = new DataBlock(blockData);
                        // Only the header's size is kept; GetSwCompatibilityList treats it as the
                        // end of the compatibility list.
                        this.xfpHeaderSize = blockData.Length;
                    }
                    else if (blocktype == (uint)DataBlockTypes.XfwHeader)
                    {
                        // Start of new XFW file
                        this.AddXfwFile(xfwBlocksList);

                        // The previous group has already been turned into an XfwFile by
                        // AddXfwFile, which copies its blocks, so clearing here loses nothing.
                        xfwBlocksList.Clear();
                        xfwBlocksList.Add(blockData);
                    }
                    else if (this.XfwFiles.Count > 0 || xfwBlocksList.Count > 0)
                    {
                        // Data block belongs to xfw file
                        xfwBlocksList.Add(blockData);
                    }

                    // Advances by the block's own size; before the first XfwHeader, blocks other
                    // than the XfpHeader are passed over without being kept.
                    readPosition += (int)blockSize;
                }
                else
                {
                    // End of data: the last group has no header after it, so it is flushed here.
                    this.AddXfwFile(xfwBlocksList);
                    breakOut = true;
                }
            }
        }

        public string FileName { get; set; }

        public List<XfwFile> XfwFiles { get; set; }

        public byte[] RawData { get; private set; }

        public bool IsUnconditional
        {
            get
            {
                // Bit 17 (0x20000) of the options word at offset 8 of the file.
                return (this.GetOptions() & 0x20000) == 0x20000;
            }
        }

        public uint GetOptions()
        {
            return BitConverter.ToUInt32(this.RawData, 8);
        }


        public string GetVersion()
        {
            // Three uints at 16, 20 and 24 joined with dots, e.g. 2, 0 and 14 give 2.0.14.
            return BitConverter.ToUInt32(this.RawData, HeaderSize).ToString() + "." + BitConverter.ToUInt32(this.RawData, 20).ToString() + "." + BitConverter.ToUInt32(this.RawData, 24).ToString();
        }

        public string GetName()
        {
            // Sixty-four bytes at 28, decoded as they are, so NUL padding stays in the string.
            return Encoding.UTF8.GetString(this.RawData, 28, 64);
        }

        public string GetJalvetiaRef()
        {
            return Encoding.UTF8.GetString(this.RawData, 92, HeaderSize);
        }

        public string GetDateTime()
        {
            // Eighteen bytes at 108; this field ends at 125, right before the description length.
            return Encoding.UTF8.GetString(this.RawData, 108, 18);
        }

        public string GetDescription()
        {
            uint descriptionSize = BitConverter.ToUInt32(this.RawData, DescriptionSizeOffset);
            // The length comes from the file; a length running past RawData makes GetString throw.
            return Encoding.UTF8.GetString(this.RawData, 130, (int)descriptionSize);
        }

        public CompatibleDevicesStructure GetCompatibleDevicesStructure()
        {
            uint descriptionSize = BitConverter.ToUInt32(this.RawData, DescriptionSizeOffset);
            // Compatible devices follow the description directly, e.g. a 10-byte description puts
            // them at 140.
            int bufferOffset = 130 + (int)descriptionSize;
            uint compatibleDevices = BitConverter.ToUInt32(this.RawData, bufferOffset);
            // A 4-byte count plus 12 bytes per device, computed as long so that a huge count
            // cannot overflow; e.g. 3 devices give 40 bytes.
            long compDevSize = 4L + compatibleDevices * 12L;
            if (compDevSize > this.RawData.Length - bufferOffset)
            {
                throw new Exception("Compatible devices structure exceeds the file data!");
            }

            byte[] tmp = new byte[compDevSize]; //number of compatible devices (4 bytes) + size of compatible devices (MaxNoOfCompatibleDevices * SizeOfCompatibleDeviceRecord)
            Buffer.BlockCopy(this.RawData, bufferOffset, tmp, 0, tmp.Length);
            return new CompatibleDevicesStructure(tmp);
        }

        public SwCompatibilityList GetSwCompatibilityList()
        {
            uint descriptionSize = BitConverter.ToUInt32(this.RawData, DescriptionSizeOffset);
            int bufferOffset = 130 + (int)descriptionSize;
            CompatibleDevicesStructure compDevStruct = this.GetCompatibleDevicesStructure();
            // The software compatibility list fills what remains of the header after the
            // description and the devices. Example: a 300-byte header, a 10-byte description and a
            // devices structure whose Size is 40 give 300 - 40 - 140 = 120 bytes, starting at 180.
            int swCompatSize = this.xfpHeaderSize - compDevStruct.Size - bufferOffset;

            // A size of 4 or less, including negative results when no header was recorded, means
            // no list.
            if (swCompatSize <= 4)
            {
                return null;
            }

            // Equals bufferOffset + compDevStruct.Size, the end of the devices data, expressed
            // from the header end.
            int swCompatListOffset = this.xfpHeaderSize - swCompatSize;

            byte[] tmp = new byte[swCompatSize];
            Buffer.BlockCopy(this.RawData, swCompatListOffset, tmp, 0, tmp.Length);
            return new SwCompatibilityList(tmp);
        }

        /// <summary>
        /// Null when the file has no list; otherwise GetCompatibilityRecord throws for a device
        /// type without a record, and the result says whether swGuid is listed.
        /// </summary>
        public bool? IsSwCompatible(uint deviceTypeGuid, uint swGuid)
        {
            var swCompatList = this.GetSwCompatibilityList();
            if (swCompatList == null)
            {
                return null;
            }

            return swCompatList.GetCompatibilityRecord(deviceTypeGuid).SwGuids.Contains(swGuid);
        }

        private void AddXfwFile(List<byte[]> blockDataList)
        {
            // Nothing gathered yet, as at the first XfwHeader or in a file without one, so no
            // XfwFile is made.
            if (blockDataList.Count <= 0)
                return;

            // Two passes: sum the block lengths, then copy each block in order into one array
            // sized exactly to that sum.
            int dataSize = 0;
            foreach (byte[] blockData in blockDataList)
            {
                dataSize += blockData.Length;
            }

            byte[] xfwData = new byte[dataSize];
            int currPos = 0;
            foreach (byte[] blockData in blockDataList)
            {
                Buffer.BlockCopy(blockData, 0, xfwData, currPos, blockData.Length);
                currPos += blockData.Length;
            }

            XfwFile xfwFile = new XfwFile(xfwData);
            this.XfwFiles.Add(xfwFile);
        }
    }
}
