/*
 * Splits one software package into DataBlocks and finds its software descriptors by fixed block
 * positions and tags. The constructor walks the blocks, reading each size word four bytes after
 * the block start, then reads the format version from the first block and, for version 2, moves
 * the descriptor magic and tag-count offsets up by four. The main, supervision, start manager and
 * resource lookups pick a descriptor block by position and throw when its magic word differs from
 * MagicNumber. The version getters then search that descriptor's tag table and copy out a 60-byte
 * SwVersion, falling back to an all-zero one.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace X1FlashWriterLib.Core
{
    public class XfwFile
    {
        /// <summary>
        /// Offset of the size word within a block; parsing starts here, so the first size is read
        /// at 4.
        /// </summary>
        private const int SizeOffset = 4;
        /// <summary>
        /// Offset of the format version word in the first block.
        /// </summary>
        private const int HeaderSize = 16;
        /// <summary>
        /// Start of the tag table in a software descriptor for format version 1; each entry is a
        /// tag word followed by a data offset word.
        /// </summary>
        private const int SwDescrTagsOffsetV1 = 40;
        /// <summary>
        /// Tag table start for other versions, four bytes later, like the magic and tag count
        /// offsets.
        /// </summary>
        private const int SwDescrTagsOffsetV2 = 44;

        /// <summary>
        /// Every descriptor found by position must carry this value at magicNumerOffset, otherwise
        /// the lookup throws.
        /// </summary>
        private const uint MagicNumber = 0x5A5AAA55;
        /// <summary>
        /// Tag table entry whose data offset points at the SwVersion record.
        /// </summary>
        private const uint VersionTag = 0x00000701;
        /// <summary>
        /// Tag table entry pointing at the compatible devices data, read only for format version 1.
        /// </summary>
        private const uint CompatibleDevicesStructureTag = 0x00000900;

        /// <summary>
        /// These defaults hold for every version other than 2; the constructor moves both to 28 and
        /// 32 for version 2.
        /// </summary>
        private int magicNumerOffset = 24;
        private int noOfTagsOffset = 28;

        public XfwFile(string fileName, byte[] rawData)
            : this(rawData)
        {
            // Set after the other constructor has parsed the data, so a parse failure leaves no
            // object.
            this.FileName = fileName;
        }

        public XfwFile(byte[] rawData)
        {
            this.RawData = rawData;
            this.DataBlocks = new List<DataBlock>();

            bool breakOut = false;
            // Blocks start with a type word and then the size, so the loop reads the size at
            // readPosition and treats readPosition - 4 as the block start.
            int readPosition = SizeOffset;
            while (!breakOut)
            {
                if (readPosition < rawData.Length)
                {
                    uint blockSize = BitConverter.ToUInt32(rawData, readPosition);
                    // The size covers the whole block from its type word; zero would never advance
                    // and an oversized value would overrun the data, so both throw. E.g. with 100
                    // bytes of data, a block starting at 60 may be at most 40 bytes long.
                    if (blockSize == 0 || blockSize > rawData.Length - (readPosition - 4))
                    {
                        throw new Exception("Size of data block is invalid!");
                    }

                    byte[] block = new byte[blockSize];
                    Buffer.BlockCopy(rawData, readPosition - 4, block, 0, (int)blockSize);
                    this.DataBlocks.Add(new DataBlock(block));
                    // Lands on the size word of the next block, since readPosition stays four
                    // bytes past each block start.
                    readPosition += (int)blockSize;
                }
                else
                {
                    breakOut = true;
                }
            }

            // GetVersion reads the first block, so data that yields no blocks throws here.
            if (this.GetVersion() == 2)
            {
                this.magicNumerOffset = 28;
                this.noOfTagsOffset = 32;
            }
        }

        public byte[] RawData { get; private set; }

        public string FileName { get; set; }

        public string UploadFileName { get; set; }

        public List<DataBlock> DataBlocks { get; set; }

        public uint GetVersion()
        {
            // Format version from offset 16 of the first block; the other methods branch on 1 and
            // on 2.
            return BitConverter.ToUInt32(this.DataBlocks[0].RawData, HeaderSize);
        }

        public bool HasMainSw()
        {
            // Like HasSvSw, HasStartMgrSw and HasResources, this can throw instead of returning
            // false when a block sits in place but its magic word is wrong.
            return this.GetMainDataBlock() != null;
        }

        public bool HasSvSw()
        {
            return this.GetSvDataBlock() != null;
        }

        public bool HasStartMgrSw()
        {
            return this.GetStartMgrDataBlock() != null;
        }

        public bool HasResources()
        {
            return this.GetResDataBlock() != null;
        }

        public bool HasGenericContainer()
        {
            return this.GetGenericContainerDescriptor() != null;
        }

        public bool HasGenericSoftwareBinary()
        {
            return this.GetGenericSoftwareBinaryDescriptor() != null;
        }

        public SwVersion GetMainSwVersion()
        {
            if (this.HasMainSw())
            {
                return this.GetSwVersion(this.GetMainDataBlock());
            }
            else
            {
                // Without main software this returns an all-zero SwVersion, which prints as n/a.
                return new SwVersion();
            }
        }

        public SwVersion GetSvSwVersion()
        {
            if (this.HasSvSw())
            {
                return this.GetSwVersion(this.GetSvDataBlock());
            }
            else
            {
                return new SwVersion();
            }
        }

        public SwVersion GetStartMgrSwVersion()
        {
            if (this.HasStartMgrSw())
            {
                return this.GetSwVersion(this.GetStartMgrDataBlock());
            }
            else
            {
                return new SwVersion();
            }
        }

        public SwVersion GetResourcesSwVersion()
        {
            if (this.HasResources())
            {
                return this.GetSwVersion(this.GetResDataBlock());
            }
            else
            {
                return new SwVersion();
            }
        }

        public List<FileVersion> GetGenericContainerFileVersions()
        {
            List<FileVersion> fileVersions = new List<FileVersion>();
            // Empty list when no generic container descriptor exists; otherwise one FileVersion
            // per file index of GenericContainerDescriptor.
            if (this.HasGenericContainer())
            {
                GenericContainerDescriptor desc = new GenericContainerDescriptor(this.GetGenericContainerDescriptor().RawData);
                for (int i = 0; i < desc.NumberOfFiles(); i++)
                {
                    var fileVersion = new FileVersion();
                    fileVersion.SwGuid = desc.GetSwGuid(i);
                    fileVersion.Major = desc.GetMajorVersion(i);
                    fileVersion.Minor = desc.GetMinorVersion(i);
                    fileVersion.Release = desc.GetReleaseVersion(i);
                    fileVersions.Add(fileVersion);
                }
            }

            return fileVersions;
        }

        public FileVersion GetGenericSoftwareBinaryVersion()
        {
            // Requires the descriptor to exist, which HasGenericSoftwareBinary checks; without it
            // this line throws a NullReferenceException.
            GenericSwBinaryDescriptor desc = new GenericSwBinaryDescriptor(this.GetGenericSoftwareBinaryDescriptor().RawData);

            return new FileVersion()
            {
                SwGuid = desc.GetSwGuid(),
                Major = desc.GetMajorVersion(),
                Minor = desc.GetMinorVersion(),
                Release = desc.GetReleaseVersion()
            };
        }

        public CompatibleDevicesStructure GetCompDevStruct()
        {
            // Version 1 keeps the devices data inside a software descriptor, preferring the start
            // manager's over the main application's.
            if (this.GetVersion() == 0x00000001)
            {
                if (this.HasStartMgrSw())
                {
                    return this.GetCompatibleDevicesStructure(this.GetStartMgrDataBlock());
                }
                else if (this.HasMainSw())
                {
                    return this.GetCompatibleDevicesStructure(this.GetMainDataBlock());
                }
                else
                {
                    throw new Exception("File contains no StartManager and no MainApplication!");
                }
            }
            else
            {
                // Other versions store a device count at offset 20 of the first block, followed by
                // 12 bytes per device; e.g. a count of 2 copies 28 bytes.
                uint compatibleDevices = BitConverter.ToUInt32(this.DataBlocks[0].RawData, 20);
                long compDevSize = 4L + compatibleDevices * 12L;
                // Checked against what the block holds after offset 20; long arithmetic keeps
                // large counts from overflowing.
                if (compDevSize > this.DataBlocks[0].RawData.Length - 20)
                {
                    throw new Exception("Compatible devices structure exceeds the data block!");
                }

                byte[] tmp = new byte[compDevSize]; //number of compatible devices (4 bytes) + size of compatible devices (MaxNoOfCompatibleDevices * SizeOfCompatibleDeviceRecord)
                Buffer.BlockCopy(this.DataBlocks[0].RawData, 20, tmp, 0, tmp.Length);
                return new CompatibleDevicesStructure(tmp);
            }
        }

        public string CreateFileName()
        {
            var swVersion = this.GetMainSwVersion();
            // Upper-case hexadecimal of the main Guid, e.g. 0x1A2B gives 1A2B.xfw; without main
            // software the zero record yields 0.xfw.
            return swVersion.Guid().ToString("X") + ".xfw";
        }

        private DataBlock GetMainDataBlock()
        {
            // The main descriptor is block 1 when block 2 carries the MainApplication tag; the
            // Count check keeps index 2 valid.
            if (this.DataBlocks.Count > 2 && this.DataBlocks[2].GetTag() == (uint)DataBlockTypes.MainApplication)
            {
                if (BitConverter.ToUInt32(this.DataBlocks[1].RawData, this.magicNumerOffset) != MagicNumber)
                {
                    throw new Exception("Magic number of software descriptor is invalid!");
                }

                return this.DataBlocks[1];
            }
            else
            {
                return null;
            }
        }

        private DataBlock GetSvDataBlock()
        {
            if (this.DataBlocks.Count >= 5)
            {
                // Supervision software is expected at the end: the last block must carry the
                // SupervisionApplication tag, and its descriptor sits just before it. Example: 7
                // blocks give blockNo 5 and a tag check on block 6.
                int blockNo = this.DataBlocks.Count - 2;
                if (this.DataBlocks[blockNo + 1].GetTag() == (uint)DataBlockTypes.SupervisionApplication)
                {
                    if (BitConverter.ToUInt32(this.DataBlocks[blockNo].RawData, this.magicNumerOffset) != MagicNumber)
                    {
                        throw new Exception("Magic number of software descriptor is invalid!");
                    }

                    return this.DataBlocks[blockNo];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        private DataBlock GetStartMgrDataBlock()
        {
            // The start manager descriptor is the block before its data block (tag 0xE864): block 1
            // when that is block 2, else block 3.
            if ((this.DataBlocks.Count > 2 && this.DataBlocks[2].GetTag() == (uint)DataBlockTypes.StartManagerData)
                || (this.DataBlocks.Count > 4 && this.DataBlocks[4].GetTag() == (uint)DataBlockTypes.StartManagerData))
            {
                // Index 2 is valid in either case, because both conditions above imply more than
                // two blocks.
                int blockNo = this.DataBlocks[2].GetTag() == (uint)DataBlockTypes.StartManagerData ? 1 : 3;
                if (BitConverter.ToUInt32(this.DataBlocks[blockNo].RawData, this.magicNumerOffset) != MagicNumber)
                {
                    throw new Exception("Magic number of software descriptor is invalid!");
                }

                return this.DataBlocks[blockNo];
            }
            else
            {
                return null;
            }
        }

        private DataBlock GetResDataBlock()
        {
            if (this.DataBlocks.Count > 6)
            {
                // Resources need at least seven blocks with block 6 tagged MainApplication; the
                // descriptor checked is block 5.
                int blockNo = 5;
                if (this.DataBlocks[blockNo + 1].GetTag() == (uint)DataBlockTypes.MainApplication)
                {
                    if (BitConverter.ToUInt32(this.DataBlocks[blockNo].RawData, this.magicNumerOffset) != MagicNumber)
                    {
                        throw new Exception("Magic number of software descriptor is invalid!");
                    }

                    return this.DataBlocks[blockNo];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        private DataBlock GetGenericContainerDescriptor()
        {
            foreach (var block in this.DataBlocks)
            {
                // The first block with the tag wins; later blocks with the same tag are ignored.
                if (block.GetTag() == (uint)DataBlockTypes.GenericContainerDescriptor)
                {
                    return block;
                }
            }

            return null;
        }

        private DataBlock GetGenericSoftwareBinaryDescriptor()
        {
            foreach (var block in this.DataBlocks)
            {
                if (block.GetTag() == (uint)DataBlockTypes.GenericSwBinaryDescriptor)
                {
                    return block;
                }
            }

            return null;
        }

        private SwVersion GetSwVersion(DataBlock swDescrDataBlock)
        {
            // Tag count at the version-dependent offset; zero tags skip the loop, including the
            // descriptor tag check, and yield an all-zero SwVersion.
            uint noOfTags = BitConverter.ToUInt32(swDescrDataBlock.RawData, this.noOfTagsOffset);

            for (int i = 0; i < noOfTags; i++)
            {
                int swDescrTagsOffset;
                // The table start and the expected descriptor tag both depend on the format
                // version, which is checked on every pass.
                if (this.GetVersion() == 0x00000001)
                {
                    swDescrTagsOffset = SwDescrTagsOffsetV1;
                    if (swDescrDataBlock.GetTag() != (uint)DataBlockTypes.SoftwareDescriptorV1)
                    {
                        throw new Exception("Tag of Sw Descriptor doesn't match! Expected: " + DataBlockTypes.SoftwareDescriptorV1 + ", Current: 0x" + swDescrDataBlock.GetTag().ToString("X"));
                    }
                }
                else
                {
                    swDescrTagsOffset = SwDescrTagsOffsetV2;
                    if (swDescrDataBlock.GetTag() != (uint)DataBlockTypes.SoftwareDescriptorV2)
                    {
                        throw new Exception("Tag of Sw Descriptor doesn't match! Expected: " + DataBlockTypes.SoftwareDescriptorV2 + ", Current: 0x" + swDescrDataBlock.GetTag().ToString("X"));
                    }
                }

                // Entries are 8 bytes apart: for version 2, entry 1 starts at 44 + 8 = 52, with
                // its data offset at 56.
                uint tag = BitConverter.ToUInt32(swDescrDataBlock.RawData, swDescrTagsOffset + i * 2 * 4);
                uint dataOffset = BitConverter.ToUInt32(swDescrDataBlock.RawData, swDescrTagsOffset + i * 2 * 4 + 4);

                if (tag == VersionTag)
                {
                    byte[] versionBytes = new byte[SwVersion.Size];
                    // Data offsets count from magicNumerOffset - 4, which is 20 for version 1 and
                    // 24 for version 2; e.g. a version 2 offset of 48 copies 60 bytes from 72.
                    Buffer.BlockCopy(swDescrDataBlock.RawData, this.magicNumerOffset - 4 + (int)dataOffset, versionBytes, 0, SwVersion.Size);
                    return new SwVersion(versionBytes);
                }
            }

            // No version tag in the table: an all-zero record, reported as not available.
            return new SwVersion();
        }

        private CompatibleDevicesStructure GetCompatibleDevicesStructure(DataBlock swDescrDataBlock)
        {
            uint noOfTags = BitConverter.ToUInt32(swDescrDataBlock.RawData, this.noOfTagsOffset);

            for (int i = 0; i < noOfTags; i++)
            {
                // Always uses the version 1 table layout and base 20; GetCompDevStruct calls this
                // only for version 1 files.
                uint tag = BitConverter.ToUInt32(swDescrDataBlock.RawData, SwDescrTagsOffsetV1 + i * 2 * 4);
                uint dataOffset = BitConverter.ToUInt32(swDescrDataBlock.RawData, SwDescrTagsOffsetV1 + i * 2 * 4 + 4);

                if (tag == CompatibleDevicesStructureTag)
                {
                    // Count word at 20 + dataOffset, then 12 bytes per device.
                    uint compatibleDevices = BitConverter.ToUInt32(swDescrDataBlock.RawData, 20 + (int)dataOffset);
                    long compDevSize = 4L + compatibleDevices * 12L;
                    if (compDevSize > swDescrDataBlock.RawData.Length - (20 + (int)dataOffset))
                    {
                        throw new Exception("Compatible devices structure exceeds the data block!");
                    }

                    byte[] tmp = new byte[compDevSize]; //number of compatible devices (4 bytes) + size of compatible devices (MaxNoOfCompatibleDevices * SizeOfCompatibleDeviceRecord)
                    Buffer.BlockCopy(swDescrDataBlock.RawData, 20 + (int)dataOffset, tmp, 0, tmp.Length);
                    return new CompatibleDevicesStructure(tmp);
                }
            }

            // No such tag: an empty structure from the parameterless constructor.
            return new CompatibleDevicesStructure();
        }
    }
}
