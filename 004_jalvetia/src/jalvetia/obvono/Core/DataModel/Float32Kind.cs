namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Float parameter type kind.
    /// </summary>
    public enum Float32Kind
    {
        /// <summary>
        /// Undefined float.
        /// </summary>
        Undefined,

        /// <summary>
        /// Float with all decimals.
        /// </summary>
        Full,

        /// <summary>
        /// No decimals.
        /// </summary>
        NoDecimals,

        /// <summary>
        /// Max one decimal.
        /// </summary>
        OneDecimal,

        /// <summary>
        /// Max two decimals.
        /// </summary>
        TwoDecimals,

        /// <summary>
        /// Max three decimals.
        /// </summary>
        ThreeDecimals,

        /// <summary>
        /// Max four decimals.
        /// </summary>
        FourDecimals
    }
}
