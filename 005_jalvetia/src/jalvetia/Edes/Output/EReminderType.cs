/*
 * Reminder mode as a uint: 0 is disabled, 1 is interval and 2 is time.
 */
namespace Jalvetia.Edes.Output
{
    public enum EReminderType : uint
    {
        EE_REMINDER_TYPE_DISABLED = 0,
        EE_REMINDER_TYPE_INTERVAL,
        EE_REMINDER_TYPE_TIME,
    };
}
