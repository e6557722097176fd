/*
 * Drive support technology as uint: 0 none, 1 caster sensors, 2 gyroscope.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EDriveSupportTechnology : uint
    {
        EE_DST_NONE = 0U,
        EE_DST_CASTER_SENSORS = 1U,
        EE_DST_GYROSCOPE = 2U
    }
}
