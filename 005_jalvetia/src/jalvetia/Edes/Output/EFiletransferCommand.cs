/*
 * File transfer command codes backed by uint. Codes 0 to 15 form the base set. A second group of
 * names follows: OPEN, CLOSE, READ and WRITE take the base values 1 to 4, and the other names
 * continue the numbering from 16 to 25. Because an alias and its base name are the same value, a
 * switch cannot list both as case labels. Enum.ToString may also return either name for such a
 * value.
 */
namespace Jalvetia.Edes.Output
{
    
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
        EE_FILETRANSFER_COMMAND_RENAME = 15U,

        /// <summary>
        /// The names the Bluetooth file workers use: the basic commands stand for the numbers
        /// above, the sector, path and memory commands take the numbers after them.
        /// </summary>
        OPEN = EE_FILETRANSFER_COMMAND_OPEN,
        /// <summary>
        /// These are aliases of the base close, read and write codes; they are equal values, not
        /// distinct commands.
        /// </summary>
        CLOSE = EE_FILETRANSFER_COMMAND_CLOSE,
        READ = EE_FILETRANSFER_COMMAND_READ,
        WRITE = EE_FILETRANSFER_COMMAND_WRITE,
        /// <summary>
        /// The added commands continue from 16, after the base range's last value of 15, so a new
        /// entry that takes 26 or above avoids reusing an existing code.
        /// </summary>
        SECTOR_READ = 16U,
        SECTOR_WRITE = 17U,
        SECTOR_READ_CRC = 18U,
        SECTOR_READ_RAW = 19U,
        SECTOR_WRITE_RAW = 20U,
        CONTINUE_PATH = 21U,
        FiletransferCommand_EraseLogfile = 22U,
        FiletransferCommand_CloneSettingFile = 23U,
        FiletransferCommand_ReadMemoryAddress32Extended = 24U,
        FiletransferCommand_WriteMemoryAddress32Extended = 25U
    }
}
