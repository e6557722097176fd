/*
 * Two kinds of monitoring tree entries: nodes holding sub-entries, hidden nodes and parameter
 * leaves, and parameter entries wrapping a BaseParameter with a child guid and optional Flags.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Jalvetia.Obvono.Core.DataModel
{
    public class MonitorModelNode : MonitorModelEntry
    {
        public bool AsTable { get; set; }

        public List<MonitorModelNode> HiddenNodes;

        public List<MonitorModelParam> Leafs;

        public ObservableCollection<MonitorModelEntry> SubEntries { get; set; }
    }

    public class MonitorModelParam : MonitorModelEntry
    {
        public BaseParameter Param { get; set; }

        public uint ChildGuid { get; set; }

        public uint? Flags { get; set; }
    }
}
