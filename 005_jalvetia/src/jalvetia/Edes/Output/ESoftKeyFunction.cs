/*
 * Soft key functions numbered implicitly from 0, so the declaration order fixes every value. The
 * Gen and Qx1 enums repeat these numbers explicitly, so new members belong at the end and existing
 * members must not move.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESoftKeyFunction : uint
    {
        EE_SKF_SEAT_TILT = 0,
        EE_SKF_SEAT_RECLINE,
        EE_SKF_SEAT_ELEVATE,
        EE_SKF_SEAT_LEGS,
        EE_SKF_SEAT_LEFT_LEG,
        EE_SKF_SEAT_RIGHT_LEG,
        EE_SKF_SPEED_UP,
        EE_SKF_SPEED_DOWN,
        EE_SKF_LIGHT,
        EE_SKF_INDICATOR_LEFT,
        EE_SKF_INDICATOR_RIGHT,
        EE_SKF_HOME,
        EE_SKF_SETTINGS,
        EE_SKF_BLUETOOTH,
        EE_SKF_SEAT,
        /// <summary>
        /// Inactive sits at 15, between the basic keys 0 to 14 and the seat combination keys from
        /// 16 on.
        /// </summary>
        EE_SKF_INACTIVE,
        EE_SKF_SEAT_AFP,
        EE_SKF_SEAT_LEFT_AND_RIGHT_LEG,
        EE_SKF_SEAT_AFP_ARTICULATION,
        EE_SKF_SEAT_AFP_ELEVATION,
        EE_SKF_SEAT_AFP_ARTICULATION_AND_ELEVATION,
        EE_SKF_SEAT_RECLINE_AND_LEGS,
        EE_SKF_SEAT_RECLINE_AND_AFP,
        EE_SKF_SEAT_RECLINE_AND_LEFT_LEG_AND_RIGHT_LEG,
        EE_SKF_SEAT_RECLINE_AND_AFP_ARTICULATION_AND_AFP_ELEVATION,
        EE_SKF_SEAT_CUSTOM_FUNCTION_1,
        EE_SKF_SEAT_CUSTOM_FUNCTION_2,
        EE_SKF_PUDDLE_LIGHT_TOGGLE,
        /// <summary>
        /// The entries from here run from 28 (tilt any) to 38 (hazard).
        /// </summary>
        EE_SKF_SEAT_TILT_ANY,
        EE_SKF_SEAT_RECLINE_ANY,
        EE_SKF_SEAT_ELEVATE_ANY,
        EE_SKF_SEAT_LEG_SUPPORT_ANY,
        EE_SKF_SEAT_RECLINE_AND_LEG_SUPPORT,
        EE_SKF_SEAT_ELEVATE_COMBINED,
        EE_SKF_SEAT_TILT_COMBINED,
        EE_SKF_SEAT_RECLINE_AND_BACK,
        EE_SKF_SEAT_STANDER,
        EE_SKF_SEAT_BACK,
        EE_SKF_HAZARD,
    }; 
}
