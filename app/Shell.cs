using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Jalvetia.Obvono.Branding;
using Jalvetia.Obvono.Branding.Logic.AccessLevel;
using Jalvetia.Obvono.Core.Logic;

namespace Obvono.App
{
    /// <summary>
    /// Reads typed commands, one per line, and runs them; a command's errors become program messages.
    /// </summary>
    public class Shell
    {
        private readonly SortedDictionary<string, Command> _commands = new SortedDictionary<string, Command>();

        public Shell(Settings settings, TextWriter output)
        {
            Settings = settings;
            Output = output;
            AccessLevelContext.Model = BrandingFactory.CreateAccessLevelModel();
            Register("help", "help", "lists the commands", args => Help());
            Register("exit", "exit", "ends the program", args => { });
            TemplateCommands.Register(this);
            CanCommands.Register(this);
            ParameterCommands.Register(this);
            RemoteControlCommands.Register(this);
            SeatCommands.Register(this);
            CloudCommands.Register(this);
            FlashCommands.Register(this);
            XpaCommands.Register(this);
            RemoteCommands.Register(this);
            BluetoothCommands.Register(this);
        }

        public Settings Settings { get; }
        public TextWriter Output { get; }

        /// <summary>
        /// The CAN connection after connect can, else null.
        /// </summary>
        public CanConnection Can { get; set; }

        /// <summary>
        /// The Bluetooth connection after connect bt, else null.
        /// </summary>
        public BluetoothConnection Bluetooth { get; set; }

        /// <summary>
        /// The connected system's model (parameters, texts, menu, monitors) once it is read.
        /// </summary>
        public SystemModel System { get; set; }

        /// <summary>
        /// Values and files of the connected system, over CAN or Bluetooth.
        /// </summary>
        public IGobexHandler Gobex { get; set; }

        public IGobexHandler RequireGobex()
        {
            return Gobex ?? throw new InvalidOperationException("Not connected; type connect can or connect bt first.");
        }

        public SystemModel RequireSystem()
        {
            return System ?? throw new InvalidOperationException("No system data; type connect can or connect bt first.");
        }

        public CanConnection RequireCan()
        {
            return Can ?? throw new InvalidOperationException("Not connected; type connect can first.");
        }

        public BluetoothConnection RequireBluetooth()
        {
            return Bluetooth ?? throw new InvalidOperationException("Not connected over Bluetooth; type connect bt first.");
        }

        public void Disconnect()
        {
            if (Can == null && Bluetooth == null) return;
            CanConnection can = Can;
            BluetoothConnection bluetooth = Bluetooth;
            Can = null;
            Bluetooth = null;
            System = null;
            Gobex = null;
            can?.Close();
            bluetooth?.Close();
            Startup.Event(MessageHandler.StandardisedMessages.DISCONNECTED);
        }

        public void Register(string name, string usage, string description, Action<string[]> handler)
        {
            _commands[name] = new Command { Usage = usage, Description = description, Handler = handler };
        }

        /// <summary>
        /// Runs one command line; returns false once the command was exit.
        /// </summary>
        public bool Execute(string line)
        {
            string[] words = Split(line);
            if (words.Length == 0) return true;
            if (words[0] == "exit") return false;
            try
            {
                if (!_commands.TryGetValue(words[0], out Command command))
                {
                    throw new ArgumentException(string.Format("Unknown command '{0}'; type help for the list.", words[0]));
                }
                command.Handler(words.Skip(1).ToArray());
            }
            catch (Exception ex)
            {
                Startup.ReportError(ex);
            }
            return true;
        }

        public void Run(TextReader input)
        {
            while (true)
            {
                Output.Write("obvono> ");
                Output.Flush();
                string line = input.ReadLine();
                if (line == null || !Execute(line)) break;
            }
            Disconnect();
        }

        private void Help()
        {
            foreach (Command command in _commands.Values)
            {
                Output.WriteLine("  {0,-40} {1}", command.Usage, command.Description);
            }
        }

        /// <summary>
        /// Splits on blanks; double quotes keep blanks inside one word.
        /// </summary>
        public static string[] Split(string line)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line ?? string.Empty)
            {
                if (c == '"') { quoted = !quoted; any = true; }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any) words.Add(word.ToString());
                    word.Clear();
                    any = false;
                }
                else { word.Append(c); any = true; }
            }
            if (any) words.Add(word.ToString());
            return words.ToArray();
        }

        /// <summary>
        /// The argument at index, or an error naming the command's usage.
        /// </summary>
        public static string Arg(string[] args, int index, string usage)
        {
            if (index >= args.Length) throw new ArgumentException("Usage: " + usage);
            return args[index];
        }

        private class Command
        {
            public string Usage;
            public string Description;
            public Action<string[]> Handler;
        }
    }
}
