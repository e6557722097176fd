using System;
using jalvetia.x1meta;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Type of an enumerated setting: its default value and the enum definition that lists the
    /// allowed values and their display names.
    /// </summary>
    public class EnumParameterType : BaseParameterType, ICloneable
    {
        public EnumParameterType()
        {
        }

        /// <summary>
        /// The enum definition is shared with the source, as the meta import builds one per enum.
        /// </summary>
        public EnumParameterType(EnumParameterType oldType) : base(oldType)
        {
            if (oldType != null)
            {
                DefaultValue = oldType.DefaultValue;
                EnumDispTypeRef = oldType.EnumDispTypeRef;
            }
        }

        public uint DefaultValue { get; set; }

        public EnumTypeDefinition EnumDispTypeRef { get; set; }

        /// <summary>
        ///     Updates this instance with the values from the given MetaModel.
        /// </summary>
        public void ImportFromMetaModel(X1MetaParamTypeEnum typeEnum)
        {
            if (typeEnum != null)
            {
                DefaultValue = typeEnum.default_val;
            }
        }

        public object Clone()
        {
            return new EnumParameterType(this);
        }
    }
}
