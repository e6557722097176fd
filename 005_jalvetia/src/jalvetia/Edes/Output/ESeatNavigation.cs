/*
 * Seat navigation mode as a uint: 0 is standard and 1 is advanced.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatNavigation : uint
    {
        EE_SN_STANDARD = 0,
        EE_SN_ADVANCED = 1,
    };
}
