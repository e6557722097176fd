// Stand-in for the wheelchair electronics: a plain simulated X1 system (a few CAN nodes) loaded from a system
// folder. The stand-in stack (Module1) reaches it instead of a CAN bus; attach it with Module1.AttachSystem.

using System;
using System.Collections.Generic;
using System.IO;

namespace Obvono.Stubs
{
    /// <summary>
    /// The nodes of one system, its bit rate and its LSS mode. Load reads system.ini and every sub-folder that
    /// holds a node.ini (see sample-system/system.ini for the format). Files written over the file transfer
    /// object change the folder itself.
    /// </summary>
    public sealed class SimulatedX1System
    {
        public SimulatedX1System(string folder, int bitrate, IList<SimulatedNode> nodes)
        {
            Folder = folder;
            Bitrate = bitrate;
            Nodes = nodes;
        }

        public static SimulatedX1System Load(string folder)
        {
            IniFile ini = IniFile.Load(Path.Combine(folder, "system.ini"));
            List<SimulatedNode> nodes = new List<SimulatedNode>();
            string[] dirs = Directory.GetDirectories(folder);
            Array.Sort(dirs, StringComparer.Ordinal);
            foreach (string dir in dirs)
            {
                if (File.Exists(Path.Combine(dir, "node.ini")))
                    nodes.Add(NodeFile.Load(dir));
            }
            return new SimulatedX1System(folder, (int)NodeFile.ParseUInt(ini.Get("system", "bitrate", "500")), nodes);
        }

        public string Folder { get; }

        /// <summary>
        /// kbit/s the nodes talk at; LSS may change it.
        /// </summary>
        public int Bitrate { get; set; }

        public IList<SimulatedNode> Nodes { get; }

        /// <summary>
        /// True while the LSS slaves are switched to configuration mode.
        /// </summary>
        public bool LssConfigurationMode { get; set; }

        /// <summary>
        /// The node answering to nodeId, or null.
        /// </summary>
        public SimulatedNode FindNode(uint nodeId)
        {
            foreach (SimulatedNode node in Nodes)
            {
                if (nodeId != 0 && node.NodeId == nodeId)
                    return node;
            }
            return null;
        }

        /// <summary>
        /// A node that has no node id and none given over LSS yet, or null.
        /// </summary>
        public SimulatedNode FindNonConfiguredNode()
        {
            foreach (SimulatedNode node in Nodes)
            {
                if (node.NodeId == 0 && node.PendingNodeId == 0)
                    return node;
            }
            return null;
        }
    }
}
