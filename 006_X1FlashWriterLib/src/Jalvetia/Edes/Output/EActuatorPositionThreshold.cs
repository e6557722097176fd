namespace Jalvetia.Edes.Output
{
    /// <summary>
    /// Defines how an actuator position condition must be evaluated.
    /// </summary>
    /// <remarks>
    /// Non percentage values MUST be linear, like potentiometer values of actuators.
    /// </remarks>
    public enum EActuatorPositionThreshold : uint
    {
        /// <summary>
        /// E.g. 0 &lt;= POS
        /// </summary>
        EE_APT_EQUAL_GREATER_THAN = 0,

        /// <summary>
        /// E.g. POS &lt;= 0
        /// </summary>
        EE_APT_LESS_THAN = 1
    }
}
