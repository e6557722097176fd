/*
 * Adds the shell's remote command, which either serves the connected system on a broker channel or
 * joins a channel as a client and sends it commands. Register keeps the current server, client,
 * last fatal error key and the server's file chunk size in locals that its closures share. Serve
 * and connect each close any earlier channel first, and close or process exit ends both. Client
 * calls go through Call, which sends a request and turns a fatal channel error or a missing answer
 * into an exception. CallCommand encodes each server command's arguments, mostly as protobuf
 * messages built with ProtoHelper, and the helpers below it decode and print the replies, where an
 * empty reply means the server failed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.Comm.Can;
using Jalvetia.Obvono.Core.Comm.RemoteAccess;
using Jalvetia.Obvono.Core.Comm.RemoteAccess.Client;
using Jalvetia.Obvono.Core.Comm.RemoteAccess.Server;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Utilities.Caching;
using Jalvetia.Obvono.Core.Utilities.Localization;
using Dns = Jalvetia.Obvono.Core.Utilities.Dns;

namespace Obvono.App
{
    using MessageHandler = Jalvetia.Obvono.Core.Comm.RemoteAccess.Client.MessageHandler;

    /// <summary>
    /// Remote assistance over RabbitMQ. remote serve offers the connected system on a channel
    /// (RemoteServer with ServerCommands over the system); remote connect joins a channel as the
    /// remote client (MessageHandler), and remote call runs one of the server's commands.
    /// </summary>
    public static class RemoteCommands
    {
        /// <summary>
        /// Usage is the short usage given to shell.Register. Full goes to Shell.Arg with each
        /// required argument and into the default case's error.
        /// </summary>
        private const string Usage = "remote serve|connect|call|chat|media|changes|close";
        private const string Full = "remote serve <channel> [secret] | remote connect <channel> <secret> | remote call <command> [args] | remote chat <text> | remote media <file> | remote changes | remote close";
        /// <summary>
        /// The server commands CallCommand understands, with their arguments; shown in the call
        /// usage and in the unknown-command error.
        /// </summary>
        private const string Calls = "Ping, ClearFileCache, GetServerTime, ServerDelay <ms>, CheckSendConnectionSpeed|CheckReceiveConnectionSpeed <bytes>, Authenticate <user> [access level], "
            + "DoReadGobexValue[Async] <guid>, DoWriteGobexValue[Async] <guid> <value>, DoReadGobexBulkValuesAsync <guid>..., DoWriteGobexBulkValuesAsync <guid> <value> [<guid> <value>]..., "
            + "ReadGobexString[Async] <guid>, ReadGobexStringsBulk <guid>..., ReadByteArrayFromSystem[Async] <guid> [file], ReadByteArrayFromSystemBulk <guid>..., WriteByteArrayToSystem <guid> <file>, "
            + "GetMonitorValue <guid> [bytes], GetMonitorValues <guid>..., DoWriteMioConfigAsync|DoWriteSeatConfigValueAsync|DoResetBatteryStatisticConfigAsync <file.pb>, "
            + "ReadFileAsync|ReceiveFileInChunks <path> [file], WriteFileAsync|SendFileInChunks <file> <path>, DeleteFileAsync|IsFileExisting|IsDirectoryExisting|MakeDirectory|RemoveDirectory <path>, "
            + "GetOnlineXpaContainer <file.xpa>, GetSystemProgrammerState, SetSystemProgrammerState <command>, SendChatMessage <text>, SendMediaFile <file>";

        /// <summary>
        /// The locals below live as long as the registered handler. Server is set only after a
        /// channel really opened, and client only after Connect returned Ok. fatalError is written
        /// by the client's CommunicationFatalError handler and read by Call after each send.
        /// </summary>
        public static void Register(Shell shell)
        {
            RemoteServer server = null;
            MessageHandler client = null;
            string fatalError = null;
            // Stays 0 until connect copies the server's announced chunk size; SendFileInChunks
            // cuts files into pieces of this size.
            int fileChunkSize = 0;

            // Ends whichever side is open; a client first tells the server it disconnects, then
            // closes. Both are nulled, so calling it again does nothing, which lets serve,
            // connect, close and process exit all use it.
            void Close()
            {
                server?.CloseChannel();
                server = null;
                if (client != null)
                {
                    client.SendDisconnect("DisconnectRemoteClient");
                    client.CloseChannel();
                    client = null;
                }
            }

            // Sends a command and waits for its answer; a fatal error of the channel (a wrong key) ends it.
            byte[] Call(MessageHandler handler, string command, byte[] body)
            {
                // SendMessage returns whether a reply came in time. fatalError is checked before
                // that result because a fatal channel error explains a missing answer better than
                // a plain timeout.
                bool answered = handler.SendMessage(body, out byte[] reply, null, command, 0);
                if (fatalError != null) throw new IOException(ObvonoResourceProvider.FindResource(fatalError));
                if (!answered) throw new TimeoutException("No answer to " + command);
                return reply;
            }

            // The channel name salts the channel's key.
            string Channel(string[] args)
            {
                // Example: "service1" is 8 ASCII bytes and passes, while "room" (4 bytes) throws.
                // Bytes are counted, not characters, so four characters like "ä" also pass with 8
                // UTF-8 bytes.
                string channel = Shell.Arg(args, 1, Full);
                return Encoding.UTF8.GetByteCount(channel) >= 8 ? channel : throw new ArgumentException("The channel name needs at least 8 bytes: " + channel);
            }

            // The channel is closed when the program ends, so the other side is told.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Close();

            shell.Register("remote", Usage, "remote assistance: serve <channel> [secret], connect <channel> <secret>, call <command> [args], chat <text>, media <file>, changes, close", args =>
            {
                // Argument 0 picks the subcommand; an unknown one falls to the default case and
                // throws with the full usage.
                switch (Shell.Arg(args, 0, Full))
                {
                    case "serve":
                    {
                        // The secret is optional for serving; when it is missing,
                        // GenerateUniqueKey(8) makes one, and it is printed once the channel is
                        // open.
                        string channel = Channel(args), secret = args.Length > 2 ? args[2] : null;
                        SystemModel system = shell.RequireSystem();
                        var gobex = new GobexHandlerRemote(shell.RequireGobex());
                        Close();
                        Dns.Servers = shell.Settings.DnsServers.Split(',').Select(IPAddress.Parse).ToArray();
                        var settings = new RemoteServerSettings();
                        // The "as" cast yields null when the shell's Gobex does not implement
                        // ICanAccess, leaving ProgrammerAccess null.
                        var commands = new ServerCommands(gobex, system.Root, settings.FileChunkSize) { ProgrammerAccess = shell.Gobex as ICanAccess };
                        // The server's file cache works on the MetaFiles folder under the app
                        // settings folder.
                        var opening = new RemoteServer(new FileCaching(new List<string> { Path.Combine(shell.Settings.AppSettingsFolder, "MetaFiles") }));
                        secret = secret ?? opening.GenerateUniqueKey(8);
                        // The handlers are attached after Init and before OpenChannel, so they see
                        // every status and error from the opening on.
                        opening.Init(settings, gobex, commands);
                        // Written by the Status and ErrorOccured handlers while OpenChannel runs;
                        // the check after OpenChannel reads them to decide whether serving
                        // started.
                        bool open = false;
                        Exception failure = null;
                        opening.Status += status =>
                        {
                            // The |= keeps open true once ChannelOpen was seen, whatever statuses
                            // follow.
                            open |= status == ServerStatus.ChannelOpen;
                            Startup.Info("Remote server: {0}", status);
                        };
                        opening.ErrorOccured += (sender, e) =>
                        {
                            // Before the channel is open, an error is kept to explain the failure
                            // below; after that, errors are reported as they come.
                            if (open) Startup.ReportError(e.GetBaseException());
                            else failure = e;
                        };
                        // Text from AnalyzeChanel is sent back to the client as a wrongKey error.
                        opening.AnalyzeChanel += (sender, text) => opening.SendErrorMessage(RemoteServerError.wrongKey, text);
                        opening.RemoteServerErrorEvent += text => Startup.Info("Remote server: {0}", text);
                        opening.ConnectionToClientLost += (sender, e) =>
                        {
                            Startup.Info("Remote server: connection to the client lost");
                            // When the client is lost, the server sends its auth-lost message.
                            opening.SendAuthLostMessage();
                        };
                        commands.ChatMessageReceived += (sender, text) => Startup.Info("Chat from the client: {0}", text);
                        commands.ChatMediaFileReceived += (sender, file) => Startup.Info("Media file from the client: {0} ({1} bytes)", file.fileName, file.data.Length);
                        commands.ClientAuthenticated += (sender, data) =>
                        {
                            Startup.Info("Remote client authenticated as {0}", data.User?.Name);
                            // Once ServerCommands has authenticated the client, the server sends
                            // its authenticated message.
                            opening.SendAuthenticatedMessage();
                        };
                        commands.GetOnlineXpa += (sender, response) =>
                        {
                            // XpaCommands.Save writes the container to a temporary file, whose
                            // bytes become the response data before the file is deleted.
                            string file = Path.GetTempFileName();
                            XpaCommands.Save(shell, file);
                            response.Data = File.ReadAllBytes(file);
                            File.Delete(file);
                        };
                        opening.OpenChannel(new Uri(shell.Settings.RemoteBrokerUri), channel, secret, ProtoApplicationContext.CurrentLanguage);
                        // Without a ChannelOpen status, the half-opened server is closed and the
                        // message carries the error kept while opening, if any; server stays null.
                        if (!open)
                        {
                            opening.CloseChannel();
                            throw new IOException("The channel was not opened: " + failure?.Message);
                        }
                        // Assigned only here, so a failed serve leaves no server for chat or media
                        // to use.
                        server = opening;
                        // The secret is printed only when it was generated, not when the user
                        // typed it.
                        Startup.Info("Serving the system on channel {0}{1}", channel, args.Length > 2 ? string.Empty : " with the secret key " + secret);
                        break;
                    }
                    case "connect":
                    {
                        string channel = Channel(args), secret = Shell.Arg(args, 2, Full);
                        Close();
                        // Cleared so that a key left from an earlier channel does not fail the
                        // calls of this one.
                        fatalError = null;
                        var handler = new MessageHandler(new RemoteClientSettings(shell.Settings.RemoteResponseTimeout));
                        handler.CommunicationFatalError += (sender, key) =>
                        {
                            fatalError = key;
                            // During Connect, client is not yet this handler, so errors while
                            // connecting are only kept for the message below, not reported twice.
                            if (client == handler) Startup.ReportError(new IOException(ObvonoResourceProvider.FindResource(key)));
                        };
                        handler.ChatMessageReceived += (sender, text) => Startup.Info("Chat from the server: {0}", text);
                        handler.MediaFileReceived += (sender, file) => Startup.Info("Media file from the server: {0} ({1} bytes)", file.fileName, file.data.Length);
                        handler.Command += (sender, command) => Startup.Info("Remote server command: {0}", command);
                        handler.ConnectionQualityChanged += (sender, e) => Startup.Info("Remote connection quality: {0} (ping {1} ms)", e.Quality, e.Ping);
                        // The greeting carries this side's protocol version and current language;
                        // the server's answer comes back in answer.
                        var hello = new RemoteSettings { ProtocolVersion = CommunicationSettings.ProtocolVersion, Language = (int)ProtoApplicationContext.CurrentLanguage };
                        ConnectError error = handler.Connect(new Uri(shell.Settings.RemoteBrokerUri), channel, secret, hello, out RemoteSettings answer);
                        if (error != ConnectError.Ok)
                        {
                            // Example: when a fatal error key was raised, its localized text is
                            // followed by the ConnectError in parentheses; otherwise a generic
                            // text names the channel.
                            throw new IOException((fatalError != null ? ObvonoResourceProvider.FindResource(fatalError) : "Not connected to channel " + channel + ".") + " (" + error + ")");
                        }
                        client = handler;
                        // The chunk size comes from the server's answer and sets the piece size
                        // for SendFileInChunks.
                        fileChunkSize = answer.FileChunkSize;
                        Startup.Info("Connected to channel {0}: protocol version {1}, file chunk size {2}", channel, answer.ProtocolVersion, answer.FileChunkSize);
                        break;
                    }
                    case "call":
                        // Argument 1 names the server command and the rest are its arguments. Call
                        // is passed in, so CallCommand's requests share its fatal-error and
                        // timeout checks.
                        CallCommand(shell, client ?? throw new InvalidOperationException("No remote channel; type remote connect first."),
                            Shell.Arg(args, 1, "remote call <command> [args]; commands: " + Calls), args.Skip(2).ToArray(), Call, fileChunkSize);
                        break;
                    case "chat":
                    {
                        string text = string.Join(" ", args.Skip(1));
                        // A server sends chat directly, while a client sends it as the
                        // SendChatMessage command and waits for the answer. Serve and connect both
                        // run Close before assigning, so at most one of server and client is set.
                        if (server != null) server.SendChatMessage(text);
                        else if (client != null) Call(client, "SendChatMessage", Encoding.UTF8.GetBytes(text));
                        else throw new InvalidOperationException("No remote channel; type remote serve or remote connect first.");
                        break;
                    }
                    case "media":
                    {
                        string file = Shell.Arg(args, 1, Full);
                        // As with chat, a server sends the file itself, while a client goes
                        // through the SendMediaFile command in CallCommand.
                        if (server != null) server.SendMediaFile(Path.GetFileName(file), File.ReadAllBytes(file), null);
                        else if (client != null) CallCommand(shell, client, "SendMediaFile", new[] { file }, Call, fileChunkSize);
                        else throw new InvalidOperationException("No remote channel; type remote serve or remote connect first.");
                        break;
                    }
                    case "changes":
                        // The change log holds the entries LogChanges added after writes through
                        // this client.
                        foreach (IRemoteChangeLog change in (client ?? throw new InvalidOperationException("No remote channel; type remote connect first.")).ChangeLog)
                        {
                            // Each entry prints with its timestamp, e.g. "2024-01-31 14:05:09"
                            // followed by the entry's text.
                            shell.Output.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1}", change.Timestamp, change);
                        }
                        break;
                    case "close":
                        Close();
                        Startup.Info("Remote channel closed");
                        break;
                    default:
                        throw new ArgumentException("Usage: " + Full);
                }
            });
        }

        /// <summary>
        /// Encodes the arguments of a server command as the server decodes them, runs it and shows
        /// the answer.
        /// </summary>
        private static void CallCommand(Shell shell, MessageHandler client, string command, string[] args, Func<MessageHandler, string, byte[], byte[]> call, int fileChunkSize)
        {
            // Shown by Shell.Arg when an argument of this command is missing.
            string usage = "remote call " + command + " ...; commands: " + Calls;
            switch (command)
            {
                case "Ping":
                    // Ping sends its own name as the body and prints the reply as UTF-8 text.
                    shell.Output.WriteLine(Encoding.UTF8.GetString(call(client, command, Encoding.UTF8.GetBytes(command))));
                    break;
                case "ClearFileCache":
                    call(client, command, new byte[0]);
                    shell.Output.WriteLine("The server's file cache is cleared");
                    break;
                case "ServerDelay":
                {
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    try
                    {
                        // The delay goes as a 4-byte int in this machine's byte order. The
                        // stopwatch measures the whole round trip, and a timeout is rethrown with
                        // the elapsed time.
                        call(client, command, BitConverter.GetBytes(int.Parse(Shell.Arg(args, 0, usage), CultureInfo.InvariantCulture)));
                    }
                    catch (TimeoutException)
                    {
                        throw new TimeoutException(string.Format("The server did not answer in time (no answer after {0} ms).", watch.ElapsedMilliseconds));
                    }
                    shell.Output.WriteLine("Answered after {0} ms", watch.ElapsedMilliseconds);
                    break;
                }
                case "CheckSendConnectionSpeed":
                case "CheckReceiveConnectionSpeed":
                {
                    int size = int.Parse(Shell.Arg(args, 0, usage), CultureInfo.InvariantCulture);
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    // Send test: the body is size zero bytes, and the server answers the count it
                    // received as an int. Receive test: the body is the size, and the server
                    // answers with that many bytes.
                    byte[] reply = call(client, command, command == "CheckSendConnectionSpeed" ? new byte[size] : BitConverter.GetBytes(size));
                    // A receive test of size 0 counts 0 bytes without calling Answer, because its
                    // reply is empty. Example: 100000 bytes in 400 ms give 100000 * 8000 / 400 =
                    // 2000000 bit/s, and Math.Max keeps a run under 1 ms from dividing by zero.
                    int bytes = command == "CheckSendConnectionSpeed" ? BitConverter.ToInt32(Answer(reply), 0) : size == 0 ? 0 : Answer(reply).Length;
                    shell.Output.WriteLine("{0} bytes in {1} ms: {2:0} bit/s", bytes, watch.ElapsedMilliseconds, bytes * 8000.0 / Math.Max(watch.ElapsedMilliseconds, 1));
                    break;
                }
                case "Authenticate":
                {
                    // The first argument serves as both name and user id; the access level is
                    // optional and empty when it is not given.
                    var user = new UserInfo { Name = Shell.Arg(args, 0, usage), UserId = Shell.Arg(args, 0, usage), AccessLevel = args.Length > 1 ? args[1] : string.Empty };
                    AuthenticationResponse response = ProtoHelper.ToProtoBuffer<AuthenticationResponse>(Answer(call(client, command, ProtoHelper.ToByteArray(user))));
                    shell.Output.WriteLine("{0}: {1}", response.User?.Name, (AuthenticationResult)response.AuthResult);
                    break;
                }
                case "GetSystemProgrammerState":
                    // The state comes back as a 4-byte unsigned int and prints as its
                    // EProgrammerAccessStatus name.
                    shell.Output.WriteLine((EProgrammerAccessStatus)BitConverter.ToUInt32(Answer(call(client, command, new byte[0])), 0));
                    break;
                case "SetSystemProgrammerState":
                {
                    string name = Shell.Arg(args, 0, usage);
                    // The command can be an EProgrammerAccessCommand name or a number read by
                    // Numbers.ParseUInt; it is sent as a 4-byte unsigned int.
                    var state = (EProgrammerAccessCommand)(Enum.TryParse(name, out EProgrammerAccessCommand parsed) ? (uint)parsed : Numbers.ParseUInt(name));
                    shell.Output.WriteLine("{0}: {1}", state, Bool(call(client, command, BitConverter.GetBytes((uint)state))));
                    break;
                }
                case "GetServerTime":
                    // The server time comes as Unix milliseconds in an 8-byte long; for example, 0
                    // prints "1970-01-01 00:00:00 UTC".
                    long milliseconds = BitConverter.ToInt64(call(client, command, new byte[0]), 0);
                    shell.Output.WriteLine(DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).ToString("yyyy-MM-dd HH:mm:ss 'UTC'", CultureInfo.InvariantCulture));
                    break;
                case "DoReadGobexValue":
                case "DoReadGobexValueAsync":
                    // The guid is packed by Guid below, and the reply is decoded and printed by
                    // ShowParameter.
                    ShowParameter(shell, call(client, command, Guid(Shell.Arg(args, 0, usage))));
                    break;
                case "DoWriteGobexValue":
                case "DoWriteGobexValueAsync":
                {
                    // The value is sent in the parameter's type, which the parameter's current value tells.
                    BaseParameter parameter = Parameter(call(client, "DoReadGobexValue", Guid(Shell.Arg(args, 0, usage))));
                    // The value is every argument after the guid, joined with spaces, so a text
                    // value may contain spaces.
                    string text = Shell.Arg(args, 1, usage) == null ? null : string.Join(" ", args.Skip(1));
                    // Value converts the text into the parameter's type before
                    // ToParameterDataProto packs it with the parameter.
                    byte[] reply = call(client, command, ProtoHelper.ToByteArray(ProtoHelper.ToParameterDataProto(parameter, Value(parameter, text))));
                    ShowParameter(shell, reply);
                    // The reply's LogText lines become paramChanged entries in the client's change
                    // log.
                    LogChanges(client, ActionType.paramChanged, ProtoHelper.ToProtoBuffer<ParameterData>(reply));
                    break;
                }
                case "DoReadGobexBulkValuesAsync":
                {
                    var bulk = new ParameterBulk();
                    // Each argument is one guid; the reply is a ParameterBulk whose entries are
                    // printed one by one.
                    bulk.ParameterData.AddRange(args.Select(guid => new ParameterData { Guid = Numbers.ParseUInt(guid) }));
                    foreach (ParameterData data in ProtoHelper.ToProtoBuffer<ParameterBulk>(Answer(call(client, command, ProtoHelper.ToByteArray(bulk)))).ParameterData)
                    {
                        ShowParameter(shell, ProtoHelper.ToByteArray(data));
                    }
                    break;
                }
                case "DoWriteGobexBulkValuesAsync":
                {
                    // Each value is sent in its parameter's type, which its current value tells.
                    var bulk = new ParameterBulk();
                    // Arguments come in guid/value pairs. The i == 0 term forces one round, so
                    // Shell.Arg sees an empty or valueless call, and a trailing guid without a
                    // value is dropped. Example: "a 1 b 2" reads a and b to learn their types,
                    // then writes both in one bulk.
                    for (int i = 0; i + 1 < args.Length || i == 0; i += 2)
                    {
                        BaseParameter parameter = Parameter(call(client, "DoReadGobexValue", Guid(Shell.Arg(args, i, usage))));
                        bulk.ParameterData.Add(ProtoHelper.ToParameterDataProto(parameter, Value(parameter, Shell.Arg(args, i + 1, usage))));
                    }
                    // Each written parameter is printed, and its LogText lines are logged as
                    // bulkParamChanged.
                    foreach (ParameterData written in ProtoHelper.ToProtoBuffer<ParameterBulk>(Answer(call(client, command, ProtoHelper.ToByteArray(bulk)))).ParameterData)
                    {
                        ShowParameter(shell, ProtoHelper.ToByteArray(written));
                        LogChanges(client, ActionType.bulkParamChanged, written);
                    }
                    break;
                }
                case "ReadGobexString":
                case "ReadGobexStringAsync":
                {
                    // The server sends the text with its closing zero, nothing when it was not read.
                    byte[] text = call(client, command, Guid(Shell.Arg(args, 0, usage)));
                    // An empty reply throws with the guid as it was typed.
                    shell.Output.WriteLine(text.Length > 0 ? Encoding.UTF8.GetString(text).TrimEnd('\0') : throw new IOException(args[0] + " was not read."));
                    break;
                }
                case "ReadGobexStringsBulk":
                {
                    var bulk = new ParameterBulk();
                    bulk.ParameterData.AddRange(args.Select(guid => new ParameterData { Guid = Numbers.ParseUInt(guid) }));
                    foreach (ParameterData data in ProtoHelper.ToProtoBuffer<ParameterBulk>(Answer(call(client, command, ProtoHelper.ToByteArray(bulk)))).ParameterData)
                    {
                        // A null ValueString prints as "not read"; otherwise the text prints in
                        // quotes without trailing zeros.
                        shell.Output.WriteLine("0x{0:X8} = {1}", data.Guid, data.ValueString == null ? "not read" : "\"" + Encoding.UTF8.GetString(data.ValueString).TrimEnd('\0') + "\"");
                    }
                    break;
                }
                case "ReadByteArrayFromSystem":
                case "ReadByteArrayFromSystemAsync":
                {
                    var request = new ParameterBinaryData { Guid = Numbers.ParseUInt(Shell.Arg(args, 0, usage)) };
                    ParameterBinaryData data = ProtoHelper.ToProtoBuffer<ParameterBinaryData>(Answer(call(client, command, ProtoHelper.ToByteArray(request))));
                    // With a second argument, the bytes are saved to that local file, and missing
                    // Data writes an empty file.
                    if (args.Length > 1) File.WriteAllBytes(args[1], data.Data ?? new byte[0]);
                    shell.Output.WriteLine("0x{0:X8}: {1} bytes{2}", data.Guid, data.Data?.Length ?? 0, args.Length > 1 ? " written to " + args[1] : string.Empty);
                    break;
                }
                case "ReadByteArrayFromSystemBulk":
                {
                    var bulk = new ParameterBinaryBulk();
                    bulk.ParameterBinaryData.AddRange(args.Select(guid => new ParameterBinaryData { Guid = Numbers.ParseUInt(guid) }));
                    foreach (ParameterBinaryData data in ProtoHelper.ToProtoBuffer<ParameterBinaryBulk>(Answer(call(client, command, ProtoHelper.ToByteArray(bulk)))).ParameterBinaryData)
                    {
                        shell.Output.WriteLine("0x{0:X8}: {1} bytes", data.Guid, data.Data?.Length ?? 0);
                    }
                    break;
                }
                case "WriteByteArrayToSystem":
                {
                    // The bytes come from the local file in argument 1 and go to the guid in
                    // argument 0, marked with a log text; the reply is a bool.
                    var data = new ParameterBinaryData { Guid = Numbers.ParseUInt(Shell.Arg(args, 0, usage)), Data = File.ReadAllBytes(Shell.Arg(args, 1, usage)), LogText = "Written by the remote client" };
                    shell.Output.WriteLine("0x{0:X8}: {1}", data.Guid, Bool(call(client, command, ProtoHelper.ToByteArray(data))));
                    break;
                }
                case "GetMonitorValue":
                {
                    var request = new MonitorData { Guid = Numbers.ParseUInt(Shell.Arg(args, 0, usage)) };
                    // The data size is sent only when a second argument gives it.
                    if (args.Length > 1) request.DataSize = int.Parse(args[1], CultureInfo.InvariantCulture);
                    ShowMonitor(shell, ProtoHelper.ToProtoBuffer<MonitorData>(Answer(call(client, command, ProtoHelper.ToByteArray(request)))));
                    break;
                }
                case "GetMonitorValues":
                {
                    var bulk = new MonitorDataBulk();
                    bulk.MonitorData.AddRange(args.Select(guid => new MonitorData { Guid = Numbers.ParseUInt(guid) }));
                    // Each argument is a guid; every monitor value in the reply is printed by
                    // ShowMonitor.
                    foreach (MonitorData data in ProtoHelper.ToProtoBuffer<MonitorDataBulk>(Answer(call(client, command, ProtoHelper.ToByteArray(bulk)))).MonitorData)
                    {
                        ShowMonitor(shell, data);
                    }
                    break;
                }
                case "DoWriteMioConfigAsync":
                case "DoWriteSeatConfigValueAsync":
                case "DoResetBatteryStatisticConfigAsync":
                {
                    // The file holds the protobuf message the command takes (MappedIoConfig, SeatConfig, BatteryStatisticData).
                    string file = Shell.Arg(args, 0, usage);
                    // The file's bytes are sent as they are, with no parsing on this side; the
                    // printed result is the reply's bool.
                    shell.Output.WriteLine("{0}: {1}", file, Bool(call(client, command, File.ReadAllBytes(file))));
                    break;
                }
                case "GetOnlineXpaContainer":
                {
                    // An empty reply throws before the target file is written.
                    byte[] xpa = Answer(call(client, command, new byte[0]));
                    File.WriteAllBytes(Shell.Arg(args, 0, usage), xpa);
                    shell.Output.WriteLine("{0}: {1} bytes", args[0], xpa.Length);
                    break;
                }
                case "SendMediaFile":
                {
                    string file = Shell.Arg(args, 0, usage);
                    // Sent with the client's own SendMediaFile rather than Call; false is treated
                    // as no answer.
                    if (!client.SendMediaFile(Path.GetFileName(file), File.ReadAllBytes(file))) throw new TimeoutException("No answer to " + command);
                    shell.Output.WriteLine("{0} sent", Path.GetFileName(file));
                    break;
                }
                case "ReadFileAsync":
                {
                    string path = Shell.Arg(args, 0, usage);
                    // This reply skips Answer; dataSpecified tells whether the server read the
                    // file.
                    FileData file = ProtoHelper.ToProtoBuffer<FileData>(call(client, command, ProtoHelper.ToByteArray(new FileData { fileName = path })));
                    if (!file.dataSpecified) throw new IOException("The server read no file " + path);
                    if (args.Length > 1) File.WriteAllBytes(args[1], file.data);
                    shell.Output.WriteLine("{0}: {1} bytes{2}", path, file.data.Length, args.Length > 1 ? " written to " + args[1] : string.Empty);
                    break;
                }
                case "ReceiveFileInChunks":
                {
                    string path = Shell.Arg(args, 0, usage);
                    var received = new List<byte>();
                    FileData chunk;
                    do
                    {
                        // Each request asks from the count received so far. The loop ends on an
                        // empty chunk or once totalSize bytes are in. Example: totalSize 2500 with
                        // 1000-byte chunks asks at offsets 0, 1000 and 2000.
                        chunk = ProtoHelper.ToProtoBuffer<FileData>(Answer(call(client, command, ProtoHelper.ToByteArray(new FileData { fileName = path, offset = received.Count }))));
                        received.AddRange(chunk.data ?? new byte[0]);
                    }
                    while (chunk.data?.Length > 0 && received.Count < chunk.totalSize);
                    if (args.Length > 1) File.WriteAllBytes(args[1], received.ToArray());
                    shell.Output.WriteLine("{0}: {1} bytes{2}", path, received.Count, args.Length > 1 ? " written to " + args[1] : string.Empty);
                    break;
                }
                case "SendFileInChunks":
                {
                    byte[] file = File.ReadAllBytes(Shell.Arg(args, 0, usage));
                    string path = Shell.Arg(args, 1, usage);
                    bool taken = true;
                    // Pieces of fileChunkSize bytes go at offsets 0, size, 2*size and so on,
                    // stopping when the server declines one. The offset == 0 term sends one empty
                    // piece for an empty file. Example: 2500 bytes with size 1000 send 1000, 1000
                    // and 500 bytes.
                    for (int offset = 0; taken && (offset == 0 || offset < file.Length); offset += fileChunkSize)
                    {
                        var chunk = new FileData { fileName = path, data = file.Skip(offset).Take(fileChunkSize).ToArray(), offset = offset, totalSize = file.Length, LogText = "Written by the remote client" };
                        taken = Bool(call(client, command, ProtoHelper.ToByteArray(chunk)));
                    }
                    // Prints whether the server accepted the last piece sent.
                    shell.Output.WriteLine("{0}: {1}", path, taken);
                    break;
                }
                case "WriteFileAsync":
                {
                    // Argument 1 is the path on the server and argument 0 the local file read
                    // here.
                    var file = new FileData { fileName = Shell.Arg(args, 1, usage), data = File.ReadAllBytes(args[0]), LogText = "Written by the remote client" };
                    shell.Output.WriteLine("{0}: {1}", file.fileName, Bool(call(client, command, ProtoHelper.ToByteArray(file))));
                    break;
                }
                case "DeleteFileAsync":
                case "IsFileExisting":
                case "IsDirectoryExisting":
                case "MakeDirectory":
                case "RemoveDirectory":
                {
                    // These commands need only a server path, sent in a FileData; each prints the
                    // bool the server answers.
                    var file = new FileData { fileName = Shell.Arg(args, 0, usage), LogText = "Removed by the remote client" };
                    shell.Output.WriteLine("{0}: {1}", file.fileName, Bool(call(client, command, ProtoHelper.ToByteArray(file))));
                    break;
                }
                case "SendChatMessage":
                    // Only a timeout or fatal error fails this; the reply is not read.
                    call(client, command, Encoding.UTF8.GetBytes(string.Join(" ", args)));
                    break;
                default:
                    throw new ArgumentException("Unknown remote command " + command + "; commands: " + Calls);
            }
        }

        /// <summary>
        /// Records the changes the server names in its reply to a write (LogText, one a line): the
        /// written parameter and the parameters that changed with it.
        /// </summary>
        private static void LogChanges(MessageHandler client, ActionType action, ParameterData written)
        {
            // A missing or empty LogText adds nothing. Example: "a\nb\n" adds two entries, one for
            // "a" and one for "b".
            client.ChangeLog.AddRange((written.LogText ?? string.Empty).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(line => new ParameterChangeLog(action, line)));
        }

        /// <summary>
        /// Packs a guid typed as text into a ParameterData, the request body for single-parameter
        /// reads.
        /// </summary>
        private static byte[] Guid(string text)
        {
            return ProtoHelper.ToByteArray(new ParameterData { Guid = Numbers.ParseUInt(text) });
        }

        /// <summary>
        /// The reply of a command; an empty one means the server failed, and its log says why.
        /// </summary>
        private static byte[] Answer(byte[] reply)
        {
            return reply.Length > 0 ? reply : throw new IOException("The server did not carry out the command; its log tells why.");
        }

        private static bool Bool(byte[] reply)
        {
            // BitConverter reads the first byte, where any nonzero byte means true; an empty reply
            // throws in Answer first.
            return BitConverter.ToBoolean(Answer(reply), 0);
        }

        private static object Value(BaseParameter parameter, string text)
        {
            // Int32, Float32 and Enum parameters parse with the invariant culture, so a decimal
            // point is always ".", whatever this machine's culture. Any other parameter type
            // receives the text unchanged.
            return parameter is Int32Parameter ? int.Parse(text, CultureInfo.InvariantCulture)
                : parameter is Float32Parameter ? float.Parse(text, CultureInfo.InvariantCulture)
                : parameter is EnumParameter ? uint.Parse(text, CultureInfo.InvariantCulture)
                : (object)text;
        }

        private static void ShowMonitor(Shell shell, MonitorData data)
        {
            // Data prints in hex only when the server marked it Ok; otherwise the guid is shown
            // with "not read".
            shell.Output.WriteLine("0x{0:X8} = {1}", data.Guid, data.Ok ? Numbers.Hex(data.Data, data.Data?.Length ?? 0) : "not read");
        }

        private static BaseParameter Parameter(byte[] reply)
        {
            // Used both for the read that learns a parameter's type before a write and for
            // printing replies.
            return ProtoHelper.ToBaseParameter(reply) ?? throw new IOException("The server sent no value: it did not carry out the command; its log tells why.");
        }

        private static void ShowParameter(Shell shell, byte[] reply)
        {
            BaseParameter parameter = Parameter(reply);
            // String values print in quotes and all other values in the invariant culture, so a
            // float 1.5 prints "1.5" everywhere.
            string value = parameter is StringParameter text ? "\"" + text.ActualValue + "\"" : Convert.ToString(parameter.ActualValue, CultureInfo.InvariantCulture);
            shell.Output.WriteLine("0x{0:X8} = {1}", parameter.Guid, value);
        }
    }
}
