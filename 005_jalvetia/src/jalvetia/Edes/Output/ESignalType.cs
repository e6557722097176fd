/*
 * Signal polarity as a uint: 0 is low active and 1 is high active.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESignalType : uint
    {
        EE_SIGNAL_TYPE_LOW_ACTIVE = 0,
        EE_SIGNAL_TYPE_HIGH_ACTIVE
    };
}
