/*
 * Declares the commands a remote-access server answers. Each command takes the raw body of a
 * received message and returns a raw response body. Some do this directly, some through a Task,
 * and some also take a correlation id. Events report progress, chat messages and media files
 * received, XPA requests, client authentication and received message types. The commands cover
 * connection speed, programmer state, chat, server time, authentication, Gobex parameter reads and
 * writes, files and directories, configuration writes, raw byte arrays and monitor values.
 */
using System;
using System.Threading.Tasks;
using Jalvetia.Obvono.Core.ModelsAndServices.Comm.RemoteAccess.Server;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Server
{
    public interface IServerCommands
    {
        event EventHandler<ProgressEventArgs> Progress;
        event EventHandler<string> ChatMessageReceived;
        event EventHandler<FileData> ChatMediaFileReceived;
        event EventHandler<ResponseEventArgs> GetOnlineXpa;
        event EventHandler<AuthenticationData> ClientAuthenticated;
        event EventHandler<string> MessageTypeReceived;

        byte[] CheckSendConnectionSpeed(byte[] body);

        byte[] CheckReceiveConnectionSpeed(byte[] body);

        byte[] GetSystemProgrammerState(byte[] body);

        byte[] SetSystemProgrammerState(byte[] body);

        byte[] SendChatMessage(byte[] body);

        /// <summary>
        /// Returns a Task and takes a correlation id, so the response may be produced after other
        /// messages have been handled.
        /// </summary>
        Task<byte[]> SendMediaFile(byte[] body, string correlationId);

        byte[] ServerDelay(byte[] body);

        byte[] GetServerTime(byte[] body);

        byte[] Authenticate(byte[] body);

        byte[] GetOnlineXpaContainer(byte[] body);

        /// <summary>
        /// reads byte array value parameter Gobex and sends response back as answer
        /// </summary>
        /// <param name="body">body of received RabbitMq message</param>
        /// <returns>response message</returns>
        byte[] DoReadGobexValue(byte[] body);

        /// <summary>
        /// writes byte value from body to given Gobex parameter
        /// </summary>
        /// <param name="body">body of received RabbitMq message</param>
        /// <returns>response message</returns>
        byte[] DoWriteGobexValue(byte[] body);

        /// <summary>
        /// Despite the Async suffix, this returns byte[] directly rather than a Task, as does
        /// DoWriteGobexValueAsync below.
        /// </summary>
        byte[] DoReadGobexValueAsync(byte[] body);

        byte[] DoWriteGobexValueAsync(byte[] body);

        /// <summary>
        /// The plain, Async and Bulk string reads all return byte[] directly.
        /// </summary>
        byte[] ReadGobexString(byte[] body);

        byte[] ReadGobexStringAsync(byte[] body);

        byte[] ReadGobexStringsBulk(byte[] body);

        /// <summary>
        /// Takes a correlation id but returns byte[] directly, unlike the bulk write below, which
        /// returns a Task.
        /// </summary>
        byte[] DoReadGobexBulkValuesAsync(byte[] body, string correlationId);

        Task<byte[]> DoWriteGobexBulkValuesAsync(byte[] body, string correlationId);

        Task<byte[]> WriteFileAsync(byte[] body, string correlationId);

        byte[] ReadFileAsync(byte[] body, string correlationId);

        Task<byte[]> DeleteFileAsync(byte[] body);

        Task<byte[]> RemoveDirectory(byte[] body);

        Task<byte[]> IsDirectoryExisting(byte[] body);

        Task<byte[]> IsFileExisting(byte[] body);

        Task<byte[]> MakeDirectory(byte[] body);

        /// <summary>
        /// Both chunked transfers take a correlation id, but only sending returns a Task.
        /// </summary>
        Task<byte[]> SendFileInChunks(byte[] body, string correlationId);

        byte[] ReceiveFileInChunks(byte[] body, string correlationId);

        Task<byte[]> DoWriteMioConfigAsync(byte[] body);

        Task<byte[]> DoWriteSeatConfigValueAsync(byte[] body);

        /// <summary>
        /// Returns byte[] directly although its name ends in Async; the same holds for
        /// ReadByteArrayFromSystemAsync.
        /// </summary>
        byte[] DoResetBatteryStatisticConfigAsync(byte[] body);

        byte[] ReadByteArrayFromSystemAsync(byte[] body);

        byte[] ReadByteArrayFromSystem(byte[] body);

        byte[] ReadByteArrayFromSystemBulk(byte[] body);

        Task<byte[]> WriteByteArrayToSystem(byte[] body);

        Task<byte[]> GetMonitorValues(byte[] body);

        Task<byte[]> GetMonitorValue(byte[] body);
    }
}
