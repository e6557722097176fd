/*
 * Items a scanner can select, numbered implicitly from 0. The directions run clockwise from up (1)
 * to left-up (8), mode is 10, step-2 is 12 and home is 13, and the field increments and decrements
 * fill 16 to 21.
 */
namespace Jalvetia.Edes.Output
{
    public enum EScannedItem : uint
    {
        EE_SCI_NONE,
        EE_SCI_UP,
        EE_SCI_UP_RIGHT,
        EE_SCI_RIGHT,
        EE_SCI_RIGHT_DOWN,
        EE_SCI_DOWN,
        EE_SCI_DOWN_LEFT,
        EE_SCI_LEFT,
        EE_SCI_LEFT_UP,
        EE_SCI_MOUSE_CLICK,
        EE_SCI_MODE,
        EE_SCI_EXIT,
        EE_SCI_STEP_2,
        EE_SCI_HOME,
        EE_SCI_ACCEPT,
        EE_SCI_CANCEL,
        EE_SCI_INCREMENT_FIELD_LEFT,
        EE_SCI_INCREMENT_FIELD_MIDDLE,
        EE_SCI_INCREMENT_FIELD_RIGHT,
        EE_SCI_DECREMENT_FIELD_LEFT,
        EE_SCI_DECREMENT_FIELD_MIDDLE,
        EE_SCI_DECREMENT_FIELD_RIGHT,
    };
}
