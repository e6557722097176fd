/*
 * Lists the outcomes of a connection attempt; Ok comes first, so it has the value 0, the default.
 */
namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Client
{
    public enum ConnectError
    {
        Ok,
        WrongChannelOrKey,
        ProtocolError,
        SameUser,
        AuthenticationFailed,
        ConnectFailed,
        BadConnection,
        Exception,
        UserCancel,
        CertificateError,
    }
}
