using System.Collections.Generic;
using System.Linq;
using Jalvetia.Obvono.Core.Comm.RemoteAccess;

namespace Jalvetia.Obvono.Core.Utilities.Helpers
{
    /// <summary>
    /// Joins the chunks of files sent in parts (FileData with offset and total size), per file
    /// name, the way the client joins chat media files: offset 0 starts a file, every later chunk
    /// must start where the buffered part ends.
    /// </summary>
    public class FileChunkBuffer
    {
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();

        /// <summary>
        /// Adds a chunk; returns false (and drops the partial file) when the chunk does not start
        /// where the file's buffered part ends. The file is complete once its buffered part reaches
        /// the total size: then it is handed out in file and leaves the buffer.
        /// </summary>
        public bool Add(FileData chunk, out byte[] file)
        {
            file = null;
            lock (_files)
            {
                byte[] received = new byte[0];
                if (chunk.offset != 0 && (!_files.TryGetValue(chunk.fileName, out received) || received.Length != chunk.offset))
                {
                    _files.Remove(chunk.fileName);
                    return false;
                }

                received = received.Concat(chunk.data ?? new byte[0]).ToArray();
                if (received.Length >= chunk.totalSize)
                {
                    _files.Remove(chunk.fileName);
                    file = received;
                }
                else
                {
                    _files[chunk.fileName] = received;
                }
                return true;
            }
        }
    }
}
