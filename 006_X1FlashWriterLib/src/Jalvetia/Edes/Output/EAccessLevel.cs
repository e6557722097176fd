namespace Jalvetia.Edes.Output
{
    /// <summary>
    /// Defines the possible user roles/access levels.
    /// </summary>
    /// <remarks>
    /// The numeric values of the access levels are those that are enforced by CanOpen.
    /// Therefore values between 0 and 15 are not free to define.
    /// </remarks>
    public enum EAccessLevel : uint
    {
        /// <summary>
        /// Gaps between values are intentional; the numbers come from CANopen and must not be
        /// renumbered.
        /// </summary>
        EE_AL_USER = 0x00,
        EE_AL_SERVICE = 0x03,
        EE_AL_DEALER = 0x06,
        EE_AL_SUBSIDIARY = 0x08,
        EE_AL_OEM = 0x0A,
        EE_AL_FACTORY = 0x0D,
        EE_AL_DEVELOPER = 0x0F
    }
}
