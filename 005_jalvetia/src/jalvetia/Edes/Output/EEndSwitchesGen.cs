/*
 * Switch input identifiers as uint, each a fixed 32-bit code, with 0 for undefined.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EEndSwitchesGen : uint
    {
        EE_ESGEN_UNDEFINED = 0U,
        /// <summary>
        /// Codes are not in input order, and a code can carry a different input number in
        /// EEndSwitchesQx1: 0x84B00004 is input 1 here but input 2 there.
        /// </summary>
        EE_ESGEN_SWITCH_INPUT_1 = 0x84B00004U,
        EE_ESGEN_SWITCH_INPUT_2 = 0x84B0000CU,
        EE_ESGEN_SWITCH_INPUT_3 = 0x84B00005U,
        EE_ESGEN_SWITCH_INPUT_4 = 0x84B00006U,
        EE_ESGEN_SWITCH_INPUT_5 = 0x84B0000DU,
        EE_ESGEN_SWITCH_INPUT_6 = 0x84B0000EU,
        EE_ESGEN_SWITCH_INPUT_7 = 0x84B00008U,
        EE_ESGEN_SWITCH_INPUT_8 = 0x84B00009U,
        EE_ESGEN_SWITCH_INPUT_9 = 0x84B0000AU,
        EE_ESGEN_SWITCH_INPUT_10 = 0x84B0000FU
    }
}
