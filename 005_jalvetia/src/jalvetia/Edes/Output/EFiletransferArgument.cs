/*
 * File transfer arguments as uint, with 0 for unknown. Values 1 to 6 use the mode letters r, w and
 * a and their plus forms, and 7 to 11 select file, directory, and find first, next or close.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EFiletransferArgument : uint
    {
        EE_FILETRANSFER_ARGUMENT_UNKNOWN = 0U,
        EE_FILETRANSFER_ARGUMENT_R = 1U,
        EE_FILETRANSFER_ARGUMENT_W = 2U,
        EE_FILETRANSFER_ARGUMENT_A = 3U,
        EE_FILETRANSFER_ARGUMENT_R_PLUS = 4U,
        EE_FILETRANSFER_ARGUMENT_W_PLUS = 5U,
        EE_FILETRANSFER_ARGUMENT_A_PLUS = 6U,
        EE_FILETRANSFER_ARGUMENT_FILE = 7U,
        EE_FILETRANSFER_ARGUMENT_DIRECTORY = 8U,
        EE_FILETRANSFER_ARGUMENT_FIND_FIRST = 9U,
        EE_FILETRANSFER_ARGUMENT_FIND_NEXT = 10U,
        EE_FILETRANSFER_ARGUMENT_FIND_CLOSE = 11U
    }
}
