using System;
using System.Text;
using galvitix.obvono.Core.Utilities;

namespace Core.Logic.XPAHandler.Data
{
    /// <summary>
    /// A named file inside a container, such as an image of a photo album: the length of the name
    /// (32-bit word), the name in UTF-8, then the file's bytes.
    /// </summary>
    public class SpecificDataBlock : ConcreteDataBlock
    {
        #region Constructors

        public SpecificDataBlock()
        {
        }

        public SpecificDataBlock(byte[] aRawData)
        {
            GetHeaderData(aRawData);
            int nameLength = BitConverter.ToInt32(aRawData, 16);
            SpecificName = Encoding.UTF8.GetString(aRawData, 20, nameLength);
            GetDataBuffer(aRawData, 20 + nameLength);
        }

        #endregion

        public string SpecificName { get; set; }

        public override byte[] GetData()
        {
            byte[] name = Encoding.UTF8.GetBytes(SpecificName ?? string.Empty);
            return ByteArrayExtension.Combine(BitConverter.GetBytes(name.Length), name, Data ?? new byte[0]);
        }
    }
}
