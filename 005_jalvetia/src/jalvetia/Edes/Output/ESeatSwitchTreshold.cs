/*
 * Switch threshold comparison as a uint: 0 is equal-or-greater and 1 is less than.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatSwitchTreshold : uint
    {
        EE_TRESHOLD_EQUAL_GREATER_THAN = 0,
        EE_TRESHOLD_LESS_THAN,
    };
}
