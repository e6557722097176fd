/*
 * Raw uint range values per actuator; each known member shares the 0xC901 high bytes.
 */
namespace Jalvetia.Edes.Output
{
    public enum EActuatorAngleConditionRange : uint
    {
        EE_AACR_UNKNOWN = 0x0,
        EE_AACR_TILT = 0xC901DF,
        EE_AACR_MULTILIFT_TILT = 0xC901FD,
        EE_AACR_RECLINE = 0xC901E0,
        EE_AACR_AFP = 0xC901E1,
        EE_AACR_AFP_ELEVATION = 0xC901E2,
    }
}
