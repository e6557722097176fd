// Part of the stand-in for the wheelchair electronics (the simulated X1 system): reads the plain text files of
// a system folder (system.ini, <node>/node.ini).

using System;
using System.Collections.Generic;
using System.IO;

namespace Obvono.Stubs
{
    /// <summary>
    /// "[section]" headers and "key = value" lines. A line starting with ';' or '#' is a comment, and so is the
    /// rest of a line from " ;" on. Names compare without case; keys keep their order.
    /// </summary>
    public sealed class IniFile
    {
        private readonly Dictionary<string, List<KeyValuePair<string, string>>> _sections =
            new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.OrdinalIgnoreCase);

        public static IniFile Load(string path)
        {
            IniFile ini = new IniFile();
            List<KeyValuePair<string, string>> section = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw;
                int comment = line.IndexOf(" ;", StringComparison.Ordinal);
                if (comment >= 0)
                    line = line.Substring(0, comment);
                line = line.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                    continue;
                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!ini._sections.TryGetValue(name, out section))
                        ini._sections[name] = section = new List<KeyValuePair<string, string>>();
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq <= 0 || section == null)
                    throw new FormatException(path + ": not a key = value line in a section: " + raw);
                section.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
            }
            return ini;
        }

        public bool HasSection(string name)
        {
            return _sections.ContainsKey(name);
        }

        public IList<KeyValuePair<string, string>> Section(string name)
        {
            List<KeyValuePair<string, string>> section;
            return _sections.TryGetValue(name, out section) ? section : new List<KeyValuePair<string, string>>();
        }

        public string Get(string section, string key, string defaultValue)
        {
            foreach (KeyValuePair<string, string> pair in Section(section))
            {
                if (string.Equals(pair.Key, key, StringComparison.OrdinalIgnoreCase))
                    return pair.Value;
            }
            return defaultValue;
        }
    }
}
