// Part of the stand-in for the wheelchair electronics (the simulated X1 system): builds one node from its folder
// (<node>/node.ini and <node>/files/). The sections are described in sample-system/system.ini.

using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Obvono.Stubs
{
    /// <summary>
    /// Reads node.ini into a SimulatedNode: identity 0x1018, version records 0x2FFD (a software record installed
    /// by a firmware update is kept in software.N.bin), plain objects [od], Gobex values [gobex] (object 0x2005),
    /// the file store files/ (object 0x2004), the start manager 0x2FFF with its update requests 0x2FFE/0x2001,
    /// programmer access [programmer] (0x2101) and the memory dump [eeprom] (0x2009).
    /// </summary>
    public static class NodeFile
    {
        public const uint IdentityIndex = 0x1018;
        public const uint VersionIndex = 0x2FFD;
        public const uint FileTransferIndex = 0x2004;
        public const uint GobexIndex = 0x2005;

        public static SimulatedNode Load(string folder)
        {
            IniFile ini = IniFile.Load(Path.Combine(folder, "node.ini"));
            SimulatedNode node = new SimulatedNode(ini.Get("node", "name", Path.GetFileName(folder)), ParseUInt(ini.Get("node", "id", "0")));
            node.NmtState = ParseState(ini.Get("node", "state", "preoperational"));

            node.SetEntry(IdentityIndex, 0, new byte[] { 4 }, true, false);
            string[] identity = { "vendor", "product", "revision", "serial" };
            for (uint sub = 1; sub <= 4; sub++)
                node.SetEntry(IdentityIndex, sub, BitConverter.GetBytes(ParseUInt(ini.Get("identity", identity[sub - 1], "0"))), true, false);

            node.SetEntry(VersionIndex, 0, new byte[] { 9 }, true, false);
            for (uint sub = 1; sub <= 9; sub++)
            {
                string flashed = Path.Combine(folder, "software." + sub + ".bin");
                byte[] record = sub == 6 ? HardwareRecord(ini) : sub == 7 || sub == 8 ? ToolVersionsRecord(ini, "toolversions." + sub)
                    : File.Exists(flashed) ? File.ReadAllBytes(flashed) : SoftwareRecord(ini, "software." + sub);
                node.SetEntry(VersionIndex, sub, record, true, false);
            }

            foreach (var pair in ini.Section("od"))
            {
                string[] address = pair.Key.Split('.');
                bool anyLength;
                byte[] value = ParseValue(pair.Value, out anyLength);
                node.SetEntry(ParseUInt(address[0]), address.Length > 1 ? ParseUInt(address[1]) : 0, value, false, anyLength);
            }

            if (ini.HasSection("gobex"))
            {
                foreach (var pair in ini.Section("gobex"))
                {
                    bool anyLength;
                    node.GobexValues[ParseUInt(pair.Key)] = ParseValue(pair.Value, out anyLength);
                }
                string values = node.GobexFolder = Path.Combine(folder, "gobex");
                if (Directory.Exists(values))
                {
                    // Longer values and the values written stand in files of the gobex folder, named by their GUID (0x81950003.bin).
                    foreach (string file in Directory.GetFiles(values, "0x*.bin"))
                    {
                        node.GobexValues[ParseUInt(Path.GetFileNameWithoutExtension(file))] = File.ReadAllBytes(file);
                    }
                }
                node.SetHandler(GobexIndex, new GobexObject(node));
            }

            string files = Path.Combine(folder, "files");
            if (Directory.Exists(files))
                node.SetHandler(FileTransferIndex, new FileTransferObject(files));

            StartManagerObject startManager = new StartManagerObject(node, folder, ParseUInt(ini.Get("startmanager", "chunk", "1024")));
            node.SetHandler(StartManagerObject.Index, startManager);
            node.SetHandler(UpdateRequestObject.SlaveStartManagerIndex, new UpdateRequestObject(node, startManager, UpdateRequestObject.SlaveStartManagerIndex));
            node.SetHandler(UpdateRequestObject.DeviceControlIndex, new UpdateRequestObject(node, startManager, UpdateRequestObject.DeviceControlIndex));
            if (ini.HasSection("programmer"))
                node.SetHandler(ProgrammerAccessObject.Index, new ProgrammerAccessObject(ParseUInt(ini.Get("programmer", "status", "12"))));
            if (ini.HasSection("eeprom"))
            {
                string file = ini.Get("eeprom", "file", "");
                node.SetHandler(MemoryDumpObject.Index, new MemoryDumpObject(ParseUInt(ini.Get("eeprom", "address", "0x00800000")),
                    ParseUInt(ini.Get("eeprom", "size", "2048")), file.Length == 0 ? null : Path.Combine(folder, file)));
            }
            return node;
        }

        /// <summary>
        /// Decimal, or hexadecimal with 0x.
        /// </summary>
        public static uint ParseUInt(string text)
        {
            text = text.Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return uint.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return uint.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "u8:", "u16:", "u32:", "i32:", "f32:" numbers (little-endian), "str:" UTF-8 text with a closing NUL,
        /// "hex:" bytes; text and bytes take any length when written.
        /// </summary>
        public static byte[] ParseValue(string text, out bool anyLength)
        {
            int colon = text.IndexOf(':');
            string type = colon < 0 ? "" : text.Substring(0, colon).Trim().ToLowerInvariant();
            string value = colon < 0 ? "" : text.Substring(colon + 1).Trim();
            anyLength = type == "str" || type == "hex";
            switch (type)
            {
                case "u8": return new byte[] { (byte)ParseUInt(value) };
                case "u16": return BitConverter.GetBytes((ushort)ParseUInt(value));
                case "u32": return BitConverter.GetBytes(ParseUInt(value));
                case "i32": return BitConverter.GetBytes(int.Parse(value, CultureInfo.InvariantCulture));
                case "f32": return BitConverter.GetBytes(float.Parse(value, CultureInfo.InvariantCulture));
                case "str": return Encoding.UTF8.GetBytes(value + "\0");
                case "hex":
                    string[] parts = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    byte[] bytes = new byte[parts.Length];
                    for (int i = 0; i < parts.Length; i++)
                        bytes[i] = byte.Parse(parts[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    return bytes;
            }
            throw new FormatException("value without a known type (u8, u16, u32, i32, f32, str, hex): " + text);
        }

        private static byte ParseState(string text)
        {
            switch (text.Trim().ToLowerInvariant())
            {
                case "operational": return SimulatedNode.Operational;
                case "stopped": return SimulatedNode.Stopped;
                case "preoperational": return SimulatedNode.PreOperational;
            }
            throw new FormatException("NMT state is operational, preoperational or stopped: " + text);
        }

        /// <summary>
        /// 60 bytes: major, minor, release, build, user[4], date[12], time[12], flags, svn, svnflags, guid.
        /// A missing section gives all zeros (the device has no such software).
        /// </summary>
        private static byte[] SoftwareRecord(IniFile ini, string section)
        {
            byte[] record = new byte[60];
            if (!ini.HasSection(section))
                return record;
            string[] version = ini.Get(section, "version", "0.0.0").Split('.');
            for (int i = 0; i < 3; i++)
                PutUInt(record, i * 4, i < version.Length ? version[i] : "0");
            PutUInt(record, 12, ini.Get(section, "build", "0"));
            PutText(record, 16, 4, ini.Get(section, "user", ""));
            PutText(record, 20, 12, ini.Get(section, "date", ""));
            PutText(record, 32, 12, ini.Get(section, "time", ""));
            PutUInt(record, 44, ini.Get(section, "flags", "0"));
            PutUInt(record, 48, ini.Get(section, "svn", "0"));
            PutUInt(record, 52, ini.Get(section, "svnflags", "0"));
            PutUInt(record, 56, ini.Get(section, "guid", "0"));
            return record;
        }

        /// <summary>
        /// 84 bytes: device type GUID, major, minor, serial, ECN, modifier, name text GUID, date[12], model[12],
        /// OEM[32].
        /// </summary>
        private static byte[] HardwareRecord(IniFile ini)
        {
            byte[] record = new byte[84];
            string[] numbers = { "devicetype", "major", "minor", "serial", "ecn", "modifier", "nametext" };
            for (int i = 0; i < numbers.Length; i++)
                PutUInt(record, i * 4, ini.Get("hardware", numbers[i], "0"));
            PutText(record, 28, 12, ini.Get("hardware", "date", ""));
            PutText(record, 40, 12, ini.Get("hardware", "model", ""));
            PutText(record, 52, 32, ini.Get("hardware", "oem", ""));
            return record;
        }

        /// <summary>
        /// 40 bytes: 16-bit major and minor of each tool ("1.2"), in this order, the rest zero.
        /// </summary>
        private static byte[] ToolVersionsRecord(IniFile ini, string section)
        {
            byte[] record = new byte[40];
            string[] tools = { "obvono-w", "obvono-i", "obvono-a", "hhp", "flashwriter" };
            for (int i = 0; i < tools.Length; i++)
            {
                string[] version = ini.Get(section, tools[i], "0.0").Split('.');
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)ParseUInt(version[0])), 0, record, i * 4, 2);
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)ParseUInt(version.Length > 1 ? version[1] : "0")), 0, record, i * 4 + 2, 2);
            }
            return record;
        }

        private static void PutUInt(byte[] record, int offset, string text)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(ParseUInt(text)), 0, record, offset, 4);
        }

        private static void PutText(byte[] record, int offset, int size, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            Buffer.BlockCopy(bytes, 0, record, offset, Math.Min(size, bytes.Length));
        }
    }
}
