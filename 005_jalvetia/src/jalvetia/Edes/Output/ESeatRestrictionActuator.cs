/*
 * Actuator restriction as a uint, numbered like the first three ESeatFunctionRestriction values
 * but without inhibit.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatRestrictionActuator : uint
    {
        EE_ACTUATOR_RESTRICTION_TYPE_FORWARD_RESTRICTED = 0,
        EE_ACTUATOR_RESTRICTION_TYPE_REVERSE_RESTRICTED,
        EE_ACTUATOR_RESTRICTION_TYPE_STOP,
    };
}
