using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Jalvetia.Obvono.Core.Comm.RemoteAccess;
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
    /// J19: remote assistance over RabbitMQ. remote serve offers the connected system on a channel
    /// (RemoteServer with ServerCommands over the system); remote connect joins a channel as the
    /// remote client (MessageHandler), and remote call runs one of the server's commands.
    /// </summary>
    public static class RemoteCommands
    {
        private const string Usage = "remote serve|connect|call|chat|close";
        private const string Full = "remote serve <channel> <secret> | remote connect <channel> <secret> | remote call <command> [args] | remote chat <text> | remote close";
        private const string Calls = "Ping, GetServerTime, DoReadGobexValue <guid>, DoWriteGobexValue <guid> <value>, ReadGobexString <guid>, "
            + "ReadFileAsync <path> [file], WriteFileAsync <file> <path>, DeleteFileAsync|IsFileExisting|IsDirectoryExisting|MakeDirectory|RemoveDirectory <path>, "
            + "SendChatMessage <text>";

        public static void Register(Shell shell)
        {
            RemoteServer server = null;
            MessageHandler client = null;
            string fatalError = null;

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
                bool answered = handler.SendMessage(body, out byte[] reply, null, command, 0);
                if (fatalError != null) throw new IOException(ObvonoResourceProvider.FindResource(fatalError));
                if (!answered) throw new TimeoutException("No answer to " + command);
                return reply;
            }

            // The channel is closed when the program ends, so the other side is told.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Close();

            shell.Register("remote", Usage, "remote assistance: serve <channel> <secret>, connect <channel> <secret>, call <command> [args], chat <text>, close", args =>
            {
                switch (Shell.Arg(args, 0, Full))
                {
                    case "serve":
                    {
                        string channel = Shell.Arg(args, 1, Full), secret = Shell.Arg(args, 2, Full);
                        SystemModel system = shell.RequireSystem();
                        var gobex = new GobexHandlerRemote(shell.RequireGobex());
                        Close();
                        Dns.Servers = shell.Settings.DnsServers.Split(',').Select(IPAddress.Parse).ToArray();
                        var settings = new RemoteServerSettings();
                        var commands = new ServerCommands(gobex, system.Root, settings.FileChunkSize);
                        var opening = new RemoteServer(new FileCaching(new List<string> { Path.Combine(shell.Settings.AppSettingsFolder, "MetaFiles") }));
                        opening.Init(settings, gobex, commands);
                        bool open = false;
                        Exception failure = null;
                        opening.Status += status =>
                        {
                            open |= status == ServerStatus.ChannelOpen;
                            Startup.Info("Remote server: {0}", status);
                        };
                        opening.ErrorOccured += (sender, e) =>
                        {
                            if (open) Startup.ReportError(e);
                            else failure = e;
                        };
                        opening.AnalyzeChanel += (sender, text) => opening.SendErrorMessage(RemoteServerError.wrongKey, text);
                        opening.RemoteServerErrorEvent += text => Startup.Info("Remote server: {0}", text);
                        opening.ConnectionToClientLost += (sender, e) => Startup.Info("Remote server: connection to the client lost");
                        commands.ChatMessageReceived += (sender, text) => Startup.Info("Chat from the client: {0}", text);
                        commands.ChatMediaFileReceived += (sender, file) => Startup.Info("Media file from the client: {0} ({1} bytes)", file.fileName, file.data.Length);
                        commands.ClientAuthenticated += (sender, data) => Startup.Info("Remote client authenticated as {0}", data.User?.Name);
                        opening.OpenChannel(new Uri(shell.Settings.RemoteBrokerUri), channel, secret, ProtoApplicationContext.CurrentLanguage);
                        if (!open)
                        {
                            opening.CloseChannel();
                            throw new IOException("The channel was not opened: " + failure?.Message);
                        }
                        server = opening;
                        Startup.Info("Serving the system on channel {0}", channel);
                        break;
                    }
                    case "connect":
                    {
                        string channel = Shell.Arg(args, 1, Full), secret = Shell.Arg(args, 2, Full);
                        Close();
                        fatalError = null;
                        var handler = new MessageHandler(new RemoteClientSettings(shell.Settings.RemoteResponseTimeout));
                        handler.CommunicationFatalError += (sender, key) =>
                        {
                            fatalError = key;
                            if (client == handler) Startup.ReportError(new IOException(ObvonoResourceProvider.FindResource(key)));
                        };
                        handler.ChatMessageReceived += (sender, text) => Startup.Info("Chat from the server: {0}", text);
                        handler.MediaFileReceived += (sender, file) => Startup.Info("Media file from the server: {0} ({1} bytes)", file.fileName, file.data.Length);
                        handler.Command += (sender, command) => Startup.Info("Remote server command: {0}", command);
                        handler.OpenChannel(new Uri(shell.Settings.RemoteBrokerUri), channel, secret);
                        var hello = new RemoteSettings { ProtocolVersion = CommunicationSettings.ProtocolVersion, Language = (int)ProtoApplicationContext.CurrentLanguage };
                        RemoteSettings answer;
                        try
                        {
                            answer = ProtoHelper.ToProtoBuffer<RemoteSettings>(Call(handler, "Connect", ProtoHelper.ToByteArray(hello)));
                        }
                        catch
                        {
                            handler.CloseChannel();
                            throw;
                        }
                        client = handler;
                        Startup.Info("Connected to channel {0}: protocol version {1}, file chunk size {2}", channel, answer.ProtocolVersion, answer.FileChunkSize);
                        break;
                    }
                    case "call":
                        CallCommand(shell, client ?? throw new InvalidOperationException("No remote channel; type remote connect first."),
                            Shell.Arg(args, 1, "remote call <command> [args]; commands: " + Calls), args.Skip(2).ToArray(), Call);
                        break;
                    case "chat":
                    {
                        string text = string.Join(" ", args.Skip(1));
                        if (server != null) server.SendChatMessage(text);
                        else if (client != null) Call(client, "SendChatMessage", Encoding.UTF8.GetBytes(text));
                        else throw new InvalidOperationException("No remote channel; type remote serve or remote connect first.");
                        break;
                    }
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
        private static void CallCommand(Shell shell, MessageHandler client, string command, string[] args, Func<MessageHandler, string, byte[], byte[]> call)
        {
            string usage = "remote call " + command + " ...; commands: " + Calls;
            switch (command)
            {
                case "Ping":
                    shell.Output.WriteLine(Encoding.UTF8.GetString(call(client, command, Encoding.UTF8.GetBytes(command))));
                    break;
                case "GetServerTime":
                    long milliseconds = BitConverter.ToInt64(call(client, command, new byte[0]), 0);
                    shell.Output.WriteLine(DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).ToString("yyyy-MM-dd HH:mm:ss 'UTC'", CultureInfo.InvariantCulture));
                    break;
                case "DoReadGobexValue":
                case "DoReadGobexValueAsync":
                    ShowParameter(shell, call(client, command, Guid(Shell.Arg(args, 0, usage))));
                    break;
                case "DoWriteGobexValue":
                case "DoWriteGobexValueAsync":
                {
                    // The value is sent in the parameter's type, which the parameter's current value tells.
                    BaseParameter parameter = Parameter(call(client, "DoReadGobexValue", Guid(Shell.Arg(args, 0, usage))));
                    string text = Shell.Arg(args, 1, usage) == null ? null : string.Join(" ", args.Skip(1));
                    object value = parameter is Int32Parameter ? int.Parse(text, CultureInfo.InvariantCulture)
                        : parameter is Float32Parameter ? float.Parse(text, CultureInfo.InvariantCulture)
                        : parameter is EnumParameter ? uint.Parse(text, CultureInfo.InvariantCulture)
                        : (object)text;
                    ParameterData data = ProtoHelper.ToParameterDataProto(parameter, value, 0, "Written by the remote client");
                    ShowParameter(shell, call(client, command, ProtoHelper.ToByteArray(data)));
                    break;
                }
                case "ReadGobexString":
                case "ReadGobexStringAsync":
                    shell.Output.WriteLine(Encoding.UTF8.GetString(call(client, command, Guid(Shell.Arg(args, 0, usage)))));
                    break;
                case "ReadFileAsync":
                {
                    string path = Shell.Arg(args, 0, usage);
                    FileData file = ProtoHelper.ToProtoBuffer<FileData>(call(client, command, ProtoHelper.ToByteArray(new FileData { fileName = path })));
                    if (!file.dataSpecified) throw new IOException("The server read no file " + path);
                    if (args.Length > 1) File.WriteAllBytes(args[1], file.data);
                    shell.Output.WriteLine("{0}: {1} bytes{2}", path, file.data.Length, args.Length > 1 ? " written to " + args[1] : string.Empty);
                    break;
                }
                case "WriteFileAsync":
                {
                    var file = new FileData { fileName = Shell.Arg(args, 1, usage), data = File.ReadAllBytes(args[0]), LogText = "Written by the remote client" };
                    shell.Output.WriteLine("{0}: {1}", file.fileName, BitConverter.ToBoolean(call(client, command, ProtoHelper.ToByteArray(file)), 0));
                    break;
                }
                case "DeleteFileAsync":
                case "IsFileExisting":
                case "IsDirectoryExisting":
                case "MakeDirectory":
                case "RemoveDirectory":
                {
                    var file = new FileData { fileName = Shell.Arg(args, 0, usage), LogText = "Removed by the remote client" };
                    shell.Output.WriteLine("{0}: {1}", file.fileName, BitConverter.ToBoolean(call(client, command, ProtoHelper.ToByteArray(file)), 0));
                    break;
                }
                case "SendChatMessage":
                    call(client, command, Encoding.UTF8.GetBytes(string.Join(" ", args)));
                    break;
                default:
                    throw new ArgumentException("Unknown remote command " + command + "; commands: " + Calls);
            }
        }

        private static byte[] Guid(string text)
        {
            return ProtoHelper.ToByteArray(new ParameterData { Guid = Numbers.ParseUInt(text) });
        }

        private static BaseParameter Parameter(byte[] reply)
        {
            return ProtoHelper.ToBaseParameter(reply) ?? throw new IOException("The server sent no value.");
        }

        private static void ShowParameter(Shell shell, byte[] reply)
        {
            BaseParameter parameter = Parameter(reply);
            string value = parameter is StringParameter text ? "\"" + text.ActualValue + "\"" : Convert.ToString(parameter.ActualValue, CultureInfo.InvariantCulture);
            shell.Output.WriteLine("0x{0:X8} = {1}", parameter.Guid, value);
        }
    }
}
