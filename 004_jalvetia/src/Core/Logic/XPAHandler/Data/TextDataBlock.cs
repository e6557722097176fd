using System;
using galvitix.obvono.Core.Utilities;
using Jalvetia.Edes.Output;

namespace Core.Logic.XPAHandler.Data
{
    /// <summary>
    /// A text or help text file of one language; the language (invalid for the default set) is
    /// written as a 32-bit word before the file's bytes.
    /// </summary>
    public class TextDataBlock : ConcreteDataBlock
    {
        #region Constructors

        public TextDataBlock()
        {
        }

        public TextDataBlock(byte[] aRawData)
        {
            GetHeaderData(aRawData);
            LanguageSetting = (ELanguage)BitConverter.ToUInt32(aRawData, 16);
            GetDataBuffer(aRawData, 20);
        }

        #endregion

        public ELanguage LanguageSetting { get; set; }

        public override byte[] GetData()
        {
            return ByteArrayExtension.Combine(BitConverter.GetBytes((uint)LanguageSetting), Data ?? new byte[0]);
        }
    }
}
