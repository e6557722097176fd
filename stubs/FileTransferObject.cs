// Part of the stand-in for the wheelchair electronics (the simulated X1 system): a node's file-transfer engine on
// object 0x2004 (CiA 309-3 style), over the node's files/ folder on disk.

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Obvono.Stubs
{
    /// <summary>
    /// Sub-indices: 1 file name (UTF-8, NUL-terminated), 2 size, 3 argument, 4 command, 5 status, 6 error,
    /// 7 handle, 8 data. A command written to sub 4 runs at once and sets the status. A result status (Open,
    /// Closed, Finished, Deleted, DataFound, Error, ...) is reported once: after it has been read the engine is
    /// Ready for the next command. ReadyToRead, ReadyToWrite and WaitForNewName stay until the transfer moves on.
    /// </summary>
    public sealed class FileTransferObject : IObjectHandler
    {
        /// <summary>
        /// Largest number of bytes one read of sub 8 returns.
        /// </summary>
        public const int BlockSize = 512;

        private const uint CmdOpen = 1, CmdClose = 2, CmdRead = 3, CmdWrite = 4, CmdSeek = 5, CmdTell = 6, CmdCancel = 8,
            CmdFinish = 9, CmdDelete = 10, CmdMakeDirectory = 11, CmdRemoveDirectory = 12, CmdIsExisting = 13, CmdFind = 14,
            CmdRename = 15;
        private const uint Busy = 1, Ready = 2, Open = 3, Closed = 4, BadHandle = 5, Finished = 6, ErrorOpen = 7, Error = 8,
            Deleted = 10, DirectoryMade = 11, DirectoryRemoved = 12, NotExisting = 13, Existing = 14, DataFound = 15,
            NoDataFound = 16, WaitForNewName = 17, RenameSuccessful = 18, ReadyToRead = 19, ReadyToWrite = 20;
        private const uint ArgFile = 7, ArgDirectory = 8, ArgFindFirst = 9, ArgFindNext = 10, ArgFindClose = 11;
        // Error codes in sub 6 (EFILE_STATUS).
        private const uint ErrNotFound = 1, ErrSize = 2, ErrInvalidHandle = 3, ErrFatal = 4;
        // FileInfo record: type, created, modified, accessed, size, then the NUL-terminated name; 171 bytes at most.
        private const int FileInfoHeaderSize = 36;
        private const int FileInfoMaxSize = 171;

        private readonly string _root;
        private readonly Dictionary<uint, FileStream> _files = new Dictionary<uint, FileStream>();
        private readonly Dictionary<uint, Queue<FileSystemInfo>> _finds = new Dictionary<uint, Queue<FileSystemInfo>>();
        private uint _nextHandle = 1;
        private string _fileName = "";
        private uint _size, _argument, _command, _status = Ready, _error, _handle;
        private byte[] _data = new byte[0];
        private FileStream _transfer;
        private long _remaining;
        private string _renameFrom;

        public FileTransferObject(string root)
        {
            _root = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar);
        }

        public uint Read(uint sub, out byte[] data)
        {
            data = null;
            switch (sub)
            {
                case 0: data = new byte[] { 8 }; break;
                case 1: data = Encoding.UTF8.GetBytes(_fileName + "\0"); break;
                case 2: data = BitConverter.GetBytes(_size); break;
                case 3: data = BitConverter.GetBytes(_argument); break;
                case 4: data = BitConverter.GetBytes(_command); break;
                case 5:
                    data = BitConverter.GetBytes(_status);
                    if (_status != Busy && _status != WaitForNewName && _status != ReadyToRead && _status != ReadyToWrite)
                        _status = Ready;
                    break;
                case 6: data = BitConverter.GetBytes(_error); break;
                case 7: data = BitConverter.GetBytes(_handle); break;
                case 8: data = _status == ReadyToRead ? NextBlock() : _data; break;
                default: return SdoAbort.SubIndexDoesNotExist;
            }
            return SdoAbort.None;
        }

        public uint Write(uint sub, byte[] data)
        {
            if (sub >= 2 && sub <= 7 && sub != 5 && sub != 6 && data.Length != 4)
                return SdoAbort.LengthMismatch;
            switch (sub)
            {
                case 1:
                    string name = Encoding.UTF8.GetString(data).Split('\0')[0];
                    if (_status == WaitForNewName)
                        Run(() => Rename(name));
                    else
                        _fileName = name;
                    return SdoAbort.None;
                case 2: _size = BitConverter.ToUInt32(data, 0); return SdoAbort.None;
                case 3: _argument = BitConverter.ToUInt32(data, 0); return SdoAbort.None;
                case 4: return Execute(BitConverter.ToUInt32(data, 0));
                case 7: _handle = BitConverter.ToUInt32(data, 0); return SdoAbort.None;
                case 8:
                    if (_status != ReadyToWrite)
                        return SdoAbort.DeviceState;
                    if (data.Length > _remaining)
                        return Fail(Error, ErrSize);
                    Run(() => _transfer.Write(data, 0, data.Length));
                    _remaining -= data.Length;
                    return SdoAbort.None;
                case 0:
                case 5:
                case 6:
                    return SdoAbort.ReadOnly;
            }
            return SdoAbort.SubIndexDoesNotExist;
        }

        private uint Execute(uint command)
        {
            _command = command;
            _error = 0;
            switch (command)
            {
                case CmdOpen: Run(OpenFile); break;
                case CmdClose:
                    if (Handle() == null)
                        break;
                    _files[_handle].Dispose();
                    _files.Remove(_handle);
                    _handle = 0;
                    _status = Closed;
                    break;
                case CmdRead:
                    if (Handle() == null)
                        break;
                    _transfer = _files[_handle];
                    _remaining = Math.Min(_size, Math.Max(0, _transfer.Length - _transfer.Position));
                    if (!_transfer.CanRead)
                        Fail(BadHandle, ErrInvalidHandle);
                    else
                        _status = _remaining > 0 ? ReadyToRead : Finished;
                    break;
                case CmdWrite:
                    if (Handle() == null)
                        break;
                    _transfer = _files[_handle];
                    _remaining = _size;
                    if (!_transfer.CanWrite)
                        Fail(BadHandle, ErrInvalidHandle);
                    else
                        _status = ReadyToWrite;
                    break;
                case CmdSeek:
                    if (Handle() == null)
                        break;
                    // Argument: origin (0 begin, 1 current, 2 end) in the top two bits, offset in the low 30.
                    if (_argument >> 30 > 2)
                        Fail(Error, ErrSize);
                    else
                        Run(() => { _files[_handle].Seek(_argument & 0x3FFFFFFF, (SeekOrigin)(_argument >> 30)); _status = Ready; });
                    break;
                case CmdTell:
                    if (Handle() == null)
                        break;
                    _argument = (uint)_files[_handle].Position;
                    _status = Ready;
                    break;
                case CmdCancel:
                case CmdFinish:
                    if (_transfer != null)
                        Run(_transfer.Flush);
                    _transfer = null;
                    _remaining = 0;
                    _renameFrom = null;
                    _status = Ready;
                    break;
                case CmdDelete: Run(() => { string path = Resolve(_fileName); if (File.Exists(path)) { File.Delete(path); _status = Deleted; } else Fail(Error, ErrNotFound); }); break;
                case CmdMakeDirectory: Run(() => { string path = Resolve(_fileName); if (Directory.Exists(Path.GetDirectoryName(path)) && !Exists(path)) { Directory.CreateDirectory(path); _status = DirectoryMade; } else Fail(Error, ErrNotFound); }); break;
                case CmdRemoveDirectory: Run(() => { string path = Resolve(_fileName); if (Directory.Exists(path) && Directory.GetFileSystemEntries(path).Length == 0) { Directory.Delete(path); _status = DirectoryRemoved; } else Fail(Error, ErrNotFound); }); break;
                case CmdIsExisting:
                    if (_argument != ArgFile && _argument != ArgDirectory)
                        Fail(Error, ErrFatal);
                    else
                        Run(() => { string path = Resolve(_fileName); _status = (_argument == ArgFile ? File.Exists(path) : Directory.Exists(path)) ? Existing : NotExisting; });
                    break;
                case CmdFind: Run(Find); break;
                case CmdRename: Run(() => { string path = Resolve(_fileName); if (Exists(path)) { _renameFrom = path; _status = WaitForNewName; } else Fail(Error, ErrNotFound); }); break;
                default:
                    return SdoAbort.InvalidValue;
            }
            return SdoAbort.None;
        }

        private void OpenFile()
        {
            string path = Resolve(_fileName);
            FileMode[] modes = { FileMode.Open, FileMode.Create, FileMode.Append, FileMode.Open, FileMode.Create, FileMode.OpenOrCreate };
            FileAccess[] access = { FileAccess.Read, FileAccess.Write, FileAccess.Write, FileAccess.ReadWrite, FileAccess.ReadWrite, FileAccess.ReadWrite };
            // Argument: 1 r, 2 w, 3 a, 4 r+, 5 w+, 6 a+.
            if (_argument < 1 || _argument > 6 || !Directory.Exists(Path.GetDirectoryName(path)) || Directory.Exists(path)
                || (modes[_argument - 1] == FileMode.Open && !File.Exists(path)))
            {
                Fail(ErrorOpen, ErrNotFound);
                return;
            }
            FileStream stream = new FileStream(path, modes[_argument - 1], access[_argument - 1], FileShare.ReadWrite);
            if (_argument == 6)
                stream.Seek(0, SeekOrigin.End);
            _handle = _nextHandle++;
            _files[_handle] = stream;
            _size = (uint)stream.Length;
            _status = Open;
        }

        private void Find()
        {
            if (_argument == ArgFindFirst)
            {
                string path = Resolve(_fileName);
                string pattern = "*";
                if (!Directory.Exists(path))
                {
                    pattern = Path.GetFileName(path);
                    path = Path.GetDirectoryName(path);
                }
                if (!Directory.Exists(path))
                {
                    Fail(Error, ErrNotFound);
                    return;
                }
                FileSystemInfo[] entries = new DirectoryInfo(path).GetFileSystemInfos(pattern);
                Array.Sort(entries, (a, b) => string.CompareOrdinal(a.Name, b.Name));
                _handle = _nextHandle++;
                _finds[_handle] = new Queue<FileSystemInfo>(entries);
                NextFound();
            }
            else if (_argument == ArgFindNext)
            {
                if (_finds.ContainsKey(_handle))
                    NextFound();
                else
                    Fail(Error, ErrInvalidHandle);
            }
            else if (_argument == ArgFindClose)
            {
                // Closing a search that is open answers DataFound; there is no search to close otherwise.
                _status = _finds.Remove(_handle) ? DataFound : NoDataFound;
            }
            else
            {
                Fail(Error, ErrFatal);
            }
        }

        private void NextFound()
        {
            Queue<FileSystemInfo> found = _finds[_handle];
            if (found.Count == 0)
            {
                _data = new byte[0];
                _status = NoDataFound;
                return;
            }
            FileSystemInfo info = found.Dequeue();
            byte[] name = Encoding.UTF8.GetBytes(info.Name);
            int nameLength = Math.Min(name.Length, FileInfoMaxSize - FileInfoHeaderSize - 1);
            byte[] record = new byte[FileInfoHeaderSize + nameLength + 1];
            FileInfo file = info as FileInfo;
            Buffer.BlockCopy(BitConverter.GetBytes(file == null ? 0x10u : 0x20u), 0, record, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(info.CreationTimeUtc.ToFileTimeUtc()), 0, record, 4, 8);
            Buffer.BlockCopy(BitConverter.GetBytes(info.LastWriteTimeUtc.ToFileTimeUtc()), 0, record, 12, 8);
            Buffer.BlockCopy(BitConverter.GetBytes(info.LastAccessTimeUtc.ToFileTimeUtc()), 0, record, 20, 8);
            Buffer.BlockCopy(BitConverter.GetBytes(file == null ? 0L : file.Length), 0, record, 28, 8);
            Buffer.BlockCopy(name, 0, record, FileInfoHeaderSize, nameLength);
            _data = record;
            _status = DataFound;
        }

        private void Rename(string newName)
        {
            string to = Resolve(newName);
            _fileName = newName;
            if (Exists(to) || !Directory.Exists(Path.GetDirectoryName(to)))
            {
                Fail(Error, ErrNotFound);
            }
            else
            {
                if (Directory.Exists(_renameFrom))
                    Directory.Move(_renameFrom, to);
                else
                    File.Move(_renameFrom, to);
                _status = RenameSuccessful;
            }
            _renameFrom = null;
        }

        private byte[] NextBlock()
        {
            byte[] block = new byte[Math.Min(_remaining, BlockSize)];
            int got = 0;
            Run(() =>
            {
                int n;
                while (got < block.Length && (n = _transfer.Read(block, got, block.Length - got)) > 0)
                    got += n;
            });
            Array.Resize(ref block, got);
            _remaining -= got;
            if (_remaining == 0 || got == 0 || _status == Error)
            {
                _remaining = 0;
                if (_status != Error)
                    _status = Finished;
            }
            return block;
        }

        /// <summary>
        /// The open file of the handle in sub 7, or null with the status BadHandle.
        /// </summary>
        private FileStream Handle()
        {
            FileStream stream;
            if (_files.TryGetValue(_handle, out stream))
                return stream;
            Fail(BadHandle, ErrInvalidHandle);
            return null;
        }

        /// <summary>
        /// Maps a device path ("/dir/file" or "dir\file") into the folder; a path leading out of it throws.
        /// </summary>
        private string Resolve(string devicePath)
        {
            string full = Path.GetFullPath(Path.Combine(_root, devicePath.Replace('\\', '/').TrimStart('/')));
            if (full != _root && !full.StartsWith(_root + Path.DirectorySeparatorChar, StringComparison.Ordinal))
                throw new UnauthorizedAccessException("outside the file store: " + devicePath);
            return full.TrimEnd(Path.DirectorySeparatorChar);
        }

        private static bool Exists(string path)
        {
            return File.Exists(path) || Directory.Exists(path);
        }

        /// <summary>
        /// Runs a file-system step; a failing one leaves the status Error with a fatal error code.
        /// </summary>
        private void Run(Action step)
        {
            try
            {
                step();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                Fail(Error, ErrFatal);
            }
        }

        private uint Fail(uint status, uint error)
        {
            _status = status;
            _error = error;
            return SdoAbort.None;
        }
    }
}
