/*
 * Delegate type for callbacks that receive an error message string.
 */
namespace Core.Logic.XPAHandler.Logic
{
    public delegate void XpaErrorMessageEvent(string message);
}
