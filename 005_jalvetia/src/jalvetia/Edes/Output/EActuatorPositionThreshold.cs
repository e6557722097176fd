/*
 * Threshold comparison mode backed by uint: 0 is equal-or-greater, 1 is less-than.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EActuatorPositionThreshold : uint
    {
        EE_APT_EQUAL_GREATER_THAN = 0U,
        EE_APT_LESS_THAN = 1U
    }
}
