/*
 * Seat navigation mode as a uint: 0 is standard and 1 is two-way.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatNavigationGen : uint
    {
        EE_SNG_STANDARD = 0,
        EE_SNG_2_WAY = 1,
    };
}
