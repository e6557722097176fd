namespace Jalvetia.Obvono.Cloud.DataTypes.Enums
{
    /// <summary>
    /// The domain codes of the user access entries. A domain code is compared with the brand ID, so
    /// the values are those of the brandings.
    /// </summary>
    public enum DomainCode : uint
    {
        /// <summary>
        /// The generic Jalvetia domain.
        /// </summary>
        GenericJalvetia = 1,

        /// <summary>
        /// The domain the legacy service always assigns.
        /// </summary>
        Quantum = 10
    }
}
