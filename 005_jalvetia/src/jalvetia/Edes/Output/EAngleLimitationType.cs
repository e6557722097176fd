/*
 * Angle limitation type as uint; the declaration order differs from the numeric order, and the
 * 90-degree limit is 2.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EAngleLimitationType : uint
    {
        EE_ALT_STANDARD = 0U,
        EE_ALT_LIMITED_ANGLE_90_DEG = 2U,
        EE_ALT_LIMITED_ANGLE = 1U
    }
}
