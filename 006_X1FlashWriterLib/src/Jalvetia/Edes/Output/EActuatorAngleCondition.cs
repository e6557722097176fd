/*
 * Two uint-backed choices for the comparison in an actuator angle condition.
 */
namespace Jalvetia.Edes.Output
{
    public enum EActuatorAngleCondition : uint
    {
        EE_AAC_ANGLE_GREATER_THAN = 0,
        EE_AAC_ANGLE_LESS_THAN = 1
    }
}
