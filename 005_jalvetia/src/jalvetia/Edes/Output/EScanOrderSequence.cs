/*
 * Scan order sequence as a uint: 0 is clockwise, 1 counterclockwise and 2 custom.
 */
namespace Jalvetia.Edes.Output
{
    public enum EScanOrderSequence : uint
    {
        EE_SOS_CLOCKWISE = 0,
        EE_SOS_COUNTERCLOCKWISE,
        EE_SOS_CUSTOM,
    };
}
