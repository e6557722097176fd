/*
 * Actuator identifiers as raw uint values. Values 0x00 to 0x16 run consecutively, including ten
 * custom slots from 0x0C to 0x15, while the two multilift members use the larger values 0x160181
 * and 0x160182, whose low bytes follow one another. EActuatorAngleConditionActuators reuses
 * several of these values under the same names.
 */
namespace Jalvetia.Edes.Output
{
    public enum EBbcActuator : uint
    {
        EE_BBC_ACTUATOR_UNKNOWN = 0x00,
        EE_BBC_ACTUATOR_TILT = 0x01,
        EE_BBC_ACTUATOR_RECLINE = 0x02,
        EE_BBC_ACTUATOR_ELEVATE = 0x03,
        EE_BBC_ACTUATOR_LEG_LEFT = 0x04,
        EE_BBC_ACTUATOR_LEG_RIGHT = 0x05,
        EE_BBC_ACTUATOR_LEGS = 0x06,
        EE_BBC_ACTUATOR_BACK = 0x07,
        EE_BBC_ACTUATOR_AFP_ELEVATION = 0x08,
        EE_BBC_ACTUATOR_ELEVATE_SCISSORS_SECOND = 0x09,
        EE_BBC_ACTUATOR_AFP = 0x0A,
        EE_BBC_ACTUATOR_AFP_ARTICULATION = 0x0B,
        EE_BBC_ACTUATOR_CUSTOM_1 = 0x0C,
        EE_BBC_ACTUATOR_CUSTOM_2 = 0x0D,
        EE_BBC_ACTUATOR_CUSTOM_3 = 0x0E,
        EE_BBC_ACTUATOR_CUSTOM_4 = 0x0F,
        EE_BBC_ACTUATOR_CUSTOM_5 = 0x10,
        EE_BBC_ACTUATOR_CUSTOM_6 = 0x11,
        EE_BBC_ACTUATOR_CUSTOM_7 = 0x12,
        EE_BBC_ACTUATOR_CUSTOM_8 = 0x13,
        EE_BBC_ACTUATOR_CUSTOM_9 = 0x14,
        EE_BBC_ACTUATOR_CUSTOM_10 = 0x15,
        EE_BBC_ACTUATOR_ANTERIOR_TILT = 0x16,
        EE_BBC_ACTUATOR_MULTILIFT_TILT = 0x160181,
        EE_BBC_ACTUATOR_MULTILIFT_ELEVATE = 0x160182
    }
}
