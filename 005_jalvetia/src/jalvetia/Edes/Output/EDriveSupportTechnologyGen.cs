/*
 * Uses the same numbers as EDriveSupportTechnology, without caster sensors at 1.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EDriveSupportTechnologyGen : uint
    {
        EE_DST_NONE_GEN = 0U,
        EE_DST_GYROSCOPE_GEN = 2U
    }
}
