/*
 * Seat type subset that keeps the ESeatType numbers, so multilift unsymmetric stays 2.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatTypeGen : uint
    {
        EE_STP_STANDARD_GEN = 0,
        EE_STP_MULTILIFT_UNSYMMETRIC_GEN = 2,
    };
}
