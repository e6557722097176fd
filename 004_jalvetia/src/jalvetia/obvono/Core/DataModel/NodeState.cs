namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Abstraction of CANOpen node states.
    /// </summary>
    public enum NodeState : byte
    {
        /// <summary>
        /// Values follow the CANopen node state codes, so they must match the bytes the device
        /// reports.
        /// </summary>
        Unknown = 0x00,

        Initialising = 0x01,

        Stopped = 0x04,

        Operational = 0x05,

        /// <summary>
        /// 0x7F is the CANopen pre-operational code and does not follow the order of the other
        /// states.
        /// </summary>
        PreOperational = 0x7F,

        ResetApplication = 0x80,

        ResetComm = 0x81
    }
}
