// Part of the stand-in for the wheelchair electronics (the simulated X1 system): the memory dump object 0x2009 of a
// node, over its memory descriptor table and its EEPROM.

using System;
using System.IO;

namespace Obvono.Stubs
{
    /// <summary>
    /// Sub 1 address, sub 2 size, sub 3 the size bytes from the address. The memory descriptor table at
    /// 0xE1000000 holds 12-byte records (type, address, size): the EEPROM (type 7), then an end record of zeros.
    /// The EEPROM holds the file given for it, erased (0xFF) past its end, or without a file a pattern in which
    /// every 32-bit word holds its own address. A range outside the table and the EEPROM is refused.
    /// </summary>
    public sealed class MemoryDumpObject : IObjectHandler
    {
        public const uint Index = 0x2009;
        public const uint TableAddress = 0xE1000000;
        public const uint EepromType = 7;

        private readonly byte[] _table = new byte[24];
        private readonly uint _eepromAddress;
        private readonly byte[] _eeprom;
        private uint _address, _size;

        public MemoryDumpObject(uint eepromAddress, uint eepromSize, string file)
        {
            _eepromAddress = eepromAddress;
            _eeprom = new byte[eepromSize];
            for (uint i = 0; i < eepromSize; i++)
                _eeprom[i] = (byte)((eepromAddress + (i & ~3u)) >> (int)(8 * (i & 3)));
            if (file != null)
            {
                byte[] content = File.ReadAllBytes(file);
                for (int i = 0; i < _eeprom.Length; i++)
                    _eeprom[i] = i < content.Length ? content[i] : (byte)0xFF;
            }
            Buffer.BlockCopy(BitConverter.GetBytes(EepromType), 0, _table, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(eepromAddress), 0, _table, 4, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(eepromSize), 0, _table, 8, 4);
        }

        public uint Read(uint sub, out byte[] data)
        {
            data = null;
            switch (sub)
            {
                case 0: data = new byte[] { 3 }; break;
                case 1: data = BitConverter.GetBytes(_address); break;
                case 2: data = BitConverter.GetBytes(_size); break;
                case 3:
                    data = Dump(_table, TableAddress) ?? Dump(_eeprom, _eepromAddress);
                    if (data == null)
                        return SdoAbort.InvalidValue;
                    break;
                default: return SdoAbort.SubIndexDoesNotExist;
            }
            return SdoAbort.None;
        }

        public uint Write(uint sub, byte[] data)
        {
            if (sub == 0 || sub == 3)
                return SdoAbort.ReadOnly;
            if (sub != 1 && sub != 2)
                return SdoAbort.SubIndexDoesNotExist;
            if (data.Length != 4)
                return SdoAbort.LengthMismatch;
            if (sub == 1)
                _address = BitConverter.ToUInt32(data, 0);
            else
                _size = BitConverter.ToUInt32(data, 0);
            return SdoAbort.None;
        }

        /// <summary>
        /// The requested range if it lies in the memory starting at start, else null.
        /// </summary>
        private byte[] Dump(byte[] memory, uint start)
        {
            if (_address < start || (ulong)_address + _size > (ulong)start + (ulong)memory.Length)
                return null;
            byte[] data = new byte[_size];
            Buffer.BlockCopy(memory, (int)(_address - start), data, 0, (int)_size);
            return data;
        }
    }
}
