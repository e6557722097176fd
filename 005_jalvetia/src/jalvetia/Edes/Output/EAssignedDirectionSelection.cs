/*
 * Uses the same 5 to 12 numbering as EAssignedDirection, without its unknown zero, so values move
 * between the two by a plain cast.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EAssignedDirectionSelection : uint
    {
        EE_ADS_SIX_THREE = 5U,
        EE_ADS_SIX_NINE = 6U,
        EE_ADS_NINE_SIX = 7U,
        EE_ADS_NINE_TWELVE = 8U,
        EE_ADS_TWELVE_NINE = 9U,
        EE_ADS_TWELVE_THREE = 10U,
        EE_ADS_THREE_TWELVE = 11U,
        EE_ADS_THREE_SIX = 12U
    }
}
