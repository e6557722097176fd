/*
 * Actuator identifiers backed by uint, with 0 for unknown. The named values run from 1 to 8, skip
 * 9, then continue from 10 to 21. Casting 9, or any value above 21, to this type gives an unnamed
 * enum value rather than an error.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EBbcActuatorQx1 : uint
    {
        EE_BBC_ACTUATOR_UNKNOWN_QX1 = 0U,
        EE_BBC_ACTUATOR_TILT_QX1 = 1U,
        EE_BBC_ACTUATOR_RECLINE_QX1 = 2U,
        EE_BBC_ACTUATOR_ELEVATE_QX1 = 3U,
        EE_BBC_ACTUATOR_LEG_LEFT_QX1 = 4U,
        EE_BBC_ACTUATOR_LEG_RIGHT_QX1 = 5U,
        EE_BBC_ACTUATOR_LEGS_QX1 = 6U,
        EE_BBC_ACTUATOR_BACK_QX1 = 7U,
        EE_BBC_ACTUATOR_AFP_ELEVATION_QX1 = 8U,
        EE_BBC_ACTUATOR_AFP_QX1 = 10U,
        EE_BBC_ACTUATOR_AFP_ARTICULATION_QX1 = 11U,
        /// <summary>
        /// Custom slots 12 to 21 use the same numbers as the custom entries in
        /// EActuatorSelectionGen.
        /// </summary>
        EE_BBC_ACTUATOR_CUSTOM_1_QX1 = 12U,
        EE_BBC_ACTUATOR_CUSTOM_2_QX1 = 13U,
        EE_BBC_ACTUATOR_CUSTOM_3_QX1 = 14U,
        EE_BBC_ACTUATOR_CUSTOM_4_QX1 = 15U,
        EE_BBC_ACTUATOR_CUSTOM_5_QX1 = 16U,
        EE_BBC_ACTUATOR_CUSTOM_6_QX1 = 17U,
        EE_BBC_ACTUATOR_CUSTOM_7_QX1 = 18U,
        EE_BBC_ACTUATOR_CUSTOM_8_QX1 = 19U,
        EE_BBC_ACTUATOR_CUSTOM_9_QX1 = 20U,
        EE_BBC_ACTUATOR_CUSTOM_10_QX1 = 21U
    }
}
