namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// String denotation for available abstract parameter data types.
    /// </summary>
    public enum ParameterDataType
    {
        /// <summary>
        /// Undefined parameter data type.
        /// </summary>
        Undefined,

        /// <summary>
        /// Enumerator type.
        /// </summary>
        Enum,

        /// <summary>
        /// Integer type.
        /// </summary>
        Int32,

        /// <summary>
        /// Fixed point type.
        /// </summary>
        Q16,

        /// <summary>
        /// Floating point type.
        /// </summary>
        Float,

        /// <summary>
        /// String.
        /// </summary>
        String,

        /// <summary>
        /// Binary byte array.
        /// </summary>
        ByteArray,

        /// <summary>
        /// Reference parameter with link for subtree.
        /// </summary>
        Reference
    }
}
