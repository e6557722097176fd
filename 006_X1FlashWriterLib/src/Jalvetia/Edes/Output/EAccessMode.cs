namespace Jalvetia.Edes.Output
{
    /// <summary>
    /// Defines all possible access modes of a variable.
    /// A variable with restricted write access mode can only be written, when all of its drive/outputs are not enabled.
    /// </summary>
    /// <remarks>
    /// The enum values are the raw CanOpen values.
    /// </remarks>
    public enum EAccessMode : uint
    {
        /// <summary>
        /// These are raw CANopen values, so the numbers must stay as they are.
        /// </summary>
        EE_ACCESS_MODE_ALWAYS             = 0x00,
        EE_ACCESS_MODE_DRIVE_INHIBIT      = 0x01,
        EE_ACCESS_MODE_OUTPUT_INHIBIT     = 0x02,
        EE_ACCESS_MODE_CONFIGURABLE       = 0x03,
        EE_ACCESS_MODE_POWER_CYCLE_REQ    = 0x04
    }
}
