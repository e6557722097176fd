/*
 * Declares a cache for meta files. It builds a file path from a stream and name, loads and saves
 * meta files by name, and clears the cache.
 */
using System.IO;

namespace Jalvetia.Obvono.Core.Utilities.Caching
{
    public interface IObvonoCaching
    {
        string CreateFilePath(Stream stream, string fileName);

        MemoryStream LoadMetaFile(Stream dataHeader, string fileName);

        bool SaveMetaFile(MemoryStream data, string fileName);

        void ClearCache();
    }
}
