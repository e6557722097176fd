/*
 * Seat function restriction as a uint: forward is 0, reverse 1, stop 2 and inhibit 3.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatFunctionRestriction : uint
    {
        EE_RESTRICTION_TYPE_FORWARD_RESTRICTED = 0,
        EE_RESTRICTION_TYPE_REVERSE_RESTRICTED,
        EE_RESTRICTION_TYPE_STOP,
        EE_RESTRICTION_TYPE_INHIBIT,
    };
}
