/*
 * Button kinds as uint; 0 means no button, and 1 to 7 name dialog responses.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EButtonType : uint
    {
        EE_BTNT_NO_BUTTON = 0U,
        EE_BTNT_YES = 1U,
        EE_BTNT_NO = 2U,
        EE_BTNT_OK = 3U,
        EE_BTNT_CANCEL = 4U,
        EE_BTNT_ABORT = 5U,
        EE_BTNT_RETRY = 6U,
        EE_BTNT_IGNORE = 7U
    }
}
