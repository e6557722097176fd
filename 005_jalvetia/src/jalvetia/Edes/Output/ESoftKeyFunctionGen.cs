/*
 * Subset of soft key functions with the same numbers as ESoftKeyFunction, so converting through
 * uint keeps the meaning; the members are listed by use rather than by value.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESoftKeyFunctionGen : uint
    {
        EE_SKF_INACTIVE_GEN = 15,
        EE_SKF_SEAT_TILT_ANY_GEN = 28,
        EE_SKF_SEAT_RECLINE_ANY_GEN = 29,
        EE_SKF_SEAT_BACK_GEN = 37,
        EE_SKF_SEAT_ELEVATE_ANY_GEN = 30,
        /// <summary>
        /// No member here uses 0 to 3; tilt, recline and elevate appear only as the any variants,
        /// 28 to 30.
        /// </summary>
        EE_SKF_SEAT_LEFT_LEG_GEN = 4,
        EE_SKF_SEAT_RIGHT_LEG_GEN = 5,
        EE_SKF_SEAT_AFP_ARTICULATION_GEN = 18,
        EE_SKF_SEAT_AFP_ELEVATION_GEN = 19,
        EE_SKF_SEAT_LEG_SUPPORT_ANY_GEN = 31,
        EE_SKF_SEAT_RECLINE_AND_LEG_SUPPORT_GEN = 32,
        EE_SKF_SEAT_STANDER_GEN = 36,
        EE_SKF_SEAT_CUSTOM_FUNCTION_1_GEN = 25,
        EE_SKF_SEAT_CUSTOM_FUNCTION_2_GEN = 26,
        EE_SKF_SPEED_UP_GEN = 6,
        EE_SKF_SPEED_DOWN_GEN = 7,
        EE_SKF_LIGHT_GEN = 8,
        EE_SKF_INDICATOR_LEFT_GEN = 9,
        EE_SKF_INDICATOR_RIGHT_GEN = 10,
        EE_SKF_HAZARD_GEN = 38,
        EE_SKF_HOME_GEN = 11,
        EE_SKF_SETTINGS_GEN = 12,
        EE_SKF_BLUETOOTH_GEN = 13,
        EE_SKF_SEAT_GEN = 14,
    }; 
}
