/*
 * Parses one XFW image into a list of DataBlocks and locates its software descriptors by block
 * position and tag. The constructor splits the image, then reads the format version from the first
 * block; that version shifts the descriptor offsets used by every later lookup. The Has* and
 * Get*Version methods find the main, Sv, start manager and resource descriptors, verify a magic
 * number, and walk each descriptor's tag table to extract a 60-byte SwVersion; missing parts yield
 * a blank SwVersion. Compatible device data comes from a descriptor's tag table in version 1 and
 * from the first block otherwise.
 */
using System;
using System.Collections.Generic;

namespace X1FlashWriterLib.Core
{
  public class XfwFile
  {
    private const int SizeOffset = 4;
    private const int HeaderSize = 16;
    private const int SwDescrTagsOffsetV1 = 40;
    private const int SwDescrTagsOffsetV2 = 44;
    private const uint MagicNumber = 1515891285;
    private const uint VersionTag = 1793;
    private const uint CompatibleDevicesStructureTag = 2304;
    /// <summary>
    /// Offsets inside a software descriptor block; these are the version 1 values, and the
    /// constructor moves each 4 bytes later for version 2.
    /// </summary>
    private int magicNumerOffset = 24;
    private int noOfTagsOffset = 28;

    public XfwFile(string fileName, byte[] rawData) : this(rawData)
    {
      FileName = fileName;
    }

    public XfwFile(byte[] rawData)
    {
      RawData = rawData;
      DataBlocks = new List<DataBlock>();
      bool done = false;
      // offset points at each block's size field, 4 bytes after the block's start, so the block is
      // copied from offset - 4.
      uint offset = 4;
      while (!done)
        if (offset < rawData.Length)
        {
          uint length = BitConverter.ToUInt32(rawData, (int) offset);
          // Length counts the whole block; it must cover at least tag and size and must fit in the
          // bytes left from the block's start.
          if (length < 8 || length > rawData.Length - (offset - 4))
            throw new Exception("Size of data block is invalid!");
          var destinationArray = new byte[length];
          Buffer.BlockCopy(rawData, (int) offset - 4, destinationArray, 0, (int) length);
          DataBlocks.Add(new DataBlock(destinationArray));
          offset += length;
        }
        else
        {
          done = true;
        }

      // Needs at least one block of 20 bytes or more; if the image holds no block, DataBlocks
      // stays empty and GetVersion throws.
      if (GetVersion() != 2U)
        return;
      // Only version 2 shifts the offsets; any other value keeps the version 1 positions.
      magicNumerOffset += 4;
      noOfTagsOffset += 4;
    }

    public byte[] RawData { get; private set; }

    public string FileName { get; set; }

    public string UploadFileName { get; set; }

    public List<DataBlock> DataBlocks { get; set; }

    public uint GetVersion()
    {
      return BitConverter.ToUInt32(DataBlocks[0].RawData, 16);
    }

    public bool HasMainSw()
    {
      return GetMainDataBlock() != null;
    }

    public bool HasSvSw()
    {
      return GetSvDataBlock() != null;
    }

    public bool HasStartMgrSw()
    {
      return GetStartMgrDataBlock() != null;
    }

    public bool HasResources()
    {
      return GetResDataBlock() != null;
    }

    public bool HasGenericContainer()
    {
      return GetGenericContainerDescriptor() != null;
    }

    public bool HasGenericSoftwareBinary()
    {
      return GetGenericSoftwareBinaryDescriptor() != null;
    }

    public SwVersion GetMainSwVersion()
    {
      if (HasMainSw())
        return GetSwVersion(GetMainDataBlock());
      // Blank result, so the SwVersion string methods report "n/a".
      return new SwVersion();
    }

    public SwVersion GetSvSwVersion()
    {
      if (HasSvSw())
        return GetSwVersion(GetSvDataBlock());
      return new SwVersion();
    }

    public SwVersion GetStartMgrSwVersion()
    {
      if (HasStartMgrSw())
        return GetSwVersion(GetStartMgrDataBlock());
      return new SwVersion();
    }

    public SwVersion GetResourcesSwVersion()
    {
      if (HasResources())
        return GetSwVersion(GetResDataBlock());
      return new SwVersion();
    }

    /// <summary>
    /// Empty list when no generic container block exists.
    /// </summary>
    public List<FileVersion> GetGenericContainerFileVersions()
    {
      var fileVersionList = new List<FileVersion>();
      if (HasGenericContainer())
      {
        var genericContainerDescriptor =
          new GenericContainerDescriptor(GetGenericContainerDescriptor().RawData);
        for (var key = 0; key < genericContainerDescriptor.NumberOfFiles(); ++key)
          fileVersionList.Add(new FileVersion
          {
            SwGuid = genericContainerDescriptor.GetSwGuid(key),
            Major = genericContainerDescriptor.GetMajorVersion(key),
            Minor = genericContainerDescriptor.GetMinorVersion(key),
            Release = genericContainerDescriptor.GetReleaseVersion(key)
          });
      }

      return fileVersionList;
    }

    /// <summary>
    /// Call only when HasGenericSoftwareBinary is true; otherwise the descriptor lookup returns
    /// null before RawData is read.
    /// </summary>
    public FileVersion GetGenericSoftwareBinaryVersion()
    {
      var genericSwBinaryDescriptor =
        new GenericSwBinaryDescriptor(GetGenericSoftwareBinaryDescriptor().RawData);
      return new FileVersion
      {
        SwGuid = genericSwBinaryDescriptor.GetSwGuid(),
        Major = genericSwBinaryDescriptor.GetMajorVersion(),
        Minor = genericSwBinaryDescriptor.GetMinorVersion(),
        Release = genericSwBinaryDescriptor.GetReleaseVersion()
      };
    }

    public CompatibleDevicesStructure GetCompDevStruct()
    {
      // Version 1 keeps the structure inside a software descriptor, and the start manager's
      // descriptor is preferred over the main one.
      if (GetVersion() == 1U)
      {
        if (HasStartMgrSw())
          return GetCompatibleDevicesStructure(GetStartMgrDataBlock());
        if (HasMainSw())
          return GetCompatibleDevicesStructure(GetMainDataBlock());
        throw new Exception("File contains no StartManager and no MainApplication!");
      }

      // Other versions store it in the first block at offset 20 as a uint count plus 12 bytes per
      // device; example: a count of 3 copies 40 bytes starting at 20.
      uint deviceCount = BitConverter.ToUInt32(DataBlocks[0].RawData, 20);
      if (deviceCount > (DataBlocks[0].RawData.Length - 24) / 12)
        throw new Exception("Number of compatible devices is invalid!");
      byte[] destinationArray = new byte[4 + (int) deviceCount * 12];
      Buffer.BlockCopy(DataBlocks[0].RawData, 20, destinationArray, 0, destinationArray.Length);
      return new CompatibleDevicesStructure(destinationArray);
    }

    /// <summary>
    /// Uses the main software GUID in hex; without main software, the blank SwVersion gives
    /// "0.xfw".
    /// </summary>
    public string CreateFileName()
    {
      return GetMainSwVersion().Guid().ToString("X") + ".xfw";
    }

    private DataBlock GetMainDataBlock()
    {
      // Main software is recognized when block 2 carries tag 59488; its descriptor is block 1,
      // whose magic number must equal MagicNumber or the call throws.
      if (DataBlocks.Count <= 2 || DataBlocks[2].GetTag() != 59488U)
        return null;
      if (BitConverter.ToUInt32(DataBlocks[1].RawData, magicNumerOffset) != 1515891285U)
        throw new Exception("Magic number of software descriptor is invalid!");
      return DataBlocks[1];
    }

    private DataBlock GetSvDataBlock()
    {
      // Sv software sits at the end: the last block must carry tag 59490 and the descriptor is the
      // block before it; with fewer than five blocks there is none.
      if (DataBlocks.Count < 5)
        return null;
      int index = DataBlocks.Count - 2;
      if (DataBlocks[index + 1].GetTag() != 59490U)
        return null;
      if (BitConverter.ToUInt32(DataBlocks[index].RawData, magicNumerOffset) != 1515891285U)
        throw new Exception("Magic number of software descriptor is invalid!");
      return DataBlocks[index];
    }

    private DataBlock GetStartMgrDataBlock()
    {
      // The start manager tag may sit at block 2 (descriptor at block 1) or at block 4 (descriptor
      // at block 3); block 2 wins when both match.
      if ((DataBlocks.Count <= 2 || DataBlocks[2].GetTag() != 59492U) &&
          (DataBlocks.Count <= 4 || DataBlocks[4].GetTag() != 59492U))
        return null;
      int index = DataBlocks.Count > 2 && DataBlocks[2].GetTag() == 59492U ? 1 : 3;
      if (BitConverter.ToUInt32(DataBlocks[index].RawData, magicNumerOffset) != 1515891285U)
        throw new Exception("Magic number of software descriptor is invalid!");
      return DataBlocks[index];
    }

    private DataBlock GetResDataBlock()
    {
      // Resources need at least seven blocks, with the descriptor at 5 and tag 59488 at 6.
      if (DataBlocks.Count <= 6)
        return null;
      int index = 5;
      if (DataBlocks[index + 1].GetTag() != 59488U)
        return null;
      if (BitConverter.ToUInt32(DataBlocks[index].RawData, magicNumerOffset) != 1515891285U)
        throw new Exception("Magic number of software descriptor is invalid!");
      return DataBlocks[index];
    }

    private DataBlock GetGenericContainerDescriptor()
    {
      // Found by scanning for the first block with this tag, not by position.
      foreach (DataBlock dataBlock in DataBlocks)
      {
        if (dataBlock.GetTag() == 59508U)
          return dataBlock;
      }

      return null;
    }

    private DataBlock GetGenericSoftwareBinaryDescriptor()
    {
      foreach (DataBlock dataBlock in DataBlocks)
      {
        if (dataBlock.GetTag() == 59536U)
          return dataBlock;
      }

      return null;
    }

    private SwVersion GetSwVersion(DataBlock swDescrDataBlock)
    {
      // Tag table: a count at noOfTagsOffset, then (tag, offset) uint pairs starting at byte 40 in
      // version 1 or byte 44 otherwise.
      uint tagCount = BitConverter.ToUInt32(swDescrDataBlock.RawData, noOfTagsOffset);
      for (var index = 0; index < tagCount; ++index)
      {
        int tagsOffset;
        // The descriptor's own tag is checked on every entry; with a count of zero no check runs
        // and a blank SwVersion is returned.
        if (GetVersion() == 1U)
        {
          tagsOffset = 40;
          if (swDescrDataBlock.GetTag() != 59478U)
            throw new Exception("Tag of Sw Descriptor doesn't match! Expected: " +
                                DataBlockTypes.SoftwareDescriptorV1.ToString() + ", Current: 0x" +
                                swDescrDataBlock.GetTag().ToString("X"));
        }
        else
        {
          tagsOffset = 44;
          if (swDescrDataBlock.GetTag() != 59479U)
            throw new Exception("Tag of Sw Descriptor doesn't match! Expected: " +
                                DataBlockTypes.SoftwareDescriptorV2.ToString() + ", Current: 0x" +
                                swDescrDataBlock.GetTag().ToString("X"));
        }

        uint tag = BitConverter.ToUInt32(swDescrDataBlock.RawData, tagsOffset + index * 2 * 4);
        uint tagOffset = BitConverter.ToUInt32(swDescrDataBlock.RawData, tagsOffset + index * 2 * 4 + 4);
        // Entry offsets are relative to magicNumerOffset - 4; example: version 2 with tagOffset
        // 100 copies bytes 124 to 183.
        if (tag == 1793U)
        {
          var destinationArray = new byte[60];
          Buffer.BlockCopy(swDescrDataBlock.RawData, magicNumerOffset - 4 + (int) tagOffset, destinationArray, 0, 60);
          return new SwVersion(destinationArray);
        }
      }

      return new SwVersion();
    }

    /// <summary>
    /// Called only from the version 1 branch of GetCompDevStruct, so the table start is fixed at
    /// 40.
    /// </summary>
    private CompatibleDevicesStructure GetCompatibleDevicesStructure(DataBlock swDescrDataBlock)
    {
      uint tagCount = BitConverter.ToUInt32(swDescrDataBlock.RawData, noOfTagsOffset);
      for (var index = 0; index < tagCount; ++index)
      {
        uint tag = BitConverter.ToUInt32(swDescrDataBlock.RawData, 40 + index * 2 * 4);
        uint tagOffset = BitConverter.ToUInt32(swDescrDataBlock.RawData, 40 + index * 2 * 4 + 4);
        if (tag == 2304U)
        {
          // Entry offsets here are relative to byte 20; from there the block must hold the count
          // plus 12 bytes per device.
          uint deviceCount = BitConverter.ToUInt32(swDescrDataBlock.RawData, 20 + (int) tagOffset);
          if (deviceCount > (swDescrDataBlock.RawData.Length - 20 - (int) tagOffset - 4) / 12)
            throw new Exception("Number of compatible devices is invalid!");
          byte[] destinationArray = new byte[4 + (int) deviceCount * 12];
          Buffer.BlockCopy(swDescrDataBlock.RawData, 20 + (int) tagOffset, destinationArray, 0, destinationArray.Length);
          return new CompatibleDevicesStructure(destinationArray);
        }
      }

      // With no matching tag, a default structure is returned.
      return new CompatibleDevicesStructure();
    }
  }
}
