/*
 * Screen background colour as a uint: 0 means no background, then black is 1 through to red at 6.
 */
namespace Jalvetia.Edes.Output
{
    public enum EScreenBackground : uint
    {
        EE_BACKGROUND_NO = 0,
        EE_BACKGROUND_BLACK,
        EE_BACKGROUND_BLUE,
        EE_BACKGROUND_GREEN,
        EE_BACKGROUND_PINK,
        EE_BACKGROUND_VIOLET,
        EE_BACKGROUND_RED,
    };
}
