using System;
using galvitix.obvono.Core.Utilities;

namespace Core.Logic.XPAHandler.Data
{
    /// <summary>
    /// A parameter file block holding one byte-array value (an encoded ByteArrayDataContainer) and
    /// the GUID of the value, written as a 32-bit word before the data.
    /// </summary>
    public class ByteArrayDataBlock : ConcreteDataBlock
    {
        #region Constructors

        public ByteArrayDataBlock()
        {
        }

        public ByteArrayDataBlock(byte[] aRawData)
        {
            GetHeaderData(aRawData);
            Guid = BitConverter.ToUInt32(aRawData, 16);
            GetDataBuffer(aRawData, 20);
        }

        #endregion

        public uint Guid { get; set; }

        public override byte[] GetData()
        {
            return ByteArrayExtension.Combine(BitConverter.GetBytes(Guid), Data ?? new byte[0]);
        }
    }
}
