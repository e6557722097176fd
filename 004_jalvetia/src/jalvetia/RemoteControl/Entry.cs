/*
 * Node of the remote-control tree: a menu holds child Entries, while a screen holds Functions with
 * labels and IR codes. XmlSerializer writes Type, the names and the titles as attributes, and
 * children and functions as nested elements. Parent and Icon are ignored by XML, so after loading,
 * SetEntriesParent must rebuild Parent links before Level, MaxLevel or Delete behave as intended.
 * The counting and level helpers walk the subtree recursively.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Jalvetia.RemoteControl
{
    [Serializable]
    public class Entry
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor. It gives an empty name and the
        /// NotSet type.
        /// </summary>
        public Entry() : this(string.Empty) { }
        public Entry(string name) : this(name, EntryType.NotSet) { }
        /// <summary>
        /// The two collections are always created here, so the recursive helpers never see null
        /// lists unless a caller assigns one.
        /// </summary>
        public Entry(string name, int type, string title = "", Entry parent = null)
        {
            Name = name;
            Type = type;
            Entries = new ObservableCollection<Entry>();
            Functions = new ObservableCollection<Function>();
            Title = title;
            SubTitle = string.Empty;
            Parent = parent;
        }

        /// <summary>
        /// Holds an EntryType constant as a plain int, so values read from files that match no
        /// constant are kept as they are.
        /// </summary>
        [XmlAttribute]
        public int Type { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Title { get; set; }

        [XmlAttribute]
        public string SubTitle { get; set; }

        [XmlAttribute("DirectSend")]
        public string IsDirectSendActive { get; set; }

        [XmlIgnore]
        public Icon Icon { get; set; }

        [XmlElement("Entry")]
        public ObservableCollection<Entry> Entries { get; set; }

        [XmlElement("Function")]
        public ObservableCollection<Function> Functions { get; set; }

        [XmlIgnore]
        public Entry Parent { get; set; }

        /// <summary>
        /// True for a leaf whose type is set. A menu entry with no children also counts.
        /// </summary>
        [XmlIgnore]
        public bool IsScreen => Entries.Count == 0 && Type != EntryType.NotSet;

        [XmlIgnore]
        public bool HasCode
        {
            get
            {
                // Recursive: true if any function here or anywhere in the subtree has a code.
                if (Functions.Any(function => function.HasCode))
                {
                    return true;
                }
                return Entries.Any(entry => entry.HasCode);
            }
        }

        [XmlIgnore]
        public bool HasLabel
        {
            get
            {
                return Functions.Any(function => !string.IsNullOrEmpty(function.Label));
            }
        }

        [XmlIgnore]
        public int Level
        {
            get
            {
                // A top-level entry with a null Parent is level 1, its child is level 2, and so
                // on.
                int level = 1;
                Entry entry = Parent;
                while (entry != null)
                {
                    entry = entry.Parent;
                    level++;
                }
                return level;
            }
        }

        /// <summary>
        /// XmlSerializer calls ShouldSerializeTitle. Title-bearing types, and types 20 and above,
        /// always write the attribute, even when it is empty.
        /// </summary>
        public bool ShouldSerializeTitle()
        {
            return !string.Empty.Equals(Title) ||
                (Type == EntryType.User2) ||
                (Type == EntryType.User4) ||
                (Type == EntryType.KeyField6) ||
                (Type == EntryType.KeyField12) ||
                (Type >= 20);
        }

        public bool ShouldSerializeSubTitle()
        {
            return !string.Empty.Equals(SubTitle) ||
                (Type == EntryType.User2) ||
                (Type == EntryType.User4);
        }

        public bool ShouldSerializeIsDirectSendActive()
        {
            return !string.IsNullOrEmpty(IsDirectSendActive);
        }

        /// <summary>
        /// BinaryFormatter copies the whole reachable object graph, including the Parent backing
        /// field, so ancestors are duplicated too. Every reachable type must be [Serializable].
        /// </summary>
        public Entry Clone()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, this);
            stream.Seek(0, SeekOrigin.Begin);
            return (Entry)formatter.Deserialize(stream);
        }

        public bool Delete()
        {
            // Returns false for top-level entries, because they have no Parent.
            return Parent != null && Parent.Entries.Remove(this);
        }

        public void SetEntriesParent()
        {
            SetEntriesParent(this);
        }

        /// <summary>
        /// Counts Menu-type entries in the subtree, including this one.
        /// </summary>
        public int NodesCount()
        {
            int count = Entries.Aggregate(0, (current, entry) => current + NodesCount(entry));
            if (Type == EntryType.Menu)
            {
                count++;
            }

            return count;
        }

        /// <summary>
        /// Counts entries in the subtree whose type is neither Menu nor NotSet, including this one.
        /// </summary>
        public int ScreensCount()
        {
            int count = Entries.Aggregate(0, (current, entry) => current + ScreensCount(entry));
            if (Type != EntryType.Menu && Type != EntryType.NotSet)
            {
                count++;
            }
            return count;
        }

        public int MaxLevel()
        {
            // Gives the Level of the deepest leaf below. Concatenating 0 keeps Max from throwing
            // when there are no children, so a childless entry returns 0, not its own Level.
            return Entries.Select(MaxLevel).Concat(new[] { 0 }).Max();
        }

        private void SetEntriesParent(Entry entry)
        {
            foreach (Entry subEntry in entry.Entries)
            {
                subEntry.Parent = entry;
                SetEntriesParent(subEntry);
            }
        }

        private int NodesCount(Entry entry)
        {
            int count = entry.Entries.Aggregate(0, (current, subEntry) => current + NodesCount(subEntry));
            if (entry.Type == EntryType.Menu)
            {
                count++;
            }

            return count;
        }

        private int ScreensCount(Entry entry)
        {
            int count = entry.Entries.Aggregate(0, (current, subEntry) => current + ScreensCount(subEntry));
            if (entry.Type != EntryType.Menu && entry.Type != EntryType.NotSet)
            {
                count++;
            }
            return count;
        }

        private int MaxLevel(Entry entry)
        {
            int max = entry.Entries.Select(MaxLevel).Concat(new[] { 0 }).Max();
            // A leaf reports its own Level. An inner node passes up the largest value from its
            // children.
            return (entry.Entries.Count == 0) ? entry.Level : max;
        }
    }

    /// <summary>
    /// Plain int constants rather than an enum, so Type can store any number. The values are not in
    /// declaration order.
    /// </summary>
    public class EntryType
    {
        public const int NotSet = 0;
        public const int Standard2 = 1;
        public const int Standard4 = 3;
        public const int User2 = 2;
        public const int User4 = 4;
        public const int KeyField6 = 5;
        public const int KeyField12 = 6;

        public const int MouseIR = 7;

        public const int Menu = 9;

        public const int MouseBT = 10;

        public const int Direct = 11;

        public const int Tractor = 12;

        public const int ClickToPhone = 13;

        public const int PlayStation = 14;

        public const int Click2Phone = 15;
    }
}
