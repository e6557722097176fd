/*
 * Delegate type for a completion callback that carries only a success flag.
 */
namespace Core.Logic
{
    public delegate void WebClientCompletedEvent(bool success);
}
