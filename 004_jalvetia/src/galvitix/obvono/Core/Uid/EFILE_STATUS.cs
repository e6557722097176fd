/*
 * Lists file operation outcomes: success is 0, and every error or busy value is nonzero.
 */
namespace galvitix.obvono.Core.Uid
{
    public enum EFILE_STATUS : uint
    {
        EFS_SUCCESS,
        EFS_ERROR_FILE_NOT_FOUND,
        EFS_ERROR_FILE_SIZE,
        EFS_ERROR_INVALID_HANDLE,
        EFS_ERROR_FATAL,
        EFS_ACCESS_BUSY,
    }
}
