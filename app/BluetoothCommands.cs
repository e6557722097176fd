/*
 * Adds the bt shell command and the Bluetooth connect. Connect stores three things on the shell:
 * the connection, the model read through it, and its Gobex handler. Run asks for both a connection
 * and a read model before any subcommand, then chooses the job by the first argument: get and set
 * work on one parameter, bulk reads or raw-writes several, sync and clone move every value, and
 * files moves device files. The sync, clone and bulk jobs take the parameter patching off around
 * each device exchange and put it back right after, even when the exchange then turns out to have
 * failed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Jalvetia.Obvono.Branding.Logic.AccessLevel;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Utilities;

namespace Obvono.App
{
    /// <summary>
    /// Connect over Bluetooth (connect bt) and the parameter and file jobs through the
    /// Bluetooth workers.
    /// </summary>
    public static class BluetoothCommands
    {
        /// <summary>
        /// Run, Bulk and the default case all use this text for their usage errors, so it must list
        /// the same subcommands as the help text in Register.
        /// </summary>
        private const string Usage = "bt get <guid> | set <guid> <value> | bulk <guid[=raw]...> | sync | clone | files get|put|rm <path> [file]";

        public static void Register(Shell shell)
        {
            // The handler captures the shell, so each call uses whatever connection the shell
            // holds at that moment.
            shell.Register("bt", "bt get|set|bulk|sync|clone|files ...", "jobs over Bluetooth: get <guid>, set <guid> <value>, bulk <guid[=raw]...>, sync, clone, files get|put|rm <path> [file]", args => Run(shell, args));
        }

        /// <summary>
        /// Opens the Bluetooth connection and reads the system's model and values.
        /// </summary>
        public static void Connect(Shell shell)
        {
            // Ends any current connection before opening the new one, as connect can does too.
            shell.Disconnect();
            shell.Bluetooth = BluetoothConnection.Open(shell.Settings);
            // The connected event is raised before the model is read, so it goes out even when
            // ReadSystem then throws.
            Startup.Event(MessageHandler.StandardisedMessages.CONNECTED);
            shell.System = shell.Bluetooth.ReadSystem();
            // Storing the handler lets commands that go through shell.Gobex use the Bluetooth
            // handler; connect can stores its CAN access there instead.
            shell.Gobex = shell.Bluetooth.Gobex;
            Startup.Info("Connected over Bluetooth to {0}: {1} parameters", shell.Bluetooth.Communication.Device.DeviceName, shell.System.Root.GetAllparamGuids().Count);
        }

        private static void Run(Shell shell, string[] args)
        {
            // Both are fetched before the subcommand is parsed, so even a usage error first needs
            // a connection and a read model.
            BluetoothConnection bt = shell.RequireBluetooth();
            ModelRoot model = shell.RequireSystem().Root;
            switch (Shell.Arg(args, 0, Usage))
            {
                case "get":
                    // get reads the value from the device through ParameterCommands before
                    // printing it.
                    BaseParameter read = Parameter(model, Shell.Arg(args, 1, Usage));
                    ParameterCommands.Read(shell, read);
                    Print(shell, read);
                    break;
                case "set":
                    BaseParameter parameter = Parameter(model, Shell.Arg(args, 1, Usage));
                    // Setting one parameter may change others as well. Every changed one is
                    // written, and the deviations that come back are only logged as info.
                    List<BaseParameter> changed = ParameterCommands.Set(shell.RequireSystem(), parameter, Shell.Arg(args, 2, Usage), out List<string> deviations);
                    // All writes finish before anything is printed, so output appears only after
                    // every changed parameter was sent.
                    changed.ForEach(written => ParameterCommands.Write(shell, written));
                    changed.ForEach(written => Print(shell, written));
                    deviations.ForEach(deviation => Startup.Info("{0}", deviation));
                    break;
                case "bulk":
                    // Only the items after "bulk" are passed on, so Bulk sees the GUID items
                    // alone.
                    Bulk(shell, bt, model, args.Skip(1).ToList());
                    break;
                case "sync":
                    // the device holds the values without the patching's shift; texts are read one by one
                    ParameterPatching.RemovePathModelRoot(model);
                    ModelRoot synced = bt.Communication.SyncAccessory(model, null);
                    ParameterPatching.PathModelRoot(model);
                    // A null result means the device did not answer. It is checked only after the
                    // patching is back in place, so a timeout still leaves the model patched.
                    if (synced == null) throw new TimeoutException("The system did not answer.");
                    // Texts are refreshed only after the numeric sync has succeeded.
                    shell.System.ReadTexts(bt.Gobex.ReadGobexString);
                    Startup.Info("Read the values of {0} parameters", model.GetAllparamGuids().Count);
                    break;
                case "clone":
                    // Only clonable parameters the user may write are sent. Writable reports each
                    // refused one and drops it, rather than failing the whole clone.
                    List<uint> guids = model.GetAllClonableParamGuids().Where(guid => Writable(model, guid)).ToList();
                    ParameterPatching.RemovePathModelRoot(model);
                    // ToList hands over a copy, so the count printed later and the text loop keep
                    // the list exactly as chosen here.
                    bool sent = bt.Communication.SendModelRoot(model, null, guids.ToList());
                    ParameterPatching.PathModelRoot(model);
                    if (!sent) throw new IOException("The system did not take the values.");
                    // Texts are written through Gobex one at a time after the send, each write
                    // waited out before the next one starts.
                    foreach (StringParameter text in guids.Select(guid => model.GetParameterRef(guid)).OfType<StringParameter>())
                    {
                        bt.Gobex.DoWriteGobexValueAsync(text).GetAwaiter().GetResult();
                    }
                    Startup.Info("Wrote the values of {0} parameters", guids.Count);
                    break;
                case "files":
                    Files(bt, args);
                    break;
                default:
                    throw new ArgumentException("Usage: " + Usage);
            }
        }

        /// <summary>
        /// GUIDs alone are read into their parameters (a patched one with the patching's shift, a text
        /// as connect bt reads it); GUID=raw pairs are written as they are.
        /// </summary>
        private static void Bulk(Shell shell, BluetoothConnection bt, ModelRoot model, List<string> items)
        {
            // With no items there is nothing to read or write, so this is a usage error.
            if (items.Count == 0) throw new ArgumentException("Usage: " + Usage);
            // The mode depends on every item: if a single item lacks '=', all items are treated as
            // GUIDs to read. For example, "0x1=5 0x2=7" writes two raw values.
            if (items.All(item => item.Contains('=')))
            {
                // A GUID given twice makes ToDictionary throw. An item with more than one '='
                // keeps only its first two parts, so "a=b=c" writes b.
                Dictionary<uint, uint> values = items.Select(item => item.Split('=')).ToDictionary(pair => Numbers.ParseUInt(pair[0]), pair => Numbers.ParseUInt(pair[1]));
                bt.Communication.WriteGobexValues(values, null, null);
                Startup.Info("Wrote {0} values", values.Count);
                return;
            }
            List<BaseParameter> parameters = items.Select(item => Parameter(model, item)).ToList();
            // Patched parameters drop their shift before the read and get it back right after,
            // including those the read skipped, such as texts.
            parameters.ForEach(ParameterPatching.TryRemovePathValue);
            // Text parameters are left out of the bulk read and are read one by one below.
            List<BaseParameter> read = bt.Communication.ReadParamsBulk(parameters.Where(parameter => !(parameter is StringParameter)).ToList(), null);
            parameters.ForEach(ParameterPatching.TrySetPathValue);
            // Checked only after the patching is restored, so a timeout leaves every parameter
            // patched again.
            if (read == null) throw new TimeoutException("The system did not answer.");
            foreach (StringParameter text in parameters.OfType<StringParameter>())
            {
                // A null text counts as no answer and ends the loop; texts read before it keep
                // their new values.
                text.ActualValue = bt.Gobex.ReadGobexString(text.Guid) ?? throw new TimeoutException("The system did not answer.");
                // ConnectValue is set to the same text, so both hold the value just read.
                text.ConnectValue = text.ActualValue;
            }
            parameters.ForEach(parameter => Print(shell, parameter));
        }

        private static void Files(BluetoothConnection bt, string[] args)
        {
            const string usage = "bt files get <path> <file> | bt files put <path> <file> | bt files rm <path>";
            // The path is taken before the action is checked, so a missing path reports this usage
            // even when the action is unknown. args[0] is "files", args[1] is the action and
            // args[3] is the local file.
            string path = Shell.Arg(args, 2, usage);
            switch (Shell.Arg(args, 1, usage))
            {
                case "get":
                    // The whole device file is read into memory; a null result counts as failure.
                    byte[] content = bt.Gobex.ReadFileAsync(path, null, false).GetAwaiter().GetResult();
                    if (content == null) throw new IOException("The system could not read " + path);
                    File.WriteAllBytes(Shell.Arg(args, 3, usage), content);
                    // args[3] is known to exist here, because the Shell.Arg call above already
                    // asked for it.
                    Startup.Info("Read {0} ({1} bytes) to {2}", path, content.Length, args[3]);
                    break;
                case "put":
                    // The local file is read first, so a missing local file fails before anything
                    // is sent to the device.
                    if (!bt.Gobex.WriteFileAsync(path, File.ReadAllBytes(Shell.Arg(args, 3, usage)), null).GetAwaiter().GetResult()) throw new IOException("The system could not write " + path);
                    Startup.Info("Wrote {0} to {1}", args[3], path);
                    break;
                case "rm":
                    if (!bt.Gobex.DeleteFileAsync(path).GetAwaiter().GetResult()) throw new IOException("The system could not delete " + path);
                    Startup.Info("Deleted {0}", path);
                    break;
                default:
                    throw new ArgumentException("Usage: " + usage);
            }
        }

        private static BaseParameter Parameter(ModelRoot model, string guid)
        {
            // Numbers.ParseUInt turns the text into a GUID. A GUID that is not in the model, or
            // whose object is not a BaseParameter, is reported as "No parameter".
            return model.GetParameterRef(Numbers.ParseUInt(guid)) as BaseParameter ?? throw new ArgumentException("No parameter " + guid);
        }

        /// <summary>
        /// Whether the signed-in user may write the parameter; a refusal is reported with the reason.
        /// </summary>
        private static bool Writable(ModelRoot model, uint guid)
        {
            // CheckWrite signals a refusal by throwing this exception. Any other exception is not
            // caught and ends the clone.
            try
            {
                // A GUID whose object is not a BaseParameter is not checked and counts as
                // writable.
                if (model.GetParameterRef(guid) is BaseParameter parameter) AccessLevelContext.CheckWrite(parameter);
                return true;
            }
            catch (UnauthorizedAccessException refused)
            {
                Startup.ReportError(refused);
                return false;
            }
        }

        private static void Print(Shell shell, BaseParameter parameter)
        {
            // Texts are quoted so that empty or space-padded values stay visible. Other values are
            // formatted with the invariant culture, so decimals print with a dot whatever the
            // machine's locale.
            string value = parameter is StringParameter text ? "\"" + text.ActualValue + "\"" : Convert.ToString(parameter.ActualValue, CultureInfo.InvariantCulture);
            // The GUID is padded to eight hex digits; for example, 0x1A prints as 0x0000001A.
            shell.Output.WriteLine("0x{0:X8} {1} = {2}", parameter.Guid, parameter.ActLangDisplayName, value);
        }
    }
}
