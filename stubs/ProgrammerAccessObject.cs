// Part of the stand-in for the wheelchair electronics (the simulated X1 system): the programmer access state
// machine of the logical master on object 0x2101 (states and commands as 005 EProgrammerAccessStatus and
// EProgrammerAccessCommand).

using System;
using System.Collections.Generic;

namespace Obvono.Stubs
{
    /// <summary>
    /// Sub 1 command, sub 2 status. A command moves the status when it is allowed in it (else the write is
    /// refused with a device-state abort); the status stays until the next command or until the system is
    /// switched on anew:
    /// 1 set software update: ready for application update (12) or configurable (1) -> ready for software update (2);
    /// 2 power-off cycle required: 12, 1 or 3 -> wait for power cycle (3);
    /// 3 set normal: ready for life operation (13), 12, 1, output inhibited (4), drive inhibited (5) -> normal (6);
    /// 4 request drive inhibit: 6 or 1 -> 5; 7 request output inhibit: 6, 1 or 5 -> 4;
    /// 10 request configurable: 6, 12, transient normal (14), transient normal inhibited (15), transient
    /// configurable (16), 5, 4 or 1 -> 1.
    /// </summary>
    public sealed class ProgrammerAccessObject : IObjectHandler
    {
        public const uint Index = 0x2101;

        private static readonly Dictionary<uint, KeyValuePair<uint[], uint>> Commands = new Dictionary<uint, KeyValuePair<uint[], uint>>
        {
            { 1, new KeyValuePair<uint[], uint>(new uint[] { 12, 1 }, 2) },
            { 2, new KeyValuePair<uint[], uint>(new uint[] { 12, 1, 3 }, 3) },
            { 3, new KeyValuePair<uint[], uint>(new uint[] { 13, 12, 1, 4, 5 }, 6) },
            { 4, new KeyValuePair<uint[], uint>(new uint[] { 6, 1 }, 5) },
            { 7, new KeyValuePair<uint[], uint>(new uint[] { 6, 1, 5 }, 4) },
            { 10, new KeyValuePair<uint[], uint>(new uint[] { 6, 12, 14, 15, 16, 5, 4, 1 }, 1) },
        };

        private uint _command, _status;

        public ProgrammerAccessObject(uint status)
        {
            _status = status;
        }

        public uint Read(uint sub, out byte[] data)
        {
            data = null;
            switch (sub)
            {
                case 0: data = new byte[] { 2 }; break;
                case 1: data = BitConverter.GetBytes(_command); break;
                case 2: data = BitConverter.GetBytes(_status); break;
                default: return SdoAbort.SubIndexDoesNotExist;
            }
            return SdoAbort.None;
        }

        public uint Write(uint sub, byte[] data)
        {
            if (sub == 0 || sub == 2)
                return SdoAbort.ReadOnly;
            if (sub != 1)
                return SdoAbort.SubIndexDoesNotExist;
            if (data.Length != 4)
                return SdoAbort.LengthMismatch;
            uint command = BitConverter.ToUInt32(data, 0);
            KeyValuePair<uint[], uint> move;
            if (!Commands.TryGetValue(command, out move))
                return SdoAbort.InvalidValue;
            if (Array.IndexOf(move.Key, _status) < 0)
                return SdoAbort.DeviceState;
            _command = command;
            _status = move.Value;
            return SdoAbort.None;
        }
    }
}
