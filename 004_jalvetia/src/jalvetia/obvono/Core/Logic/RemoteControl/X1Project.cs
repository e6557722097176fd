/*
 * Converts trees of Entry objects in two ways: between the general entry types and the handset's
 * X1EntryType set, and to and from an IRConfiguration menu with its IRCodeSet list. Static methods
 * wrap the private instance work. Export and Import save or load XML and map the types on the way.
 * ConvertPB and UnconvertPB first bring entries into handset types, then build or read menus,
 * screens and IR codes. The conversions share state in instance fields: counters that issue menu
 * indexes and screen, code set and code ids, the configuration and code set list in use, and the
 * code set being filled. Each static call therefore works on a new instance. When reading,
 * UnconvertEntry must set _codeSetId for a screen before its codes are looked up.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using belviVel;
using Jalvetia.Obvono.Core.Utilities;
using System.Linq;
using Jalvetia.RemoteControl;

namespace Jalvetia.Obvono.Core.Logic.RemoteControl
{
    /// <summary>
    /// XmlSerializer writes and reads this class under the type name X1RemoteControlProject.
    /// </summary>
    [XmlType("X1RemoteControlProject")]
    public class X1Project : Project
    {
        /// <summary>
        /// Running menu index, pre-incremented, so the first menu entry gets 1; ConvertPB resets
        /// it.
        /// </summary>
        private uint _index;
        /// <summary>
        /// Last issued screen id; the first screen gets 1 after the reset to 0.
        /// </summary>
        private uint _screenId;
        /// <summary>
        /// When converting, this is the last issued code set id. When reading, it is the code set
        /// of the screen being read, which GetIRCode searches.
        /// </summary>
        private uint _codeSetId;
        /// <summary>
        /// Code ids restart at 0 for each new code set, so ids are unique only within one set.
        /// </summary>
        private uint _codeId;

        public X1Project() : base()
        {
        }

        public X1Project(ObservableCollection<Entry> entries, bool asReference = false) : base(entries, asReference)
        {
        }

        [XmlIgnore]
        public override string XmlExtension
        {
            // Export compares this against the upper-cased file extension.
            get { return ".XRP"; }
        }

        private IRConfiguration IRConfiguration { get; set; }
        private List<IRCodeSet> IRCodeSets { get; set; }
        /// <summary>
        /// The code set that ConvertButton appends codes to; while it is null, no codes are
        /// written.
        /// </summary>
        private IRCodeSet IRCodeSet { get; set; }

        #region IRScreen labels
        /// <summary>
        /// The order matches the remote screen fields: indexes 0 to 4 are the function keys and 5
        /// to 14 are the digits 0 to 9. ConvertEntriesTypeFromX1 splits Remote entries by these
        /// same positions.
        /// </summary>
        public static readonly string[] RemoteButtonLabels =
        {
            "On Off", "Channel Up", "Channel Down", "Volume Up", "Volume Down",
            "0",      "1",          "2",            "3",           "4",
            "5",      "6",          "7",            "8",         "9"
        };

        #endregion

        #region Custom import / export methods

        /// <summary>
        /// X1 types are turned into general types whenever the extension is present and is not .XRP
        /// in any case. For example, "a.xrp" keeps them and "a.txt" converts them.
        /// </summary>
        public static bool Export(ObservableCollection<Entry> entries, string path, bool menuOnly = false, int version = 1)
        {
            X1Project project = new X1Project(entries);
            string ext = System.IO.Path.GetExtension(path);

            if (!string.IsNullOrEmpty(ext) && !ext.ToUpper().Equals(project.XmlExtension))
            {
                project.ConvertEntriesTypeFromX1();
            }

            // ".RCX" is the general project's XML, which X1Project.Save would write as a text menu.
            if (ext.ToUpper().Equals(new Project().XmlExtension))
            {
                // The converted entries are wrapped in a general Project, created with asReference
                // true, so the general save format is used.
                return new Project(project.Entries, true).Save(path, menuOnly, version);
            }
            return project.Save(path, menuOnly, version);
        }

        /// <summary>
        /// With null entries nothing is loaded and false is returned. If Load fails, the caller's
        /// collection is left unchanged.
        /// </summary>
        public static bool Import(ObservableCollection<Entry> entries, string path, bool menuOnly = false)
        {
            bool res = false;

            if (entries != null)
            {
                X1Project project = new X1Project();
                res = project.Load(path, menuOnly);
                if (!res) return res;

                // Runs only when Load succeeded, so the caller's collection is replaced by
                // whatever the project holds.
                project.ConvertEntriesTypeToX1();

                // The caller's collection object is kept and only its contents are swapped, so
                // anything bound to that instance sees the new tree.
                entries.Clear();
                foreach (var entry in project.Entries)
                {
                    entries.Add(entry);
                }
            }

            return res;
        }

        // clone method - it clones source argument
        public static ObservableCollection<Entry> Clone(ObservableCollection<Entry> source)
        {
            // A deep copy made by a BinaryFormatter round trip through memory; every object in the
            // Entry graph must be marked serializable or Serialize throws.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream mem = new System.IO.MemoryStream();
            bf.Serialize(mem, source);
            mem.Seek(0, System.IO.SeekOrigin.Begin);

            return (ObservableCollection<Entry>)bf.Deserialize(mem);
        }

        // comparison method - it returns whole tree compare result
        public static bool Equals(ObservableCollection<Entry> entries1, ObservableCollection<Entry> entries2)
        {
            // Two throwaway projects are serialized to XML strings and compared as text, so order
            // and every serialized property count; two null collections compare as equal.
            X1Project project1 = new X1Project();
            project1.Entries = entries1;

            X1Project project2 = new X1Project();
            project2.Entries = entries2;

            string str1 = Xml.WriteToString(project1);
            string str2 = Xml.WriteToString(project2);

            return str1.Equals(str2);
        }

        // set parent for all entries
        public static void SetEntriesParent(ObservableCollection<Entry> entries)
        {
            // Only the top-level list is walked here; each entry handles its own subtree.
            foreach (Entry entry in entries)
            {
                entry.SetEntriesParent();
            }
        }

        #endregion

        #region Custom PB convertors

        /// <summary>
        /// This always reports true unless an exception is thrown. The configuration's irMenu is
        /// replaced, while new screens and code sets are appended to the existing lists.
        /// </summary>
        public static bool ConvertPB(ObservableCollection<Entry> entries, IRConfiguration configuration, List<IRCodeSet> codes)
        {
            // A copy in the handset's entry types, as Import converts them; the caller's entries stay as they are.
            X1Project project = new X1Project(entries);
            project.ConvertEntriesTypeToX1();

            return project.ConvertPB(configuration, codes);
        }

        /// <summary>
        /// For non-null entries, the caller's collection is replaced even when the result is false.
        /// An exception from a missing screen or type propagates before the collection is cleared.
        /// </summary>
        public static bool UnconvertPB(ObservableCollection<Entry> entries, IRConfiguration configuration, List<IRCodeSet> codes)
        {
            bool result = false;

            if (entries != null)
            {
                X1Project project = new X1Project();
                result = project.UnconvertPB(configuration, codes);

                entries.Clear();
                foreach (var entry in project.Entries)
                {
                    entries.Add(entry);
                }
            }

            return result;
        }

        /// <summary>
        /// Children are converted before their parent. Page entries created for a parent are
        /// appended after its children were processed, so they are never revisited.
        /// </summary>
        private void ConvertEntriesTypeFromX1(ObservableCollection<Entry> entries = null)
        {
            if (entries == null)
            {
                entries = Entries;
            }

            foreach (Entry entry in entries)
            {
                ConvertEntriesTypeFromX1(entry.Entries);

                if (entry.Type == X1EntryType.Button6)
                {
                    // The page count is the ceiling of Functions.Count / 6: 13 functions give
                    // 12/6+1 = 3 and 6 give 1. With 0 functions, integer division gives 0+1 = 1.
                    int count = (entry.Functions.Count - 1) / 6 + 1;

                    if (count > 1)
                    {
                        // The ? is replaced per page, for example "6-Buttons [2/3]".
                        string title = "6-Buttons [?/" + count.ToString() + "]";

                        entry.Type = X1EntryType.Menu;

                        Entry pageEntry = new Entry(title.Replace("?", "1"), EntryType.KeyField6, entry.Title, entry);
                        entry.Entries.Add(pageEntry);
                        // count > 1 means at least 7 functions, so the first page always gets
                        // exactly indexes 0 to 5.
                        for (int i = 0; i < 6; ++i)
                        {
                            pageEntry.Functions.Add(entry.Functions[i]);
                        }

                        pageEntry = new Entry(title.Replace("?", "2"), EntryType.KeyField6, entry.Title, entry);
                        entry.Entries.Add(pageEntry);
                        // The second page takes indexes 6 up to 11, or fewer if the list ends
                        // sooner.
                        int lengthA = entry.Functions.Count;
                        if (lengthA > 12) lengthA = 12;
                        for (int i = 6; i < lengthA; ++i)
                        {
                            pageEntry.Functions.Add(entry.Functions[i]);
                        }

                        if (count > 2)
                        {
                            pageEntry = new Entry(title.Replace("?", "3"), EntryType.KeyField6, entry.Title, entry);
                            entry.Entries.Add(pageEntry);

                            // Every function from index 12 to the end of the list goes to this
                            // third page.
                            for (int i = 12; i < entry.Functions.Count; ++i)
                            {
                                pageEntry.Functions.Add(entry.Functions[i]);
                            }
                        }

                        // Once its functions are distributed to the pages, the entry becomes a
                        // plain menu with no functions and no title.
                        entry.Functions.Clear();
                        entry.Title = null;
                    }
                    else
                    {
                        // A single page keeps its functions in place; only the type changes.
                        entry.Type = EntryType.KeyField6;
                    }
                }
                else if (entry.Type == X1EntryType.Remote)
                {
                    // The entry needs at least 15 functions in RemoteButtonLabels order, or the
                    // indexing below throws.
                    entry.Type = X1EntryType.Menu;

                    Entry funEntry = new Entry("Function Remote", EntryType.KeyField6, entry.Title, entry);
                    entry.Entries.Add(funEntry);
                    // Indexes 0 to 4 (On Off through Volume Down) form the six-key page, which
                    // ends up holding five functions.
                    for (int i = 0; i <= 4; ++i)
                    {
                        funEntry.Functions.Add(entry.Functions[i]);
                    }

                    funEntry = new Entry("Number Remote", EntryType.KeyField12, entry.Title, entry);
                    entry.Entries.Add(funEntry);
                    for (int i = 6; i <= 14; ++i)
                    {
                        funEntry.Functions.Add(entry.Functions[i]);
                    }
                    // Digit 0 (index 5) is appended after digits 1 to 9, giving a key order of 1
                    // to 9 and then 0.
                    funEntry.Functions.Add(entry.Functions[5]);

                    entry.Functions.Clear();
                    entry.Title = null;
                }
                else if (entry.Type == X1EntryType.FunctionRemote)
                {
                    // A function remote keeps its functions as they are and only changes type.
                    entry.Type = EntryType.KeyField6;
                }
            }
        }

        /// <summary>
        /// Children are processed first. The general 2-, 4-, 6- and 12-key types, and menus that
        /// carry functions, become Button6. Handset types are kept and every other type is removed.
        /// </summary>
        private void ConvertEntriesTypeToX1(ObservableCollection<Entry> entries = null)
        {
            if (entries == null)
            {
                entries = Entries;
            }

            ObservableCollection<Entry> removedEntries = new ObservableCollection<Entry>();

            foreach (Entry entry in entries)
            {
                ConvertEntriesTypeToX1(entry.Entries);

                if (entry.Type == EntryType.Standard2 ||
                    entry.Type == EntryType.User2 ||
                    entry.Type == EntryType.Standard4 ||
                    entry.Type == EntryType.User4 ||
                    entry.Type == EntryType.KeyField6 ||
                    entry.Type == EntryType.KeyField12 ||
                    (entry.Type == X1EntryType.Menu && entry.Functions.Count > 0))
                {
                    entry.Type = X1EntryType.Button6;
                    // A Button6 with no functions gets one blank, which the padding below brings
                    // up to six.
                    if (entry.Functions.Count == 0)
                    {
                        entry.Functions.Add(new Function()); // Prevent crash
                    }

                    // For example, 4 functions give (6-4)%6 = 2 blanks. With 6 the result is 0,
                    // and with 7 or more it is zero or negative, so nothing is added.
                    int count = (6 - entry.Functions.Count) % 6; // Complete up to 6
                    for (int i = 0; i < count; ++i)
                    {
                        entry.Functions.Add(new Function());
                    }
                }
                else if (entry.Type != X1EntryType.Menu &&
                    entry.Type != X1EntryType.Button6 &&
                    entry.Type != X1EntryType.Remote &&
                    entry.Type != X1EntryType.FunctionRemote)
                {
                    // Types without a counterpart on the handset (not set, mouse, direct send, tractor, ...) are left out.
                    // Collected first and removed afterwards, because removing from a collection
                    // while enumerating it throws.
                    removedEntries.Add(entry);
                }
            }

            // Remove unsupported entries
            foreach (Entry entry in removedEntries)
            {
                // Only this collection level is pruned; the recursive calls pruned the deeper
                // levels.
                entries.Remove(entry);
            }
        }

        /// <summary>
        /// Replaces Name and Entries with the tree read from the configuration's top-level menu
        /// entries. The result is false if some code reference could not be resolved; a missing
        /// screen or screen type throws instead.
        /// </summary>
        private bool UnconvertPB(IRConfiguration configuration, List<IRCodeSet> codes)
        {
            bool ok = true;

            Name = "Unconverted 'proto buffer'";

            IRConfiguration = configuration;
            IRCodeSets = codes;

            Entries.Clear();
            // ok is shared by reference through every recursive UnconvertEntry call.
            foreach (IRMenuEntry menuEntry in IRConfiguration.irMenu.menuEntry)
            {
                Entries.Add(UnconvertEntry(menuEntry, ref ok));
            }

            return ok;
        }

        /// <summary>
        /// A screen reference takes precedence over a submenu. The screen's type chooses the entry
        /// type and which payload fills its functions, while a submenu is read recursively. The new
        /// entry's Parent is set to the given parent before any children are added.
        /// </summary>
        private Entry UnconvertEntry(IRMenuEntry menuEntry, ref bool ok, Entry parent = null)
        {
            // A menu text that is not specified becomes an empty name.
            Entry entry = new Entry(menuEntry.textSpecified ? menuEntry.text : string.Empty);
            entry.Parent = parent;

            if (menuEntry.irScreen != null && menuEntry.irScreen.irScreenIdSpecified)
            {
                // GetIRScreen throws when no screen has this id.
                IRScreen screen = GetIRScreen(menuEntry.irScreen.irScreenId);

                if (screen != null && screen.screenTypeSpecified)
                {
                    switch (screen.screenType)
                    {
                        case (uint)ScreenType.Screen6Buttons:
                            entry.Type = X1EntryType.Button6;
                            break;

                        case (uint)ScreenType.ScreenRemote:
                            entry.Type = X1EntryType.Remote;
                            break;

                        case (uint)ScreenType.ScreenFunctionRemote:
                            entry.Type = X1EntryType.FunctionRemote;
                            break;

                        default:
                            // An unrecognised screen type gets NotSet, which matches none of the
                            // branches below and so reaches the throw.
                            entry.Type = X1EntryType.NotSet;
                            break;
                    }

                    // This is set before any button is read, because GetIRCode only searches the
                    // code set with this id.
                    _codeSetId = screen.irCodeSetId;

                    if (entry.Type == X1EntryType.Button6 && screen.screen6Button != null)
                    {
                        IRScreen6Button screen6Button = screen.screen6Button;

                        entry.Title = screen6Button.title;
                        int count = 0;
                        foreach (IRScreen6ButtonPage page in screen6Button.pages)
                        {
                            // Before each page, blank functions fill the list up to count, so each
                            // page starts at a multiple of 6 even when earlier buttons were
                            // skipped. For example, 4 text buttons on page 1 give 4 functions, and
                            // 2 blanks are added before page 2.
                            for (int j = entry.Functions.Count; j < count; ++j)
                            {
                                entry.Functions.Add(new Function());
                            }
                            // Every button is still added once ok is false; ok only records
                            // that some reference could not be resolved.
                            ok = UnconvertButton6(page.button1, entry) && ok;
                            ok = UnconvertButton6(page.button2, entry) && ok;
                            ok = UnconvertButton6(page.button3, entry) && ok;
                            ok = UnconvertButton6(page.button4, entry) && ok;
                            ok = UnconvertButton6(page.button5, entry) && ok;
                            ok = UnconvertButton6(page.button6, entry) && ok;
                            count += 6;
                        }
                    }
                    else if (entry.Type == X1EntryType.Remote && screen.screenRemote != null)
                    {
                        entry.Title = screen.screenRemote.title;
                        // Assigned, not combined, so failures from earlier sibling screens are
                        // overwritten here; every later call still runs after a failure.
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.onOff, RemoteButtonLabels[0]);
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.channelUp, RemoteButtonLabels[1]) && ok;
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.channelDown, RemoteButtonLabels[2]) && ok;
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.volumeUp, RemoteButtonLabels[3]) && ok;
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.volumeDown, RemoteButtonLabels[4]) && ok;
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.number0, RemoteButtonLabels[5]) && ok;
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.number1, RemoteButtonLabels[6]) && ok;
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.number2, RemoteButtonLabels[7]) && ok;
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.number3, RemoteButtonLabels[8]) && ok;
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.number4, RemoteButtonLabels[9]) && ok;
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.number5, RemoteButtonLabels[10]) && ok;
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.number6, RemoteButtonLabels[11]) && ok;
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.number7, RemoteButtonLabels[12]) && ok;
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.number8, RemoteButtonLabels[13]) && ok;
                        ok = UnconvertRemoteButton(entry, screen.screenRemote.number9, RemoteButtonLabels[14]) && ok;
                        if(screen.screenRemote.isDirectSendActiveSpecified)
                        {
                            // This is stored as the text form of a bool, which ConvertEntry reads
                            // back with bool.Parse.
                            entry.IsDirectSendActive = screen.screenRemote.isDirectSendActive.ToString();
                        }
                    }
                    else if (entry.Type == X1EntryType.FunctionRemote && screen.screenFunctionRemote != null)
                    {
                        entry.Title = screen.screenFunctionRemote.title;
                        ok = UnconvertFunctionRemoteButton(entry, screen.screenFunctionRemote.onOff, RemoteButtonLabels[0]);
                        ok = UnconvertFunctionRemoteButton(entry, screen.screenFunctionRemote.channelUp, RemoteButtonLabels[1]) && ok;
                        ok = UnconvertFunctionRemoteButton(entry, screen.screenFunctionRemote.channelDown, RemoteButtonLabels[2]) && ok;
                        ok = UnconvertFunctionRemoteButton(entry, screen.screenFunctionRemote.volumeUp, RemoteButtonLabels[3]) && ok;
                        ok = UnconvertFunctionRemoteButton(entry, screen.screenFunctionRemote.volumeDown, RemoteButtonLabels[4]) && ok;
                    }
                    else
                    {
                        // This is reached when the payload for the screen's type is null or the
                        // type is NotSet.
                        throw new Exception(String.Format("'IRScreen' #{0} not defined!", screen.irScreenId));
                    }
                }
                else
                {
                    // This is reached when the screen has no type specified.
                    throw new Exception(String.Format("Type of 'IRScreen' #{0} not defined!", screen?.irScreenId));
                }
            }
            else if (menuEntry.submenu != null)
            {
                // The new entry is passed as parent to each submenu entry it contains.
                entry.Type = X1EntryType.Menu;
                foreach (IRMenuEntry subMenuEntry in menuEntry.submenu.menuEntry)
                {
                    entry.Entries.Add(UnconvertEntry(subMenuEntry, ref ok, entry));
                }
            }
            else
            {
                // With neither a screen nor a submenu, the result is an empty menu.
                entry.Type = X1EntryType.Menu;
            }

            return entry;
        }

        private bool UnconvertButton6(IRScreen6ButtonPageButton button, Entry entry)
        {
            // This parses as (button != null && button.textSpecified) ? ... : true, so a missing
            // or unlabeled button adds no function and does not count as a failure.
            return button != null && button.textSpecified ? UnconvertButton(entry, button.text, button.irCodeReference) : true;
        }

        private bool UnconvertRemoteButton(Entry entry, IRScreenRemoteButton button, string label)
        {
            // A null button still adds a labeled function, so a Remote entry always gets 15
            // functions in RemoteButtonLabels order, which is the layout ConvertEntriesTypeFromX1
            // indexes.
            return UnconvertButton(entry, label, button?.irCodeReference);
        }

        private bool UnconvertFunctionRemoteButton(Entry entry, IRScreenFunctionRemoteButton button, string label)
        {
            return UnconvertButton(entry, label, button?.irCodeReference);
        }

        /// <summary>
        /// The function is added with its label whether or not its codes resolve. Codes are looked
        /// up only when the reference carries an id.
        /// </summary>
        private bool UnconvertButton(Entry entry, string label, IRCodeReference codes)
        {
            bool ok = true;

            Function function = new Function();
            function.Label = label;
            if (codes?.irCodeIdSpecified == true)
            {
                if (!UnconvertCodes(codes.irCodeId, function))
                {
                    // The id is cleared on the configuration object that was passed in, so a
                    // failed reference is recorded as 0 there.
                    codes.irCodeId = 0;
                    ok = false;
                }
            }

            entry.Functions.Add(function);
            return ok;
        }

        /// <summary>
        /// This returns true without adding codes when there is no code set list or the id is 0. It
        /// returns false only when the lookup throws, and that exception is logged.
        /// </summary>
        private bool UnconvertCodes(uint id, Function function)
        {
            if (IRCodeSets != null && id != 0)
            {
                IRCode code;
                try
                {
                    code = GetIRCode(id);
                }
                catch (Exception ex)
                {
                    Utilities.Logging.ObvonoLogger.Log.Error(ex);
                    return false;
                }

                function.Repetition = code.multiCodeRepetition;

                int frameIndex = 0;
                foreach (IRSingleCode singleIrCode in code.irSingleCode)
                {
                    // A single code without a repetition count, carrier frequency or pause is
                    // skipped, and frameIndex does not advance.
                    if (singleIrCode.repetitionCountSpecified &&
                            singleIrCode.carrierFrequencySpecified &&
                            singleIrCode.framePauseDurationSpecified)
                    {
                        Code frame = new Code(singleIrCode.repetitionCount,
                                singleIrCode.carrierFrequency / 10,
                                singleIrCode.framePauseDuration);
                        frame.Type = singleIrCode.codeTypeSpecified ? (CodeType)UnconvertCodeType(singleIrCode.codeType) : default(CodeType);
                        // When the toggle bit is not specified, it defaults to true for RC5 and
                        // RC6 and false otherwise.
                        frame.Toggle = singleIrCode.considerToggleBitSpecified ? singleIrCode.considerToggleBit : (frame.Type == CodeType.RC5 || frame.Type == CodeType.RC6);
                        function.Codes.Add(frame);

                        foreach (IRFrame irFrame in singleIrCode.irFrame)
                        {
                            // Frames without a repetition count are dropped.
                            if (irFrame.repetitionCountSpecified)
                            {
                                // frameIndex points at the Code just added, because the function
                                // started empty and skipped codes do not advance it.
                                function.Codes[frameIndex].Frames.Add(new Frame(irFrame.repetitionCount, irFrame.pulseTiming));
                            }
                        }

                        frameIndex++;
                    }
                }
            }

            return true;
        }

        private IRScreen GetIRScreen(uint id)
        {
            // This returns the first screen whose id is specified and matches.
            foreach (var s in IRConfiguration.irScreens)
            {
                if (s.irScreenIdSpecified && s.irScreenId == id)
                {
                    return s;
                }
            }

            throw new Exception(string.Format("'IRScreen' #{0} not found!", id));
        }

        private IRCode GetIRCode(uint id)
        {
            // Only the set matching _codeSetId is searched, because code ids repeat across sets.
            foreach (IRCodeSet codeSet in IRCodeSets)
            {
                if (codeSet.idSpecified && codeSet.id == _codeSetId)
                {
                    foreach (IRCode code in codeSet.irCode)
                    {
                        if (code.idSpecified && code.id == id)
                        {
                            return code;
                        }
                    }
                }
            }

            throw new Exception(string.Format("'IRCode' #{0} not found!", id));
        }

        /// <summary>
        /// Resets all counters, so menu indexes and screen ids start at 1, and code set ids are
        /// issued by incrementing from the starting value below.
        /// </summary>
        private bool ConvertPB(IRConfiguration configuration, List<IRCodeSet> codes)
        {
            _index = 0;
            _screenId = 0;
            _codeSetId = 2409627649;
            _codeId = 0;

            IRConfiguration = configuration;
            IRCodeSets = codes;
            // This stays null until the first entry with functions opens a code set.
            IRCodeSet = null;

            configuration.irMenu = new IRSubMenu();
            foreach (Entry entry in Entries)
            {
                IRMenuEntry menuEntry = ConvertEntry(entry);
                if (menuEntry != null)
                {
                    IRConfiguration.irMenu.menuEntry.Add(menuEntry);
                }
            }

            return true;
        }

        private IRMenuEntry ConvertEntry(Entry entry)
        {
            // The index is taken before the type is checked, so an entry dropped as unsupported
            // still uses one up and the numbering can skip.
            IRMenuEntry menuEntry = new IRMenuEntry() { index = ++_index };
            menuEntry.text = entry.Name;

            // Every entry with functions gets its own screen and its own new code set.
            if (entry.Functions.Count > 0)
            {
                menuEntry.irScreen = new IRScreenReference() { irScreenId = ++_screenId };
                IRScreen screen = new IRScreen() { irScreenId = _screenId };
                IRConfiguration.irScreens.Add(screen);

                IRCodeSet = new IRCodeSet() { id = ++_codeSetId };
                IRCodeSets.Add(IRCodeSet);
                // Code ids in the new set start again at 1.
                _codeId = 0;

                screen.irCodeSetId = _codeSetId;

                if (entry.Type == X1EntryType.Button6)
                {
                    int ButtonsPerScreen = 6;
                    // pageCount is the index of the last page: 13 functions give 12/6 = 2, so
                    // pages 0 to 2 are built, and positions 14 to 18 come back null.
                    int pageCount = (entry.Functions.Count - 1) / ButtonsPerScreen;
                    screen.screenType = (uint)ScreenType.Screen6Buttons;
                    screen.screen6Button = new IRScreen6Button();
                    screen.screen6Button.title = entry.Title;
                    for (int i = 0; i <= pageCount; i++)
                    {
                        int buttonsBeforePage = i * ButtonsPerScreen;
                        IRScreen6ButtonPage page = new IRScreen6ButtonPage()
                        {
                            button1 = ConvertButton6(entry, buttonsBeforePage + 1),
                            button2 = ConvertButton6(entry, buttonsBeforePage + 2),
                            button3 = ConvertButton6(entry, buttonsBeforePage + 3),
                            button4 = ConvertButton6(entry, buttonsBeforePage + 4),
                            button5 = ConvertButton6(entry, buttonsBeforePage + 5),
                            button6 = ConvertButton6(entry, buttonsBeforePage + 6)
                        };
                        screen.screen6Button.pages.Add(page);
                    }
                }
                else if (entry.Type == X1EntryType.Remote)
                {
                    screen.screenType = (uint)ScreenType.ScreenRemote;
                    // Positions 1 to 15 follow the RemoteButtonLabels order that UnconvertEntry
                    // uses when reading.
                    screen.screenRemote = new IRScreenRemote()
                    {
                        title = entry.Title,
                        onOff = ConvertRemoteButton(entry, 1),
                        channelUp = ConvertRemoteButton(entry, 2),
                        channelDown = ConvertRemoteButton(entry, 3),
                        volumeUp = ConvertRemoteButton(entry, 4),
                        volumeDown = ConvertRemoteButton(entry, 5),
                        number0 = ConvertRemoteButton(entry, 6),
                        number1 = ConvertRemoteButton(entry, 7),
                        number2 = ConvertRemoteButton(entry, 8),
                        number3 = ConvertRemoteButton(entry, 9),
                        number4 = ConvertRemoteButton(entry, 10),
                        number5 = ConvertRemoteButton(entry, 11),
                        number6 = ConvertRemoteButton(entry, 12),
                        number7 = ConvertRemoteButton(entry, 13),
                        number8 = ConvertRemoteButton(entry, 14),
                        number9 = ConvertRemoteButton(entry, 15)
                    };
                    
                    if (!string.IsNullOrEmpty(entry.IsDirectSendActive))
                    {
                        // bool.Parse throws unless the text is True or False (case-insensitive),
                        // such as the value UnconvertEntry stores.
                        screen.screenRemote.isDirectSendActive = bool.Parse(entry.IsDirectSendActive);
                    }
                }
                else if (entry.Type == X1EntryType.FunctionRemote)
                {
                    screen.screenType = (uint)ScreenType.ScreenFunctionRemote;
                    screen.screenFunctionRemote = new IRScreenFunctionRemote()
                    {
                        title = entry.Title,
                        onOff = ConvertFunctionRemoteButton(entry, 1),
                        channelUp = ConvertFunctionRemoteButton(entry, 2),
                        channelDown = ConvertFunctionRemoteButton(entry, 3),
                        volumeUp = ConvertFunctionRemoteButton(entry, 4),
                        volumeDown = ConvertFunctionRemoteButton(entry, 5)
                    };
                }
            }
            else if (entry.Type == X1EntryType.Menu)
            {
                // Convert only if submenu contains items
                if (entry.Entries.Count > 0)
                {
                    // A menu with no children still produces a menu entry, just without a submenu,
                    // and UnconvertEntry reads that back as an empty menu.
                    menuEntry.submenu = new IRSubMenu();
                    foreach (Entry subEntry in entry.Entries)
                    {
                        IRMenuEntry subMenuEntry = ConvertEntry(subEntry);
                        if (subMenuEntry != null)
                        {
                            menuEntry.submenu.menuEntry.Add(subMenuEntry);
                        }
                    }
                }
            }
            else
            {
                menuEntry = null; // Unsupported entry type
            }

            return menuEntry;
        }

        private IRScreen6ButtonPageButton ConvertButton6(Entry entry, int number)
        {
            // number is 1-based, and positions past the function count give null, which
            // UnconvertButton6 skips.
            if (number > entry.Functions.Count)
            {
                return null;
            }

            IRScreen6ButtonPageButton button = new IRScreen6ButtonPageButton()
            {
                irCodeReference = new IRCodeReference()
            };
            // The button text is the function's label.
            button.text = ConvertButton(entry.Functions[number - 1], button.irCodeReference);
            return button;
        }

        private IRScreenRemoteButton ConvertRemoteButton(Entry entry, int number)
        {
            if (number > entry.Functions.Count)
            {
                return null;
            }

            IRScreenRemoteButton button = new IRScreenRemoteButton()
            {
                irCodeReference = new IRCodeReference()
            };
            // The label is not stored, because the returned text is discarded.
            ConvertButton(entry.Functions[number - 1], button.irCodeReference);

            // label is implied by the screenRemote member
            return button;
        }

        private IRScreenFunctionRemoteButton ConvertFunctionRemoteButton(Entry entry, int number)
        {
            if (number > entry.Functions.Count)
            {
                return null;
            }

            IRScreenFunctionRemoteButton button = new IRScreenFunctionRemoteButton()
            {
                irCodeReference = new IRCodeReference()
            };
            ConvertButton(entry.Functions[number - 1], button.irCodeReference);

            // label is implied by the screenFunctionRemote member
            return button;
        }

        /// <summary>
        /// An IRCode is written only for a function with code while a code set is open. Otherwise
        /// the reference is left without an id being assigned. Either way the label is returned.
        /// </summary>
        private string ConvertButton(Function function, IRCodeReference codeRef)
        {
            if (IRCodeSet != null && function.HasCode)
            {
                codeRef.irCodeId = ++_codeId;
                IRCode irCode = new IRCode()
                {
                    multiCodeRepetition = function.Repetition
                };
                foreach (Code code in function.Codes)
                {
                    IRSingleCode singleIrCode = new IRSingleCode()
                    {
                        codeType = ConvertCodeType(code.Type),
                        considerToggleBit = (code.Type == CodeType.RC5 || code.Type == CodeType.RC6) ? code.Toggle : false,
                        carrierFrequency = (uint)(code.Frequency * 10),
                        repetitionCount = (uint)code.Repetition,
                        framePauseDuration = (uint)code.FramePause
                    };

                    foreach (Frame frame in code.Frames)
                    {
                        IRFrame irFrame = new IRFrame()
                        {
                            repetitionCount = (uint)frame.Repetition
                        };
                        foreach (int fTime in frame.Times)
                        {
                            irFrame.pulseTiming.Add((uint)fTime);
                        }
                        singleIrCode.irFrame.Add(irFrame);
                    }

                    irCode.irSingleCode.Add(singleIrCode);
                }
                // This is the same id that was already written into the button's reference.
                irCode.id = _codeId;
                IRCodeSet.irCode.Add(irCode);
            }

            return function.Label;
        }

        /// <summary>
        /// RC5 and RC6 map across and everything else becomes standard. UnconvertCodeType maps
        /// standard back to Unknown, so other types do not survive a round trip.
        /// </summary>
        private IrCodeType ConvertCodeType(CodeType type)
        {
            switch (type)
            {
                case CodeType.RC5:
                    return IrCodeType.IRCT_RC5;
                case CodeType.RC6:
                    return IrCodeType.IRCT_RC6;
                default:
                    return IrCodeType.IRCT_STANDARD;
            }
        }

        private CodeType UnconvertCodeType(IrCodeType type)
        {
            switch (type)
            {
                case IrCodeType.IRCT_RC5:
                    return CodeType.RC5;
                case IrCodeType.IRCT_RC6:
                    return CodeType.RC6;
                default:
                    return CodeType.Unknown;
            }
        }

        #endregion
    }
}
