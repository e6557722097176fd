namespace Jalvetia.Obvono.Core.Comm.RemoteAccess
{
    /// <summary>
    /// Settings that server and client of a remote session share: the name of the reply queue, the
    /// chunk size of chat media files and the protocol version both speak.
    /// </summary>
    public abstract class CommunicationSettings
    {
        /// <summary>
        /// Appended to the channel name to name the queue the replies go to.
        /// </summary>
        public static readonly string ReplyChannelSuffix = "_reply";

        /// <summary>
        /// Bytes of a chat media file sent in one message.
        /// </summary>
        public static readonly int MediaFileChunkSize = 65536;

        public static readonly int ProtocolVersion = 1;
    }
}
