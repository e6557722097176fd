/*
 * End switch codes as uint with 0 undefined. Four named switches come first, then seven generic
 * inputs, and every entry is a fixed 32-bit code.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EEndSwitchesQx1 : uint
    {
        EE_ESQX1_UNDEFINED = 0U,
        EE_ESQX1_ELEVATE_DOWN = 0x84B00002U,
        EE_ESQX1_TILT_DOWN = 0x84B00001U,
        EE_ESQX1_SUSPENSION_LOCK = 0x84B00007U,
        EE_ESQX1_ANTERIOR_TILT = 0x84B0000BU,
        /// <summary>
        /// Generic inputs skip the codes that the named switches above use, so the low digit jumps
        /// from 6 to 8 and leaves out 7, which is suspension lock.
        /// </summary>
        EE_ESQX1_SWITCH_INPUT_1 = 0x84B00003U,
        EE_ESQX1_SWITCH_INPUT_2 = 0x84B00004U,
        EE_ESQX1_SWITCH_INPUT_3 = 0x84B00005U,
        EE_ESQX1_SWITCH_INPUT_4 = 0x84B00006U,
        EE_ESQX1_SWITCH_INPUT_5 = 0x84B00008U,
        EE_ESQX1_SWITCH_INPUT_6 = 0x84B00009U,
        EE_ESQX1_SWITCH_INPUT_7 = 0x84B0000AU
    }
}
