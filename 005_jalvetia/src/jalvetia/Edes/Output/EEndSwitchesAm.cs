/*
 * End switch identifiers as uint, each a fixed 32-bit code, with 0 for unknown.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EEndSwitchesAm : uint
    {
        EE_ESAM_UNKNOWN = 0U,
        /// <summary>
        /// The values do not rise with the switch number, and the first six recur in
        /// EEndSwitchesPb, so edit each one only as an exact raw code.
        /// </summary>
        EE_ESAM_IN_A_SW_1 = 0x80D3005CU,
        EE_ESAM_IN_A_SW_2 = 0x80D3005BU,
        EE_ESAM_IN_B_SW_3 = 0x80D3005EU,
        EE_ESAM_IN_B_SW_4 = 0x80D3005DU,
        EE_ESAM_IN_C_SW_5 = 0x80D3005AU,
        EE_ESAM_IN_C_SW_6 = 0x80D30059U,
        EE_ESAM_IN_D_SW_7 = 0x80D30060U,
        EE_ESAM_IN_D_SW_8 = 0x80D3005FU,
        EE_ESAM_IN_E_SW_9 = 0x80D30062U,
        EE_ESAM_IN_E_SW_10 = 0x80D30061U
    }
}
