/*
 * Scanner contexts numbered implicitly from 0 (none). Drive 1 to 4 take the values 1 to 4, then
 * menu is 5 and seat is 6, ending with eight-direction at 21. Inserting a member would renumber
 * every member after it.
 */
namespace Jalvetia.Edes.Output
{
    public enum EScannerContext : uint
    {
        EE_SCC_NONE = 0,
        EE_SCC_DRIVE_1,
        EE_SCC_DRIVE_2,
        EE_SCC_DRIVE_3,
        EE_SCC_DRIVE_4,
        EE_SCC_MENU,
        EE_SCC_SEAT,
        EE_SCC_IR,
        EE_SCC_VALUE_CHANGE,
        EE_SCC_TIME_SETTING_2,
        EE_SCC_TIME_SETTING_3,
        EE_SCC_BUTTONS_1_CONFIRM,
        EE_SCC_BUTTONS_1_CANCEL,
        EE_SCC_BUTTONS_2,
        EE_SCC_CLICK_TO_PHONE,
        EE_SCC_SWITCH_CONTROL,
        EE_SCC_MOUSE_MOVE,
        EE_SCC_MOUSE_CLICK,
        EE_SCC_HOME,
        EE_SCC_LOCK,
        EE_SCC_FOUR_DIRECTION,
        EE_SCC_EIGHT_DIRECTION,
    };
}
