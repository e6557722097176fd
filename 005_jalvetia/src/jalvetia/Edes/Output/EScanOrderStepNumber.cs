/*
 * Scan step count as a uint, where 0 means one step and 1 means two.
 */
namespace Jalvetia.Edes.Output
{
    public enum EScanOrderStepNumber : uint
    {
        EE_SOSN_1_STEP = 0,
        EE_SOSN_2_STEP,
    };
}
