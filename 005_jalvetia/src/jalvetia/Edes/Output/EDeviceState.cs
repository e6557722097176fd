/*
 * Device state indicator as uint, numbered 0 to 7 without gaps, with 0 for unknown.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EDeviceState : uint
    {
        EE_DEV_IND_UNKNOWN = 0U,
        EE_DEV_IND_INITIALISING = 1U,
        EE_DEV_IND_STOPPED = 2U,
        EE_DEV_IND_OPERATIONAL = 3U,
        EE_DEV_IND_PREOPERATIONAL = 4U,
        EE_DEV_IND_RESETAPPLICATION = 5U,
        EE_DEV_IND_RESETCOMMUNICATION = 6U,
        EE_DEV_IND_LSS_SWITCH_MODE = 7U
    }
}
