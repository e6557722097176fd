/*
 * Device control commands as uint, numbered 0 to 11 without gaps, with 0 for unknown. The prepare
 * commands at 7 and 8 have the same numbers as the ready states 7 and 8 in EDeviceControlStatus.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EDeviceControlCommand : uint
    {
        EE_DEV_CMD_UNKNOWN = 0U,
        EE_DEV_CMD_POWERDOWN = 1U,
        EE_DEV_CMD_READ_ERROR_INFO = 2U,
        EE_DEV_CMD_PD_SET_CONFIGURABLE = 3U,
        EE_DEV_CMD_SOFTWAREUPDATE_REQUEST = 4U,
        EE_DEV_CMD_SELFSOFTWAREUPDATE_REQUEST = 5U,
        EE_DEV_CMD_SOFTWAREUPDATE_MODE = 6U,
        EE_DEV_CMD_PREPARE_FOR_POWER_DOWN = 7U,
        EE_DEV_CMD_PREPARE_FOR_SW_UPDATE = 8U,
        EE_DEV_CMD_RESET_LSS_DATA = 9U,
        EE_DEV_CMD_SWITCH_OFF_BACKLIGHT = 10U,
        EE_DEV_CMD_SWITCH_ON_BACKLIGHT = 11U
    }
}
