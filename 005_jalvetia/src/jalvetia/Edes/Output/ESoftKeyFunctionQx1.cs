/*
 * Subset of soft key functions whose explicit values equal those in ESoftKeyFunction, covering
 * every value from 0 to 27. The any, combined, recline-and-back, stander, back and hazard keys
 * from 28 up have no member here.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESoftKeyFunctionQx1 : uint
    {
        /// <summary>
        /// Inactive is listed first but keeps 15, its position in ESoftKeyFunction.
        /// </summary>
        EE_SKF_INACTIVE_QX1 = 15,
        EE_SKF_SEAT_TILT_QX1 = 0,
        EE_SKF_SEAT_RECLINE_QX1 = 1,
        EE_SKF_SEAT_ELEVATE_QX1 = 2,
        EE_SKF_SEAT_LEGS_QX1 = 3,
        /// <summary>
        /// The seat combination keys jump to 16 to 24 because 6 to 15 are already taken.
        /// </summary>
        EE_SKF_SEAT_AFP_QX1 = 16,
        EE_SKF_SEAT_LEFT_LEG_QX1 = 4,
        EE_SKF_SEAT_RIGHT_LEG_QX1 = 5,
        EE_SKF_SEAT_LEFT_AND_RIGHT_LEG_QX1 = 17,
        EE_SKF_SEAT_AFP_ARTICULATION_QX1 = 18,
        EE_SKF_SEAT_AFP_ELEVATION_QX1 = 19,
        EE_SKF_SEAT_AFP_ARTICULATION_AND_ELEVATION_QX1 = 20,
        EE_SKF_SEAT_RECLINE_AND_LEGS_QX1 = 21,
        EE_SKF_SEAT_RECLINE_AND_AFP_QX1 = 22,
        EE_SKF_SEAT_RECLINE_AND_LEFT_LEG_AND_RIGHT_LEG_QX1 = 23,
        EE_SKF_SEAT_RECLINE_AND_AFP_ARTICULATION_AND_AFP_ELEVATION_QX1 = 24,
        EE_SKF_SEAT_CUSTOM_FUNCTION_1_QX1 = 25,
        EE_SKF_SEAT_CUSTOM_FUNCTION_2_QX1 = 26,
        EE_SKF_SPEED_UP_QX1 = 6,
        EE_SKF_SPEED_DOWN_QX1 = 7,
        EE_SKF_LIGHT_QX1 = 8,
        EE_SKF_INDICATOR_LEFT_QX1 = 9,
        EE_SKF_INDICATOR_RIGHT_QX1 = 10,
        EE_SKF_HOME_QX1 = 11,
        EE_SKF_SETTINGS_QX1 = 12,
        EE_SKF_BLUETOOTH_QX1 = 13,
        EE_SKF_SEAT_QX1 = 14,
        EE_SKF_PUDDLE_LIGHT_TOGGLE_QX1 = 27,
    };
}
