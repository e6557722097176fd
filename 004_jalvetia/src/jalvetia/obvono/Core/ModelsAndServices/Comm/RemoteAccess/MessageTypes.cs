namespace Jalvetia.Obvono.Core.ModelsAndServices.Comm.RemoteAccess
{
    /// <summary>
    /// Message types (the Type of a message's basic properties) that are not command names. Chat and
    /// ChatMediaFile are the names of the methods that send them, since a message takes the name of
    /// its sender.
    /// </summary>
    public static class MessageTypes
    {
        public const string Ping = "Ping";
        public const string Pong = "Pong";
        public const string PingTs = "PingTs";
        public const string Progress = "Progress";
        public const string Error = "Error";
        public const string CommandTrigger = "CommandTrigger";
        public const string LoadMetaFiles = "LoadMetaFiles";
        public const string MetaFilesLoaded = "MetaFilesLoaded";
        public const string Chat = "SendChatMessage";
        public const string ChatMediaFile = "SendMediaFile";
    }
}
