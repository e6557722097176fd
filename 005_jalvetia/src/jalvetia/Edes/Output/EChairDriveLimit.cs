namespace Jalvetia.Edes.Output
{
    
    /// <summary>
    /// The two drive profiles are 0 and 1; the six restrictions take 2 to 7.
    /// </summary>
    public enum EChairDriveLimit : uint
    {
        EE_CDL_I_LEVEL_DRIVE_PROFILE = 0U,
        EE_CDL_ANTERIOR_DRIVE_PROFILE = 1U,
        EE_CDL_DRIVE_RESTRICTION_1 = 2U,
        EE_CDL_DRIVE_RESTRICTION_2 = 3U,
        EE_CDL_DRIVE_RESTRICTION_3 = 4U,
        EE_CDL_DRIVE_RESTRICTION_4 = 5U,
        EE_CDL_DRIVE_RESTRICTION_5 = 6U,
        EE_CDL_DRIVE_RESTRICTION_6 = 7U,

        /// <summary>
        /// The chair drive limits of the seat configuration (Pride): normal, I-level with four
        /// speeds, four and five levels.
        /// </summary>
        Normal = 0U,
        I4Speeds = 1U,
        P4Levels = 2U,
        P5Levels = 3U
    }
}
