/*
 * Names the two comparisons available for an actuator angle, stored as uint.
 */
namespace Jalvetia.Edes.Output
{
	public enum EActuatorAngleCondition : uint
	{
		EE_AAC_ANGLE_GREATER_THAN = 0,
		EE_AAC_ANGLE_LESS_THAN = 1
	}
}
