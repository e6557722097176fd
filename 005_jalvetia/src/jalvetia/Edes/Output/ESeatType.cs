/*
 * Seat type as a uint: 0 is standard, 1 TB4 stander and 2 multilift unsymmetric.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatType : uint
    {
        EE_STP_STANDARD = 0,
        EE_STP_TB4_STANDER,
        EE_STP_MULTILIFT_UNSYMMETRIC,
    };
}
