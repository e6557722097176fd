/*
 * Speed scale as a uint: 0 is slow, 1 medium and 2 fast.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESpeedScale : uint
    {
        EE_SPEED_SCALE_SLOW = 0,
        EE_SPEED_SCALE_MEDIUM,
        EE_SPEED_SCALE_FAST,
    };
}
