/*
 * Enumerates remote server outcomes: noError is zero, and each failure has its own positive code.
 */
namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Server
{
    public enum RemoteServerError
    {
        noError = 0,
        wrongKey = 1,
        serverDisconnecting = 2,
        serverDisconnected = 3,
        unknownCommand = 4,
        exception = 5,
        serverError = 6
    }
}
