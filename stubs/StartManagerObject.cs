// Part of the stand-in for the wheelchair electronics (the simulated X1 system): a node's start manager on object
// 0x2FFF, which takes firmware blocks (the DataBlock chain of an XFW file) and installs the software versions they
// describe into the node's version records 0x2FFD.

using System;
using System.IO;

namespace Obvono.Stubs
{
    /// <summary>
    /// Sub-indices: 1 status, 2 command, 3 data (chunks), 4 block length, 5 chunk size. The node runs its
    /// application (status 0) until an update request (UpdateRequestObject) starts the start manager: Idle.
    /// Writing a length asks for the block (Buffer Ready); chunks are taken until the block is complete, then the
    /// block is checked: a bad CRC or size, an XFW header (after version 1) that does not list the node's device type and
    /// hardware major, or a descriptor without the magic number give Aborted. A software descriptor whose version
    /// (GUID, major, minor, release, build) the node already runs gives Skip, any other block Finished. The next
    /// data block (0xE860 application, 0xE862 supervision, 0xE864 start manager) installs the descriptor's version
    /// into the record with the same GUID, else the one its tag names, and keeps it in the node folder
    /// (software.N.bin). Finished and Aborted are reported once, then the status is Idle; Skip is reported once,
    /// then the skipped block reads as Finished. Command 1 aborts a block under way; every command is kept in sub 2.
    /// </summary>
    public sealed class StartManagerObject : IObjectHandler
    {
        public const uint Index = 0x2FFF;

        private const uint Application = 0, Idle = 1, Finished = 4, Aborted = 5, Skip = 6, BufferReady = 8;
        private const uint CmdAbort = 1, CmdStartTestSw = 5, CmdRequestBranding = 9;
        private const uint XfwHeader = 0xE855, DescriptorV1 = 0xE856, DescriptorV2 = 0xE857, MainApplication = 0xE860,
            SupervisionApplication = 0xE862, StartManagerData = 0xE864;
        private const uint Magic = 0x5A5AAA55, VersionTag = 0x701;
        private const int VersionSize = 60;
        private static readonly uint[] SoftwareRecords = { 1, 2, 3, 4, 5, 9 };

        private readonly SimulatedNode _node;
        private readonly string _folder;
        private readonly uint _chunkSize;
        private uint _status = Application, _command, _length;
        private byte[] _block;
        private int _received;
        private byte[] _pendingVersion;

        public StartManagerObject(SimulatedNode node, string folder, uint chunkSize)
        {
            _node = node;
            _folder = folder;
            _chunkSize = chunkSize;
        }

        /// <summary>
        /// An update request: the node leaves its application for the start manager.
        /// </summary>
        public void EnterUpdateMode()
        {
            if (_status == Application)
                _status = Idle;
        }

        public uint Read(uint sub, out byte[] data)
        {
            data = null;
            switch (sub)
            {
                case 0: data = new byte[] { 5 }; break;
                case 1:
                    data = BitConverter.GetBytes(_status);
                    if (_status == Finished || _status == Aborted)
                        _status = Idle;
                    else if (_status == Skip)
                        _status = Finished;
                    break;
                case 2: data = BitConverter.GetBytes(_command); break;
                case 3: return SdoAbort.WriteOnly;
                case 4: data = BitConverter.GetBytes(_length); break;
                case 5: data = BitConverter.GetBytes(_chunkSize); break;
                default: return SdoAbort.SubIndexDoesNotExist;
            }
            return SdoAbort.None;
        }

        public uint Write(uint sub, byte[] data)
        {
            if (sub != 3 && data.Length != 4)
                return SdoAbort.LengthMismatch;
            switch (sub)
            {
                case 2:
                    uint command = BitConverter.ToUInt32(data, 0);
                    if (command != CmdAbort && command != CmdStartTestSw && command != CmdRequestBranding)
                        return SdoAbort.InvalidValue;
                    _command = command;
                    if (command == CmdAbort && _status != Application)
                    {
                        _block = null;
                        _status = Aborted;
                    }
                    return SdoAbort.None;
                case 3:
                    if (_status != BufferReady)
                        return SdoAbort.DeviceState;
                    if (data.Length > _chunkSize || _received + data.Length > _block.Length)
                        return SdoAbort.LengthMismatch;
                    Buffer.BlockCopy(data, 0, _block, _received, data.Length);
                    _received += data.Length;
                    if (_received == _block.Length)
                        _status = Take(_block);
                    return SdoAbort.None;
                case 4:
                    if (_status != Idle)
                        return SdoAbort.DeviceState;
                    _length = BitConverter.ToUInt32(data, 0);
                    if (_length < 16)
                        return SdoAbort.InvalidValue;
                    _block = new byte[_length];
                    _received = 0;
                    _status = BufferReady;
                    return SdoAbort.None;
                case 0:
                case 1:
                case 5:
                    return SdoAbort.ReadOnly;
                default:
                    return SdoAbort.SubIndexDoesNotExist;
            }
        }

        /// <summary>
        /// Checks one complete block and returns the status it leads to.
        /// </summary>
        private uint Take(byte[] block)
        {
            if (BitConverter.ToUInt32(block, 4) != block.Length || BitConverter.ToUInt32(block, 12) != Crc(block))
                return Aborted;
            uint tag = BitConverter.ToUInt16(block, 0);
            if (tag == XfwHeader)
                return IsCompatible(block) ? Finished : Aborted;
            if (tag == DescriptorV1 || tag == DescriptorV2)
            {
                _pendingVersion = DescriptorVersion(block, tag == DescriptorV1 ? 24 : 28, tag == DescriptorV1 ? 40 : 44);
                if (_pendingVersion == null)
                    return Aborted;
                return Runs(_pendingVersion) ? Skip : Finished;
            }
            if ((tag == MainApplication || tag == SupervisionApplication || tag == StartManagerData) && _pendingVersion != null)
            {
                Install(_pendingVersion, tag == MainApplication ? 2u : tag == SupervisionApplication ? 5u : 1u);
                _pendingVersion = null;
            }
            return Finished;
        }

        /// <summary>
        /// A header after version 1 lists device type GUID, minimum and maximum hardware major per record; a
        /// version 1 header has no list.
        /// </summary>
        private bool IsCompatible(byte[] header)
        {
            if (header.Length < 24 || BitConverter.ToUInt32(header, 16) == 1)
                return true;
            byte[] hardware;
            _node.Read(NodeFile.VersionIndex, 6, out hardware);
            uint deviceType = BitConverter.ToUInt32(hardware, 0), major = BitConverter.ToUInt32(hardware, 4);
            uint count = BitConverter.ToUInt32(header, 20);
            for (int i = 0; i < count && 24 + i * 12 + 12 <= header.Length; i++)
            {
                int record = 24 + i * 12;
                if (BitConverter.ToUInt32(header, record) == deviceType && BitConverter.ToUInt32(header, record + 4) <= major
                    && major <= BitConverter.ToUInt32(header, record + 8))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The 60-byte version record of the descriptor's tag 0x701 (data offsets count from 4 bytes before the
        /// magic number), or null without magic number or version tag.
        /// </summary>
        private static byte[] DescriptorVersion(byte[] block, int magicOffset, int tagsOffset)
        {
            if (block.Length < tagsOffset || BitConverter.ToUInt32(block, magicOffset) != Magic)
                return null;
            uint tags = BitConverter.ToUInt32(block, magicOffset + 4);
            for (int i = 0; i < tags && tagsOffset + i * 8 + 8 <= block.Length; i++)
            {
                int start = magicOffset - 4 + (int)BitConverter.ToUInt32(block, tagsOffset + i * 8 + 4);
                if (BitConverter.ToUInt32(block, tagsOffset + i * 8) == VersionTag && start >= 0 && start + VersionSize <= block.Length)
                {
                    byte[] version = new byte[VersionSize];
                    Buffer.BlockCopy(block, start, version, 0, VersionSize);
                    return version;
                }
            }
            return null;
        }

        private bool Runs(byte[] version)
        {
            foreach (uint sub in SoftwareRecords)
            {
                byte[] record;
                if (_node.Read(NodeFile.VersionIndex, sub, out record) != SdoAbort.None)
                    continue;
                bool same = BitConverter.ToUInt32(record, 56) == BitConverter.ToUInt32(version, 56);
                for (int field = 0; field < 16 && same; field += 4)
                    same = BitConverter.ToUInt32(record, field) == BitConverter.ToUInt32(version, field);
                if (same)
                    return true;
            }
            return false;
        }

        private void Install(byte[] version, uint subByTag)
        {
            uint target = subByTag;
            foreach (uint sub in SoftwareRecords)
            {
                byte[] record;
                if (_node.Read(NodeFile.VersionIndex, sub, out record) == SdoAbort.None && BitConverter.ToUInt32(record, 56) == BitConverter.ToUInt32(version, 56))
                    target = sub;
            }
            _node.SetEntry(NodeFile.VersionIndex, target, version, true, false);
            File.WriteAllBytes(Path.Combine(_folder, "software." + target + ".bin"), version);
        }

        /// <summary>
        /// CRC-32 of the block with its CRC field (bytes 12..15) taken as zero.
        /// </summary>
        private static uint Crc(byte[] block)
        {
            byte[] copy = (byte[])block.Clone();
            Array.Clear(copy, 12, 4);
            return Crc32(copy);
        }

        private static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }
}
