/*
 * Reports a lookup outcome: -1 for error, 0 for success, 1 for no entry.
 */
namespace X1FlashWriterLib
{
    public enum EFindState
    {
        E_FIND_STATE_ERROR = -1,
        E_FIND_STATE_OK = 0,
        E_FIND_STATE_NO_ENTRY_FOUND = 1
    }
}
