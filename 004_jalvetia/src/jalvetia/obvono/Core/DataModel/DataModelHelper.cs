namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Helpers over the data model.
    /// </summary>
    public static class DataModelHelper
    {
        /// <summary>
        /// The display name of an enumerator value of the type, in the current language; null
        /// without a type or enum definition.
        /// </summary>
        public static string LookupEnumValue(EnumParameterType enumType, uint value)
        {
            return enumType?.EnumDispTypeRef?.FindDisplayNameByEnumType(value);
        }
    }
}
