/*
 * Soft key context as a uint: 0 is undefined, then drive at 1 through to switch control at 8, in
 * declaration order.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESoftKeyContext : uint
    {
        EE_SKC_UNDEFINED = 0,
        EE_SKC_DRIVE,
        EE_SKC_SEAT,
        EE_SKC_BLUETOOTH,
        EE_SKC_HOME,
        EE_SKC_AUX_AND_SETTINGS,
        EE_SKC_MOUSE,
        EE_SKC_JOYSTICK,
        EE_SKC_SWITCH_CONTROL,
    };
}
