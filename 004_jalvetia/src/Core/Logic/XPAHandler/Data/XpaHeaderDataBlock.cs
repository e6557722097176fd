using System;
using galvitix.obvono.Core.Utilities;

namespace Core.Logic.XPAHandler.Data
{
    /// <summary>
    /// First block of a parameter file: the version of the program that wrote it (major, minor,
    /// release) and the kind of programmer, four 32-bit words.
    /// </summary>
    public class XpaHeaderDataBlock : ConcreteDataBlock
    {
        #region Constructors

        public XpaHeaderDataBlock()
        {
            Tag = (uint)DataBlockTag.XpaHeader;
        }

        public XpaHeaderDataBlock(byte[] aRawData)
        {
            GetHeaderData(aRawData);
            Major = BitConverter.ToUInt32(aRawData, 16);
            Minor = BitConverter.ToUInt32(aRawData, 20);
            Release = BitConverter.ToUInt32(aRawData, 24);
            Programmertype = (ProgrammerType)BitConverter.ToUInt32(aRawData, 28);
        }

        #endregion

        public uint Major { get; set; }

        public uint Minor { get; set; }

        public uint Release { get; set; }

        public ProgrammerType Programmertype { get; set; }

        public override byte[] GetData()
        {
            return ByteArrayExtension.Combine(BitConverter.GetBytes(Major), BitConverter.GetBytes(Minor),
                BitConverter.GetBytes(Release), BitConverter.GetBytes((uint)Programmertype));
        }
    }
}
