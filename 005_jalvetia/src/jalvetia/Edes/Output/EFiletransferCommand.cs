namespace Jalvetia.Edes.Output
{
    
    /// <summary>
    /// Zero is unknown. Commands are numbered 1 to 15 in declaration order; new commands need new
    /// numbers so stored and sent values keep their meaning.
    /// </summary>
    public enum EFiletransferCommand : uint
    {
        EE_FILETRANSFER_COMMAND_UNKNOWN = 0U,
        EE_FILETRANSFER_COMMAND_OPEN = 1U,
        EE_FILETRANSFER_COMMAND_CLOSE = 2U,
        EE_FILETRANSFER_COMMAND_READ = 3U,
        EE_FILETRANSFER_COMMAND_WRITE = 4U,
        EE_FILETRANSFER_COMMAND_SEEK = 5U,
        EE_FILETRANSFER_COMMAND_TELL = 6U,
        EE_FILETRANSFER_COMMAND_LIST = 7U,
        EE_FILETRANSFER_COMMAND_CANCEL = 8U,
        EE_FILETRANSFER_COMMAND_FINISH = 9U,
        EE_FILETRANSFER_COMMAND_FILE_DELETE = 10U,
        EE_FILETRANSFER_COMMAND_MAKE_DIRECTORY = 11U,
        EE_FILETRANSFER_COMMAND_REMOVE_DIRECTORY = 12U,
        EE_FILETRANSFER_COMMAND_IS_EXISTING = 13U,
        EE_FILETRANSFER_COMMAND_FIND_DATA = 14U,
        EE_FILETRANSFER_COMMAND_RENAME = 15U
    }
}
