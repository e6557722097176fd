using System;
using System.Runtime.CompilerServices;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Server
{
    /// <summary>
    /// Server side of a remote assistance session.
    /// </summary>
    public interface IRemoteServer
    {
        IServerCommands RemoteCommandHandler { get; set; }

        /// <summary>
        ///     The settings send from the client.
        /// </summary>
        RemoteSettings ClientSettings { get; set; }

        /// <summary>
        ///     The settings for the server.
        /// </summary>
        ServerSettings ServerSettings { get; set; }

        event EventHandler<Exception> ErrorOccured;

        /// <summary>
        ///     Resolves the DNS Alias with the ObvonoAccessService and returns a valid URI
        /// </summary>
        /// <param name="url">
        ///     The DNS alias to be resolved.
        /// </param>
        /// <returns>A valid URI (anything else means: not ok)</returns>
        Uri ResolveDnsAlias(string url);

        /// <summary>
        /// Must run before a channel is opened, to set settings and handlers.
        /// </summary>
        void Init(ServerSettings settings, IGobexHandlerRemote gobexHandler, IServerCommands cmdHandler);

        /// <summary>
        /// The shared secret and channel name identify the session to join.
        /// </summary>
        void OpenChannel(Uri uri, string channelName, string sharedSecret, Enum language);

        void CloseChannel();

        /// <summary>
        /// Connect, DisconnectRemoteClient and Ping take a request body and return the reply bytes.
        /// </summary>
        byte[] Connect(byte[] body);

        byte[] DisconnectRemoteClient(byte[] body);

        byte[] Ping(byte[] body);


        void SendChatMessage(string message);

        void SendMediaFile(string fileName, byte[] fileData, EventHandler<int> progress);

        void SendProgress(ProgressEventArgs args);

        /// <summary>
        /// maxSize bounds the key length.
        /// </summary>
        string GenerateUniqueKey(int maxSize);

        event Action<ServerStatus> Status;

        event Action<string> RemoteServerErrorEvent;

        event EventHandler<string> OnChatMessageSent;

        event EventHandler<FileData> OnChatMediaFileSent;

        event EventHandler<string> MessageTypeReceived;

        event EventHandler ConnectionToClientLost;

        /// <summary>
        ///     Sends a message to the connected remote client.
        /// </summary>
        /// <param name="messageBytes">Payload which will be send.</param>
        /// <param name="caller">Caller of this method.</param>
        /// <param name="encrypt">Determines if the package will be encrypted.</param>
        void SendMessage(byte[] messageBytes, [CallerMemberName] string caller = null, bool encrypt = true);

        event EventHandler<string> AnalyzeChanel;

        void SendErrorMessage(RemoteServerError error, string message);
        void SendAuthenticatedMessage();
        void SendAuthLostMessage();

        /// <summary>
        /// Protocol version used in the session.
        /// </summary>
        int ProtocolVersion { get; }
    }
}
