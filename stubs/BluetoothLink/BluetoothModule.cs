// Stand-in for the Bluetooth module of the wheelchair electronics: answers the program's X1Payload commands from
// one node of the simulated X1 system (its Gobex values by GUID and its file store behind object 0x2004) and
// gives the system's devices (GUID_PS_NET_TOPOLOGY) from the version records of its nodes.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;

namespace Obvono.Stubs.BluetoothLink
{
    /// <summary>
    /// Computes the reply to one command. Gobex: a value is read, or written when the request
    /// carries one (only GUIDs the node has); a reply holds the value as it is then stored, or an SDO
    /// abort code as error. Files go through the node's file transfer engine; an error reply carries
    /// the engine's error code (1 not found, 2 size, 3 invalid handle, 4 fatal). The devices are
    /// read only: per node with a node id that is not stopped, the node id and its version
    /// records 0x2FFD sub 6, 1 and 2 (hardware, start manager, application).
    /// </summary>
    public sealed class BluetoothModule
    {
        private const uint FileTransferIndex = 0x2004;
        private const uint CmdOpen = 1, CmdClose = 2, CmdRead = 3, CmdWrite = 4, CmdFinish = 9, CmdDelete = 10,
            CmdMakeDirectory = 11, CmdRemoveDirectory = 12, CmdIsExisting = 13;
        // Engine states of sub 5 that end a command with an error, and the states a transfer waits in.
        private const uint BadHandle = 5, ErrorOpen = 7, Error = 8, NotExisting = 13, ReadyToRead = 19, ReadyToWrite = 20;
        private const uint ArgFile = 7, ArgDirectory = 8;
        private const uint ErrNotFound = 1, ErrFatal = 4;

        private readonly SimulatedNode _node;
        private readonly IEnumerable<SimulatedNode> _nodes;

        public BluetoothModule(SimulatedNode node, IEnumerable<SimulatedNode> nodes)
        {
            _node = node;
            _nodes = nodes;
        }

        public X1Payload Answer(X1Payload request)
        {
            lock (_node)
            {
                if (request.gobex != null) return new X1Payload { gobex = Gobex(request.gobex) };
                if (request.gobexbulk != null) return new X1Payload { gobexbulk = GobexBulk(request.gobexbulk) };
                if (request.gobexbin != null) return new X1Payload { gobexbin = GobexBin(request.gobexbin) };
                if (request.filetrans != null) return new X1Payload { filetrans = File(request.filetrans) };
                return new X1Payload();
            }
        }

        private X1Gobex Gobex(X1Gobex request)
        {
            var reply = new X1Gobex { guid = request.guid };
            uint error = request.simple_valSpecified ? Store(request.guid, BitConverter.GetBytes(request.simple_val)) : SdoAbort.None;
            if (error == SdoAbort.None && TryGetSimpleValue(request.guid, out uint value))
            {
                reply.simple_val = value;
            }
            else
            {
                reply.error_code = error != SdoAbort.None ? error : SdoAbort.ObjectDoesNotExist;
            }
            return reply;
        }

        /// <summary>
        /// The reply lists the GUIDs that have a value of up to 4 bytes, with their values.
        /// </summary>
        private X1GobexBulk GobexBulk(X1GobexBulk request)
        {
            var reply = new X1GobexBulk();
            bool write = request.simple_vals.Count > 0;
            uint error = SdoAbort.None;
            for (int i = 0; i < request.guidlist.Count; i++)
            {
                uint guid = request.guidlist[i];
                if (write)
                {
                    uint stored = i < request.simple_vals.Count ? Store(guid, BitConverter.GetBytes(request.simple_vals[i])) : SdoAbort.LengthMismatch;
                    if (stored != SdoAbort.None)
                    {
                        error = stored;
                        continue;
                    }
                }
                if (TryGetSimpleValue(guid, out uint value))
                {
                    reply.guidlist.Add(guid);
                    reply.simple_vals.Add(value);
                }
            }
            if (error != SdoAbort.None) reply.error_code = error;
            return reply;
        }

        private X1GobexBin GobexBin(X1GobexBin request)
        {
            var reply = new X1GobexBin { guid = request.guid };
            if (request.guid == (uint)Guids.GUID_PS_NET_TOPOLOGY && !request.dataSpecified)
            {
                reply.data = _nodes.Where(node => node.NodeId != 0 && node.NmtState != SimulatedNode.Stopped)
                    .SelectMany(node => BitConverter.GetBytes(node.NodeId).Concat(new uint[] { 6, 1, 2 }.SelectMany(sub => Record(node, sub)))).ToArray();
                return reply;
            }
            uint error = request.dataSpecified ? Store(request.guid, (byte[])request.data.Clone()) : SdoAbort.None;
            if (error == SdoAbort.None && _node.GobexValues.TryGetValue(request.guid, out byte[] value))
            {
                reply.data = (byte[])value.Clone();
            }
            else
            {
                reply.error_code = error != SdoAbort.None ? error : SdoAbort.ObjectDoesNotExist;
            }
            return reply;
        }

        private static byte[] Record(SimulatedNode node, uint sub)
        {
            node.Read(NodeFile.VersionIndex, sub, out byte[] record);
            return record;
        }

        private uint Store(uint guid, byte[] value)
        {
            if (!_node.GobexValues.ContainsKey(guid)) return SdoAbort.ObjectDoesNotExist;
            _node.StoreGobexValue(guid, value);
            return SdoAbort.None;
        }

        private bool TryGetSimpleValue(uint guid, out uint value)
        {
            value = 0;
            if (!_node.GobexValues.TryGetValue(guid, out byte[] bytes) || bytes.Length == 0 || bytes.Length > 4) return false;
            value = BitConverter.ToUInt32(bytes.Concat(new byte[4 - bytes.Length]).ToArray(), 0);
            return true;
        }

        private X1FileTrans File(X1FileTrans request)
        {
            var reply = new X1FileTrans { ftcmd_guid = request.ftcmd_guid };
            uint status;
            switch (request.ftcmd_guid)
            {
                case CmdOpen:
                    SetName(request.filepath);
                    Set(3, request.ftarg_guid);
                    status = Command(CmdOpen);
                    if (!IsError(status)) reply.handle = Get(7);
                    break;
                case CmdClose:
                    Set(7, request.handle);
                    status = Command(CmdClose);
                    break;
                case CmdRead:
                    Set(7, request.handle);
                    Set(2, request.size);
                    status = Command(CmdRead);
                    if (!IsError(status))
                    {
                        reply.handle = request.handle;
                        reply.sector_data = status == ReadyToRead ? Read(8) : new byte[0];
                        reply.size = (uint)reply.sector_data.Length;
                    }
                    break;
                case CmdWrite:
                    byte[] data = request.sector_data ?? new byte[0];
                    Set(7, request.handle);
                    Set(2, (uint)data.Length);
                    status = Command(CmdWrite);
                    if (status == ReadyToWrite)
                    {
                        _node.Write(FileTransferIndex, 8, data);
                        status = Command(CmdFinish);
                    }
                    if (!IsError(status)) reply.handle = request.handle;
                    break;
                case CmdDelete:
                case CmdMakeDirectory:
                case CmdRemoveDirectory:
                    SetName(request.filepath);
                    status = Command(request.ftcmd_guid);
                    break;
                case CmdIsExisting:
                    // A file or a directory of that name.
                    SetName(request.filepath);
                    Set(3, ArgFile);
                    status = Command(CmdIsExisting);
                    if (status == NotExisting)
                    {
                        Set(3, ArgDirectory);
                        status = Command(CmdIsExisting);
                    }
                    break;
                default:
                    reply.error_code = ErrFatal;
                    return reply;
            }
            if (IsError(status))
            {
                uint error = Get(6);
                reply.error_code = error != 0 ? error : ErrNotFound;
            }
            return reply;
        }

        private static bool IsError(uint status)
        {
            return status == BadHandle || status == ErrorOpen || status == Error || status == NotExisting;
        }

        /// <summary>
        /// Runs an engine command and returns the state it ends in.
        /// </summary>
        private uint Command(uint command)
        {
            Set(4, command);
            return Get(5);
        }

        private void SetName(string path)
        {
            _node.Write(FileTransferIndex, 1, Encoding.UTF8.GetBytes(path + "\0"));
        }

        private void Set(uint sub, uint value)
        {
            _node.Write(FileTransferIndex, sub, BitConverter.GetBytes(value));
        }

        private uint Get(uint sub)
        {
            return BitConverter.ToUInt32(Read(sub), 0);
        }

        private byte[] Read(uint sub)
        {
            _node.Read(FileTransferIndex, sub, out byte[] data);
            return data;
        }
    }
}
