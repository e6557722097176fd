/*
 * Drive subset without step-2, in which each name keeps its EScannedItem number, so home stays 13
 * although 11 and 12 are unused.
 */
namespace Jalvetia.Edes.Output
{
    public enum EScannedItemDriveGen : uint
    {
        EE_SCID_GEN_NONE = 0,
        EE_SCID_GEN_UP,
        EE_SCID_GEN_UP_RIGHT,
        EE_SCID_GEN_RIGHT,
        EE_SCID_GEN_RIGHT_DOWN,
        EE_SCID_GEN_DOWN,
        EE_SCID_GEN_DOWN_LEFT,
        EE_SCID_GEN_LEFT,
        EE_SCID_GEN_LEFT_UP,
        EE_SCID_GEN_MODE = 10,
        EE_SCID_GEN_HOME = 13,
    };
}
