/*
 * Scan direction count as a uint: 0 selects four directions and 1 selects eight.
 */
namespace Jalvetia.Edes.Output
{
    public enum EScanOrderDirectionNumber : uint
    {
        EE_SODN_4_DIRECTION = 0,
        EE_SODN_8_DIRECTION,
    };
}
