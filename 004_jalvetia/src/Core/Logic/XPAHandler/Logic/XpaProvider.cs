/*
 * Writes and reads a chain of tagged blocks, each carrying its own size and CRC. To write, the
 * caller sets the header properties and adds blocks through the Add methods; XpaFileCreate or
 * XphFileCreate then writes the non-null headers followed by _dataBlocks. To read, the three Load
 * methods turn their input into one byte array and pass it to LoadBlocks. LoadBlocks checks the
 * whole chain first and only then hands each block to SortIn, which fills the header properties
 * and the lists by tag. Failures caught in the try blocks are logged, reported through
 * OnXpaErrorMessage and returned as false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Logic.XPAHandler.Data;
using Core.Logic.XpaHandler;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Core.Logic.XPAHandler.Logic
{
    /// <summary>
    /// Reads and writes the block files: a parameter file (XPA) starts with an XPA header block, a
    /// photo album (XPH) with an XPH header block; the other blocks follow in the order they were
    /// added. Reading checks every block's CRC and the header tag, and sorts the blocks by tag.
    /// </summary>
    public class XpaProvider
    {
        /// <summary>
        /// Blocks to write, in the order they were added. Only the Add methods fill it, so data
        /// loaded by the Load methods lands in the lists below and not here, and nothing in this
        /// class removes entries.
        /// </summary>
        private readonly List<ConcreteDataBlock> _dataBlocks = new List<ConcreteDataBlock>();

        /// <summary>
        /// Raised by SendError with text of the form "constant: detail"; when nothing is subscribed
        /// the message is dropped.
        /// </summary>
        public event XpaErrorMessageEvent OnXpaErrorMessage;

        /// <summary>
        /// XpaFileCreate writes this block first. On reading, SortIn replaces it with each XPA
        /// header block it meets, so the last one in the data wins.
        /// </summary>
        public XpaHeaderDataBlock HeaderDataBlock { get; set; }

        /// <summary>
        /// XpaFileCreate writes this block right after HeaderDataBlock and skips it when null. On
        /// reading, a later block of this tag replaces an earlier one.
        /// </summary>
        public XpaFactoryDefaultsHeaderDataBlock FactoryHeaderDataBlock { get; set; }

        /// <summary>
        /// XphFileCreate writes only this header, and skips it when null.
        /// </summary>
        public XphHeaderDataBlock XphHeaderDataBlock { get; set; }

        /// <summary>
        /// Receives the UiText blocks in data order. This list and the ones below are filled only
        /// by SortIn and are only appended to, so loading twice into one provider keeps the blocks
        /// of both loads.
        /// </summary>
        public List<TextDataBlock> GuidTextList { get; } = new List<TextDataBlock>();

        public List<TextDataBlock> HelpTextList { get; } = new List<TextDataBlock>();

        public List<ConcreteDataBlock> MetaDataList { get; } = new List<ConcreteDataBlock>();

        public List<ConcreteDataBlock> MenutreeList { get; } = new List<ConcreteDataBlock>();

        public List<ConcreteDataBlock> DeviceDataList { get; } = new List<ConcreteDataBlock>();

        public List<ConcreteDataBlock> ParamValueDataList { get; } = new List<ConcreteDataBlock>();

        public List<ConcreteDataBlock> PatchParamValueDataList { get; } = new List<ConcreteDataBlock>();

        public List<ConcreteDataBlock> MonitorMetaDataList { get; } = new List<ConcreteDataBlock>();

        public List<ConcreteDataBlock> MonitorValueDataList { get; } = new List<ConcreteDataBlock>();

        public List<ConcreteDataBlock> MonitorTreeList { get; } = new List<ConcreteDataBlock>();

        public List<ConcreteDataBlock> SeatPresetsStoreList { get; } = new List<ConcreteDataBlock>();

        public List<ByteArrayDataBlock> ByteArrayList { get; } = new List<ByteArrayDataBlock>();

        public List<SpecificDataBlock> GetSpecificDataBlockList { get; } = new List<SpecificDataBlock>();

        /// <summary>
        /// The first error history block of the file, else null.
        /// </summary>
        public ConcreteDataBlock ExceptionsData { get; private set; }

        #region Adding blocks

        /// <summary>
        /// Adds a block to be written after the header; a null block is left out.
        /// </summary>
        public void AddDataBlock(ConcreteDataBlock dataBlock)
        {
            // A null block is dropped here, which is why FileCreate filters only the header blocks
            // for null and not _dataBlocks.
            if (dataBlock != null)
            {
                _dataBlocks.Add(dataBlock);
            }
        }

        public void AddTextDataBlock(TextDataBlock textDataBlock)
        {
            // Same path as AddDataBlock: a block's type does not affect where it is written; only
            // the order of Add calls does.
            AddDataBlock(textDataBlock);
        }

        public void AddFileDataBlock(SpecificDataBlock specificDataBlock)
        {
            AddDataBlock(specificDataBlock);
        }

        #endregion

        #region Writing

        public bool XpaFileCreate(string fileName)
        {
            // HeaderDataBlock needs to be set, because LoadBlocks accepts only data whose first
            // block is an XPA or XPH header; FactoryHeaderDataBlock may be null and is then left
            // out.
            return FileCreate(fileName, HeaderDataBlock, FactoryHeaderDataBlock);
        }

        public bool XphFileCreate(string fileName)
        {
            return FileCreate(fileName, XphHeaderDataBlock);
        }

        private bool FileCreate(string fileName, params ConcreteDataBlock[] headerBlocks)
        {
            try
            {
                // FileMode.Create truncates an existing file. If writing fails partway, the bytes
                // already written stay in the file and the method returns false.
                using (var stream = new FileStream(fileName, FileMode.Create))
                {
                    // Null headers are filtered out and the added blocks follow in Add order.
                    // Example: an XPA header, no factory header and two added blocks give a file
                    // of three blocks.
                    foreach (ConcreteDataBlock block in headerBlocks.Where(block => block != null).Concat(_dataBlocks))
                    {
                        byte[] raw = block.GetRawData();
                        stream.Write(raw, 0, raw.Length);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                SendError($"{XpaHandlerErnvironment.COULDNOTCREATEFILE}: {e.Message}");
                return false;
            }
        }

        #endregion

        #region Reading

        public bool LoadDataFromFile(string fileName)
        {
            // A missing file is reported and returns false before any read, without a log entry.
            if (!File.Exists(fileName))
            {
                SendError($"{XpaHandlerErnvironment.FILENOTEXISTS}: {fileName}");
                return false;
            }
            byte[] rawData;
            try
            {
                rawData = File.ReadAllBytes(fileName);
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                SendError($"{XpaHandlerErnvironment.COULDNOTREADFILE}: {e.Message}");
                return false;
            }
            // Format errors get the same COULDNOTREADFILE prefix as I/O errors; only the text
            // after the colon tells them apart.
            return LoadBlocks(rawData, XpaHandlerErnvironment.COULDNOTREADFILE);
        }

        public bool LoadDataFromRawData(byte[] rawData)
        {
            // A null array fails inside the try of LoadBlocks, at rawData.Length, and is reported
            // as a read failure.
            return LoadBlocks(rawData, XpaHandlerErnvironment.COULDNOTREADRAWDATA);
        }

        public bool LoadDataFromStream(MemoryStream stream)
        {
            // ToArray copies the whole contents regardless of Position, so a stream already read
            // to its end still loads from its start. A null stream throws here, outside any try.
            return LoadBlocks(stream.ToArray(), XpaHandlerErnvironment.COULDNOTREADSTREAM);
        }

        /// <summary>
        /// Cuts the data into blocks by their sizes; a size outside the data, a CRC that does not
        /// match or a first block that is no XPA or XPH header refuses the whole data.
        /// </summary>
        private bool LoadBlocks(byte[] rawData, string errorMessage)
        {
            try
            {
                // The whole chain is cut and checked before SortIn is called, so a bad size or CRC
                // anywhere is found before any block reaches the lists.
                var blocks = new List<byte[]>();
                int readPosition = 0;
                while (readPosition < rawData.Length)
                {
                    // Fewer bytes left than a block header are refused rather than ignored, so
                    // trailing bytes fail the whole load.
                    if (rawData.Length - readPosition < ConcreteDataBlock.HeaderSize)
                    {
                        throw new InvalidDataException("Size of data block is invalid!");
                    }
                    // The size is a 32-bit value at offset 4 and counts the whole block, header
                    // included: the block is copied from readPosition with that length, and the
                    // next block starts right after it.
                    uint blockSize = BitConverter.ToUInt32(rawData, readPosition + 4);
                    // The lower bound keeps each block at least a header long; the upper bound
                    // keeps the copy inside the data. Example: 100 bytes, readPosition 60,
                    // blockSize 48 leaves 40 bytes, and 48 > 40, so the data is refused.
                    if (blockSize < ConcreteDataBlock.HeaderSize || blockSize > rawData.Length - readPosition)
                    {
                        throw new InvalidDataException("Size of data block is invalid!");
                    }
                    var block = new byte[blockSize];
                    Buffer.BlockCopy(rawData, readPosition, block, 0, block.Length);
                    // The CRC is checked on the copied block alone. The tag in the message is the
                    // 16-bit value at offset 0.
                    if (!ConcreteDataBlock.IsCrcValid(block))
                    {
                        throw new InvalidDataException(
                            $"CRC of data block 0x{BitConverter.ToUInt16(block, 0):X4} at offset {readPosition} doesn't match!");
                    }
                    blocks.Add(block);
                    readPosition += block.Length;
                }

                // Empty data has no first block, so firstTag falls back to 0 and goes through the
                // same check. Only the first block has to be a header; later header blocks are
                // accepted and sorted in like any other block.
                uint firstTag = blocks.Count > 0 ? BitConverter.ToUInt16(blocks[0], 0) : 0u;
                if (firstTag != (uint)DataBlockTag.XpaHeader && firstTag != (uint)DataBlockTag.XphHeader)
                {
                    throw new InvalidDataException($"Wrong magic 0x{firstTag:X4}: no XPA or XPH header block.");
                }

                // An exception from a block constructor here is also caught below, but the blocks
                // sorted in before the failing one stay in the lists.
                foreach (byte[] block in blocks)
                {
                    SortIn(block);
                }
                return true;
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                SendError($"{errorMessage}: {e.Message}");
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Puts a block read from the data into the list of its tag; blocks of other tags are
        /// skipped.
        /// </summary>
        private void SortIn(byte[] rawData)
        {
            // Only the 16 bits at offset 0 choose the case. A tag with no case falls out of the
            // switch and its block is dropped without an error.
            switch ((DataBlockTag)BitConverter.ToUInt16(rawData, 0))
            {
                case DataBlockTag.XpaHeader:
                    HeaderDataBlock = new XpaHeaderDataBlock(rawData);
                    break;
                case DataBlockTag.XpaFactoryDefaultsHeader:
                    FactoryHeaderDataBlock = new XpaFactoryDefaultsHeaderDataBlock(rawData);
                    break;
                case DataBlockTag.XphHeader:
                    XphHeaderDataBlock = new XphHeaderDataBlock(rawData);
                    break;
                case DataBlockTag.UiText:
                    GuidTextList.Add(new TextDataBlock(rawData));
                    break;
                case DataBlockTag.HelpText:
                    HelpTextList.Add(new TextDataBlock(rawData));
                    break;
                case DataBlockTag.MetaData:
                    MetaDataList.Add(new ConcreteDataBlock(rawData));
                    break;
                case DataBlockTag.MenuTree:
                    MenutreeList.Add(new ConcreteDataBlock(rawData));
                    break;
                case DataBlockTag.DeviceData:
                    DeviceDataList.Add(new ConcreteDataBlock(rawData));
                    break;
                case DataBlockTag.ParamValueData:
                    ParamValueDataList.Add(new ConcreteDataBlock(rawData));
                    break;
                case DataBlockTag.PatchParamValueData:
                    PatchParamValueDataList.Add(new ConcreteDataBlock(rawData));
                    break;
                case DataBlockTag.MonitorMetaData:
                    MonitorMetaDataList.Add(new ConcreteDataBlock(rawData));
                    break;
                case DataBlockTag.MonitorValueData:
                    MonitorValueDataList.Add(new ConcreteDataBlock(rawData));
                    break;
                case DataBlockTag.MonitorTree:
                    MonitorTreeList.Add(new ConcreteDataBlock(rawData));
                    break;
                case DataBlockTag.SeatPresetsStore:
                    SeatPresetsStoreList.Add(new ConcreteDataBlock(rawData));
                    break;
                case DataBlockTag.ByteArraysValueData:
                    ByteArrayList.Add(new ByteArrayDataBlock(rawData));
                    break;
                case DataBlockTag.Specific:
                    GetSpecificDataBlockList.Add(new SpecificDataBlock(rawData));
                    break;
                case DataBlockTag.SysErrorHistory:
                    // Only the first error history block is kept and later ones are discarded,
                    // unlike the lists above, which keep every block.
                    if (ExceptionsData == null)
                    {
                        ExceptionsData = new ConcreteDataBlock(rawData);
                    }
                    break;
            }
        }

        private void SendError(string message)
        {
            // The null-conditional call makes reporting a no-op when nothing is subscribed.
            OnXpaErrorMessage?.Invoke(message);
        }
    }
}
