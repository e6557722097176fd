/*
 * Drive restriction codes 2 to 7 as uint; unlike EChairDriveLimitQx1, this type has no member for
 * 0 or 1.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EChairDriveLimitGen : uint
    {
        EE_CDL_DRIVE_RESTRICTION_1_GEN = 2U,
        EE_CDL_DRIVE_RESTRICTION_2_GEN = 3U,
        EE_CDL_DRIVE_RESTRICTION_3_GEN = 4U,
        EE_CDL_DRIVE_RESTRICTION_4_GEN = 5U,
        EE_CDL_DRIVE_RESTRICTION_5_GEN = 6U,
        EE_CDL_DRIVE_RESTRICTION_6_GEN = 7U
    }
}
