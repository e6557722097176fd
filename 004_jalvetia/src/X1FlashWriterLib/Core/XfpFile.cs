/*
 * Splits a container image into its header and the XFW payloads it carries, and reads header
 * fields at fixed offsets. The constructor walks tag/size blocks from the start of the data. One
 * block tag records the header length, another tag opens a new XfwFile, and the blocks that follow
 * are gathered into it until the next opener or the end of data. The header readers, the
 * compatible devices structure and the optional software compatibility list all index RawData from
 * its start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Jalvetia.Obvono.Core.Utilities.Localization;

namespace X1FlashWriterLib.Core
{
  public class XfpFile
  {
    private const int SizeOffset = 4;
    private const int HeaderSize = 16;
    private const int DescriptionSizeOffset = 126;
    /// <summary>
    /// Length of the block tagged 59476; it stays 0 when the data has no such block.
    /// </summary>
    private readonly int xfpHeaderSize;

    /// <summary>
    /// ToArray copies the stream contents, so the stream is not held afterwards.
    /// </summary>
    public XfpFile(string fileName, MemoryStream rawData) : this(fileName, rawData.ToArray())
    {
    }

    public XfpFile(string fileName, byte[] rawData)
    {
      FileName = fileName;
      RawData = rawData;
      XfwFiles = new List<XfwFile>();
      bool done = false;
      var startIndex = 0;
      List<byte[]> blockDataList = new List<byte[]>();
      while (!done)
        if (startIndex < RawData.Length)
        {
          // Each block starts with a uint tag and a uint size that counts the whole block, header
          // included; startIndex advances by that size.
          uint blockTag = BitConverter.ToUInt32(RawData, startIndex);
          uint blockSize = BitConverter.ToUInt32(RawData, startIndex + 4);
          BitConverter.ToUInt32(RawData, startIndex + 8);
          // Rejects a size below the 8-byte tag/size header or one running past the end. The
          // message is the localized text for the resource key, or the key itself if the lookup
          // throws.
          if (blockSize < 8 || RawData.Length - startIndex < blockSize)
          {
            string str = "Msg_XfpCorupted";
            try
            {
              str = ObvonoResourceProvider.FindResource(str);
            }
            catch
            {
              // ignored
            }

            throw new Exception(str);
          }

          var destinationArray = new byte[blockSize];
          Buffer.BlockCopy(RawData, startIndex, destinationArray, 0, (int) blockSize);
          // Only the length of this block is kept.
          if (blockTag == 59476U)
          {
            new DataBlock(destinationArray);
            xfpHeaderSize = destinationArray.Length;
          }
          else if (blockTag == 59477U)
          {
            // This tag begins a new payload: the blocks gathered so far become an XfwFile, and a
            // fresh list starts with this block.
            AddXfwFile(blockDataList);
            blockDataList.Clear();
            blockDataList.Add(destinationArray);
          }
          else if (XfwFiles.Count > 0 || blockDataList.Count > 0)
            blockDataList.Add(destinationArray);

          startIndex += (int) blockSize;
        }
        else
        {
          // End of data flushes the last payload; AddXfwFile ignores an empty list.
          AddXfwFile(blockDataList);
          done = true;
        }
    }

    public string FileName { get; set; }

    public List<XfwFile> XfwFiles { get; set; }

    public byte[] RawData { get; }

    public bool IsUnconditional => (GetOptions() & 131072U) == 131072U;

    public uint GetOptions()
    {
      return BitConverter.ToUInt32(RawData, 8);
    }

    /// <summary>
    /// Example: words 1, 4 and 12 at offsets 16, 20 and 24 give "1.4.12".
    /// </summary>
    public string GetVersion()
    {
      return BitConverter.ToUInt32(RawData, 16).ToString() + "." +
             BitConverter.ToUInt32(RawData, 20).ToString() + "." + BitConverter.ToUInt32(RawData, 24).ToString();
    }

    /// <summary>
    /// Fixed-width fields are decoded whole, so any padding stays in the returned string.
    /// </summary>
    public string GetName()
    {
      return Encoding.UTF8.GetString(RawData, 28, 64);
    }

    public string GetJalvetiaRef()
    {
      return Encoding.UTF8.GetString(RawData, 92, 16);
    }

    public string GetDateTime()
    {
      return Encoding.UTF8.GetString(RawData, 108, 18);
    }

    public string GetDescription()
    {
      // Length-prefixed: a uint length at 126, with the text starting at 130.
      uint descriptionSize = BitConverter.ToUInt32(RawData, 126);
      return Encoding.UTF8.GetString(RawData, 130, (int) descriptionSize);
    }

    public CompatibleDevicesStructure GetCompatibleDevicesStructure()
    {
      uint descriptionSize = BitConverter.ToUInt32(RawData, 126);
      // The structure follows the description as a uint device count plus 12 bytes per device;
      // example: descriptionSize 10 puts it at 140, and a count of 2 copies 4+24 = 28 bytes.
      int structureOffset = 130 + (int) descriptionSize;
      uint deviceCount = BitConverter.ToUInt32(RawData, structureOffset);
      // Rejects counts that would read past the end of RawData.
      if (deviceCount > (RawData.Length - structureOffset - 4) / 12)
        throw new Exception("Number of compatible devices is invalid!");
      byte[] destinationArray = new byte[4 + (int) deviceCount * 12];
      Buffer.BlockCopy(RawData, structureOffset, destinationArray, 0, destinationArray.Length);
      return new CompatibleDevicesStructure(destinationArray);
    }

    public virtual ISwCompatibilityList GetSwCompatibilityList()
    {
      uint descriptionSize = BitConverter.ToUInt32(RawData, 126);
      int structureOffset = 130 + (int) descriptionSize;
      // The compatibility list fills whatever remains of the header after the description and the
      // compatible devices structure. Example: xfpHeaderSize 300, structureOffset 140 and a
      // reported Size of 28 give count 132, read from offset 168. Four bytes or fewer yield no
      // list.
      int count = xfpHeaderSize - GetCompatibleDevicesStructure().Size - structureOffset;
      if (count <= 4)
        return null;
      int srcOffset = xfpHeaderSize - count;
      byte[] destinationArray = new byte[count];
      Buffer.BlockCopy(RawData, srcOffset, destinationArray, 0, count);
      return new SwCompatibilityList(destinationArray);
    }

    /// <summary>
    /// Null when the file carries no compatibility list. Otherwise it tells whether swGuid is in
    /// the record chosen by device type and hardware version; a missing record throws.
    /// </summary>
    public bool? IsSwCompatibleHwVersion(uint deviceTypeGuid, uint swGuid, uint hwVersion)
    {
      ISwCompatibilityList compatibilityList = GetSwCompatibilityList();
      if (compatibilityList == null)
        return new bool?();
      return new bool?(compatibilityList.GetCompatibilityRecordHwVersion(deviceTypeGuid, hwVersion).SwGuids
        .Contains(swGuid));
    }

    /// <summary>
    /// Same as above, but the record is chosen by whether its SwGuids contain lomaSwGuid.
    /// </summary>
    public bool? IsSwCompatibleSwGuid(uint deviceTypeGuid, uint swGuid, uint lomaSwGuid)
    {
      ISwCompatibilityList compatibilityList = GetSwCompatibilityList();
      if (compatibilityList == null)
        return new bool?();
      return new bool?(compatibilityList.GetCompatibilityRecordSwGuid(deviceTypeGuid, lomaSwGuid).SwGuids
        .Contains(swGuid));
    }

    /// <summary>
    /// Concatenates the gathered blocks, in order, into one XfwFile image.
    /// </summary>
    private void AddXfwFile(List<byte[]> blockDataList)
    {
      if (blockDataList.Count <= 0)
        return;
      int totalLength = 0;
      foreach (byte[] blockData in blockDataList)
        totalLength += blockData.Length;
      byte[] destinationArray = new byte[totalLength];
      int offset = 0;
      foreach (byte[] blockData in blockDataList)
      {
        Buffer.BlockCopy(blockData, 0, destinationArray, offset, blockData.Length);
        offset += blockData.Length;
      }

      XfwFiles.Add(new XfwFile(destinationArray));
    }
  }
}
