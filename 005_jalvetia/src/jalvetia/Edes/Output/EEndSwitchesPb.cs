/*
 * End switch codes as uint with 0 undefined; the six codes equal the first six of EEndSwitchesAm
 * under different names.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EEndSwitchesPb : uint
    {
        EE_ESPB_UNDEFINED = 0U,
        EE_ESPB_SWITCH_1 = 0x80D3005CU,
        EE_ESPB_SWITCH_2 = 0x80D3005BU,
        EE_ESPB_IN_A_SW_1 = 0x80D3005EU,
        EE_ESPB_IN_A_SW_2 = 0x80D3005DU,
        EE_ESPB_IN_B_SW_3 = 0x80D3005AU,
        EE_ES_PB_IN_B_SW_4 = 0x80D30059U
    }
}
