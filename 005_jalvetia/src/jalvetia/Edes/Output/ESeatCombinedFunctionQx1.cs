/*
 * Subset of the combined seat function codes that matches ESeatCombinedFunction for every name. It
 * omits the elevate combined, tilt combined and recline-and-leg-support codes, so a uint holding
 * one of those has no named member here.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatCombinedFunctionQx1 : uint
    {
        EE_SCF_UNKNOWN_QX1 = 0,
        EE_SCF_RECLINE_AND_BACK_QX1 = 2213609506,
        EE_SCF_RECLINE_AND_BACK_AND_LEGS_QX1 = 2213609509,
        EE_SCF_RECLINE_AND_LEGS_QX1 = 2213609503,
        EE_SCF_RECLINE_AND_LEG_LEFT_AND_LEG_RIGHT_QX1 = 2213609500,
        EE_SCF_LEG_LEFT_AND_LEG_RIGHT_QX1 = 2213609497,
        EE_SCF_AFP_ARTICULATION_AND_AFP_ELEVATION_QX1 = 2213609530,
        EE_SCF_RECLINE_AND_AFP_ARTICULATION_AND_AFP_ELEVATION_QX1 = 2213609593,
        EE_SCF_RECLINE_AND_BACK_AND_AFP_QX1 = 2213609582,
        EE_SCF_RECLINE_AND_AFP_QX1 = 2213609579,
    };
}
