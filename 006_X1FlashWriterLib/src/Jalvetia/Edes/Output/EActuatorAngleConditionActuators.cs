/*
 * Actuator selectors for angle conditions; each value matches the same-named EBbcActuator member.
 */
namespace Jalvetia.Edes.Output
{
    public enum EActuatorAngleConditionActuators : uint
    {
        EE_AACA_UNKNOWN = 0x00,
        EE_AACA_TILT = 0x01,
        EE_AACA_MULTILIFT_TILT = 0x160181,
        EE_AACA_RECLINE = 0x02,
        EE_AACA_AFP = 0xA,
        EE_AACA_AFP_ELEVATION = 0x8
    }
}
