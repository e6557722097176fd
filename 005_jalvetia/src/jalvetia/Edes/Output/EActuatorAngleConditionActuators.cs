/*
 * Assigns uint codes to actuators out of numeric order, and Enum.GetValues returns them sorted by
 * value.
 */
namespace Jalvetia.Edes.Output
{
	public enum EActuatorAngleConditionActuators : uint
	{
		EE_AACA_UNKNOWN = 0,
		EE_AACA_TILT = 1,
		EE_AACA_MULTILIFT_TILT = 0x160181,
		EE_AACA_RECLINE = 2,
		EE_AACA_AFP = 10,
		EE_AACA_AFP_ELEVATION = 8,
		EE_AACA_AFP_AND_TILT_COMBINED = 0b0001_0110_0000_0001_1000_0011
	}
}
