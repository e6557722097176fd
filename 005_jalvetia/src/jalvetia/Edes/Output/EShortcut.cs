/*
 * Shortcut target as a uint: 0 disables it and the values 1 to 4 name targets.
 */
namespace Jalvetia.Edes.Output
{
    public enum EShortcut : uint
    {
        EE_SHORTCUT_DISABLED = 0,
        EE_SHORTCUT_DRIVE_1,
        EE_SHORTCUT_SEAT,
        EE_SHORTCUT_AUX_MENU,
        EE_SHORTCUT_CUSTOM_MIO,
    };
}
