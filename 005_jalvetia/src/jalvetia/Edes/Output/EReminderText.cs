/*
 * Seven uint-backed reminder text slots numbered implicitly from 0, so EE_REMINDER_TEXT_n has the
 * value n minus 1.
 */
namespace Jalvetia.Edes.Output
{
    public enum EReminderText : uint
    {
        EE_REMINDER_TEXT_1 = 0,
        EE_REMINDER_TEXT_2,
        EE_REMINDER_TEXT_3,
        EE_REMINDER_TEXT_4,
        EE_REMINDER_TEXT_5,
        EE_REMINDER_TEXT_6,
        EE_REMINDER_TEXT_7,
    };
}
