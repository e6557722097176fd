/*
 * Lookup outcomes: error -1, success 0, no entry found implicitly 1.
 */
namespace X1FlashWriterLib
{
    public enum EFindState
    {
        E_FIND_STATE_ERROR = -1,
        E_FIND_STATE_OK = 0,
        E_FIND_STATE_NO_ENTRY_FOUND
    }
}
