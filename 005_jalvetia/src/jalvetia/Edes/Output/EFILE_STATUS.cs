/*
 * File operation result as uint; 0 is success, and 1 to 5 name failures and busy access.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EFILE_STATUS : uint
    {
        EFS_SUCCESS = 0U,
        EFS_ERROR_FILE_NOT_FOUND = 1U,
        EFS_ERROR_FILE_SIZE = 2U,
        EFS_ERROR_INVALID_HANDLE = 3U,
        EFS_ERROR_FATAL = 4U,
        EFS_ACCESS_BUSY = 5U
    }
}
