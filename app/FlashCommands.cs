/*
 * Registers shell commands that drive the flash-writer library over the shell's CAN connection.
 * The commands are firmware update, node-id assignment, branding read/write/request, the package
 * list on the logical master, EEPROM dump, test software start and blob send. Commands that take
 * an optional node id fall back to the logical master through DeviceOrMaster. Flash is the one
 * command that gives up the shell's connection: it closes it, runs SimpleFlashWriter on a driver
 * API, then reopens the connection and rereads the system so the shell's Can, System and Gobex
 * agree again. Failures are raised as exceptions whose message the shell shows.
 */
using System;
using System.IO;
using System.Linq;
using cyvaRel;
using GalviTix.CanOpen;
using Jalvetia.Obvono.Core.Logic;
using X1FlashWriterLib;
using X1FlashWriterLib.Branding;
using X1FlashWriterLib.Core;
using X1FlashWriterSimple;

namespace Obvono.App
{
    /// <summary>
    /// Firmware update and the other flash-writer services: LSS node-id assignment,
    /// device branding, the XFW package list, EEPROM dump, test software start and blob send.
    /// </summary>
    public static class FlashCommands
    {
        /// <summary>
        /// Default first node id for lss when none is typed.
        /// </summary>
        private const uint FirstLssNodeId = 16;
        /// <summary>
        /// Inhibit time handed to StartInhibit; the name gives it in milliseconds.
        /// </summary>
        private const int LssInhibitMillis = 300;
        /// <summary>
        /// Timeout handed to ATS_X1_CANAPI.SendBlob.
        /// </summary>
        private const int BlobTimeout = 1000;

        public static void Register(Shell shell)
        {
            // Each command is registered with its name, usage text and help text; the handler
            // lambdas capture the shell and read its current connection when they run, not when
            // they are registered.
            shell.Register("flash", "flash <file.xfp|file.xfw> [model-number ...]", "firmware update of the compatible devices (only those of the model numbers given)", args => Flash(shell, args));
            shell.Register("lss", "lss [first-node-id]", "gives node ids (from 16) to the devices that have none", args => Lss(shell, args));

            const string brandingUsage = "branding read [node] | branding write <node> <oemId> | branding request [node]";
            shell.Register("branding", brandingUsage, "device branding (on the logical master also the OEM inclusion list); request: the start manager's branding request", args => Branding(shell, args, brandingUsage));

            const string xfwListUsage = "xfwlist write <file.xfp> | xfwlist has|get|delete";
            shell.Register("xfwlist", xfwListUsage, "the XFW package list on the logical master", args => XfwList(shell, args, xfwListUsage));

            shell.Register("eeprom", "eeprom <file> [node]", "writes the EEPROM of a device (default the logical master) to a file", args =>
            {
                // The file name is at index 0, so the optional node is at index 1. The device is
                // resolved and the EEPROM loaded before anything is written, so an unknown node or
                // a failed load creates no file.
                Device device = DeviceOrMaster(shell, args, 1);
                byte[] eeprom = shell.RequireCan().Sdo.LoadEEMemory(device.Session);
                File.WriteAllBytes(Shell.Arg(args, 0, "eeprom <file> [node]"), eeprom);
                Startup.Info("EEPROM of node {0}: {1} bytes written to {2}", device.Session.NodeId, eeprom.Length, args[0]);
            });
            shell.Register("testsw", "testsw [node]", "starts the test software of a device (default the logical master)", args =>
            {
                Device device = DeviceOrMaster(shell, args, 0);
                shell.RequireCan().FlashWriter.StartTestSw(device);
                Startup.Info("Test software start sent to node {0}", device.Session.NodeId);
            });
            shell.Register("blob", "blob <file> [node]", "sends a file as blob (object 0x5F01) to a device (default the logical master)", args =>
            {
                // The file is read before the device is looked up, so a missing file fails without
                // touching the bus.
                byte[] blob = File.ReadAllBytes(Shell.Arg(args, 0, "blob <file> [node]"));
                Device device = DeviceOrMaster(shell, args, 1);
                // SendBlob takes no device argument, so the target session is set on the static
                // ATS_X1_CANAPI.SdoSession right before the call.
                ATS_X1_CANAPI.SdoSession = device.Session;
                ATS_X1_CANAPI.SendBlob(BlobTimeout, blob);
                Startup.Info("Blob of {0} bytes sent to node {1}", blob.Length, device.Session.NodeId);
            });
        }

        /// <summary>
        /// SimpleFlashWriter connects itself, so the shell's connection is closed for the update and
        /// opened again afterwards on the same system; without a connection the system is switched on.
        /// The flash writer's console lines go to the shell's output.
        /// </summary>
        private static void Flash(Shell shell, string[] args)
        {
            // Everything after the file name is taken as a model number.
            string file = Shell.Arg(args, 0, "flash <file.xfp|file.xfw> [model-number ...]");
            // With no model numbers this is null, not an empty list, when handed to DoUpdate.
            var modelNumbers = args.Length > 1 ? args.Skip(1).ToList() : null;
            // This flag decides which driver API is fetched and whether the connection is reopened
            // after the update.
            bool connected = shell.Can != null;
            // The disconnect event is raised before the connection is closed. Disconnect is called
            // in either case.
            if (connected) Startup.Event(MessageHandler.StandardisedMessages.DISCONNECTCAN);
            shell.Disconnect();
            // With an open connection only the driver API is fetched; without one the system is
            // switched on first.
            CanDriverApi api = connected ? CanConnection.Api(shell.Settings) : CanConnection.SwitchOn(shell.Settings);
            TextWriter console = Console.Out;
            bool updated;
            // Console.Out is swapped for the shell's output around DoUpdate, and the finally block
            // puts it back even when DoUpdate throws.
            Console.SetOut(shell.Output);
            try
            {
                updated = SimpleFlashWriter.DoUpdate(api, shell.Settings.CanChannel, file, modelNumbers);
            }
            finally
            {
                Console.SetOut(console);
            }
            // The connection is reopened before the result is checked, so a false result from
            // DoUpdate still leaves the shell connected before the exception at the end.
            if (connected)
            {
                shell.Can = CanConnection.Open(shell.Settings, false);
                // The system model is read again from the MetaFiles folder under the app settings
                // folder, and the gobex handler comes from the new connection.
                shell.System = shell.Can.ReadSystem(Path.Combine(shell.Settings.AppSettingsFolder, "MetaFiles"));
                shell.Gobex = shell.Can.Access;
                Startup.Event(MessageHandler.StandardisedMessages.RECONNECTCAN);
            }
            if (!updated) throw new InvalidOperationException("Firmware update with " + file + " failed.");
            Startup.Info("Firmware update with {0} done", file);
        }

        private static void Lss(Shell shell, string[] args)
        {
            CanConnection can = shell.RequireCan();
            // The first id can be typed as decimal or 0x hex. For example, "lss 0x20" starts at
            // 32.
            uint first = args.Length > 0 ? Numbers.ParseUInt(args[0]) : FirstLssNodeId;
            // A nonzero result is taken to mean that no unconfigured device answered, and the
            // command ends before any inhibit is started.
            if (can.FlashWriter.IdentifyNonConfiguredNode() != 0)
            {
                Startup.Info("No device without node id answers.");
                return;
            }
            // The ids known before the assignment are kept so that those new after Rescan can be
            // reported. For example, before [1, 2] and after [1, 2, 16, 17] prints "16, 17".
            var before = can.Devices.Select(d => d.Session.NodeId).ToList();
            can.FlashWriter.StartInhibit(LssInhibitMillis, null, null, first);
            can.Rescan();
            var given = can.Devices.Select(d => d.Session.NodeId).Where(id => !before.Contains(id)).ToList();
            Startup.Info("Node ids given: {0}", given.Count == 0 ? "none" : string.Join(", ", given));
        }

        private static void Branding(Shell shell, string[] args, string usage)
        {
            CanConnection can = shell.RequireCan();
            FlashWriter flashWriter = can.FlashWriter;
            if (Shell.Arg(args, 0, usage) == "read")
            {
                // Either the one device named at index 1 or every device of the connection.
                var devices = args.Length > 1 ? new[] { can.Device(args[1]) }.ToList() : can.Devices;
                foreach (BrandedDevice branded in flashWriter.ReadBrandings(devices))
                {
                    // A device whose branding could not be read is reported with its error and
                    // skipped, so the other devices are still listed.
                    if (branded.Error != null)
                    {
                        shell.Output.WriteLine("Node {0}: no branding ({1})", branded.Device.Session.NodeId, branded.Error);
                        continue;
                    }
                    DeviceBranding branding = branded.Branding;
                    // The OEM inclusion list is printed only when the device returned a system
                    // branding.
                    shell.Output.WriteLine("Node {0}: oemId {1}, serial {2}{3}", branded.Device.Session.NodeId, branding.oemId, branding.brandingSerial,
                        branding.systemBranding != null ? ", OEM inclusion list " + string.Join(" ", branding.systemBranding.oemIds) : string.Empty);
                }
                can.Sdo.CloseGobex();
            }
            else if (args[0] == "write")
            {
                Device device = can.Device(Shell.Arg(args, 1, usage));
                uint oemId = Numbers.ParseUInt(Shell.Arg(args, 2, usage));
                // The current branding is read first so that its other fields, such as the serial,
                // are written back unchanged. Only the magic number and the oemId are replaced.
                BrandedDevice branded = flashWriter.ReadBranding(device);
                if (branded.Error != null) throw new InvalidOperationException("Node " + device.Session.NodeId + " has no branding: " + branded.Error);
                branded.Branding.magicNumber = Magic.DeviceBrandingMagic;
                branded.Branding.oemId = oemId;
                if (!flashWriter.WriteBranding(branded)) throw new InvalidOperationException("Branding of node " + device.Session.NodeId + ": " + branded.Error);
                // Only the logical master also gets the OEM inclusion list. With no logical
                // master, the ?. yields null and this step is skipped.
                if (device.Session == can.Sdo.LogicalMaster?.Session)
                {
                    // A fresh SystemBranding replaces any existing one, so afterwards the
                    // inclusion list holds just this one oemId.
                    branded.Branding.systemBranding = new SystemBranding { magicNumber = Magic.SystemBrandingMagic };
                    branded.Branding.systemBranding.oemIds.Add(oemId);
                    if (!flashWriter.WriteSystemBranding(branded)) throw new InvalidOperationException("OEM inclusion list of node " + device.Session.NodeId + ": " + branded.Error);
                }
                Startup.Info("Node {0} branded for OEM {1}", device.Session.NodeId, oemId);
            }
            else if (args[0] == "request")
            {
                // For request, the node is at index 1 after the subcommand word.
                Device device = DeviceOrMaster(shell, args, 1);
                flashWriter.RequestBranding(device);
                Startup.Info("Branding request sent to node {0}", device.Session.NodeId);
            }
            else throw new ArgumentException("Usage: " + usage);
        }

        private static void XfwList(Shell shell, string[] args, string usage)
        {
            FlashWriter flashWriter = shell.RequireCan().FlashWriter;
            switch (Shell.Arg(args, 0, usage))
            {
                case "write":
                    string file = Shell.Arg(args, 1, usage);
                    // Extension.Equals compares case-sensitively, so "list.XFP" is refused as
                    // unsupported.
                    if (!Path.GetExtension(file).Equals(".xfp")) throw new ArgumentException("Unsupported file type: " + file);
                    flashWriter.WriteXfp(new XfpFile(file, File.ReadAllBytes(file)), false);
                    Startup.Info("Package list written from {0}", file);
                    break;
                case "has":
                    shell.Output.WriteLine("Package list on the device: {0}", flashWriter.HasXfwList() ? "yes" : "no");
                    break;
                case "get":
                    // get checks HasXfwList first and prints a note instead of calling GetXfwList
                    // on a device without a list.
                    shell.Output.WriteLine(flashWriter.HasXfwList() ? flashWriter.GetXfwList() : "The device has no package list.");
                    break;
                case "delete":
                    // Deleting when no list exists prints a note and does not throw.
                    if (!flashWriter.HasXfwList())
                    {
                        shell.Output.WriteLine("The device has no package list.");
                        break;
                    }
                    flashWriter.DeleteXfwList();
                    Startup.Info("Package list deleted");
                    break;
                // An unknown subcommand ends with the usage text.
                default:
                    throw new ArgumentException("Usage: " + usage);
            }
        }

        /// <summary>
        /// The device whose node id is at args[index], else the logical master.
        /// </summary>
        private static Device DeviceOrMaster(Shell shell, string[] args, int index)
        {
            CanConnection can = shell.RequireCan();
            // The node id text is resolved by the connection. With no argument at that index, the
            // logical master is used, or an exception is thrown if there is none.
            if (args.Length > index) return can.Device(args[index]);
            return can.Sdo.LogicalMaster ?? throw new InvalidOperationException("The system has no logical master.");
        }
    }
}
