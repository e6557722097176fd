/*
 * Raw uint actuator subindex values; zero marks an unknown subindex.
 */
namespace Jalvetia.Edes.Output
{
    public enum EActuatorSubindex : uint
    {
        EE_AS_UNKNOWN = 0x00,
        EE_AS_POSTERIOR = 0x01,
        EE_AS_ANTERIOR = 0x02
    }
}
