/*
 * Chair drive limits as uint: 0 and 1 name drive profiles, and 2 to 7 name six restrictions,
 * numbered as in EChairDriveLimitGen.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EChairDriveLimitQx1 : uint
    {
        EE_CDL_I_LEVEL_DRIVE_PROFILE_QX1 = 0U,
        EE_CDL_ANTERIOR_DRIVE_PROFILE_QX1 = 1U,
        EE_CDL_DRIVE_RESTRICTION_1_QX1 = 2U,
        EE_CDL_DRIVE_RESTRICTION_2_QX1 = 3U,
        EE_CDL_DRIVE_RESTRICTION_3_QX1 = 4U,
        EE_CDL_DRIVE_RESTRICTION_4_QX1 = 5U,
        EE_CDL_DRIVE_RESTRICTION_5_QX1 = 6U,
        EE_CDL_DRIVE_RESTRICTION_6_QX1 = 7U
    }
}
