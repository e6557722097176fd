/*
 * Combined seat functions keyed by explicit uint codes, with 0 as unknown. The codes exceed
 * int.MaxValue, so the uint base is required. The Gen and Qx1 enums reuse the same code for each
 * shared name.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatCombinedFunction : uint
    {
        EE_SCF_UNKNOWN = 0,
        EE_SCF_RECLINE_AND_BACK = 2213609506,
        EE_SCF_RECLINE_AND_BACK_AND_LEGS = 2213609509,
        EE_SCF_RECLINE_AND_LEGS = 2213609503,
        EE_SCF_RECLINE_AND_LEG_LEFT_AND_LEG_RIGHT = 2213609500,
        EE_SCF_LEG_LEFT_AND_LEG_RIGHT = 2213609497,
        EE_SCF_AFP_ARTICULATION_AND_AFP_ELEVATION = 2213609530,
        EE_SCF_RECLINE_AND_AFP_ARTICULATION_AND_AFP_ELEVATION = 2213609593,
        EE_SCF_RECLINE_AND_BACK_AND_AFP = 2213609582,
        EE_SCF_RECLINE_AND_AFP = 2213609579,
        EE_SCF_ELEVATE_COMBINED = 2213609812,
        EE_SCF_TILT_COMBINED = 2213609808,
        EE_SCF_RECLINE_AND_LEG_SUPPORT = 2213609844
    } 
}
