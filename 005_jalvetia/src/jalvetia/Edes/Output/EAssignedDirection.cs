/*
 * Direction codes backed by uint; the named values run from 5 to 12, so 1 to 4 have no name and 0
 * is unknown.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EAssignedDirection : uint
    {
        EE_DIR_UNKNOWN = 0U,
        EE_DIR_SIX_THREE = 5U,
        EE_DIR_SIX_NINE = 6U,
        EE_DIR_NINE_SIX = 7U,
        EE_DIR_NINE_TWELVE = 8U,
        EE_DIR_TWELVE_NINE = 9U,
        EE_DIR_TWELVE_THREE = 10U,
        EE_DIR_THREE_TWELVE = 11U,
        EE_DIR_THREE_SIX = 12U
    }
}
