// Part of the stand-in for the wheelchair electronics (the simulated X1 system): the update request of a node, the
// slave start manager object 0x2FFE (nodes 16 and up) or the device control object 0x2001 (nodes below 16).

using System;

namespace Obvono.Stubs
{
    /// <summary>
    /// 0x2FFE sub 0 takes 3, 0x2001 sub 1 takes 4: the node's start manager (StartManagerObject) takes over. The
    /// object exists only while the node id is on its side of 16 (the id may change over LSS); the last request
    /// reads back.
    /// </summary>
    public sealed class UpdateRequestObject : IObjectHandler
    {
        public const uint SlaveStartManagerIndex = 0x2FFE;
        public const uint DeviceControlIndex = 0x2001;
        public const uint FirstSlaveNodeId = 16;

        private readonly SimulatedNode _node;
        private readonly StartManagerObject _startManager;
        private readonly uint _index;
        private uint _request;

        public UpdateRequestObject(SimulatedNode node, StartManagerObject startManager, uint index)
        {
            _node = node;
            _startManager = startManager;
            _index = index;
        }

        private bool Exists => (_index == SlaveStartManagerIndex) == (_node.NodeId >= FirstSlaveNodeId);

        private uint RequestSub => _index == SlaveStartManagerIndex ? 0u : 1u;

        public uint Read(uint sub, out byte[] data)
        {
            data = null;
            if (!Exists)
                return SdoAbort.ObjectDoesNotExist;
            if (sub == 0 && RequestSub == 1)
                data = new byte[] { 1 };
            else if (sub == RequestSub)
                data = BitConverter.GetBytes(_request);
            else
                return SdoAbort.SubIndexDoesNotExist;
            return SdoAbort.None;
        }

        public uint Write(uint sub, byte[] data)
        {
            if (!Exists)
                return SdoAbort.ObjectDoesNotExist;
            if (sub != RequestSub)
                return sub == 0 ? SdoAbort.ReadOnly : SdoAbort.SubIndexDoesNotExist;
            if (data.Length != 4)
                return SdoAbort.LengthMismatch;
            uint request = BitConverter.ToUInt32(data, 0);
            if (request != (_index == SlaveStartManagerIndex ? 3u : 4u))
                return SdoAbort.InvalidValue;
            _request = request;
            _startManager.EnterUpdateMode();
            return SdoAbort.None;
        }
    }
}
