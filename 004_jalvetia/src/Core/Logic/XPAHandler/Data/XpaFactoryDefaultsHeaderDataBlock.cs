using System;
using galvitix.obvono.Core.Utilities;

namespace Core.Logic.XPAHandler.Data
{
    /// <summary>
    /// Header block of a factory-defaults parameter file: the time it was made (UTC file time) and
    /// a random number that tells two such files apart.
    /// </summary>
    public class XpaFactoryDefaultsHeaderDataBlock : ConcreteDataBlock
    {
        #region Constructors

        public XpaFactoryDefaultsHeaderDataBlock()
        {
            Tag = (uint)DataBlockTag.XpaFactoryDefaultsHeader;
        }

        public XpaFactoryDefaultsHeaderDataBlock(byte[] aRawData)
        {
            GetHeaderData(aRawData);
            Timestamp = BitConverter.ToInt64(aRawData, 16);
            Random = BitConverter.ToInt32(aRawData, 24);
        }

        #endregion

        public long Timestamp { get; set; }

        public int Random { get; set; }

        public override byte[] GetData()
        {
            return ByteArrayExtension.Combine(BitConverter.GetBytes(Timestamp), BitConverter.GetBytes(Random));
        }
    }
}
