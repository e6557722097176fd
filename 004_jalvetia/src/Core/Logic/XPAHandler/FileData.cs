/*
 * Reads and writes photo album files through XpaProvider. Loading from a file or a memory stream
 * requires a header block with the XPH header tag. Its data is deserialized with protobuf into a
 * Photo list, then each specific data block becomes a FileData with its name and bytes. Saving
 * builds a provider from an XphContents header plus a copy of each photo block tagged as specific,
 * and has it create the file. Failures are reported through OnParameterHandlerError and a false
 * result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Core.Logic.XPAHandler.Data;
using Jalvetia.Obvono.Core.Utilities.Logging;
using belviVel;

namespace Core.Logic.XpaHandler
{
    /// <summary>
    /// Name and raw bytes of one specific data block from a loaded file.
    /// </summary>
    public class FileData
    {
        public byte[] RawData = null;
        public string Filename = null;
    }


    public class PhotoAlbumDataProvider
    {
        #region Private Fields
        private List<Photo> _photoData;
        private List<FileData> _imageDataList;
        #endregion

        #region Public Fields

        /// <summary>
        /// Subscribed to the provider on file load and on save, so provider messages and this
        /// class's own messages arrive through one event.
        /// </summary>
        public event XPAHandler.Logic.XpaErrorMessageEvent OnParameterHandlerError;

        /// <summary>
        /// Null until a load gets past the photo table; replaced by a new list on each such load.
        /// </summary>
        public List<FileData> GetFileDatas
        {
            get { return _imageDataList; }
        }

        public List<Photo> GetPhotoInfoData
        {
            get { return _photoData; }
        }

        public List<Photo> SetPhotoInfoData
        {
            set { _photoData = value; }
        }
        #endregion

        #region Public Methods

        public bool LoadXphFile(string fileName)
        {
            // Only the empty string is rejected here, so a null name reaches the provider; the &&
            // skips LoadXph when the provider cannot read the file.
            if (fileName == String.Empty)
            {
                return false;
            }


            var xpaProvider = new XPAHandler.Logic.XpaProvider();
            xpaProvider.OnXpaErrorMessage += OnParameterHandlerError;
            return xpaProvider.LoadDataFromFile(fileName) && LoadXph(xpaProvider);
        }

        public bool LoadXphStream(MemoryStream stream)
        {
            // An empty stream returns false without creating a provider; the stream must not be
            // null.
            if (stream.Length == 0)
            {
                return false;
            }

            var xpaProvider = new XPAHandler.Logic.XpaProvider();
            return xpaProvider.LoadDataFromStream(stream) && LoadXph(xpaProvider);
        }

        public bool SaveXphFile(XphContents contents, String fileName)
        {
            var xpaProvider = PrepareXphProvider(contents);
            // The provider is built first; an empty name then returns false before any file is
            // created.
            return fileName != String.Empty && xpaProvider.XphFileCreate(fileName);
        }
        #endregion


        #region Private Methods

        /// <summary>
        /// Returns false, with the reason as error message, on a wrong header tag, an unreadable
        /// photo table or any exception; the image list is replaced only after the photo data parses.
        /// </summary>
        private bool LoadXph(XPAHandler.Logic.XpaProvider xpaProvider)
        {
            try
            {
                XphHeaderDataBlock headerData = xpaProvider.XphHeaderDataBlock;
                if (headerData == null || headerData.Tag != (uint)XPAHandler.DataBlockTag.XphHeader)
                {
                    OnParameterHandlerError?.Invoke("No photo album header block");
                    return false;
                }

                // Get the photo data
                if (!GetPhotoData(headerData))
                {
                    return false;
                }

                // A file with no specific blocks gives an empty, non-null list.
                _imageDataList = new List<FileData>();

                if (xpaProvider.GetSpecificDataBlockList != null && xpaProvider.GetSpecificDataBlockList.Count > 0)
                {
                    foreach (XPAHandler.Data.SpecificDataBlock dataBlock in xpaProvider.GetSpecificDataBlockList)
                    {
                        FileData imageFile = new FileData
                        {
                            Filename = dataBlock.SpecificName,
                            RawData = dataBlock.Data
                        };

                        _imageDataList.Add(imageFile);
                    }
                }
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                OnParameterHandlerError?.Invoke($"{XPAHandler.XpaHandlerErnvironment.COULDNOTREADFILE}: {e.Message}");
                return false;
            }
            return true;
        }


        private bool GetPhotoData(XphHeaderDataBlock headerData)
        {
            try
            {
                // The last four bytes of the header data are left out of the protobuf input. Data
                // shorter than four bytes gives a negative count, which MemoryStream rejects with
                // an exception handled below.
                var edcTable = ProtoBuf.Serializer.Deserialize<List<Photo>>(new MemoryStream(headerData.Data, 0, headerData.Data.Length - 4));
                _photoData = edcTable;
                return true;
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                OnParameterHandlerError?.Invoke($"{XPAHandler.XpaHandlerErnvironment.COULDNOTREADFILE}: the photo table: {e.Message}");
                return false;
            }
        }



        private XPAHandler.Logic.XpaProvider PrepareXphProvider(XphContents contents)
        {
            // The header object is shared, not copied.
            XPAHandler.Logic.XpaProvider xpaProvider = new XPAHandler.Logic.XpaProvider { XphHeaderDataBlock = contents.XphHeaderDataBlock };
            xpaProvider.OnXpaErrorMessage += OnParameterHandlerError;

            foreach (XPAHandler.Data.SpecificDataBlock photoAlbumData in contents.PhotoAlbumData)
            {
                XPAHandler.Data.SpecificDataBlock specificDataBlock = CreatePhotoAlbumDataBlock(photoAlbumData);
                if (specificDataBlock != null)
                {
                    xpaProvider.AddFileDataBlock(specificDataBlock);
                }
            }
            return xpaProvider;
        }


        /// <summary>
        /// The copy shares the Data array and the name but always gets the Specific tag, whatever
        /// tag the input had.
        /// </summary>
        private static XPAHandler.Data.SpecificDataBlock CreatePhotoAlbumDataBlock(XPAHandler.Data.SpecificDataBlock dataBlock)
        {
            return new XPAHandler.Data.SpecificDataBlock
            {
                Data = dataBlock.Data,
                Tag = (uint)XPAHandler.DataBlockTag.Specific,
                SpecificName = dataBlock.SpecificName
            };
        }

        #endregion
    }
}
