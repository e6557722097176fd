/*
 * Actuator selection codes backed by uint, with 0 for unknown. The custom entries run in order
 * from 12 to 21, while the standard entry sits apart at 23.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EActuatorSelectionGen : uint
    {
        EE_ACS_UNKNOWN_GEN = 0U,
        EE_ACS_STANDER_GEN = 23U,
        EE_ACS_CUSTOM_1_GEN = 12U,
        EE_ACS_CUSTOM_2_GEN = 13U,
        EE_ACS_CUSTOM_3_GEN = 14U,
        EE_ACS_CUSTOM_4_GEN = 15U,
        EE_ACS_CUSTOM_5_GEN = 16U,
        EE_ACS_CUSTOM_6_GEN = 17U,
        EE_ACS_CUSTOM_7_GEN = 18U,
        EE_ACS_CUSTOM_8_GEN = 19U,
        EE_ACS_CUSTOM_9_GEN = 20U,
        EE_ACS_CUSTOM_10_GEN = 21U
    }
}
