/*
 * Header block: a new instance gets the XPH header tag, while the byte-array constructor parses
 * header fields and reads the data buffer starting at offset 16.
 */
using Core.Logic.XPAHandler.Data;
using galvitix.obvono.Core.Utilities;

namespace Core.Logic.XpaHandler
{
    public class XphHeaderDataBlock : ConcreteDataBlock
    {
        #region Constructors

        public XphHeaderDataBlock()
        {
            Tag = (uint)XPAHandler.DataBlockTag.XphHeader;
        }

        public XphHeaderDataBlock(byte[] aRawData)
        {
            GetHeaderData(aRawData);
            GetDataBuffer(aRawData, 16);
        }

        #endregion


        public override byte[] GetData()
        {
            byte[] data = ByteArrayExtension.Combine(new[] { Data });
            if (data == null)
            {
                // A null combine result is returned as an empty array.
                data = new byte[0];
            }
            return  data;
        }

    }
}
