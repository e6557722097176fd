/*
 * Actuator drive direction as a uint: 0 is reverse and 1 is forward.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatActuatorDriveDirection : uint
    {
        EE_REVERSE = 0,
        EE_FORWARD
    };
}
