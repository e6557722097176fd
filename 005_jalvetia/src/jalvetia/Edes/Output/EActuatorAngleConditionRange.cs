/*
 * Pairs each actuator name with a uint code, and every nonzero code shares the high part 0xC9.
 */
namespace Jalvetia.Edes.Output
{
	public enum EActuatorAngleConditionRange : uint
	{
		EE_AACR_UNKNOWN = 0,
		EE_AACR_TILT = 0xC9_01DF,
		EE_AACR_MULTILIFT_TILT = 0xC9_01FD,
		EE_AACR_RECLINE = 0xC9_01E0,
		EE_AACR_AFP = 0xC9_01E1,
		EE_AACR_AFP_ELEVATION = 0xC9_01E2,
		EE_AACR_AFP_AND_TILT_COMBINED = 0xC9_022A
	}
}
