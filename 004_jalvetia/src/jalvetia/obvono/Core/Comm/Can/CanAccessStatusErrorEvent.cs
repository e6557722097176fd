/*
 * Delegate type for status error callbacks that carry a message string.
 */
namespace Jalvetia.Obvono.Core.Comm.Can
{
    public delegate void CanAccessStatusErrorEvent(string message);
}
