/*
 * Gives the remote client one response timeout for every kind of request: each overridden timeout
 * property of ClientSettings returns the value passed to the constructor. File, bulk, ping,
 * authentication and state requests therefore all wait equally long.
 */
using Jalvetia.Obvono.Core.Comm.RemoteAccess.Client;

namespace Obvono.App
{
    /// <summary>
    /// The program's remote client settings: every request waits the response timeout of the
    /// settings.
    /// </summary>
    public class RemoteClientSettings : ClientSettings
    {
        /// <summary>
        /// Set once in the constructor; RemoteCommands passes shell.Settings.RemoteResponseTimeout
        /// here.
        /// </summary>
        private readonly int _timeout;

        public RemoteClientSettings(int timeout)
        {
            _timeout = timeout;
        }

        public override int ResponseTimeout => _timeout;
        public override int FileResponseTimeout => _timeout;
        public override int StringBulkResponseTimeout => _timeout;
        public override int ParamBulkResponseTimeout => _timeout;
        public override int PingResponseTimeout => _timeout;
        public override int AuthenticationResponseTimeout => _timeout;
        public override int ByteArrayResponseTimeout => _timeout;
        public override int ByteArrayBulkResponseTimeout => _timeout;
        public override int GetProgStateResponseTimeout => _timeout;
        public override int GetConnectionSpeedResponseTimeout => _timeout;
    }
}
