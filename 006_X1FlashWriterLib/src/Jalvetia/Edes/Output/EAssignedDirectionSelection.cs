/*
 * Holds the same eight codes, 0x05 to 0x0C, as EAssignedDirection, but lacks its unknown member,
 * so zero names nothing here.
 */
namespace Jalvetia.Edes.Output
{
    /// <summary>
    /// Defines the possible direction values.
    /// </summary>
    public enum EAssignedDirectionSelection : uint
    {
        EE_ADS_SIX_THREE = 0x05,
        EE_ADS_SIX_NINE = 0x06,
        EE_ADS_NINE_SIX = 0x07,
        EE_ADS_NINE_TWELVE = 0x08,
        EE_ADS_TWELVE_NINE = 0x09,
        EE_ADS_TWELVE_THREE = 0x0A,
        EE_ADS_THREE_TWELVE = 0x0B,
        EE_ADS_THREE_SIX = 0x0C
    }
}
