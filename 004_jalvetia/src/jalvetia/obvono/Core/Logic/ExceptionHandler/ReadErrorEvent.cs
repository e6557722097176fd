/*
 * Callback signature reporting a read error code together with the name of the file involved.
 */
namespace Jalvetia.Obvono.Core.Logic.ExceptionHandler
{
    public delegate void ReadErrorEvent(int aReadError, string aFileName);
}
