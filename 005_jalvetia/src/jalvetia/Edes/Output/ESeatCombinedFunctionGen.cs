/*
 * Subset of the combined seat function codes in which each value equals its counterpart in
 * ESeatCombinedFunction; the members are listed out of numeric order.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatCombinedFunctionGen : uint
    {
        EE_SCF_UNKNOWN_GEN = 0,
        EE_SCF_TILT_COMBINED_GEN = 2213609808,
        EE_SCF_RECLINE_AND_BACK_GEN = 2213609506,
        EE_SCF_ELEVATE_COMBINED_GEN = 2213609812,
        EE_SCF_LEG_LEFT_AND_LEG_RIGHT_GEN = 2213609497,
        EE_SCF_AFP_ARTICULATION_AND_AFP_ELEVATION_GEN = 2213609530,
        EE_SCF_RECLINE_AND_LEG_SUPPORT_GEN = 2213609844,

    };
}
