namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Type of an enumerated monitor value: its default value and the enum definition that lists
    /// the values and their display names.
    /// </summary>
    public class EnumMonitorType : BaseMonitorType
    {
        public EnumMonitorType()
        {
        }

        /// <summary>
        /// The enum definition is shared with the source.
        /// </summary>
        public EnumMonitorType(EnumMonitorType oldType) : base(oldType)
        {
            if (oldType != null)
            {
                DefaultValue = oldType.DefaultValue;
                EnumDispTypeRef = oldType.EnumDispTypeRef;
            }
        }

        public uint DefaultValue { get; set; }

        public EnumTypeDefinition EnumDispTypeRef { get; set; }
    }
}
