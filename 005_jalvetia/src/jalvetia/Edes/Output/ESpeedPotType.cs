/*
 * Speed pot behaviour as a uint, from continuous at 0 through to disabled at 4.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESpeedPotType : uint
    {
        EE_SPT_CONTINUOUS = 0,
        EE_SPT_LIMITED_STROKE,
        EE_SPT_CONTINUOUS_FORWARD,
        EE_SPT_CONTINUOUS_REVERSE,
        EE_SPT_DISABLED,
    };
}
