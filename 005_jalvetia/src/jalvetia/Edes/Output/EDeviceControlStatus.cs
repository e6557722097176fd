/*
 * Device control status as uint, numbered 0 to 12 without gaps. Values 7 and 8 are ready states
 * with the same numbers as the prepare commands in EDeviceControlCommand, and 10 to 12 name error
 * states.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EDeviceControlStatus : uint
    {
        EE_DEV_STAT_UNKNOWN = 0U,
        EE_DEV_STAT_INIT = 1U,
        EE_DEV_STAT_SERVICES_CONFIGURABLE = 2U,
        EE_DEV_STAT_SERVICES_OPERATING = 3U,
        EE_DEV_STAT_TERMINATING = 4U,
        EE_DEV_STAT_PROCESSES_CONFIGURABLE = 5U,
        EE_DEV_STAT_PROCESSES_OPERATING = 6U,
        EE_DEV_STAT_READY_FOR_POWER_DOWN = 7U,
        EE_DEV_STAT_READY_FOR_SW_UPDATE = 8U,
        EE_DEV_STAT_SW_UPDATE_MODE = 9U,
        EE_DEV_STAT_ERROR_NO_SYSTEM = 10U,
        EE_DEV_STAT_ERROR = 11U,
        EE_DEV_STAT_COMMUNICATION_ERROR_STAT_UNKNOWN = 12U
    }
}
