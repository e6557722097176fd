using System.Collections.Generic;
using Jalvetia.Obvono.Core.Comm.RemoteAccess.Server;

namespace Obvono.App
{
    /// <summary>
    /// The program's remote server settings: the chunk size of files sent in parts and the commands
    /// that may run beside others.
    /// </summary>
    public class RemoteServerSettings : ServerSettings
    {
        public override int FileChunkSize => 32768;

        public override List<string> NonBlockingCommands { get; } = new List<string> { "Ping", "SendChatMessage", "SendMediaFile" };
    }
}
