/*
 * Adds the CAN-side shell commands: connect, disconnect, devices, sdo, files, gobex and brand.
 * connect hands bt over to BluetoothCommands. connect can opens the connection, reads the system
 * model from the MetaFiles folder under the app settings, and stores the connection, the model and
 * the Gobex access on the shell. Every other command here except disconnect asks for the CAN
 * connection and then works through its SDO communication, its flash writer or its device list.
 * Object reads grow their buffer until the object fits, and each gobex command first opens the
 * logical master's Gobex channel.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using GalviTix.CanOpen;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Branding;
using Jalvetia.Obvono.Branding.Logic.AccessLevel;
using Jalvetia.Obvono.Branding.Logic.Process;
using MessageHandler;
using X1FileExplorerLib;
using X1FlashWriterLib.Core;

namespace Obvono.App
{
    /// <summary>
    /// Connect over CAN, list the system, SDO objects, device files, Gobex values and the
    /// brand rules on the connected system.
    /// </summary>
    public static class CanCommands
    {
        /// <summary>
        /// One timeout for every SDO read and write these commands make.
        /// </summary>
        private const uint SdoTimeout = 1000;

        public static void Register(Shell shell)
        {
            shell.Register("connect", "connect can|bt", "connects to the system over CAN or Bluetooth (as the settings say)", args =>
            {
                // Only can and bt are accepted. bt goes to BluetoothCommands.Connect, which ends
                // the old connection itself.
                string transport = Shell.Arg(args, 0, "connect can|bt");
                if (transport == "bt")
                {
                    BluetoothCommands.Connect(shell);
                    return;
                }
                if (transport != "can") throw new ArgumentException("Usage: connect can|bt");
                // Ends any current connection before the CAN one is opened.
                shell.Disconnect();
                shell.Can = CanConnection.Open(shell.Settings);
                Startup.Event(StandardisedMessages.CONNECTED);
                Startup.Info("Connected over CAN: {0} devices", shell.Can.Devices.Count);
                // ReadSystem may return null. The connection then stays open and only the
                // parameter count is left out.
                shell.System = shell.Can.ReadSystem(Path.Combine(shell.Settings.AppSettingsFolder, "MetaFiles"));
                // The CAN access becomes the shell's Gobex handler, in the same way the Bluetooth
                // handler does for bt.
                shell.Gobex = shell.Can.Access;
                if (shell.System != null)
                {
                    Startup.Info("System data read: {0} parameters", shell.System.Root.CountOfParams);
                }
            });
            shell.Register("disconnect", "disconnect", "closes the connection", args => shell.Disconnect());
            shell.Register("devices", "devices", "node states, devices with versions and identity", args => Devices(shell));

            const string sdoUsage = "sdo read <node> <index> <sub> | sdo write <node> <index> <sub> <number|hex:bytes>";
            shell.Register("sdo", sdoUsage, "reads or writes an object of a node", args =>
            {
                // args[1] names the node. The action in args[0] is checked only after the node,
                // index and sub have been taken, so even a wrong action needs all three.
                SdoSession session = shell.RequireCan().Device(Shell.Arg(args, 1, sdoUsage)).Session;
                uint index = Numbers.ParseUInt(Shell.Arg(args, 2, sdoUsage)), sub = Numbers.ParseUInt(Shell.Arg(args, 3, sdoUsage));
                if (args[0] == "read")
                {
                    uint size = ReadObject(session, index, sub, out byte[] buffer);
                    // Only the first size bytes are shown. A four-byte object also shows its
                    // unsigned value in the machine's byte order: on a little-endian machine,
                    // bytes 10 00 00 00 show "(16)".
                    shell.Output.WriteLine("{0:X4}:{1}  {2} bytes: {3}{4}", index, sub, size, Numbers.Hex(buffer, (int)size),
                        size == 4 ? "  (" + BitConverter.ToUInt32(buffer, 0) + ")" : string.Empty);
                }
                else if (args[0] == "write")
                {
                    string value = Shell.Arg(args, 4, sdoUsage);
                    // A value starting with hex: is written as the parsed bytes; any other value
                    // is parsed as a number and written as 32 bits.
                    if (value.StartsWith("hex:")) session.WriteBuffer(index, sub, SdoTimeout, Numbers.ParseHex(value.Substring(4)));
                    else session.WriteUInt32(index, sub, SdoTimeout, Numbers.ParseUInt(value));
                    Startup.Info("Written {0:X4}:{1}", index, sub);
                }
                else throw new ArgumentException("Usage: " + sdoUsage);
            });

            const string filesUsage = "files ls|get|put|rm|mkdir|rmdir|exists|mv <node> ...";
            shell.Register("files", filesUsage, "device files: ls <node> <dir>, get <node> <path> <file>, put <node> <file> <path>, rm|mkdir|rmdir|exists <node> <path>, mv <node> <path> <new>", args => Files(shell, args, filesUsage));

            const string gobexUsage = "gobex read|string <guid> | gobex write <guid> <number|hex:bytes|str:text> | gobex bulk <guid...>";
            shell.Register("gobex", gobexUsage, "values of the logical master by GUID", args => Gobex(shell, args, gobexUsage));

            shell.Register("brand", "brand", "brand rules on the connected system", args => Brand(shell));
        }

        /// <summary>
        /// Reads the whole object: a buffer too small for it (the read aborts with "out of memory")
        /// is doubled.
        /// </summary>
        private static uint ReadObject(SdoSession session, uint index, uint sub, out byte[] buffer)
        {
            // Starts at 1024 bytes and doubles each time: 2048, 4096 and so on up to 16,777,216 (1
            // << 24), which makes fifteen sizes in all.
            for (buffer = new byte[1024]; ; buffer = new byte[buffer.Length * 2])
            {
                try
                {
                    // Returns the size read. The filter retries only on that one abort code and
                    // only while the buffer is below 1 << 24. At 16,777,216 bytes the exception
                    // goes to the caller, as every other error does.
                    return session.ReadBuffer(index, sub, SdoTimeout, buffer);
                }
                catch (JalvetiaSdoIoException tooSmall) when (tooSmall.Result == 0x05040005 && buffer.Length < 1 << 24)
                {
                }
            }
        }

        private static void Devices(Shell shell)
        {
            CanConnection can = shell.RequireCan();
            // Room for nodes 1 to 32: states[n - 1] holds node n, and nodes whose entry is zero
            // are left out of the printed list.
            var states = new byte[32];
            PortStack.ReadNodeStates(states);
            shell.Output.WriteLine("Node states: " + string.Join(" ", Enumerable.Range(1, 32).Where(n => states[n - 1] != 0)
                .Select(n => n + "=" + (SdoCommunication_State(states[n - 1])))));
            foreach (Device device in can.Devices)
            {
                // Reads the four identity values of each device through the flash writer, once per
                // device on each call.
                can.FlashWriter.ReadIdentity(device, out uint vendor, out uint product, out uint revision, out uint serial);
                // A device is marked as logical master or power base when its session is the same
                // one the SDO communication holds for that role. The ?. leaves the mark off when
                // that role has no device.
                shell.Output.WriteLine("{0}{1}{2}", device.DeviceName,
                    device.Session == can.Sdo.LogicalMaster?.Session ? "   logical master" : string.Empty,
                    device.Session == can.Sdo.PowerBase?.Session ? "   power base" : string.Empty);
                shell.Output.WriteLine("    model {0}, identity vendor 0x{1:X8} product 0x{2:X8} revision 0x{3:X8} serial {4}",
                    device.HwVersion.ModelNumber(), vendor, product, revision, serial);
                // Each pair is a label and a version; versions that are null or not available are
                // skipped.
                foreach (var version in new[] { ("start manager", device.MainStartManagerSwVersion), ("application", device.MainApplicationSwVersion),
                    ("resources", device.MainResourceSwVersion), ("test", device.MainTestSwVersion),
                    ("supervision start manager", device.SupervisionStartManagerSwVersion), ("supervision application", device.SupervisionApplicationSwVersion) })
                {
                    if (version.Item2 != null && version.Item2.IsAvailable()) shell.Output.WriteLine("    {0}: {1}", version.Item1, version.Item2);
                }
            }
        }

        private static string SdoCommunication_State(byte state)
        {
            // Known node states print by name, and any other value prints as 0x followed by two
            // hex digits.
            return Enum.IsDefined(typeof(X1FlashWriterLib.SdoCommunication.CanOpenNodeState), state)
                ? ((X1FlashWriterLib.SdoCommunication.CanOpenNodeState)state).ToString() : "0x" + state.ToString("X2");
        }

        private static void Files(Shell shell, string[] args, string usage)
        {
            CanConnection can = shell.RequireCan();
            Device device = can.Device(Shell.Arg(args, 1, usage));
            string path = Shell.Arg(args, 2, usage);
            // args[0] is the action. The node and the path are required before it is checked.
            switch (args[0])
            {
                case "ls":
                    foreach (FileInfoObject file in can.Sdo.GetFileListing(path, device))
                    {
                        shell.Output.WriteLine("{0,-10} {1,10} {2}", file.Type, file.Size, file.Name);
                    }
                    break;
                case "get":
                    // The device file is read whole into memory and then written to the local
                    // file.
                    File.WriteAllBytes(Shell.Arg(args, 3, usage), can.Sdo.ReadFile(path, device));
                    Startup.Info("Read {0} to {1}", path, args[3]);
                    break;
                case "put":
                    // For put, args[2] is the local file and args[3] the device path, the reverse
                    // of get, as the help text shows.
                    can.Sdo.WriteFile(Shell.Arg(args, 3, usage), File.ReadAllBytes(path), device);
                    Startup.Info("Wrote {0} to {1}", path, args[3]);
                    break;
                case "rm":
                    can.Sdo.DeleteFile(path, device);
                    Startup.Info("Done: {0} {1}", args[0], path);
                    break;
                case "mkdir":
                    can.Sdo.MakeDirectory(path, device);
                    Startup.Info("Done: {0} {1}", args[0], path);
                    break;
                case "rmdir":
                    can.Sdo.RemoveDirectory(path, device);
                    Startup.Info("Done: {0} {1}", args[0], path);
                    break;
                case "exists":
                    // Both questions are asked, so a path can show as neither, as a file or as a
                    // directory.
                    shell.Output.WriteLine("{0}: file {1}, directory {2}", path, can.Sdo.IsFileExisting(path, device), can.Sdo.IsDirectoryExisting(path, device));
                    break;
                case "mv":
                    // args[3] is the new path handed to RenameFile.
                    can.Sdo.RenameFile(path, device, Shell.Arg(args, 3, usage));
                    Startup.Info("Renamed {0} to {1}", path, args[3]);
                    break;
                default:
                    throw new ArgumentException("Usage: " + usage);
            }
        }

        private static void Gobex(Shell shell, string[] args, string usage)
        {
            CanConnection can = shell.RequireCan();
            // Opens the logical master's Gobex channel before each gobex command, whatever its
            // action.
            can.OpenMasterGobex();
            // args[1] is the GUID for read, string and write. For bulk it is only the first GUID
            // of the list.
            uint guid = Numbers.ParseUInt(Shell.Arg(args, 1, usage));
            switch (args[0])
            {
                case "read":
                    // The GUID is cast to Guids, and its hex form serves as the label. The result
                    // lands in can.Sdo.Gobex, not in a return value.
                    can.Sdo.ReadGobexData((Guids)guid, "0x" + guid.ToString("X8"), null);
                    byte[] ext = can.Sdo.Gobex.ExtData;
                    // Prints the simple value, and the extended data as hex when there is any.
                    shell.Output.WriteLine("0x{0:X8} = {1}{2}", guid, can.Sdo.Gobex.SimpleValue,
                        ext != null && ext.Length > 0 ? "  data: " + Numbers.Hex(ext, ext.Length) : string.Empty);
                    break;
                case "string":
                    string text = can.Sdo.ReadGobexString(guid);
                    // A null text is an error only when the Gobex status shows neither read as
                    // done. With a done status, null prints as an empty quoted value.
                    if (text == null && can.Sdo.Gobex.Status != GobexStatus.ReadingExtDone && can.Sdo.Gobex.Status != GobexStatus.ReadingSimpleDone)
                    {
                        throw new IOException(string.Format("Couldn't read 0x{0:X8}! {1}", guid, can.Sdo.GobexInfo));
                    }
                    shell.Output.WriteLine("0x{0:X8} = \"{1}\"", guid, text);
                    break;
                case "write":
                    string value = Shell.Arg(args, 2, usage);
                    // hex: gives raw bytes. str: gives UTF-8 with a closing zero byte, so str:ab
                    // sends 61 62 00. Anything else is a number sent as four bytes in the
                    // machine's byte order.
                    byte[] data = value.StartsWith("hex:") ? Numbers.ParseHex(value.Substring(4))
                        : value.StartsWith("str:") ? Encoding.UTF8.GetBytes(value.Substring(4) + "\0")
                        : BitConverter.GetBytes(Numbers.ParseUInt(value));
                    can.Sdo.WriteGobexData((Guids)guid, "0x" + guid.ToString("X8"), data);
                    Startup.Info("Written 0x{0:X8}", guid);
                    break;
                case "bulk":
                    // The GUIDs are set on the shared Gobex object before ReadBulk reads them.
                    can.Sdo.Gobex.BulkGuids = args.Skip(1).Select(Numbers.ParseUInt).ToArray();
                    if (!can.Sdo.Gobex.ReadBulk()) throw new InvalidOperationException("Bulk read failed: " + can.Sdo.GobexInfo);
                    // A missing result prints as 0 bytes.
                    byte[] bulk = can.Sdo.Gobex.ExtData ?? new byte[0];
                    shell.Output.WriteLine("{0} bytes: {1}", bulk.Length, Numbers.Hex(bulk, bulk.Length));
                    break;
                default:
                    throw new ArgumentException("Usage: " + usage);
            }
        }

        private static void Brand(Shell shell)
        {
            CanConnection can = shell.RequireCan();
            // The process of the current brand answers every rule query below.
            IProcess process = BrandingFactory.CreateProcessManager().Process;
            var system = can.TopoDevices();
            shell.Output.WriteLine("Brand: {0} ({1})", BrandingFactory.Type, process.IsGeneric() ? "generic" : "branded");
            shell.Output.WriteLine("System: {0}", process.IsSystemValid(system));
            shell.Output.WriteLine("Branding info supported: {0}", process.DoesSystemSupportBrandingInfo(system));
            // A node whose branding could not be read is listed with its error and skipped. Each
            // other node's branding goes through PreProcessBrandData before its OEM ID is checked.
            foreach (var branded in can.FlashWriter.ReadBrandings(can.Devices))
            {
                if (branded.Error != null)
                {
                    shell.Output.WriteLine("Node {0}: no branding ({1})", branded.Device.Session.NodeId, branded.Error);
                    continue;
                }
                process.PreProcessBrandData(branded.Branding);
                shell.Output.WriteLine("Node {0}: brand {1}, {2}", branded.Device.Session.NodeId, branded.Branding.oemId,
                    process.IsBrandValid(branded.Branding.oemId) ? "valid" : "not valid");
            }
            shell.Output.WriteLine("Web update: {0}", process.WebUpdateUri());
            shell.Output.WriteLine("Seat preset update: {0}", process.IsSeatPresetUpdateEnabled());
            // Shows how many branded access levels are defined, the system's brand ID and the
            // user's access level, all taken from AccessLevelContext.
            shell.Output.WriteLine("Access levels: {0} defined; brand {1}: {2}", AccessLevelContext.Model.BrandedAccessLevel.AccessLevel.Count,
                AccessLevelContext.SystemBrandId, AccessLevelContext.UserAccessLevel);
        }
    }
}
