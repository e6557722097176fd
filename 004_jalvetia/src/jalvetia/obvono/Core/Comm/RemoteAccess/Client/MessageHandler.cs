using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Jalvetia.Obvono.Core.Comm.RemoteAccess.Server;
using Jalvetia.Obvono.Core.ModelsAndServices.Comm.RemoteAccess;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Obvono.Core.Utilities.Security;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using System.Linq;
using ProtoBuf;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Client {
  /// <summary>
  /// Sends encrypted requests over the broker, matches replies by correlation id, and dispatches
  /// unsolicited chat, media, command and error messages.
  /// </summary>
  public class MessageHandler {
    private ClientSettings _clientSettings;

    private IConnection _connection;

    private IModel _channel;

    private string _sendChannelName;

    private string _replyChannelName;

    private readonly List<Message> _messageList;

    private Encryption _encryption;

    private bool _disconnectedByServer;

    private bool _disconnectedByUser;

    /// <summary>
    /// 1 after a user-requested close, 0 otherwise; accessed through Interlocked because broker
    /// callbacks read it on other threads.
    /// </summary>
    private int _disconnectRequested;

    // Buffer for storing received file transfer data
    private readonly Dictionary<string, byte[]> _fileTransferBuffer = new Dictionary<string, byte[]>();

    /// <summary>
    /// Milliseconds between keep-alive pings; the server takes a client silent for 10 s as lost.
    /// </summary>
    private const int KeepAlivePeriod = 4000;

    private Timer _keepAliveTimer;

    private ConnectionQuality? _quality;

    public MessageHandler(ClientSettings clientSettings) {
      _clientSettings = clientSettings;
      _messageList = new List<Message>();

      PingMessage = MessageTypes.PingTs;
    }

    #region Events

    public event EventHandler<string> CommunicationFatalError;

    public event EventHandler<string> ChatMessageReceived;

    public event EventHandler<FileData> MediaFileReceived;

    public event EventHandler<string> Command;

    /// <summary>
    /// Raised when a keep-alive ping grades the link other than the last one did.
    /// </summary>
    public event EventHandler<ConnectionQualityEventArgs> ConnectionQualityChanged;

    #endregion

    #region Properties

    public string PingMessage { get; set; }

    /// <summary>
    /// Check if message channel is open
    /// </summary>
    public bool IsOpen => _channel != null && _channel.IsOpen;

    /// <summary>
    /// The changes this client made on the remote system, oldest first.
    /// </summary>
    public List<IRemoteChangeLog> ChangeLog { get; } = new List<IRemoteChangeLog>();

    #endregion

    #region Public Methods

    /// <summary>
    /// Open communication queue with ObvonoCommService. Should be called just once per session, because
    /// queues are thread safe and only one queue per Client instance should be enough to handle
    /// all the requests.
    /// </summary>
    /// <param name="uri">Client connection uri</param>
    /// <param name="channelName">Channel/Queue to subscribe</param>
    /// <param name="sharedSecret">Shared secret acquired from the device</param>
    public void OpenChannel(Uri uri, string channelName, string sharedSecret) {
      _disconnectedByServer = false;
      _disconnectedByUser = false;
      Interlocked.Exchange(ref _disconnectRequested, 0);

      _encryption = new Encryption(sharedSecret, channelName);

      ConnectionFactory connectionFactory = new ConnectionFactory {
        Uri = uri
      };

      _connection = connectionFactory.CreateConnection();

      _channel = _connection.CreateModel();

      _sendChannelName = channelName;
      // The reply queue name is the send channel name plus the reply suffix; the broker returns
      // the name it declared.
      _replyChannelName = _channel.QueueDeclare($"{channelName}{CommunicationSettings.ReplyChannelSuffix}")
        .QueueName;

      _channel.BasicQos(0, ClientSettings.ClientQueueSize, false);

      EventingBasicConsumer receiveConsumer = new EventingBasicConsumer(_channel);
      // Auto-ack means replies are removed from the queue as soon as they are delivered, even when
      // no request waits for them.
      _channel.BasicConsume(_replyChannelName, autoAck: true, consumer: receiveConsumer);
      receiveConsumer.Received += MessageReceived;

      // detect connection shutdown
      _connection.ConnectionShutdown += (sender, args) => {
        // Shutdowns requested by the user, announced by the server, or started by this application
        // raise no error.
        if (Interlocked.CompareExchange(ref _disconnectRequested, 0, 0) == 1 || _disconnectedByServer ||
            args.Initiator == ShutdownInitiator.Application) {
          return;
        }

        CommunicationFatalError?.Invoke(this, "Msg_Connection_ClosedByServer");
        CloseChannel();
      };
      _channel.ModelShutdown += (sender, args) => {
        if (Interlocked.CompareExchange(ref _disconnectRequested, 0, 0) == 1 || _disconnectedByServer ||
            args.Initiator == ShutdownInitiator.Application) {
          return;
        }

        CommunicationFatalError?.Invoke(this, "Msg_Connection_ClosedByServer");
        CloseChannel();
      };
    }

    /// <summary>
    /// Close communication channel with ObvonoCommService
    /// COM Disposal unmanaged
    /// </summary>
    public void CloseChannel() {
      _keepAliveTimer?.Dispose();
      _keepAliveTimer = null;
      _disconnectedByUser = true;
      Interlocked.Exchange(ref _disconnectRequested, 1);

      if (_channel != null && _channel.IsOpen) {
        _channel.Close();
      }
      if (_connection != null && _connection.IsOpen) {
        _connection.Close();
      }
    }

    /// <summary>
    /// Send message and wait for the response from the server
    /// </summary>
    /// <param name="messageBytes">Message to send</param>
    /// <param name="caller">Command executed on the server</param>
    /// <param name="progress">Delegate to subscribe progress event of the executed command on the server</param>
    /// <param name="timeout">Timeout for the waiting thread</param>
    /// <returns>True in case of successful message exchange, otherwise false</returns>
    public bool SendMessage(byte[] messageBytes, EventHandler<int> progress = null, [CallerMemberName]string caller = null, int timeout = 60000) {
      return SendMessage(messageBytes, out _, progress, caller, timeout);
    }

    /// <summary>
    /// Send message and wait for the response from the server
    /// </summary>
    /// <param name="messageBytes">Message to send</param>
    /// <param name="responseBytes">Response gathered from the message</param>
    /// <param name="caller">Command executed on the server</param>
    /// <param name="progress">Delegate to subscribe progress event of the executed command on the server</param>
    /// <param name="timeout">Timeout for the waiting thread</param>
    /// <returns>True in case of successful message exchange, otherwise false</returns>
    public bool SendMessage(byte[] messageBytes, out byte[] responseBytes,
      EventHandler<int> progress = null, [CallerMemberName]string caller = null, int timeout = 60000) {
      return SendMessage(messageBytes, out responseBytes, out _, progress, caller, timeout);
    }

    /// <summary>
    /// Send message and wait for the response from the server
    /// </summary>
    /// <param name="messageBytes">Message to send</param>
    /// <param name="responseBytes">Response gathered from the message</param>
    /// <param name="basicProperties">Response basic properties</param>
    /// <param name="caller">Command executed on the server</param>
    /// <param name="progress">Delegate to subscribe progress event of the executed command on the server</param>
    /// <param name="timeout">Timeout for the waiting thread</param>
    /// <returns>True in case of successful message exchange, otherwise false</returns>
    public bool SendMessage(byte[] messageBytes, out byte[] responseBytes, out IBasicProperties basicProperties, EventHandler<int> progress = null, [CallerMemberName]string caller = null, int timeout = 0) {
      // the channel must to be open
      if (_channel.IsClosed) {
        responseBytes = Array.Empty<byte>();
        basicProperties = null;
        ObvonoLogger.Log.Warn($"Connection closed by user - {_disconnectedByUser}");
        if (!_disconnectedByUser) {
          CommunicationFatalError?.Invoke(this, "Msg_Connection_Lost");
        }
        return false;
      }

      if (SendMessageAndReceiveResponse(messageBytes, out responseBytes, out basicProperties, out string corrId, progress, caller, timeout)) {
        return true;
      }

      ObvonoLogger.Log.Trace($"WaitOnResponse for {caller} ({corrId}) timeout!");

      // if the problem is in communication, not in the slow response of remote execution, PINGs will be dropped too
      bool pingOk = false;
      bool pinged = false;
      if (!caller.Equals(MessageTypes.Ping) && !caller.Equals(MessageTypes.PingTs)) {
        pinged = true;
        for (int i = 1; !pingOk && i <= 5; i++) {
          ObvonoLogger.Log.Trace($"Check if connection is broken: {i}");
          pingOk = SendMessageAndReceiveResponse(Encoding.UTF8.GetBytes(PingMessage), out _, out _, out _, null, PingMessage, 5000);
        }
      }
      // The lost-connection error is raised once, after all verification pings failed or when the
      // ping call itself timed out.
      if (!pingOk && !_disconnectedByServer && (pinged || caller.Equals(PingMessage))) { // final verification
        ObvonoLogger.Log.Trace($"Connection closed by user - {_disconnectedByUser}");
        if (!_disconnectedByUser) {
          CommunicationFatalError?.Invoke(this, "Msg_Connection_Lost");
        }
      }
      responseBytes = Array.Empty<byte>();
      // A timed-out request returns false with an empty response, even when the link is alive.
      return false;
    }

    /// <summary>
    /// Publishes an empty, unencrypted message whose type is the caller name; returns false only if
    /// the channel is already closed.
    /// </summary>
    public bool SendDisconnect([CallerMemberName] string caller = null) {
      _disconnectedByUser = true;
      Interlocked.Exchange(ref _disconnectRequested, 1);

      string corrId = Guid.NewGuid().ToString();
      if (_channel != null) {
        IBasicProperties props = _channel.CreateBasicProperties();
        props.CorrelationId = corrId;
        props.Type = caller;

        lock (_channel) {
          if (_channel.IsClosed) {
            return false;
          }
          _channel.BasicPublish(string.Empty, _sendChannelName, props, Array.Empty<byte>());
        }
      }
      return true;
    }

    /// <summary>
    /// Opens the channel and introduces the client (Connect with its protocol version and
    /// language); on success the server's settings come back and the keep-alive pings start.
    /// </summary>
    public ConnectError Connect(Uri uri, string channelName, string sharedSecret, RemoteSettings settings, out RemoteSettings serverSettings) {
      serverSettings = null;
      try {
        OpenChannel(uri, channelName, sharedSecret);
      }
      catch (Exception ex) {
        ObvonoLogger.Log.Error(ex);
        return ConnectError.ConnectFailed;
      }
      string fatalError = null;
      EventHandler<string> onFatalError = (sender, key) => fatalError = key;
      CommunicationFatalError += onFatalError;
      bool answered = SendMessage(ProtoHelper.ToByteArray(settings), out byte[] reply, null, "Connect", _clientSettings.ResponseTimeout);
      CommunicationFatalError -= onFatalError;
      ConnectError error = fatalError == "Msg_WrongChannelOrKey" ? ConnectError.WrongChannelOrKey
        : !answered || reply.Length == 0 ? ConnectError.ConnectFailed
        : (serverSettings = ProtoHelper.ToProtoBuffer<RemoteSettings>(reply)).ProtocolVersion != settings.ProtocolVersion ? ConnectError.ProtocolError
        : ConnectError.Ok;
      if (error == ConnectError.Ok) {
        _quality = null;
        _keepAliveTimer = new Timer(state => KeepAlive(), null, KeepAlivePeriod, Timeout.Infinite);
      }
      // The wrong-key message closes the channel itself; a second close at the same time throws.
      else if (error != ConnectError.WrongChannelOrKey) {
        CloseChannel();
      }
      return error;
    }

    /// <summary>
    /// Sends a chat media file in chunks of the media chunk size, each answered by the server.
    /// </summary>
    public bool SendMediaFile(string fileName, byte[] fileData, EventHandler<int> progress = null) {
      for (int offset = 0; offset == 0 || offset < fileData.Length; offset += CommunicationSettings.MediaFileChunkSize) {
        var chunk = new FileData { fileName = fileName, data = fileData.Skip(offset).Take(CommunicationSettings.MediaFileChunkSize).ToArray(), offset = offset, totalSize = fileData.Length };
        if (!SendMessage(ProtoHelper.ToByteArray(chunk), out _, null, MessageTypes.ChatMediaFile, _clientSettings.FileResponseTimeout)) {
          return false;
        }
        progress?.Invoke(this, (int)(100L * (offset + chunk.data.Length) / Math.Max(fileData.Length, 1)));
      }
      return true;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Pings the server (PingTs), which keeps the server's heart-beat watch content, and grades
    /// the round trip by the ping limits of the client settings. A ping without answer has told
    /// the lost connection (CommunicationFatalError) and ends the pinging.
    /// </summary>
    private void KeepAlive() {
      var quality = new ConnectionQualityEventArgs { Quality = ConnectionQuality.Bad, Ping = _clientSettings.PingResponseTimeout };
      bool answered = SendMessage(Encoding.UTF8.GetBytes(PingMessage), out byte[] reply, null, PingMessage, _clientSettings.PingResponseTimeout);
      if (answered) {
        string[] pong = Encoding.UTF8.GetString(reply).Split(',');
        if (pong.Length == 3 && long.TryParse(pong[1], out long sent) && long.TryParse(pong[2], out long server)) {
          quality.Ping = (int)(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - sent);
          quality.PingServer = (int)(server - sent);
          quality.Quality = quality.Ping <= ClientSettings.PingOk ? ConnectionQuality.Good
            : quality.Ping <= ClientSettings.PingSlow ? ConnectionQuality.Slow
            : quality.Ping <= ClientSettings.PingVerySlow ? ConnectionQuality.VerySlow
            : ConnectionQuality.Bad;
        }
      }
      if (quality.Quality != _quality) {
        _quality = quality.Quality;
        ConnectionQualityChanged?.Invoke(this, quality);
      }
      if (answered) {
        _keepAliveTimer?.Change(KeepAlivePeriod, Timeout.Infinite);
      }
    }

    private bool SendMessageAndReceiveResponse(byte[] messageBytes,
      out byte[] responseBytes, out IBasicProperties basicProperties, out string corrId, EventHandler<int> progress, string caller, int timeout = 0) {
      IBasicProperties props = _channel.CreateBasicProperties();
      corrId = Guid.NewGuid().ToString();
      props.ReplyTo = _replyChannelName;
      props.CorrelationId = corrId;
      props.Type = caller;
      if (caller == MessageTypes.PingTs) {
        // The server answers "Pong,<this timestamp>,<its own time>".
        props.Headers = new Dictionary<string, object> { { "timestamp_in_ms", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() } };
      }

      // wait object for response
      Message message = new Message {
        CorrelationId = corrId,
        WaitHandle = new ExtendedEventWaitHandle(false, EventResetMode.ManualReset), // cross thread access - we leave the state to be manually controlled
        ProgressHandler = progress
      };
      // make sure the state is not reset to short-timeout thread the last message was timeouted
      message.WaitHandle.Reset();
      lock (_messageList) {
        _messageList.Add(message);
      }

      // better synchronous, most cryptography libraries is not threadsafe
      lock (_channel) {
        try {
          _channel.BasicPublish(string.Empty, _sendChannelName, props, _encryption.EncryptBytes(messageBytes));
        }
        catch (Exception ex) {
          ObvonoLogger.Log.Error(ex);
          responseBytes = Array.Empty<byte>();
          basicProperties = null;
          return false;
        }
      }
      var waitTimeout = (timeout > 0) ? timeout : _clientSettings.ResponseTimeout;
      bool responseReceived = message.WaitHandle.WaitOne(waitTimeout);
      // wait on response or 1 minute time out before server gets response time out
      lock (_messageList) {
        // The entry is removed whether or not a reply came, so late replies fall through to the
        // unknown-message path.
        _messageList.Remove(message);
      }

      if (responseReceived) {
        responseBytes = message.ResponseData;
        basicProperties = message.BasicProperties;
      }
      else {
        responseBytes = Array.Empty<byte>();
        basicProperties = null;
      }

      return responseReceived;
    }

    /// <summary>
    /// Process received message
    /// </summary>
    private void MessageReceived(object sender, BasicDeliverEventArgs deliverEventArgs) {
      // Deliveries arriving after close are dropped.
      if (_channel.IsClosed) {
        return;
      }

      var message = GetMessage(deliverEventArgs.BasicProperties.CorrelationId);

      if (message != null) {
        // Progress notification
        if (deliverEventArgs.BasicProperties.Type != null && deliverEventArgs.BasicProperties.Type.Equals(MessageTypes.Progress)) {
          // A progress body decrypts to a 4-byte int; it calls the handler and grants the waiter
          // another full timeout.
          var progress = BitConverter.ToInt32(_encryption.DecryptBytes(deliverEventArgs.Body.ToArray()), 0);
          message.ProgressHandler?.Invoke(this, progress);
          message.WaitHandle.ExtendWaitPeriod();
          return;
        }

        // These meta file notices are only logged and do not complete the wait.
        if (deliverEventArgs.BasicProperties.Type != null && deliverEventArgs.BasicProperties.Type.Equals(MessageTypes.LoadMetaFiles)) {
          ObvonoLogger.Log.Debug($"MessageTypes: {deliverEventArgs.BasicProperties.Type}");

          return;
        }

        if (deliverEventArgs.BasicProperties.Type != null && deliverEventArgs.BasicProperties.Type.Equals(MessageTypes.MetaFilesLoaded)) {
          ObvonoLogger.Log.Debug($"MessageTypes: {deliverEventArgs.BasicProperties.Type}");

          return;
        }

        // Normal message
        message.ResponseData = _encryption.DecryptBytes(deliverEventArgs.Body.ToArray());
        message.BasicProperties = deliverEventArgs.BasicProperties;
        message.WaitHandle.Set();
      }
      // Any other message type
      else {
        if (deliverEventArgs.BasicProperties.Type != null) {
          // Chat messages
          if (deliverEventArgs.BasicProperties.Type.Equals(MessageTypes.Chat)) {
            if (ChatMessageReceived != null) {
              // Chat events run on the thread pool so handlers do not block the consumer thread.
              Task.Run(() => {
                ChatMessageReceived(this, Encoding.UTF8.GetString(_encryption.DecryptBytes(deliverEventArgs.Body.ToArray())));
              });
            }
          }
          else if (deliverEventArgs.BasicProperties.Type.Equals(MessageTypes.ChatMediaFile)) {
            MediaFileChunkReceived(_encryption.DecryptBytes(deliverEventArgs.Body.ToArray()));
          }
          // Automatically triggered commands from the server
          else if (deliverEventArgs.BasicProperties.Type.Equals(MessageTypes.CommandTrigger)) {
            // Command triggers are read as plain UTF-8 with no decryption, unlike the other
            // message types.
            CommandTrigger(Encoding.UTF8.GetString(deliverEventArgs.Body.ToArray()));
          }
          // Fatal errors
          else if (deliverEventArgs.BasicProperties.Type.Equals(MessageTypes.Error)) {
            ObvonoLogger.Log.Error($"Error message received: {Encoding.UTF8.GetString(deliverEventArgs.Body.ToArray())}");
            string errMessage = Encoding.UTF8.GetString(deliverEventArgs.Body.ToArray());
            // The body is "code;details"; an unparsable code leaves the enum at its default value.
            Enum.TryParse(errMessage.Split(';')[0], out RemoteServerError errorCode);
            ObvonoLogger.Log.Error($"Error code: {errorCode}");

            if (errorCode == RemoteServerError.wrongKey) {
              CommunicationFatalError?.Invoke(this, "Msg_WrongChannelOrKey");
              // Wakes every waiting request with an empty response so none waits out its timeout
              // after a wrong key.
              lock (_messageList) {
                foreach (Message msg in _messageList) {
                  msg.ResponseData = Array.Empty<byte>();
                  msg.WaitHandle.Set();
                }
              }
              CloseChannel();
            }
            // not so fatal
            else if (errorCode == RemoteServerError.serverDisconnecting) {
              // Marks the close as server-initiated so the shutdown handlers raise no second
              // error.
              _disconnectedByServer = true;
              if (!_disconnectedByUser && Interlocked.CompareExchange(ref _disconnectRequested, 0, 0) == 0) {
                CommunicationFatalError?.Invoke(this, "Msg_Connection_ClosedByServer");
              }
            }

          }
          else {
            ObvonoLogger.Log.Warn($"Unknown command received: {deliverEventArgs.BasicProperties.Type} and corelation ID: {deliverEventArgs.BasicProperties.CorrelationId}");
          }
        }
        else {
          ObvonoLogger.Log.Warn($"Timeouted response recevied: {deliverEventArgs.BasicProperties.CorrelationId}");
        }
      }
    }

    /// <summary>
    /// Process receiving media file from chat channel
    /// </summary>
    private void MediaFileChunkReceived(byte[] dataBytes)
    {
      FileData fileData = ProtoHelper.ToProtoBuffer<FileData>(dataBytes);
      string fileName = fileData?.fileName;

      if (fileName == null || fileData.data == null) {
        ObvonoLogger.Log.Warn("Invalid media file chunk received");
        return;
      }

      // Offset zero starts or restarts a file; later chunks must start exactly where the buffer
      // ends, e.g. after 4096 bytes the next offset must be 4096.
      if (fileData.offset == 0) {
        using (MemoryStream stream = new MemoryStream(fileData.data)) {
          _fileTransferBuffer[fileName] = stream.ToArray();
        }
      } else {
        if (!_fileTransferBuffer.TryGetValue(fileName, out byte[] receivedData) ||
            (long)receivedData.Length != (long)fileData.offset) {
          ObvonoLogger.Log.Warn($"Unexpected media file chunk received for {fileName}");
          // An out-of-order chunk discards the partial file, and its later chunks are then
          // discarded as well.
          _fileTransferBuffer.Remove(fileName);
          return;
        }
        using (MemoryStream stream = new MemoryStream(fileData.data, 0, fileData.data.Length)) {
          _fileTransferBuffer[fileName] = receivedData.Concat(stream.ToArray()).ToArray();
        }
      }

      // The file completes once the buffered length reaches totalSize, and its buffer entry is
      // removed before the event is raised.
      if (_fileTransferBuffer[fileName].Length >= fileData.totalSize) {
        byte[] fileBytes = _fileTransferBuffer[fileName];
        _fileTransferBuffer.Remove(fileName);
        Task.Run(() => {
          MediaFileReceived?.Invoke(this, new FileData { fileName = fileName, data = fileBytes });
        });
      }
    }

    /// <summary>
    /// Process trigger command and trigger an event if needed
    /// </summary>
    /// <param name="trigger"></param>
    private void CommandTrigger(string trigger)
    {
      Task.Run(() => {
        if (trigger.Equals(CommandTypes.AuthLost)) {
          ObvonoLogger.Log.Debug("Interactive assist app lost authentication");
        }
        else if (trigger.Equals(CommandTypes.Authenticated)) {
          ObvonoLogger.Log.Debug("Interactive assist is authenticated");
        }
        OnCommand(trigger);
      });
    }

    /// <summary>
    /// Search message in the pool by its correlation ID
    /// </summary>
    /// <param name="correlationId">Correlation Id of the message</param>
    /// <returns>Instance of the waiting message, otherwise null</returns>
    private Message GetMessage(string correlationId) {
      lock (_messageList) {
        foreach (Message msg in _messageList) {
          if (msg.CorrelationId.Equals(correlationId)) {
            return msg;
          }
        }
      }
      return null;
    }

    protected virtual void OnCommand(string e) {
      Command?.Invoke(this, e);
    }

    #endregion
  }
}
