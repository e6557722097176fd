/*
 * Actuator subindex as uint: 0 unknown, 1 posterior, 2 anterior.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EActuatorSubindex : uint
    {
        EE_AS_UNKNOWN = 0U,
        EE_AS_POSTERIOR = 1U,
        EE_AS_ANTERIOR = 2U
    }
}
