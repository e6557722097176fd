/*
 * Runs a command server on a RabbitMQ queue. OpenChannel connects to the broker, declares the
 * request queue and consumes it with manual acks, while a timer pings the broker host. Each
 * delivery is decrypted on a pool thread, and its Type header names a method to run, on the
 * IServerCommands handler once Connect has stored client settings or else on this class; the
 * encrypted result goes to the ReplyTo queue before the ack. Pushes such as chat, media chunks,
 * progress and errors go to the reply channel. A watchdog restarted after each processed message
 * raises ConnectionToClientLost when the client goes silent.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.ModelsAndServices.Comm.RemoteAccess;
using Jalvetia.Obvono.Core.ModelsAndServices.Comm.RemoteAccess.Server;
using Jalvetia.Obvono.Core.Utilities;
using Jalvetia.Obvono.Core.Utilities.Caching;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Obvono.Core.Utilities.Security;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using CallerMemberNameAttribute = System.Runtime.CompilerServices.CallerMemberNameAttribute;
using Dns = Jalvetia.Obvono.Core.Utilities.Dns;
using EventHandler = System.EventHandler;
using ReadOnlyMemory = System.ReadOnlyMemory<byte>;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Server
{
    /// <summary>
    /// Non-blocking commands from NonBlockingCommands run in parallel and the rest are serialized
    /// by _processLock. _processOutLock serializes every publish and ack on the one shared channel,
    /// because deliveries are handled on concurrent pool threads.
    /// </summary>
    public class RemoteServer : IRemoteServer
    {
        /// <summary>
        /// Ping timer period in ms. The first ping fires 4500 ms after OpenChannel, then one
        /// follows every 10 s.
        /// </summary>
        private const int PingPeriod = 10000;
        /// <summary>
        /// Time in ms that Ping.Send waits for each ping before it reports a timeout status.
        /// </summary>
        private const int PingTimeout = 5000;
        /// <summary>
        /// With a limit of 1, the first elapsed watchdog period already raises
        /// ConnectionToClientLost.
        /// </summary>
        private const int MaxMissedHeartBeatCount = 1;
        /// <summary>
        /// Silence allowed between client messages before the watchdog fires. The constructor sets
        /// it to 10 s.
        /// </summary>
        private readonly TimeSpan _heartBeatTimeout;
        private readonly IObvonoCaching _caching;
        private bool _useHeartBeat = true;

        /// <summary>
        /// Reset to 0 whenever the watchdog is stopped, so it only counts misses of the currently
        /// armed timer.
        /// </summary>
        private int _missedHeartBeatCount;
        private Timer _pingTimer;
        /// <summary>
        /// Handed to the watchdog timer as its state. StopHeartBeatTimer cancels it, so a callback
        /// from a timer that was already stopped does not raise the lost-connection event.
        /// </summary>
        private CancellationTokenSource _cancellationToken;
        /// <summary>
        /// Guards the watchdog fields between the timer callback and the message threads. A Mutex
        /// can be re-entered by the thread that owns it, which lets OnHeartBeatTimerElapsed call
        /// StopHeartBeatTimer while holding it.
        /// </summary>
        private readonly Mutex _heartBeatTimerMutex;
        private Timer _heartBeatTimer;

        private IConnection _connection;
        private IModel _channel;
        /// <summary>
        /// Queue for unsolicited pushes: the request queue name plus
        /// CommunicationSettings.ReplyChannelSuffix.
        /// </summary>
        private string _replyChannelName;
        /// <summary>
        /// Built from the shared secret and the channel name in OpenChannel. Every payload passes
        /// through it except error and command-trigger pushes.
        /// </summary>
        private Encryption _encryption;
        /// <summary>
        /// Last progress value that was actually published. SendProgress uses it to throttle
        /// updates.
        /// </summary>
        private int _lastProgress;
        /// <summary>
        /// Held while a blocking command runs and while CloseChannel shuts down, so closing waits
        /// for the running command to finish.
        /// </summary>
        private readonly object _processLock;
        /// <summary>
        /// Serializes CreateBasicProperties, BasicPublish and BasicAck on _channel across threads.
        /// </summary>
        private readonly object _processOutLock;

        public event EventHandler<Exception> ErrorOccured;

        public RemoteServer()
        {
            _heartBeatTimeout = TimeSpan.FromSeconds(10);
            _heartBeatTimerMutex = new Mutex();
            _processLock = new object();
            _processOutLock = new object();
        }

        /// <summary>
        /// Caching is optional. Without it, ClearFileCache does nothing but still returns an empty
        /// reply.
        /// </summary>
        public RemoteServer(IObvonoCaching caching) : this()
        {
            _caching = caching;
        }

        public RemoteSettings ClientSettings { get; set; }
        public ServerSettings ServerSettings { get; set; }

        public event Action<ServerStatus> Status;
        public event Action<string> RemoteServerErrorEvent;
        public event EventHandler<string> OnChatMessageSent;
        public event EventHandler<FileData> OnChatMediaFileSent;
        public event EventHandler<string> MessageTypeReceived;
        public event EventHandler<string> AnalyzeChanel;
        public IServerCommands RemoteCommandHandler { get; set; }
        public event EventHandler ConnectionToClientLost;

        /// <summary>
        /// Stores the settings and the command handler, and forwards the handler's progress and
        /// authentication events. It must run before messages arrive, because dispatch reads
        /// ServerSettings.NonBlockingCommands and RemoteCommandHandler.
        /// </summary>
        public void Init(ServerSettings serverSettings, IGobexHandlerRemote gobexHandler, IServerCommands cmdHandler)
        {
            ServerSettings = serverSettings;
            RemoteCommandHandler = cmdHandler;
            cmdHandler.Progress += (sender, args) =>
            {
                // SendProgress throttles each report and tags it with the command's correlation
                // id.
                SendProgress(args);
            };
            cmdHandler.ClientAuthenticated += (sender, info) =>
            {
                Status?.Invoke(ServerStatus.ClientAuthenticated);
            };
        }

        /// <summary>
        ///  Goes through all DNS servers and returns final URL if found on DNS
        /// If not found - it uses Google's DNS
        /// Setting this as a second DNS preferecnce enables finding a download server even on devices that are configured with DNS servers
        /// that do not have the server alias on their list.
        /// </summary>
        public Uri ResolveDnsAlias(string url)
        {
            var uri = new Uri(url);
            string host;

            try
            {
                // Try using configured DNS servers
                host = Dns.GetAlias(uri);
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);

                // the server list does not have address - could not find with configured DNS - try google DNS
                IPAddress dns1, dns2;
                IPAddress.TryParse("8.8.8.8", out dns1);
                IPAddress.TryParse("8.8.4.4", out dns2);
                // If this fallback lookup also fails, its exception propagates out of this method
                // to the caller.
                host = ResolveDnsAlias(url, dns1, dns2);
            }

            // The host is swapped by string replacement in the absolute URI, keeping the scheme,
            // port and path. Every occurrence of the host text is replaced, not just the authority
            // part.
            return new Uri(uri.AbsoluteUri.Replace(uri.Host, host));
        }

        /// <summary>
        /// Queries only the two given servers. Any lookup failure is logged and then rethrown.
        /// </summary>
        public string ResolveDnsAlias(string url, IPAddress dns1, IPAddress dns2)
        {
            try
            {
                return Dns.GetAlias(new Uri(url), new[] { dns1, dns2 });
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                throw;
            }
        }

        public void OpenChannel(Uri rabbitMqServerUri, string channelName, string sharedSecret, Enum language)
        {
            try
            {
                // The resolved URI is what the connection and the ping use. The certificate check
                // below gets the unresolved one.
                Uri tempUri = ResolveDnsAlias(rabbitMqServerUri.AbsoluteUri);

                #region Certificate Check

                // A failed check throws, and the catch below turns that into an ErrorOccured event
                // instead of opening the channel.
                if (!CertificateTools.CheckMessageBrokerCertificate(ServerSettings.UpdateServerUrl, rabbitMqServerUri))
                {
                    ObvonoLogger.Log.Error("Certificate Error!");
                    throw new Exception("Certificate Error!");
                }

                #endregion

                // Both ends must derive the key from the same secret and channel name.
                // ProcessMessage drops messages that fail to decrypt.
                _encryption = new Encryption(sharedSecret, channelName);
                // Recovery is off, so a broken connection stays broken until OpenChannel runs
                // again.
                var factory = new ConnectionFactory
                    { Uri = tempUri, AutomaticRecoveryEnabled = false, TopologyRecoveryEnabled = false };

                ObvonoLogger.Log.Debug("*********RabitMQ connection factory**************");
                ObvonoLogger.Log.Debug("* Host Name: " + factory.HostName);
                ObvonoLogger.Log.Debug("* Port: " + factory.Port);
                ObvonoLogger.Log.Debug("* Endpoint: " + factory.Endpoint);
                ObvonoLogger.Log.Debug("* Password: " + (string.IsNullOrEmpty(factory.Password) ? string.Empty : "****"));
                ObvonoLogger.Log.Debug("* User Name: " + factory.UserName);
                ObvonoLogger.Log.Debug("* Protocol: " + factory.AmqpUriSslProtocols);
                ObvonoLogger.Log.Debug("* Ssl: " + factory.Ssl);
                ObvonoLogger.Log.Debug("* Automatic Recovery: " + factory.AutomaticRecoveryEnabled);
                ObvonoLogger.Log.Debug("* Topology Recovery: " + factory.TopologyRecoveryEnabled);
                ObvonoLogger.Log.Debug("* Channel Max: " + factory.RequestedChannelMax);
                ObvonoLogger.Log.Debug("************************************************");

                // The previous ping timer is disposed first, so repeated OpenChannel calls leave
                // only one timer running.
                _pingTimer?.Dispose();
                _pingTimer = null;

                // The resolved URI is the timer state, so SendPing pings the broker host.
                _pingTimer = new Timer(SendPing, tempUri, 4500, PingPeriod);

                _replyChannelName = channelName + CommunicationSettings.ReplyChannelSuffix;
                _connection = factory.CreateConnection();
                _channel = _connection.CreateModel();
                // Exclusive ties the queue to this connection, and autoDelete removes it once its
                // consumer goes away.
                _channel.QueueDeclare(queue: channelName, durable: true, exclusive: true, autoDelete: true, arguments: null);
                // Prefetch limit: the broker hands out at most ServerQueueSize (10) unacknowledged
                // deliveries, which caps how many ProcessMessage tasks run at once.
                _channel.BasicQos(0, ServerSettings.ServerQueueSize, false);

                var consumer = new EventingBasicConsumer(_channel);

                // With autoAck false, each delivery is acked in ProcessMessage's finally block
                // after the reply is published.
                _channel.BasicConsume(queue: channelName, autoAck: false, consumer: consumer);
                consumer.Received += MessageReceived;

                if (_channel.IsOpen)
                {
                    Status?.Invoke(ServerStatus.ChannelOpen);
                }
            }
            catch (Exception e)
            {
                // Any failure here, including DNS and certificate errors, is only logged and
                // raised through ErrorOccured. The caller gets no exception.
                ObvonoLogger.Log.Error(e);
                OnErrorOccured(e);
            }
        }

        private void SendPing(object uriObj)
        {
            // A state that is not a Uri yields null, and the ping is skipped.
            string host = (uriObj as Uri)?.Host;

            using (var pingsender = new Ping())
            {
                try
                {
                    if (host != null)
                    {
                        PingReply reply = pingsender.Send(host, PingTimeout);
                        // Non-success statuses such as a timeout go to RemoteServerErrorEvent but
                        // do not stop the timer.
                        if (reply != null && reply.Status != IPStatus.Success)
                        {
                            OnRemoteServerError(reply.Status);
                        }

                        if (reply != null)
                            ObvonoLogger.Log.Trace($"Ping to: https://{host} " +
                                                 $"with round time: {reply.RoundtripTime} ms");
                    }
                }
                catch (Exception e)
                {
                    // Any exception, for example where ICMP is not available, disposes the timer,
                    // so pinging stops for this channel.
                    ObvonoLogger.Log.Error(e, "Ping is not working on this platform.");
                    _pingTimer?.Dispose();
                    _pingTimer = null;
                }
            }
        }

        public void CloseChannel()
        {
            _pingTimer?.Dispose();
            _pingTimer = null;

            // Taking _processLock waits for any blocking command in ProcessMessage to finish
            // before the connection closes.
            lock (_processLock)
            {
                if (_connection != null && _connection.IsOpen)
                {
                    // Closing the connection also closes its channels, so the channel branch below
                    // may find the channel already closed.
                    _connection.Close(TimeSpan.FromMilliseconds(2000));
                    if (!_connection.IsOpen)
                    {
                        Status?.Invoke(ServerStatus.ConnectionClosed);
                    }
                }

                if (_channel != null && _channel.IsOpen)
                {
                    _channel.Close();
                    if (_channel.IsClosed)
                    {
                        Status?.Invoke(ServerStatus.ChannelClosed);
                    }
                }

                StopHeartBeatTimer();
            }
        }

        public void SendChatMessage(string message)
        {
            // The Type header becomes "SendChatMessage" through the caller-name default.
            SendMessage(Encoding.UTF8.GetBytes(message), nameof(SendChatMessage));
            OnChatMessageSent?.Invoke(this, message);
        }

        /// <summary>
        /// Splits the file into MediaFileChunkSize pieces, each sent as a serialized FileData
        /// carrying its offset and the total size. For example, 2500 bytes with 1000-byte chunks
        /// sends offsets 0, 1000 and 2000 with lengths 1000, 1000 and 500, and reports progress 40,
        /// 80 and 100.
        /// </summary>
        public void SendMediaFile(string fileName, byte[] fileData, EventHandler<int> progress)
        {
            var offset = 0;
            var bytesTotal = fileData.Length;
            var buffer = new byte[CommunicationSettings.MediaFileChunkSize];

            while (bytesTotal > 0)
            {
                // Only a final short piece gets a smaller buffer. A remainder exactly equal to the
                // chunk size uses the full buffer and ends the loop through the else branch.
                if (bytesTotal - buffer.Length < 0)
                {
                    buffer = new byte[bytesTotal];
                    bytesTotal = 0;
                }
                else
                {
                    bytesTotal -= buffer.Length;
                }

                Array.Copy(fileData, offset, buffer, 0, buffer.Length);

                var file = new FileData { fileName = fileName, data = buffer, offset = offset, totalSize = fileData.Length };

                SendMessage(ProtoHelper.ToByteArray(file), nameof(SendMediaFile));
                offset += buffer.Length;

                // Reports the percent of bytes sent so far. An empty file skips the loop and only
                // reports 100 below.
                progress?.Invoke(this, (int)((100.0 / fileData.Length) * offset));
            }

            // The local event gets the whole file at once, not the chunks.
            OnChatMediaFileSent?.Invoke(this, new FileData { fileName = fileName, data = fileData });

            progress?.Invoke(this, 100);
        }

        public int ProtocolVersion => ClientSettings.ProtocolVersion;

        /// <summary>
        /// ProcessMessage invokes this by name. The body is ignored and an empty reply is sent.
        /// </summary>
        public byte[] ClearFileCache(byte[] body)
        {
            _caching?.ClearCache();
            return new byte[0];
        }

        /// <summary>
        /// Reached through the reflection fallback in ProcessMessage with an already decrypted
        /// body. It replies Pong only when the text equals MessageTypes.Ping, and otherwise sends
        /// an empty reply.
        /// </summary>
        public byte[] Ping(byte[] body)
        {
            byte[] buffer;

            try
            {
                buffer = new byte[0];
                if (Encoding.UTF8.GetString(body).Equals(MessageTypes.Ping))
                {
                    buffer = Encoding.UTF8.GetBytes(MessageTypes.Pong);
                }
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                OnErrorOccured(e);
                throw;
            }

            return buffer;
        }

        /// <summary>
        /// Takes the raw delivery and decrypts the body itself. On a match it replies with
        /// "Pong,&lt;timestamp_in_ms header&gt;,&lt;server UTC milliseconds since 1970&gt;". A
        /// missing header throws, and the exception is logged and rethrown to ProcessMessage.
        /// </summary>
        public byte[] PingTimestamp(BasicDeliverEventArgs args)
        {
            byte[] buffer;

            try
            {
                buffer = new byte[0];

                if (Encoding.UTF8.GetString(_encryption.DecryptBytes(args.Body.ToArray())).Equals(MessageTypes.PingTs))
                {
                    buffer = Encoding.UTF8.GetBytes(MessageTypes.Pong + "," + args.BasicProperties.Headers["timestamp_in_ms"] + "," + 
                                                    (long)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);
                }
                    
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                OnErrorOccured(e);
                throw;
            }

            return buffer;
        }

        /// <summary>
        /// Sent unencrypted with Type MessageTypes.Error and a body of
        /// "&lt;error&gt;;&lt;message&gt;", for example "unknownCommand;RemoteServer: Method 'X'
        /// not found in IServerCommands!". It is then also raised locally through ErrorOccured.
        /// </summary>
        public void SendErrorMessage(RemoteServerError error, string message)
        {
            var completeMessage = error + ";" + message;
            SendMessage(Encoding.UTF8.GetBytes(completeMessage), MessageTypes.Error, false);
            ObvonoLogger.Log.Error("Send error message to client. Error: " + completeMessage);
            OnErrorOccured(new Exception(completeMessage));
        }

        /// <summary>
        /// Sent unencrypted as a CommandTrigger whose body is the command name.
        /// </summary>
        public void SendAuthLostMessage()
        {
            var type = CommandTypes.AuthLost;

            try
            {
                SendMessage(Encoding.UTF8.GetBytes(type), MessageTypes.CommandTrigger, false);
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                OnErrorOccured(new Exception("Error by trying to send authentication loos message to client \n" + e));
            }
        }

        /// <summary>
        /// Follows the same pattern as SendAuthLostMessage, using the Authenticated command name.
        /// </summary>
        public void SendAuthenticatedMessage()
        {
            var type = CommandTypes.Authenticated;

            try
            {
                SendMessage(Encoding.UTF8.GetBytes(type), MessageTypes.CommandTrigger, false);
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                OnErrorOccured(new Exception("Error by trying to send authenticated message to client \n" + e));
            }
        }

        /// <summary>
        /// Handshake: deserializes the client's RemoteSettings, which also enables IServerCommands
        /// dispatch in ProcessMessage. It replies with this server's protocol version, chunk size
        /// and current language.
        /// </summary>
        public byte[] Connect(byte[] body)
        {
            RemoteSettings settings;

            try
            {
                ClientSettings = ProtoHelper.ToProtoBuffer<RemoteSettings>(body);
                settings = new RemoteSettings
                {
                    ProtocolVersion = ServerSettings.ProtocolVersion,
                    FileChunkSize = ServerSettings.FileChunkSize,
                    Language = (int)ProtoApplicationContext.CurrentLanguage
                };

                ObvonoLogger.Log.Debug($"Connect client protocol version: {ClientSettings.ProtocolVersion}" +
                                     $" language: {ProtoApplicationContext.CurrentLanguage}");

                // Arms the watchdog from the handshake onward.
                CheckHeartBeat();

                if (_connection.IsOpen)
                {
                    Status?.Invoke(ServerStatus.ClientConnected);
                }
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                OnErrorOccured(e);
                // Rethrown into ProcessMessage's catch, so the reply buffer there stays unset.
                throw;
            }

            return ProtoHelper.ToByteArray(settings);
        }

        /// <summary>
        /// Clearing ClientSettings stops IServerCommands dispatch until the next Connect. After
        /// that, such commands only reach a public method of this class with the same name, if one
        /// exists, and are otherwise acked without an error reply.
        /// </summary>
        public byte[] DisconnectRemoteClient(byte[] body)
        {
            ObvonoLogger.Log.Debug("Remote server disconnect");
            ClientSettings = null;
            StopHeartBeatTimer();
            // Only the channel state is reported, because the connection stays open for the next
            // client.
            Status?.Invoke(_channel.IsOpen ? ServerStatus.ChannelOpen : ServerStatus.ChannelClosed);
            return new byte[0];
        }

        /// <summary>
        /// Arms a one-shot watchdog. Any running watchdog is stopped first, then a timer fires once
        /// after _heartBeatTimeout unless a new message stops it.
        /// </summary>
        private void CheckHeartBeat()
        {
            // called from process messages and Connect
            // ReSharper disable once InconsistentlySynchronizedField
            if (_useHeartBeat == false)
                return;

            StopHeartBeatTimer();

            // The token is always null after StopHeartBeatTimer, so each armed timer gets a fresh
            // token.
            if (_cancellationToken == null)
                _cancellationToken = new CancellationTokenSource();

            ObvonoLogger.Log.Debug($"Heart beat check started...");
            // An infinite period makes the timer one-shot.
            _heartBeatTimer = new Timer(OnHeartBeatTimerElapsed, _cancellationToken, _heartBeatTimeout,
                Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// Runs on a pool thread when no message stopped the watchdog in time.
        /// </summary>
        private void OnHeartBeatTimerElapsed(object state)
        {
            if (_heartBeatTimerMutex.WaitOne())
            {
                var ct = state as CancellationTokenSource;

                // Null means the watchdog was already stopped, so a late callback only takes and
                // releases the mutex.
                if (_heartBeatTimer != null)
                {
                    ++_missedHeartBeatCount;
                    ObvonoLogger.Log.Error($"Error: HB check from client failed. Client disconnected. Missed HB count: {_missedHeartBeatCount}");

                    // For example, the first expiry raises the count to 1, which reaches the limit
                    // of 1, so the event fires if this timer's token was not cancelled.
                    if (_missedHeartBeatCount >= MaxMissedHeartBeatCount && ct?.IsCancellationRequested == false)
                    {
                        ConnectionToClientLost?.Invoke(this, EventArgs.Empty);
                    }

                    // The watchdog is not re-armed here. Only the next processed message or
                    // Connect starts it again.
                    StopHeartBeatTimer();
                }
                _heartBeatTimerMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Can be called when nothing is armed; apart from logging, the null-conditional calls then
        /// do nothing.
        /// </summary>
        private void StopHeartBeatTimer()
        {
            if (_heartBeatTimerMutex.WaitOne())
            {
                _cancellationToken?.Cancel();
                _cancellationToken?.Dispose();
                _cancellationToken = null;
                ObvonoLogger.Log.Debug("Heart beat check ok");

                // Clear heartbeat timer if one is active
                _heartBeatTimer?.Dispose();

                ObvonoLogger.Log.Debug("Heart beat timer disposed");
                _heartBeatTimer = null;
                _missedHeartBeatCount = 0;
                _heartBeatTimerMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// The caller parameter defaults to the calling method's name through CallerMemberName and
        /// becomes the message Type header. Explicit values such as MessageTypes.Error override it.
        /// </summary>
        public void SendMessage(byte[] messageBytes, [CallerMemberName] string caller = null, bool encrypt = true)
        {
            try
            {
                lock (_processOutLock)
                {
                    // Pushes get a fresh correlation id, whereas replies in ProcessMessage copy
                    // the request's id.
                    var correlationId = Guid.NewGuid().ToString();

                    IBasicProperties replyProperties = _channel.CreateBasicProperties();
                    replyProperties.CorrelationId = correlationId;
                    replyProperties.Type = caller;

                    if (encrypt)
                    {
                        messageBytes = _encryption.EncryptBytes(messageBytes);
                    }

                    // A closed channel drops the message without notice. Exceptions are logged and
                    // raised through ErrorOccured, never thrown to the caller.
                    if (_channel.IsOpen)
                    {
                        _channel.BasicPublish(exchange: string.Empty, routingKey: _replyChannelName, mandatory: false,
                            basicProperties: replyProperties, body: messageBytes);
                    }
                }
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                OnErrorOccured(e);
            }
        }

        ///<summary>Allows a message to existing in the incoming queue without blocking other messages incoming.</summary>
        private void MessageReceived(object sender, BasicDeliverEventArgs deliverEventArgs)
        {
            // Each delivery runs on the thread pool, so the consumer's dispatch thread is not
            // blocked. Concurrency is bounded by the prefetch limit set in OpenChannel.
            Task.Run(() =>
            {
                ProcessMessage(deliverEventArgs);
            });
        }

        private void ProcessMessage(object deliveredArgs)
        {
            // Stop heartbeat watchdog timer
            StopHeartBeatTimer();

            bool checkHeartBeat = true;
            byte[] buffer = null;

            var args = deliveredArgs as BasicDeliverEventArgs;

            // Returning here skips both the ack and the reply, and the watchdog stopped above is
            // not restarted.
            if (_channel == null || args?.BasicProperties == null)
                return;

            IBasicProperties receivedBasicProperties = args?.BasicProperties;
            IBasicProperties properties = _channel.CreateBasicProperties();

            byte[] body;
            try
            {
                body = _encryption.DecryptBytes(args.Body.ToArray());

                // An empty result from a non-empty body is treated as a key mismatch.
                if (args.Body.Length > 0 && body.Length == 0)
                {
                    // This leaves the watchdog stopped, though the finally block still runs its
                    // reply and ack steps.
                    checkHeartBeat = false;
                    var message = "Unable to decrypt message body. Wrong key?";
                    OnDebugMessage(message);
                    ObvonoLogger.Log.Debug(message);
                    return;
                }

                // These two types only raise MessageTypeReceived. They run no command but still
                // pass through the finally block.
                if (receivedBasicProperties.Type.Equals(MessageTypes.LoadMetaFiles) ||
                     receivedBasicProperties.Type.Equals(MessageTypes.MetaFilesLoaded))
                {
                    ObvonoLogger.Log.Debug($"Message from client: {receivedBasicProperties.Type}");
                    MessageTypeReceived?.Invoke(this, receivedBasicProperties.Type);
                    return;
                }

                // The reply reuses the request's CorrelationId so it can be matched to the
                // request.
                properties.CorrelationId = receivedBasicProperties.CorrelationId;
                // The Type is looked up by name both among this class's public methods and on
                // IServerCommands. IServerCommands wins when a client is connected.
                MethodInfo runtimeMethod = GetType().GetMethod(receivedBasicProperties.Type);
                MethodInfo method = typeof(IServerCommands).GetMethod(receivedBasicProperties.Type);

                // PingTs is checked first because PingTimestamp needs the raw delivery, not the
                // decrypted body.
                if (receivedBasicProperties.Type.Equals(MessageTypes.PingTs))
                {
                    ObvonoLogger.Log.Debug("Execute Ping");
                    buffer = PingTimestamp(args);
                }

                else if (method != null && ClientSettings != null)
                {
                    // The handler's return type picks the invoke path. A Task<byte[]> is waited on
                    // synchronously, and anything else is cast to byte[].
                    if (method.ReturnType == typeof(Task<byte[]>))
                    {
                        // Special commands that the client does not wait for a return can be executed
                        // simultaneously;
                        if (ServerSettings.NonBlockingCommands.Contains(receivedBasicProperties.Type))
                        {
                            buffer = InvokeAsync(method, body, receivedBasicProperties.CorrelationId);
                        }
                        else
                        {
                            lock (_processLock)
                            {
                                buffer = InvokeAsync(method, body, receivedBasicProperties.CorrelationId);
                            }
                        }
                    }
                    else
                    {
                        // Special commands that the client does not wait for a return can be executed
                        // simultaneously;
                        if (ServerSettings.NonBlockingCommands.Contains(receivedBasicProperties.Type))
                        {
                            buffer = InvokeSync(method, body, receivedBasicProperties.CorrelationId);
                        }
                        else
                        {
                            lock (_processLock)
                            {
                                buffer = InvokeSync(method, body, receivedBasicProperties.CorrelationId);
                            }
                        }
                    }
                }
                else if (runtimeMethod != null)
                {
                    // Methods of this class, such as Connect, Ping and DisconnectRemoteClient, run
                    // here, also under _processLock unless they are listed as non-blocking.
                    if (ServerSettings.NonBlockingCommands.Contains(receivedBasicProperties.Type))
                    {
                        buffer = InvokeInternal(runtimeMethod, body);
                    }
                    else
                    {
                        lock (_processLock)
                        {
                            buffer = InvokeInternal(runtimeMethod, body);
                        }
                    }
                }
                else if (ClientSettings != null)
                {
                    // Unknown commands get an error reply only once a client is connected. Before
                    // Connect they are acked without notice.
                    var methodNotFoundMessage = "RemoteServer: Method '" + receivedBasicProperties.Type +
                                                "' not found in IServerCommands!";
                    ObvonoLogger.Log.Error(methodNotFoundMessage);
                    SendErrorMessage(RemoteServerError.unknownCommand, methodNotFoundMessage);
                }
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                OnErrorOccured(e);
            }
            finally
            {
                // The reply and ack are attempted even after a failure, so a message that threw is
                // acked rather than left unacknowledged. In that case the buffer is still null.
                lock (_processOutLock)
                {
                    if (_channel.IsClosed == false)
                    {
                        try
                        {
                            // Channel can be closed when client is closed / terminated gracefully / abnormally.
                            if (receivedBasicProperties.ReplyTo != null)
                            {
                                _channel.BasicPublish(exchange: string.Empty,
                                    routingKey: receivedBasicProperties.ReplyTo, mandatory: false,
                                    basicProperties: properties, body: _encryption.EncryptBytes(buffer));
                            }

                            // multiple false acks only this delivery, since several deliveries are
                            // processed at once.
                            _channel.BasicAck(deliveryTag: args.DeliveryTag, multiple: false);
                        }
                        catch (Exception e)
                        {
                            // We'll will check all exceptions just for sure
                            ObvonoLogger.Log.Error(e);
                            OnErrorOccured(e);
                        }
                    }
                }

                // Restart watchdog timer.
                if (checkHeartBeat)
                {
                    CheckHeartBeat();
                }
            }
        }

        /// <summary>
        /// Publishes only when progress falls below the last sent value or rises by at least 10
        /// points. For example, starting from 0, reports of 5 and 9 are dropped, 10 is sent, 19 is
        /// dropped, 20 is sent, and then 3 is sent because it is lower. A first report of 0 is not
        /// sent.
        /// </summary>
        public void SendProgress(ProgressEventArgs args)
        {
            if (_lastProgress > args.Progress || _lastProgress + 10 <= args.Progress)
            {
                lock (_processOutLock)
                {
                    _lastProgress = args.Progress;

                    IBasicProperties replyProperties = _channel.CreateBasicProperties();
                    replyProperties.CorrelationId = args.CorrelationId;
                    replyProperties.Type = MessageTypes.Progress;

                    if (_channel.IsClosed == false)
                    {
                        // The progress is sent as the raw BitConverter bytes of the int, in the
                        // machine's byte order.
                        _channel.BasicPublish(exchange: string.Empty, routingKey: _replyChannelName, mandatory: false,
                            basicProperties: replyProperties, body: _encryption.EncryptBytes(BitConverter.GetBytes(args.Progress)));
                    }
                }
            }
        }

        /// <summary>
        /// Builds a string of maxSize digits from cryptographic random bytes, mapping each byte b
        /// by b % 10 into "1234567890". For example, byte 7 gives '8' and byte 10 gives '1'.
        /// </summary>
        public string GenerateUniqueKey(int maxSize)
        {
            var chars = "1234567890".ToCharArray();
            var data = new byte[maxSize];
            using (var crypto = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                crypto.GetNonZeroBytes(data);
            }
            var result = new StringBuilder(maxSize);
            foreach (var b in data)
            {
                result.Append(chars[b % (chars.Length)]);
            }

            return result.ToString();
        }

        protected virtual void OnErrorOccured(Exception e)
        {
            ErrorOccured?.Invoke(this, e);
        }

        /// <summary>
        /// Blocks the pool thread until the handler's task completes. Two-parameter handlers also
        /// receive the request's correlation id.
        /// </summary>
        private byte[] InvokeAsync(MethodInfo method, byte[] body, string correlationId)
        {
            ObvonoLogger.Log.Debug($"Execute async {method.Name}");
            byte[] result = null;

            if (method.GetParameters().Length == 2)
            {
                result = ((Task<byte[]>)method.Invoke(RemoteCommandHandler, new object[] { body, correlationId })).GetAwaiter().GetResult();
            }
            else
            {
                result = ((Task<byte[]>)method.Invoke(RemoteCommandHandler, new object[] { body })).GetAwaiter().GetResult();
            }

            return result;
        }

        /// <summary>
        /// Uses the same parameter-count rule as InvokeAsync, for handlers that return byte[]
        /// directly.
        /// </summary>
        private byte[] InvokeSync(MethodInfo method, byte[] body, string correlationId)
        {
            ObvonoLogger.Log.Debug($"Execute sync {method.Name}");
            byte[] result = null;

            if (method.GetParameters().Length == 2)
            {
                result = (byte[])method.Invoke(RemoteCommandHandler, new object[] { body, correlationId });
            }
            else
            {
                result = (byte[])method.Invoke(RemoteCommandHandler, new object[] { body });
            }

            return result;
        }

        /// <summary>
        /// Invokes a public method of this class with only the decrypted body. Reflection wraps the
        /// method's exceptions in TargetInvocationException, which ProcessMessage's catch logs.
        /// </summary>
        private byte[] InvokeInternal(MethodInfo method, byte[] body)
        {
            return (byte[])method.Invoke(this, new object[] { body });
        }

        /// <summary>
        /// Raised when a message cannot be decrypted.
        /// </summary>
        protected virtual void OnDebugMessage(string e)
        {
            AnalyzeChanel?.Invoke(this, e);
        }

        /// <summary>
        /// Raised by SendPing for a non-success ping status.
        /// </summary>
        protected virtual void OnRemoteServerError(IPStatus obj)
        {
            RemoteServerErrorEvent?.Invoke("Ping result: " + obj);
        }
    }

    public class ResponseEventArgs : EventArgs
    {
        public byte[] Data { get; set; }
    }
}
