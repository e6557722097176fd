// Part of the stand-in for the wheelchair electronics (the simulated X1 system): one CAN node with its node id,
// NMT state, object dictionary (index/sub -> bytes) and the objects that compute their own answers.

using System.Collections.Generic;
using System.IO;

namespace Obvono.Stubs
{
    /// <summary>
    /// One node of the simulated system. Read and Write are what an SDO server answers; they may be called from
    /// any thread (one at a time per node).
    /// </summary>
    public sealed class SimulatedNode
    {
        public const byte Stopped = 0x04;
        public const byte Operational = 0x05;
        public const byte PreOperational = 0x7F;

        private readonly Dictionary<uint, OdEntry> _entries = new Dictionary<uint, OdEntry>();
        private readonly Dictionary<uint, IObjectHandler> _handlers = new Dictionary<uint, IObjectHandler>();

        public SimulatedNode(string name, uint nodeId)
        {
            Name = name;
            NodeId = nodeId;
            NmtState = PreOperational;
        }

        public string Name { get; }

        /// <summary>
        /// 1..127; 0 while the node waits for a node id over LSS.
        /// </summary>
        public uint NodeId { get; set; }

        /// <summary>
        /// Node id given over LSS; it becomes NodeId at the next reset of communication.
        /// </summary>
        public uint PendingNodeId { get; set; }

        /// <summary>
        /// NMT state byte as reported by the heartbeat (0x04, 0x05, 0x7F).
        /// </summary>
        public byte NmtState { get; set; }

        /// <summary>
        /// Gobex values by GUID, served by the Gobex object (0x2005) when the node has one.
        /// </summary>
        public Dictionary<uint, byte[]> GobexValues { get; } = new Dictionary<uint, byte[]>();

        /// <summary>
        /// Folder that keeps the Gobex values written to the node (&lt;GUID&gt;.bin), so they last when the system is
        /// switched on anew; null keeps them in memory only.
        /// </summary>
        public string GobexFolder { get; set; }

        public void StoreGobexValue(uint guid, byte[] value)
        {
            GobexValues[guid] = value;
            if (GobexFolder == null)
                return;
            Directory.CreateDirectory(GobexFolder);
            File.WriteAllBytes(Path.Combine(GobexFolder, "0x" + guid.ToString("X8") + ".bin"), value);
        }

        public void SetHandler(uint index, IObjectHandler handler)
        {
            lock (this)
            {
                _handlers[index] = handler;
            }
        }

        public void SetEntry(uint index, uint sub, byte[] value, bool readOnly, bool anyLength)
        {
            lock (this)
            {
                _entries[index << 8 | sub] = new OdEntry(value, readOnly, anyLength);
            }
        }

        public uint Read(uint index, uint sub, out byte[] data)
        {
            lock (this)
            {
                IObjectHandler handler;
                if (_handlers.TryGetValue(index, out handler))
                    return handler.Read(sub, out data);

                OdEntry entry;
                data = null;
                if (_entries.TryGetValue(index << 8 | sub, out entry))
                {
                    data = (byte[])entry.Value.Clone();
                    return SdoAbort.None;
                }
                // A record without its own sub 0 reports its highest sub-index there.
                uint highest = 0;
                bool exists = false;
                foreach (uint key in _entries.Keys)
                {
                    if (key >> 8 != index)
                        continue;
                    exists = true;
                    if ((key & 0xFF) > highest)
                        highest = key & 0xFF;
                }
                if (!exists)
                    return SdoAbort.ObjectDoesNotExist;
                if (sub != 0)
                    return SdoAbort.SubIndexDoesNotExist;
                data = new byte[] { (byte)highest };
                return SdoAbort.None;
            }
        }

        public uint Write(uint index, uint sub, byte[] data)
        {
            lock (this)
            {
                IObjectHandler handler;
                if (_handlers.TryGetValue(index, out handler))
                    return handler.Write(sub, data);

                OdEntry entry;
                if (!_entries.TryGetValue(index << 8 | sub, out entry))
                {
                    foreach (uint key in _entries.Keys)
                    {
                        if (key >> 8 == index)
                            return SdoAbort.SubIndexDoesNotExist;
                    }
                    return SdoAbort.ObjectDoesNotExist;
                }
                if (entry.ReadOnly)
                    return SdoAbort.ReadOnly;
                if (!entry.AnyLength && data.Length != entry.Value.Length)
                    return SdoAbort.LengthMismatch;
                entry.Value = (byte[])data.Clone();
                return SdoAbort.None;
            }
        }

        /// <summary>
        /// NMT reset communication: a node id given over LSS takes effect and the node boots to pre-operational.
        /// </summary>
        public void ResetCommunication()
        {
            lock (this)
            {
                if (PendingNodeId != 0)
                {
                    NodeId = PendingNodeId;
                    PendingNodeId = 0;
                }
                if (NodeId != 0)
                    NmtState = PreOperational;
            }
        }
    }
}
