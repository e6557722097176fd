// Part of the stand-in for the wheelchair electronics (the simulated X1 system): a node's Gobex engine on object
// 0x2005 (values by GUID; channels and commands as in 003 CiA309.cs, states as 005 EGobexState).

using System;
using System.Collections.Generic;

namespace Obvono.Stubs
{
    /// <summary>
    /// Sub-indices: 1 GUID, 2 command, 3 status, 4 data, 5 size, 6 error info, 7 extended data, 8 bulk GUIDs.
    /// Read answers a value of up to 4 bytes in data (DataReady) and a longer one in extended data
    /// (ExtDataReady); an empty value completes at once (Ready). GUIDs written to sub 8 make the next Read
    /// answer GUID/value pairs, each value of 1 to 4 bytes filled with zeros to 4 bytes (a longer value does
    /// not fit a pair and is left out). WriteExt waits (ExtWriteReady) for size bytes in sub 7.
    /// Finish and Cancel end an exchange; an error status is reported once, then the engine is Ready. Written values
    /// are kept in the node's folder (SimulatedNode.StoreGobexValue).
    /// </summary>
    public sealed class GobexObject : IObjectHandler
    {
        public const int DataBufferSize = 4;

        private const uint CmdRead = 1, CmdWrite = 2, CmdWriteExt = 3, CmdFinish = 4, CmdCancel = 5;
        private const uint Ready = 2, DataReady = 3, ExtDataReady = 4, ExtWriteReady = 5, Error = 6, UnhandledObject = 10;

        private readonly SimulatedNode _node;
        private readonly Dictionary<uint, byte[]> _values;
        private uint _guid, _command, _status = Ready, _size, _errorInfo;
        private byte[] _data = new byte[0];
        private byte[] _extData = new byte[0];
        private uint[] _bulkGuids;

        public GobexObject(SimulatedNode node)
        {
            _node = node;
            _values = node.GobexValues;
        }

        public uint Read(uint sub, out byte[] data)
        {
            data = null;
            switch (sub)
            {
                case 0: data = new byte[] { 8 }; break;
                case 1: data = BitConverter.GetBytes(_guid); break;
                case 2: data = BitConverter.GetBytes(_command); break;
                case 3:
                    data = BitConverter.GetBytes(_status);
                    if (_status >= Error && _status <= UnhandledObject)
                        _status = Ready;
                    break;
                case 4: data = _data; break;
                case 5: data = BitConverter.GetBytes(_size); break;
                case 6: data = BitConverter.GetBytes(_errorInfo); break;
                case 7: data = _extData; break;
                case 8:
                    data = new byte[_bulkGuids == null ? 0 : _bulkGuids.Length * 4];
                    if (_bulkGuids != null)
                        Buffer.BlockCopy(_bulkGuids, 0, data, 0, data.Length);
                    break;
                default: return SdoAbort.SubIndexDoesNotExist;
            }
            return SdoAbort.None;
        }

        public uint Write(uint sub, byte[] data)
        {
            if ((sub == 1 || sub == 2 || sub == 5) && data.Length != 4)
                return SdoAbort.LengthMismatch;
            switch (sub)
            {
                case 1: _guid = BitConverter.ToUInt32(data, 0); break;
                case 2: return Execute(BitConverter.ToUInt32(data, 0));
                case 4: _data = (byte[])data.Clone(); break;
                case 5: _size = BitConverter.ToUInt32(data, 0); break;
                case 7:
                    if (_status != ExtWriteReady)
                        return SdoAbort.DeviceState;
                    if (data.Length != _size)
                        Fail(SdoAbort.LengthMismatch);
                    else
                        Store((byte[])data.Clone());
                    break;
                case 8:
                    if (data.Length % 4 != 0)
                        return SdoAbort.LengthMismatch;
                    _bulkGuids = new uint[data.Length / 4];
                    Buffer.BlockCopy(data, 0, _bulkGuids, 0, data.Length);
                    break;
                case 0:
                case 3:
                case 6:
                    return SdoAbort.ReadOnly;
                default:
                    return SdoAbort.SubIndexDoesNotExist;
            }
            return SdoAbort.None;
        }

        private uint Execute(uint command)
        {
            _command = command;
            _errorInfo = 0;
            byte[] value;
            switch (command)
            {
                case CmdRead:
                    if (_bulkGuids != null)
                    {
                        List<byte> pairs = new List<byte>();
                        foreach (uint guid in _bulkGuids)
                        {
                            if (_values.TryGetValue(guid, out value) && value.Length > 0 && value.Length <= DataBufferSize)
                            {
                                pairs.AddRange(BitConverter.GetBytes(guid));
                                pairs.AddRange(value);
                                pairs.AddRange(new byte[DataBufferSize - value.Length]);
                            }
                        }
                        _bulkGuids = null;
                        Answer(pairs.ToArray(), ExtDataReady);
                    }
                    else if (!_values.TryGetValue(_guid, out value))
                        Fail(SdoAbort.ObjectDoesNotExist);
                    else
                        Answer(value, value.Length == 0 ? Ready : value.Length <= DataBufferSize ? DataReady : ExtDataReady);
                    break;
                case CmdWrite:
                    if (!_values.ContainsKey(_guid))
                        Fail(SdoAbort.ObjectDoesNotExist);
                    else if (_size > _data.Length)
                        Fail(SdoAbort.LengthMismatch);
                    else
                    {
                        value = new byte[_size];
                        Buffer.BlockCopy(_data, 0, value, 0, value.Length);
                        Store(value);
                    }
                    break;
                case CmdWriteExt:
                    if (!_values.ContainsKey(_guid))
                        Fail(SdoAbort.ObjectDoesNotExist);
                    else
                        _status = ExtWriteReady;
                    break;
                case CmdFinish:
                case CmdCancel:
                    _data = new byte[0];
                    _extData = new byte[0];
                    _bulkGuids = null;
                    _status = Ready;
                    break;
                default:
                    return SdoAbort.InvalidValue;
            }
            return SdoAbort.None;
        }

        private void Answer(byte[] value, uint status)
        {
            _size = (uint)value.Length;
            if (status == DataReady)
                _data = (byte[])value.Clone();
            else
                _extData = (byte[])value.Clone();
            _status = status;
        }

        private void Store(byte[] value)
        {
            _node.StoreGobexValue(_guid, value);
            _status = Ready;
        }

        private void Fail(uint errorInfo)
        {
            _errorInfo = errorInfo;
            _status = Error;
        }
    }
}
