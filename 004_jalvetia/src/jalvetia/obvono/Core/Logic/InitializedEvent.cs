/*
 * Callback signature carrying a bool success flag once initialization ends.
 */
namespace Jalvetia.Obvono.Core.Logic
{
    public delegate void InitializedEvent(bool aSuccess);
}
