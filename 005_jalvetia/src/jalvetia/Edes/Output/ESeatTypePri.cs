/*
 * Seat type subset matching the first two ESeatType values: standard is 0 and stander is 1.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatTypePri : uint
    {
        EE_STP_STANDARD_PRI = 0,
        EE_STP_TB4_STANDER_PRI,
    };
}
