/*
 * Drive notification commands as uint, numbered 0 to 9; inhibit and rescue each have separate
 * enable and disable codes rather than one toggle.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EDriveNotificationCommand : uint
    {
        EE_DRV_UNKNOWN = 0U,
        EE_DRV_ENABLE_INHIBIT = 1U,
        EE_DRV_DISABLE_INHIBIT = 2U,
        EE_DRV_ENABLE_RESCUE = 3U,
        EE_DRV_DISABLE_RESCUE = 4U,
        EE_DRV_RESCUE_WAIT_NEUTRAL = 5U,
        EE_DRV_STOP_WAIT_NEUTRAL = 6U,
        EE_DRV_ENCODER_ERROR = 7U,
        EE_DRV_EMERGENCY_STOP = 8U,
        EE_DRV_PARK_BRAKE_STOP = 9U
    }
}
