/*
 * Switch kind as a uint: 0 is normally open, 1 normally closed and 2 analog.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatSwitchType : uint
    {
        EE_SWITCH_TYPE_NORMALY_OPEN = 0,
        EE_SWITCH_TYPE_NORMALY_CLOSED,
        EE_SWITCH_TYPE_ANALOG
    };
}
