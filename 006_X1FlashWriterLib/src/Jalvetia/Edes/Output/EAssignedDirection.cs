/*
 * Direction codes as raw uint values; zero means unknown and the eight named pairs run from 0x05
 * to 0x0C.
 */
namespace Jalvetia.Edes.Output
{
    public enum EAssignedDirection : uint
    {
        EE_DIR_UNKNOWN = 0x00,
        EE_DIR_SIX_THREE = 0x05,
        EE_DIR_SIX_NINE = 0x06,
        EE_DIR_NINE_SIX = 0x07,
        EE_DIR_NINE_TWELVE = 0x08,
        EE_DIR_TWELVE_NINE = 0x09,
        EE_DIR_TWELVE_THREE = 0x0A,
        EE_DIR_THREE_TWELVE = 0x0B,
        EE_DIR_THREE_SIX = 0x0C
    }
}
