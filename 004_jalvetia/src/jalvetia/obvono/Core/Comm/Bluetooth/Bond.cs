namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    /// <summary>
    ///     Defines the bond states.
    /// </summary>
    public enum Bond
    {
        /// <summary>
        /// Values start at 10, not 0.
        /// </summary>
        None = 10,
        Bonding = 11,
        Bonded = 12,
        Connnected = 13,
        Connecting = 14,
    }
}
