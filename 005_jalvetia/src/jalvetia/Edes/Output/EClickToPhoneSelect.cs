/*
 * Click-to-phone selection as uint: switch, mode, double left, double right and keys, numbered 0
 * to 4.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EClickToPhoneSelect : uint
    {
        EE_SWITCH = 0U,
        EE_MODE = 1U,
        EE_DOUBLE_LEFT = 2U,
        EE_DOUBLE_RIGHT = 3U,
        EE_KEYS = 4U
    }
}
