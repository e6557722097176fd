/*
 * Shared enums for remote access: chat direction, kinds of actions on a remote system, chat media
 * types and authentication results.
 */
namespace Jalvetia.Obvono.Core.Comm.RemoteAccess
{
    /// <summary>
    ///     Identifies the chat direction
    /// </summary>
    public enum ChatDirection
    {
        Incoming,
        Outgoing,
    }

    /// <summary>
    /// Each member has an explicit value from 0 to 15, so reordering the declarations does not
    /// change their numbers.
    /// </summary>
    public enum ActionType
    {
        empty               = 0,
        paramChanged        = 1,
        fileWritten         = 2,
        fileDeleted         = 3,
        bulkParamChanged    = 4,
        binDataWritten      = 5,
        byteArrayWritten    = 6,
        DirDeleted          = 7,
        DirectoryCheck      = 8,
        FileCheck           = 9,
        DirectoryMake       = 10,
        seatChanged         = 11,
        seatPresetWritten   = 12,
        mioWritten          = 13,
        photoalbumWritten   = 14,
        irWritten           = 15,
    }


    public enum ChatMediaFileType
    {
        Empty,
        Image,
        Video,
    }

    public enum AuthenticationResult
    {
        successful,
        failed,
        sameUser
    }
}
