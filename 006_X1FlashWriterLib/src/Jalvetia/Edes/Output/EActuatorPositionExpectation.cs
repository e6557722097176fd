/*
 * Four raw uint choices for an expected actuator position, zero meaning don't care.
 */
namespace Jalvetia.Edes.Output
{
    public enum EActuatorPositionExpectation : uint
    {
        EE_APE_DONT_CARE = 0,
        EE_APE_GREATER_THAN = 1,
        EE_APE_LESS_THAN = 2,
        EE_APE_EQUAL = 3
    }
}
