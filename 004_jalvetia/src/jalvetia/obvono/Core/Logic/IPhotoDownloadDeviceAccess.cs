/*
 * Declares the asynchronous file and directory operations that photo download needs: read, write,
 * delete, existence check, create and remove.
 */
using System.Threading.Tasks;

namespace Jalvetia.Obvono.Core.Logic
{
    public interface IPhotoDownloadDeviceAccess
    {
        Task<bool> DeleteFileAsync(string listPath);

        Task<bool> RemoveDirectory(string filePath);

        Task<byte[]> ReadFileAsync(string listPath, System.EventHandler<int> progress, bool useCaching);

        Task<bool> DirectoryExist(string filePath);

        Task<bool> MakeDirectory(string filePath);

        Task<bool> WriteFileAsync(string listPath, byte[] data, System.EventHandler<int> progress);
    }
}
