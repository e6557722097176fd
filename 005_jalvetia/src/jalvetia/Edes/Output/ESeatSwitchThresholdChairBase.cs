/*
 * Chair base angle comparison as a uint: 0 is greater than and 1 is less than.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatSwitchThresholdChairBase : uint
    {
        EE_SSTCB_CHAIR_BASE_ANGLE_GREATER_THAN = 0,
        EE_SSTCB_CHAIR_BASE_ANGLE_LESS_THAN,
    };
}
