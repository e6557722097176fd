/*
 * Holds a remote-control project as a named tree of Entry objects, where each entry carries
 * Function items that hold code strings, and converts it between storage forms. Load chooses a
 * reader from the path: XmlSerializer for the XmlExtension file, CPF.ParseIR for .CPF, a
 * line-based "Project:" text parser for any other file, and a recursive folder scan for a
 * directory. Save writes the same forms back: XML, the text format, or a folder tree with
 * per-function .IRC and .XRF files. The fileVersion field is shared state between loading and
 * saving, and FileVersionRCM is the threshold it is compared against. It decides whether blocks
 * are headed "Menu" or "Entry", whether icon lines are written, and whether entries of type above
 * 10 are kept. The menuOnly flag skips code data on both paths.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;
using System;
using System.Linq;

namespace Jalvetia.RemoteControl
{
    /// <summary>
    /// XmlSerializer uses this name for the type in XML in place of the class name.
    /// </summary>
    [XmlType("RemoteControlProject")]
    public class Project
    {
        /// <summary>
        /// Versions at or above this value use the newer text layout: "Entry" headings, icon lines,
        /// and entries of type above 10. Lower versions use "Menu" headings.
        /// </summary>
        private const int FileVersionRCM = 102;

        /// <summary>
        /// Starts with the name "New" and an empty collection, so the other constructors and Load
        /// can add entries without a null check.
        /// </summary>
        public Project()
        {
            this.Name = "New";
            this.Entries = new ObservableCollection<Entry>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so Entries exists before Load fills it.
        /// The Load result is discarded, so a path that is neither a file nor a directory leaves an
        /// empty project whose Name is the path.
        /// </summary>
        public Project(string path, bool menuOnly = false)
            : this()
        {
            this.Load(path, menuOnly);
        }

        /// <summary>
        /// With asRef the given collection itself becomes Entries, so changes made through either
        /// reference are shared, and a null argument leaves Entries null. Otherwise each entry is
        /// added through Clone, and a null collection leaves Entries empty.
        /// </summary>
        public Project(ObservableCollection<Entry> entries, bool asRef = false)
            : this()
        {
            if (asRef)
            {
                this.Entries = entries;
            }
            else if (entries != null)
            {
                foreach (Entry entry in entries)
                {
                    this.Entries.Add(entry.Clone());
                }
            }
        }

        [XmlAttribute]
        public string Name { get; set; }
        /// <summary>
        /// Each entry is serialized as a repeated Entry element directly under the project element,
        /// with no wrapping collection element.
        /// </summary>
        [XmlElement("Entry")]
        public ObservableCollection<Entry> Entries { get; set; }

        /// <summary>
        /// IsExtension upper-cases the path's extension and compares it exactly, so any override
        /// must also return an upper-case value that includes the dot. XmlIgnore keeps this
        /// property out of the XML file.
        /// </summary>
        [XmlIgnore]
        public virtual string XmlExtension
        {
            get
            {
                return ".RCX";
            }
        }

        /// <summary>
        /// A value of 0 means no version is known yet. It is set from the text header, from the
        /// CPF.ParseIR result, or by Save, and the XML branch leaves it unchanged.
        /// </summary>
        private int fileVersion = 0;

        /// <summary>
        /// Name is set to the path before any check, so it stays set even when false is returned.
        /// Extension matching ignores case, and a file with no extension or an unknown extension
        /// goes to the text parser.
        /// </summary>
        public bool Load(string path, bool menuOnly = false)
        {
            this.Name = path;
            if (File.Exists(path))
            {
                if (this.IsExtension(path, this.XmlExtension))
                {
                    // Only Entries is taken from the deserialized project; its Name is dropped, so
                    // Name stays the path.
                    this.Entries = (Xml.Read(path, this.GetType()) as Project).Entries;
                    // SetEntriesParent runs on each top-level entry after deserialization, whereas
                    // the text parser assigns Parent itself.
                    foreach (Entry ep in this.Entries)
                    {
                        ep.SetEntriesParent();
                    }
                    return true;
                }
                else if (this.IsExtension(path, ".CPF"))
                {
                    // CPF.ParseIR fills the current Entries, and its return value is kept as the
                    // version; any value above 0 counts as success.
                    this.fileVersion = CPF.ParseIR(path, this.Entries);
                    return this.fileVersion > 0;
                }
                else
                {
                    return this.ParseIRM(path, menuOnly);
                }
            }
            else if (Directory.Exists(path))
            {
                return this.ParseDirectory(path, menuOnly);
            }
            return false;
        }

        /// <summary>
        /// Name becomes the file name without its folder or extension, and the method returns true
        /// whenever no exception is thrown. The version argument only applies when no version is
        /// known. Otherwise .IRM forces 1, .RCM forces FileVersionRCM, and other extensions keep
        /// the current value. For example, a project loaded at version 102 and saved to "x.IRM" is
        /// written at version 1, with "Menu" headings and without entries of type above 10.
        /// </summary>
        public bool Save(string path, bool menuOnly = false, int version = 1)
        {
            this.Name = Path.GetFileNameWithoutExtension(path);
            string ext = Path.GetExtension(path);
            if (!string.IsNullOrEmpty(ext))
            {
                if (this.IsExtension(path, this.XmlExtension))
                {
                    Xml.Write(path, this);
                    return true;
                }
                else
                {
                    if (this.fileVersion == 0)
                    {
                        this.fileVersion = version;
                    }
                    else
                    {
                        if (ext.ToUpper().Equals(".IRM"))
                        {
                            this.fileVersion = 1;
                        }
                        else if (ext.ToUpper().Equals(".RCM"))
                        {
                            this.fileVersion = FileVersionRCM;
                        }
                    }
                    // The last item embeds its own line breaks, so the closing brace lands on the
                    // ninth line, which is exactly where ParseIRM expects it, followed by a blank
                    // line.
                    List<string> lines = new List<string>()
                    {
                        "Project:",
                        "{",
                        "Type=IR Menu Project",
                        "Name=" + path,
                        string.Format("FileVersion={0}", this.fileVersion),
                        "IRCodeFormatVersion=1",
                        string.Format("Date={0}", DateTime.Now),
                        "Scrambled=off\r\n}\r\n"
                    };
                    foreach (Entry entry in this.Entries)
                    {
                        this.SaveEntry(lines, entry, menuOnly);
                    }
                    lines.Add(string.Empty);
                    File.WriteAllLines(path, lines.ToArray());
                }
            }
            else
            {
                // A path without an extension is treated as a folder, and each top-level entry is
                // written to a subfolder named after it. Names that resolve outside the folder,
                // such as "..\x" or an absolute path, are skipped.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                foreach (Entry entry in this.Entries)
                {
                    string target = Path.Combine(path, entry.Name);
                    if (IsWithinFolder(path, target))
                    {
                        this.SaveEntry(entry, target, menuOnly);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false without creating anything when HasCode is false. Otherwise it creates the
        /// folder, recurses into each child under a subfolder named after the child, and, unless
        /// menuOnly is set, writes every function in both forms. Child results are ignored.
        /// </summary>
        private bool SaveEntry(Entry entry, string path, bool menuOnly)
        {
            if (!entry.HasCode)
            {
                return false;
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            foreach (Entry e in entry.Entries)
            {
                string target = Path.Combine(path, e.Name);
                if (IsWithinFolder(path, target))
                {
                    this.SaveEntry(e, target, menuOnly);
                }
            }
            if (!menuOnly)
            {
                foreach (Function function in entry.Functions)
                {
                    string ircFile = Path.Combine(path, function.Label + ".IRC");
                    string xrfFile = Path.Combine(path, function.Label + ".XRF");
                    // Both file names must stay inside the entry folder; if a label contains path
                    // parts that lead outside it, neither file is written.
                    if (IsWithinFolder(path, ircFile) && IsWithinFolder(path, xrfFile))
                    {
                        function.Save(ircFile, 1, false);
                        function.Save(xrfFile, 1, false);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Resolves both paths to absolute form and strips trailing separators, then accepts the
        /// candidate if it equals the folder or starts with the folder plus a separator. The
        /// separator check stops a sibling such as C:\data2 from matching C:\data. The comparison
        /// is ordinal, so it is case-sensitive.
        /// </summary>
        private static bool IsWithinFolder(string folder, string candidate)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string full = Path.GetFullPath(candidate).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return full.Equals(root, StringComparison.Ordinal) ||
                full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.Ordinal);
        }

        /// <summary>
        /// Appends one indented block (two spaces per level) and records the depth as Level.
        /// Children follow depth-first through the recursion with level + 1. An entry with no name,
        /// no children and no functions writes nothing.
        /// </summary>
        private void SaveEntry(List<string> lines, Entry entry, bool menuOnly, int level = 0)
        {
            if (string.IsNullOrEmpty(entry.Name) && entry.Entries.Count == 0 && entry.Functions.Count == 0)
            {
                return;
            }
            string lead = new string(' ', level * 2);
            bool hasFunction = false;
            List<string> labels = new List<string>();
            List<List<string>> codes = new List<List<string>>();
            foreach (Function function in entry.Functions)
            {
                // hasFunction becomes true for any slot, even a null one. A null slot keeps its
                // position with an empty label and no codes, so later label and IRCode numbers
                // stay aligned.
                hasFunction = true;
                if (function == null)
                {
                    labels.Add(string.Empty);
                    codes.Add(new List<string>());
                    continue;
                }
                labels.Add(function.Label);
                codes.Add(function.HexStrings);
            }
            // In the older layout, entries of type above 10 are not written. Because this return
            // comes before the child loop, their children are dropped as well.
            if (entry.Type > 10 && this.fileVersion < FileVersionRCM)
            {
                return;
            }

            // The heading and the opening brace share one list item joined by \r\n, so they become
            // two lines in the file; ParseIRM looks for a line ending in the heading plus ":"
            // followed by a line ending in "{".
            lines.Add(lead + (this.fileVersion < FileVersionRCM ? "Menu" : "Entry") + ":\r\n" + lead + "{");

            lines.Add(lead + "Name=" + entry.Name);
            lines.Add(string.Format("{0}Level={1}", lead, level));
            lines.Add(string.Format("{0}ScreenType={1}", lead, entry.Type));

            if (this.fileVersion >= FileVersionRCM)
            {
                // Only the newer layout carries icon lines. An entry without an Icon is written as
                // a Text icon, so IconNo is always present in that layout.
                Icon icon = entry.Icon;
                if (icon == null)
                {
                    icon = new Icon(IconType.Text);
                }
                lines.Add(string.Format("{0}IconNo={1}", lead, (int)icon.Type));
                lines.Add(lead + "IconOverlay=" + icon.Label);
            }

            int labelIndex = 0;

            // Below type 20 all labels share one numbering. Types 5 and 6 put Title in Label1,
            // types 2 and 4 put Title and SubTitle in Label1 and Label2, and function labels
            // follow. This matches the label offsets ParseIRM sets per ScreenType.
            if (entry.Type < 20)
            {
                bool hasSubTitle = entry.Type == 2 || entry.Type == 4;
                if ((entry.Type == 5 || entry.Type == 6) || hasSubTitle)
                {
                    labelIndex++;
                    lines.Add(lead + "Label1=" + entry.Title);
                }
                if (hasSubTitle)
                {
                    labelIndex++;
                    lines.Add(lead + "Label2=" + entry.SubTitle);
                }
                foreach (string label in labels)
                {
                    labelIndex++;
                    lines.Add(string.Format("{0}Label{1}={2}", lead, labelIndex, label));
                }
                // labelIndex still points at the last label written, so it is advanced before
                // padding. For example, a type 2 entry with functions A and B writes Label1 to
                // Label4, then Label5 through Label13 empty. ParseIRM ignores these empty labels,
                // and nothing is padded once 13 has been passed.
                if (hasFunction && this.fileVersion > 0 && entry.Type < 20)
                {
                    labelIndex++;
                    for (int idx = labelIndex; idx <= 13; idx++)
                    {
                        lines.Add(string.Format("{0}Label{1}=", lead, idx));
                    }
                }
            }
            else
            {
                // From type 20 upward, Title and SubTitle get keys of their own, and function
                // labels are numbered from 1.
                if (entry.Title != null)
                {
                    lines.Add(lead + "Title=" + entry.Title);
                }
                if (entry.SubTitle != null)
                {
                    lines.Add(lead + "SubTitle=" + entry.SubTitle);
                }
                foreach (string label in labels)
                {
                    labelIndex++;
                    lines.Add(string.Format("{0}Label{1}={2}", lead, labelIndex, label));
                }
            }

            // Codes are numbered IRCode<function>_<n>, with both counts starting at 1, so the
            // second code of the third function is IRCode3_2. Empty strings are skipped but still
            // use up their number, and a null function still uses up a function number.
            if (!menuOnly)
            {
                int codeIndex = 0;
                foreach (List<string> codeList in codes)
                {
                    codeIndex++;
                    for (int i = 1; i <= codeList.Count; i++)
                    {
                        string code = codeList[i - 1];
                        if (!string.IsNullOrEmpty(code))
                        {
                            lines.Add(string.Format("{0}IRCode{1}_{2}={3}", lead, codeIndex, i, code));
                        }
                    }
                }
            }
            lines.Add(lead + "}");
            // Children are written only for entries without functions, so an entry that has both
            // keeps only its functions in this format.
            if (!hasFunction)
            {
                foreach (Entry child in entry.Entries)
                {
                    this.SaveEntry(lines, child, menuOnly, level + 1);
                }
            }
        }

        private bool IsExtension(string path, string ext)
        {
            string file = Path.GetExtension(path);
            return file.Length > 0 && file.ToUpper().Equals(ext);
        }

        /// <summary>
        /// Folders with no .IRC file anywhere below them are skipped. The root (level 0) adds no
        /// entry of its own, and level-1 folders become top-level entries. Deeper folders are added
        /// to the children of the most recently added top-level entry. Subfolders are visited in
        /// sorted order before this folder's files.
        /// </summary>
        private bool ParseDirectory(string path, bool menuOnly, int level = 0)
        {
            if (!this.HasCodes(path))
            {
                return false;
            }
            string name = Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar));
            Entry entry = new Entry(name);
            if (level > 0)
            {
                if (level == 1)
                {
                    this.Entries.Add(entry);
                }
                else if (level > 1)
                {
                    this.Entries[this.Entries.Count - 1].Entries.Add(entry);
                }
            }
            // Type 9 is one of the types for which both SaveEntry and ParseIRM treat every label
            // as a function label, with no title slots.
            entry.Type = 9;
            List<string> paths = new List<string>(Directory.GetDirectories(path));
            paths.Sort();
            foreach (string folder in paths)
            {
                this.ParseDirectory(folder, menuOnly, level + 1);
            }
            // The root folder and menu-only scans stop here, so the root's own .IRC files are
            // never read, and menuOnly produces entries without functions.
            if (level < 1 || menuOnly)
            {
                return true;
            }
            List<string> files = new List<string>(Directory.GetFiles(path, "*.IRC"));
            files.Sort();
            foreach (string file in files)
            {
                Function function = new Function(file);
                // A leading folder name and one following underscore are removed from the label.
                // In folder "TV", "TV_Power" becomes "Power", while a label that is exactly "TV"
                // is kept.
                if (function.Label.StartsWith(name) && function.Label.Length > name.Length)
                {
                    function.Label = function.Label.Substring(name.Length);
                    if (function.Label.StartsWith("_"))
                    {
                        function.Label = function.Label.Substring(1);
                    }
                }
                entry.Functions.Add(function);
            }
            return true;
        }

        /// <summary>
        /// Subfolders are searched first, and the search stops at the first folder found to contain
        /// an .IRC file; this folder's own files are checked last.
        /// </summary>
        private bool HasCodes(string path)
        {
            List<string> folders = new List<string>(Directory.GetDirectories(path));
            foreach (string folder in folders)
            {
                if (this.HasCodes(folder))
                {
                    return true;
                }
            }
            List<string> files = new List<string>(Directory.GetFiles(path, "*.IRC"));
            return files.Count > 0;
        }

        /// <summary>
        /// The nine header lines must match the layout Save writes, and only a wrong header returns
        /// false, which leaves Entries untouched. After the header, a heading line followed by a
        /// line ending in "{" opens an entry, key lines fill it, and a line ending in "}" closes
        /// it. Lines outside an entry are skipped. Keys are matched by Contains in a fixed order,
        /// so each line is handled by the first test it passes.
        /// </summary>
        private bool ParseIRM(string path, bool menuOnly)
        {
            string[] lines = File.ReadAllLines(path);
            if (lines.Length < 9)
            {
                return false;
            }
            if (!lines[0].Equals("Project:") || !lines[1].Equals("{") ||
                    !lines[2].Equals("Type=IR Menu Project") || !lines[3].StartsWith("Name=") ||
                    !lines[4].StartsWith("FileVersion=") || !lines[5].Equals("IRCodeFormatVersion=1") ||
                    !lines[6].StartsWith("Date=") || !lines[7].StartsWith("Scrambled=") || !lines[8].Equals("}"))
            {
                return false;
            }

            this.fileVersion = int.Parse(lines[4].Substring("FileVersion=".Length));
            // Below FileVersionRCM only "Menu" blocks open an entry, otherwise only "Entry" blocks
            // do.
            string TypeHeading = this.fileVersion < FileVersionRCM ? "Menu" : "Entry";
            Entry entry = null;
            int labelIndex = 1;
            bool hasTitle = false;
            string codeTag = string.Empty;
            List<string> codes = new List<string>();

            // Slot k holds the most recent entry at depth k+1. An entry joins the tree only when
            // its Level line is read.
            List<Entry> parents = new List<Entry>() { null };
            for (int idx = 9; idx < lines.Length; idx++)
            {
                string line = lines[idx];
                if (line.EndsWith(TypeHeading + ":") && lines[idx + 1].EndsWith("{"))
                {
                    entry = new Entry();
                    labelIndex = 1;
                    hasTitle = false;
                    idx++;
                    continue;
                }
                if (entry == null)
                {
                    continue;
                }
                if (line.Contains("Name="))
                {
                    entry.Name = this.GetValue(line);
                }
                else if (line.Contains("Level="))
                {
                    // The file's Level is 0-based and becomes 1-based here. After top-level A
                    // (parents = [A]), entry B with Level=1 gives 2, which exceeds Count 1, so B
                    // is appended and gets parents[0] = A as its parent. A later C with Level=1
                    // replaces B at slot 1 and also gets A.
                    int level = int.Parse(this.GetValue(line)) + 1;
                    if (level > 1)
                    {
                        if (level <= parents.Count)
                        {
                            parents[level - 1] = entry;
                            for (int k = parents.Count; k > level; k--)
                            {
                                parents.RemoveAt(parents.Count - 1);
                            }
                        }
                        else if (level > parents.Count)
                        {
                            parents.Add(entry);
                        }
                        level--;
                        entry.Parent = parents[level - 1];
                        entry.Parent.Entries.Add(entry);
                    }
                    else
                    {
                        // Level 0 starts a new top-level entry and resets the stack to contain
                        // only it.
                        parents.Clear();
                        parents.Add(entry);
                        this.Entries.Add(entry);
                    }
                }
                else if (line.Contains("ScreenType="))
                {
                    // ScreenType must come before the Label lines, because it sets the labelIndex
                    // offset they are numbered against.
                    entry.Type = int.Parse(this.GetValue(line));
                    // labelIndex is the number of label slots taken before the first function
                    // label. For these types labels map directly to functions, types 2 and 4 skip
                    // title and subtitle, types 20 and above have Title and SubTitle lines of
                    // their own, and other types keep 1 for the title.
                    switch (entry.Type)
                    {
                        case 0:
                        case 1:
                        case 3:
                        case 7:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                            labelIndex = 0;
                            continue;
                        case 2:
                        case 4:
                            labelIndex = 2;
                            continue;
                        default:
                            if (entry.Type >= 20)
                            {
                                labelIndex = 0;
                            }
                            continue;
                    }
                }
                else if (line.Contains("IconNo="))
                {
                    entry.Icon = new Icon((IconType)int.Parse(this.GetValue(line)));
                }
                else if (line.Contains("IconOverlay="))
                {
                    entry.Icon.Label = this.GetValue(line);
                }
                else if (line.TrimStart().StartsWith("SubTitle="))
                {
                    entry.SubTitle = this.GetValue(line);
                }
                else if (line.TrimStart().StartsWith("Title="))
                {
                    entry.Title = this.GetValue(line);
                }
                else if (line.Contains("Label"))
                {
                    // The number after "Label" minus labelIndex gives a 1-based function slot;
                    // with labelIndex 2, "Label3=Power" fills slot 1. A slot at or below 0 fills
                    // Title first and SubTitle next. Missing slots are padded with empty
                    // functions, and empty values are ignored.
                    int labelPos = line.IndexOf("Label") + 5;
                    int length = line.IndexOf("=") - labelPos;
                    int tag = int.Parse(line.Substring(labelPos, length)) - labelIndex;
                    string value = this.GetValue(line);
                    if (value.Length > 0)
                    {
                        if (tag > 0)
                        {
                            for (int i = entry.Functions.Count; i < tag; i++)
                            {
                                entry.Functions.Add(new Function());
                            }
                            entry.Functions[tag - 1].Label = value;
                        }
                        else if (hasTitle)
                        {
                            entry.SubTitle = value;
                        }
                        else
                        {
                            hasTitle = true;
                            entry.Title = value;
                        }
                    }
                }
                else if (line.Contains("IRCode") && !menuOnly)
                {
                    // The tag is the text before the first "_", for example "IRCode3". When it
                    // changes, the codes gathered for the previous tag are flushed to that
                    // function first. Each stored value drops its first four characters.
                    string tag = line.Substring(0, line.IndexOf("_")).Trim();
                    if (!tag.Equals(codeTag))
                    {
                        this.AddCode(entry, codes, codeTag);
                        codeTag = tag;
                    }
                    codes.Add(this.GetValue(line).Substring(4));
                }
                else if (line.EndsWith("}"))
                {
                    // The closing brace flushes any remaining codes and ends the entry, and
                    // codeTag is reset so the next entry starts a fresh group.
                    this.AddCode(entry, codes, codeTag);
                    entry = null;
                    codeTag = string.Empty;
                }
            }
            return true;
        }

        /// <summary>
        /// The digits after "IRCode" give a 0-based index, so IRCode3 gives 2. Functions are padded
        /// up to that index, one Code is appended per gathered string, and the list is cleared for
        /// reuse. When nothing has been gathered, no tag is parsed, which is how the first flush
        /// with an empty tag passes.
        /// </summary>
        private void AddCode(Entry entry, List<string> codes, string tag)
        {
            for (int i = 0; i < codes.Count; i++)
            {
                int index = int.Parse(tag.Substring(6)) - 1;
                for (int j = entry.Functions.Count; j <= index; j++)
                {
                    entry.Functions.Add(new Function());
                }
                entry.Functions[index].Codes.Add(new Code(codes[i]));
            }
            codes.Clear();
        }

        /// <summary>
        /// Returns everything after the first "=", so values may themselves contain "="; a line
        /// with no "=" is returned whole.
        /// </summary>
        private string GetValue(string line)
        {
            return line.Substring(line.IndexOf("=") + 1);
        }
    }
}
