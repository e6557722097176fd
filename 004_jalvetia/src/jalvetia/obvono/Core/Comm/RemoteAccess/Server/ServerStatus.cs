/*
 * Lists channel, connection and client states, numbered in declaration order from zero.
 */
namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Server
{
    public enum ServerStatus
    {
        ChannelClosed,
        ChannelOpen,
        ConnectionClosed,
        ClientConnected,
        ClientAuthenticated,
        ClientDisconnected
    }
}
