/*
 * Shared server configuration: a fixed prefetch limit and certificate-check URL, plus an abstract
 * chunk size and the names of commands that run without the process lock.
 */
using System.Collections.Generic;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Server
{
    public abstract class ServerSettings : CommunicationSettings
    {
        public static readonly ushort ServerQueueSize = 10;
        public static readonly string UpdateServerUrl = "https://updates.example/Download_2/";

        public abstract int FileChunkSize { get; }

        public abstract List<string> NonBlockingCommands { get; }
    }
}
