/*
 * Sip-and-puff beep as a uint: 0 is off, 1 continuous and 2 short.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESipAndPuffBeepType : uint
    {
        EE_SIPANDPUFF_BEEP_TYPE_OFF = 0,
        EE_SIPANDPUFF_BEEP_TYPE_CONTINUOUS,
        EE_SIPANDPUFF_BEEP_TYPE_SHORT
    };
}
