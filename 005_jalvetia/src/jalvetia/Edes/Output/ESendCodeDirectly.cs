/*
 * Direct code sending as a uint: 0 is inactive, 1 long and 2 short.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESendCodeDirectly : uint
    {
        EE_SCD_INACTIVE = 0,
        EE_SCD_LONG,
        EE_SCD_SHORT,
    };
}
