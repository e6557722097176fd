using System;

namespace Jalvetia.Obvono.Core.DataModel
{
    public class BinParameterType : BaseParameterType, ICloneable
    {
        /// <summary>
        /// Throws NullReferenceException when oldType is null. The DefaultValue array is shared
        /// with the source, not copied, and Unit is not copied at all.
        /// </summary>
        public BinParameterType(BinParameterType oldType) : base(oldType)
        {
            DefaultValue = oldType.DefaultValue;
            MaxLen = oldType.MaxLen;
            MinLen = oldType.MinLen;
        }

        public BinParameterType()
        {
        }

        /// <summary>
        /// Maximum length of array
        /// </summary>
        public uint MaxLen { get; set; }

        /// <summary>
        /// Minimum required length of array
        /// </summary>
        public uint MinLen { get; set; }

        /// <summary>
        /// Optional, may be supported in the future. If there is a default.
        /// </summary>
        public byte[] DefaultValue { get; set; }

        /// <summary>
        /// Optional, may be supported in the future for recovery
        /// </summary>
        public uint Unit { get; set; }

        public object Clone()
        {
            return new BinParameterType(this);
        }
    }
}
