/*
 * Reads a binary remote-control program file into a tree of Entry objects. ParseIR checks the
 * header and requires a supported device id. It then decodes the DSL section into hex strings of
 * IR codes, and the DCD section into texts, screens, icons and a menu table, in that order. The
 * order matters because screens look up texts and codes by index, and the menu walk looks up
 * texts, screens and icons. GetMenu links the menu records under the root, whose Entries is the
 * caller's collection. Multi-byte numbers are little-endian and are read through GetByteValues.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;

namespace Jalvetia.RemoteControl
{
    /// <summary>
    /// Parses a remote-control program file held in memory as one string; each character stands for
    /// one raw byte read back through Latin-1 (code page 28591) by GetByteValues.
    /// </summary>
    public class CPF
    {
        /// <summary>
        /// Whole file, one char per byte. Every offset in the parser indexes into this string or
        /// into a substring of it.
        /// </summary>
        private readonly string _data = string.Empty;
        /// <summary>
        /// DSL code records as uppercase hex, indexed by the one-byte code numbers stored in
        /// screens. GetFunction follows the chain links inside them.
        /// </summary>
        private readonly List<string> _codeHexStrings = new List<string>();
        /// <summary>
        /// Decoded texts, indexed by the two-byte text numbers in screen and menu records. GetText
        /// returns an empty string for an out-of-range index.
        /// </summary>
        private readonly List<string> _texts = new List<string>();
        private readonly List<Icon> _icons = new List<Icon>();
        /// <summary>
        /// Screens in block order, so a list index equals the screen number used by menu records.
        /// GetMenu puts these same objects into the tree.
        /// </summary>
        private readonly List<Entry> _screens = new List<Entry>();
        /// <summary>
        /// The root keeps a null Name, and GetMenu relies on that to leave top-level entries
        /// without a Parent.
        /// </summary>
        private readonly Entry _root = new Entry(null);
        /// <summary>
        /// Menu block bytes: 8-byte records, one per menu node, addressed by record index.
        /// </summary>
        private string _menuTable = string.Empty;

        public CPF(string path)
        {
            // Latin-1 maps each byte 0–255 to exactly one char, so the string converts back to the
            // original bytes unchanged.
            _data = File.ReadAllText(path, Encoding.GetEncoding(28591));
        }

        public static int ParseIR(string path, ObservableCollection<Entry> entries)
        {
            // The nested initializer sets Entries on the existing readonly _root, so parsed
            // top-level entries land directly in the caller's collection. The result code comes
            // from the instance ParseIR.
            return new CPF(path) { _root = { Entries = entries } }.ParseIR();
        }

        public override string ToString()
        {
            return _data;
        }

        /// <summary>
        /// Returns 0 when the header, device id or DCD section doesn't match; otherwise it returns
        /// ParseDCD's code.
        /// </summary>
        private int ParseIR()
        {
            bool isTractorRemote = false;

            // check main header
            if (!_data.Substring(0, 21).Equals("\u0012Jalvetia File Format") ||
                _data.IndexOf("1314_PCPS_PROGRAM_FILE", 19, 30) < 0)
            {
                return 0;
            }

            // check device id
            int index = _data.IndexOf("Devs") + 4;
            // Walks each "Dev" marker after "Devs" and reads the byte 3 chars past its "DT" tag,
            // which must start within 25 chars. A "Dev" without "DT" in range sets index to -1 and
            // ends the scan, as does running out of markers.
            while (index >= 0)
            {
                index = _data.IndexOf("Dev", index + 3);
                if (index >= 0)
                {
                    index = _data.IndexOf("DT", index + 3, 25);
                    if (index >= 0)
                    {
                        int deviceId = GetByteValues(_data, index + 3);
                        // Only these three id values are accepted, and the first match stops the
                        // scan.
                        if (deviceId == 0x56 || deviceId == 0x31 || deviceId == 0x2a)
                        {
                            isTractorRemote = true;
                            break;
                        }
                    }
                }
            }
            if (!isTractorRemote)
            {
                return 0;
            }

            // get DSL(Dynamic String List): code data
            index = _data.IndexOf("DSL");
            if (index >= 0)
            {
                index = _data.IndexOf("DATA", index + 4, 100);
                if (index >= 0)
                {
                    // Skips the four-char tag plus one byte. The next 8 bytes give the payload
                    // length, and the payload follows them.
                    index += 5;
                    int count = GetByteValues(_data, index, 8);
                    ParseDSL(_data.Substring(index + 8, count));
                }
            }

            // get DCD(Dynamic Content Data)
            index = _data.IndexOf("DCD");
            if (index >= 0)
            {
                index = _data.IndexOf("CD", index + 4, 40);
                if (index >= 0)
                {
                    // The DCD payload is taken as a fixed 8188 chars starting 11 past the "CD"
                    // tag; a shorter file makes Substring throw ArgumentOutOfRangeException.
                    return ParseDCD(_data.Substring(index + 11, 8188));
                }
            }

            return 0;
        }

        /// <summary>
        /// Layout: a two-byte record count, then a table of two-byte end offsets in words, then the
        /// records. For example, with count 3 and table words 0, 5 and 9, the data starts at 8:
        /// record 0 covers bytes 8–17, record 1 covers 18–25, and record 2 runs to the end.
        /// </summary>
        private void ParseDSL(string dsl)
        {
            int codeCount = GetByteValues(dsl, 0, 2);
            int pos = 2 + codeCount * 2;
            int lastLen = 0;
            for (int i = 0; i < codeCount - 1; i++)
            {
                // The table entry after record i holds record i's end in two-byte words, so the
                // value is doubled to get bytes.
                int len = GetByteValues(dsl, i * 2 + 4, 2) * 2;
                string str = GetHexString(dsl.Substring(pos + lastLen, len - lastLen));
                lastLen = len;
                _codeHexStrings.Add(str);
            }
            // The last record has no end entry and takes the rest of the section.
            _codeHexStrings.Add(GetHexString(dsl.Substring(pos + lastLen)));
        }

        private int ParseDCD(string dcd)
        {
            // The leading word picks the variant: 0x22 also reads icons and returns 102, 0x1a
            // skips icons and returns 1, and any other value returns 0.
            bool isTractorRemote = GetByteValues(dcd, 0, 2) == 0x22;

            // The header holds 8-byte block descriptors at offsets 2, 10, 18 and 26 for blocks
            // 0x200, 0x201, 0x202 and 0x203. In each descriptor the length is at +4 and the block
            // start at +6.
            if (isTractorRemote ||
                GetByteValues(dcd, 0, 2) == 0x1a)
            {
                //  Block : 0x0202
                if (GetByteValues(dcd, 18, 2) == 0x202)
                {
                    //  Block : 0x0202
                    GetByteValues(dcd, 20, 2);
                    int current = GetByteValues(dcd, 24, 2);
                    int blockLen = GetByteValues(dcd, 22, 2);
                    GetByteValues(dcd, current + blockLen - 2, 2);

                    // data list
                    int count = GetByteValues(dcd, current, 2) * 2;
                    current += 2;
                    int lastLen = GetByteValues(dcd, current, 2);
                    for (int i = 0; i < count; i += 2)
                    {
                        int len = GetByteValues(dcd, current + 2 + i, 2) * 2;
                        if (i + 2 >= count)
                        {
                            // The last item ends at the block end, minus the table and 4 bytes.
                            // For example, blockLen 40 with 3 items gives count 6 and len 40-6-4 =
                            // 30.
                            len = blockLen - count - 4;
                        }
                        string str = dcd.Substring(current + lastLen + count, len - lastLen);
                        // Each text is cut at its first NUL. A slice without a NUL makes IndexOf
                        // return -1, and Substring then throws.
                        _texts.Add(str.Substring(0, str.IndexOf('\x00')));
                        lastLen = len;
                    }
                }

                // Block : 0x0201(screen)
                if (GetByteValues(dcd, 10, 2) == 0x201)
                {
                    //  Block : 0x0201(screen)
                    GetByteValues(dcd, 12, 2);
                    int current = GetByteValues(dcd, 16, 2);
                    int blockLen = GetByteValues(dcd, 14, 2);
                    GetByteValues(dcd, current + blockLen - 2, 2);

                    // screen
                    int count = GetByteValues(dcd, current, 2) * 2;
                    current += 2;
                    int lastLen = GetByteValues(dcd, current, 2);
                    for (int i = 0; i < count; i += 2)
                    {
                        int len = GetByteValues(dcd, current + 2 + i, 2) * 2;
                        if (i + 2 >= count)
                        {
                            len = blockLen - count - 4;
                        }
                        string screen = dcd.Substring(current + lastLen + count, len - lastLen);
                        // The type word selects the layout. Labels are two-byte text numbers at
                        // even offsets, and codes are single-byte indices further on; for
                        // Standard2, the labels are at 2 and 4 and the codes at 6 and 7.
                        int screenType = GetByteValues(screen, 0, 2);
                        Entry entry = new Entry { Type = screenType };
                        switch (screenType)
                        {
                            case EntryType.Standard2:
                                // S2: F1, F2
                                entry.Functions.Add(GetFunction(screen, 2, 6));
                                entry.Functions.Add(GetFunction(screen, 4, 7));
                                break;

                            case EntryType.Standard4:
                                // S4: F1, F2, F3, F4
                                entry.Functions.Add(GetFunction(screen, 2, 10));
                                entry.Functions.Add(GetFunction(screen, 4, 11));
                                entry.Functions.Add(GetFunction(screen, 6, 12));
                                entry.Functions.Add(GetFunction(screen, 8, 13));
                                break;

                            case EntryType.User2:
                                // U2: Title, SubTitle, F1, F2
                                entry.Title = GetText(GetByteValues(screen, 2, 2));
                                entry.SubTitle = GetText(GetByteValues(screen, 4, 2));
                                entry.Functions.Add(GetFunction(screen, 6, 10));
                                entry.Functions.Add(GetFunction(screen, 8, 11));
                                break;

                            case EntryType.User4:
                                // U4: Title, SubTitle, F1, F2, F3, F4
                                entry.Title = GetText(GetByteValues(screen, 2, 2));
                                entry.SubTitle = GetText(GetByteValues(screen, 4, 2));
                                entry.Functions.Add(GetFunction(screen, 6, 14));
                                entry.Functions.Add(GetFunction(screen, 8, 15));
                                entry.Functions.Add(GetFunction(screen, 10, 16));
                                entry.Functions.Add(GetFunction(screen, 12, 17));
                                break;

                            case EntryType.KeyField6:
                                // K6: Title, F1, F2, F3, F4, F5, F6
                                entry.Title = GetText(GetByteValues(screen, 2, 2));
                                entry.Functions.Add(GetFunction(screen, 4, 16));
                                entry.Functions.Add(GetFunction(screen, 6, 17));
                                entry.Functions.Add(GetFunction(screen, 8, 18));
                                entry.Functions.Add(GetFunction(screen, 10, 19));
                                entry.Functions.Add(GetFunction(screen, 12, 20));
                                entry.Functions.Add(GetFunction(screen, 14, 21));
                                break;

                            case EntryType.KeyField12:
                                // K12: Title, F1, ..., F12
                                entry.Title = GetText(GetByteValues(screen, 2, 2));
                                entry.Functions.Add(GetFunction(screen, 4, 28));
                                entry.Functions.Add(GetFunction(screen, 6, 29));
                                entry.Functions.Add(GetFunction(screen, 8, 30));
                                entry.Functions.Add(GetFunction(screen, 10, 31));
                                entry.Functions.Add(GetFunction(screen, 12, 32));
                                entry.Functions.Add(GetFunction(screen, 14, 33));
                                entry.Functions.Add(GetFunction(screen, 16, 34));
                                entry.Functions.Add(GetFunction(screen, 18, 35));
                                entry.Functions.Add(GetFunction(screen, 20, 36));
                                entry.Functions.Add(GetFunction(screen, 22, 37));
                                entry.Functions.Add(GetFunction(screen, 24, 38));
                                entry.Functions.Add(GetFunction(screen, 26, 39));
                                break;

                            case EntryType.Direct:
                                // D: F1
                                entry.Functions.Add(GetFunction(screen, 2, 4));
                                break;
                        }
                        // Entries of unknown types get no functions but are still added, which
                        // keeps _screens aligned with the screen numbers in menu records.
                        _screens.Add(entry);
                        lastLen = len;
                    }
                }

                // Block : 0x0200
                if (GetByteValues(dcd, 2, 2) == 0x200)
                {
                    // Block : 0x0200
                    GetByteValues(dcd, 4, 2);
                    int current = GetByteValues(dcd, 8, 2);
                    int blockLen = GetByteValues(dcd, 6, 2);
                    // The menu table keeps the whole block. After subtracting 2, blockLen is the
                    // byte size of the 8-byte records without the trailing word.
                    _menuTable = dcd.Substring(current, blockLen);
                    blockLen -= 2;
                    GetByteValues(_menuTable, blockLen, 2);

                    // icons
                    if (isTractorRemote &&
                        GetByteValues(dcd, 26, 2) == 0x203)
                    {
                        // Block : 0x0203
                        GetByteValues(dcd, 28, 2);
                        current = GetByteValues(dcd, 32, 2);
                        int iconBlockLen = GetByteValues(dcd, 30, 2);
                        GetByteValues(dcd, current + iconBlockLen - 2, 2);
                        // get list
                        int count = blockLen / 8;
                        for (int i = 0; i < count; i++)
                        {
                            _icons.Add(new Icon((IconType)GetByteValues(dcd, current, 2), GetText(GetByteValues(dcd, current + 2, 2))));
                            current += 4;
                        }
                    }

                    // Runs after icons are read so GetIcon can find them. Only this menu walk
                    // fills the caller's collection.
                    GetMenu(_root);
                }

                if (!isTractorRemote)
                {
                    return 1;
                }
                return 102;
            }

            return 0;
        }

        /// <summary>
        /// Depth-first walk of the menu table with an explicit stack instead of recursion. The
        /// visited set turns a repeated record index into InvalidDataException rather than endless
        /// looping.
        /// </summary>
        private void GetMenu(Entry parent, int index = 0)
        {
            HashSet<int> visited = new HashSet<int>();
            Stack<KeyValuePair<Entry, int>> pending = new Stack<KeyValuePair<Entry, int>>();
            pending.Push(new KeyValuePair<Entry, int>(parent, index));
            while (pending.Count > 0)
            {
                KeyValuePair<Entry, int> item = pending.Pop();
                parent = item.Key;
                index = item.Value;
                if (!visited.Add(index))
                {
                    throw new InvalidDataException("Menu table contains a loop.");
                }

                // Record layout: next-sibling index, first-child index, name text number and
                // screen number. 0xffff means none.
                int pos = index * 8;
                int nextIndex = GetByteValues(_menuTable, pos, 2);
                int childIndex = GetByteValues(_menuTable, pos + 2, 2);
                string name = _texts[GetByteValues(_menuTable, pos + 4, 2)];
                int screenIndex = GetByteValues(_menuTable, pos + 6, 2);

                Entry entry = new Entry(name);
                // Only the unnamed root is skipped as a parent, so top-level entries keep a null
                // Parent.
                if (parent.Name != null)
                {
                    entry.Parent = parent;
                }
                bool isMenu = false;
                // A screen number takes precedence over children. The shared screen object
                // replaces the new entry, so a screen referenced twice is one object and the later
                // name wins.
                if (screenIndex != 0xffff)
                {
                    // screen
                    _screens[screenIndex].Parent = entry.Parent;
                    entry = _screens[screenIndex];
                    entry.Name = name;
                    parent.Entries.Add(entry);
                }
                else if (childIndex != 0xffff)
                {
                    // menu
                    entry.Type = EntryType.Menu;
                    parent.Entries.Add(entry);
                    isMenu = true;
                }
                entry.Icon = GetIcon(index);
                if (nextIndex != 0xffff)
                {
                    pending.Push(new KeyValuePair<Entry, int>(parent, nextIndex));
                }
                // The child is pushed after the sibling, so a menu's subtree is finished before
                // its next sibling. Siblings are still appended in chain order.
                if (isMenu)
                {
                    pending.Push(new KeyValuePair<Entry, int>(entry, childIndex));
                }
            }
        }

        private Icon GetIcon(int index)
        {
            // Returns null when the icon block was absent or shorter than the menu table.
            return (index >= _icons.Count) ? null : _icons[index];
        }

        private string GetText(int index)
        {
            return (index >= _texts.Count) ? string.Empty : _texts[index];
        }

        /// <summary>
        /// A code record's hex starts with its own index byte and a next-index byte; FF ends the
        /// chain, and the rest goes to Code. For example, "0001…" adds this code and then follows
        /// record 1. At most three codes are chained.
        /// </summary>
        private Function GetFunction(string screen, int label, int code)
        {
            Function function = new Function { Label = GetText(GetByteValues(screen, label, 2)) };
            int index = GetByteValues(screen, code);
            if (index < _codeHexStrings.Count)
            {
                string hex = _codeHexStrings[index];
                function.Codes.Add(new Code(hex.Substring(4)));
                int next = Convert.ToInt32(hex.Substring(2, 2), 16);
                if (next != 0xFF)
                {
                    hex = _codeHexStrings[next];
                    function.Codes.Add(new Code(hex.Substring(4)));
                    next = Convert.ToInt32(hex.Substring(2, 2), 16);
                    if (next != 0xFF)
                    {
                        hex = _codeHexStrings[next];
                        function.Codes.Add(new Code(hex.Substring(4)));
                    }
                }
            }
            return function;
        }

        private string GetHexString(string data)
        {
            // Turns Latin-1 chars back into bytes and formats them as uppercase hex without
            // separators; for example, "\x12\xAB" becomes "12AB".
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(data);
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }

        private int GetByteValues(string data, int pos, int len = 1)
        {
            // Reads len bytes little-endian. For example, the chars "\x02\x02" give 0x02 +
            // 0x02*0x100 = 0x202. The default len of 1 reads a single byte.
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(data.Substring(pos, len));
            int value = bytes[0];
            int pow = 0x100;
            for (int i = 1; i < len; i++)
            {
                value += bytes[i] * pow;
                pow *= 0x100;
            }
            return value;
        }
    }
}
