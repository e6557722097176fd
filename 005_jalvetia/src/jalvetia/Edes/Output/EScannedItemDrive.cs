/*
 * Drive subset of the scanned items, in which each name carries the same number as in
 * EScannedItem.
 */
namespace Jalvetia.Edes.Output
{
    public enum EScannedItemDrive : uint
    {
        EE_SCID_NONE = 0,
        EE_SCID_UP,
        EE_SCID_UP_RIGHT,
        EE_SCID_RIGHT,
        EE_SCID_RIGHT_DOWN,
        EE_SCID_DOWN,
        EE_SCID_DOWN_LEFT,
        EE_SCID_LEFT,
        EE_SCID_LEFT_UP,
        /// <summary>
        /// Set explicitly so that mode skips 9 and stays 10, as it is in EScannedItem.
        /// </summary>
        EE_SCID_MODE = 10,
        EE_SCID_STEP_2 = 12,
        EE_SCID_HOME = 13,
    };
}
