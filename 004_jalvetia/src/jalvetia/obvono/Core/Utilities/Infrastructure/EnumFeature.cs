namespace Jalvetia.Obvono.Core.Utilities.Infrastructure
{
    /// <summary>
    /// Enumeration of the keys in features configuration files
    /// </summary>
    public enum EnumFeature
    {
        /// <summary>
        /// Identify feature which is possible to use with combined seat function
        /// </summary>
        SeatCombinedFunction,

        /// <summary>
        /// BBC actuator type differ between in X axe, Y axe or Z axe.
        /// </summary>
        BbcActuatorType,

        /// <summary>
        /// Can be shown type of  memory seat positions in restriction dialog
        /// </summary>
        MemoryFunctionType,

        /// <summary>
        /// Drive limit can be offset
        /// </summary>
        ChairDriveLimit,

        /// <summary>
        /// Device has mapping module
        /// </summary>
        MappingModules,

        /// <summary>
        /// Endswitches
        /// </summary>
        EndSwitches,

        /// <summary>
        /// Endswitches are use edited in AmsSW
        /// </summary>
        EndSwitchesAM,

        /// <summary>
        /// Endswitches are use edited in PbSW
        /// </summary>
        EndSwitchesPB,

        /// <summary>
        /// X-axeMin and X-axeMAx
        /// </summary>
        XAxeOrientation,

        /// <summary>
        /// Y-axeMin and Y-axeMax
        /// </summary>
        YAxeOrientation,

        /// <summary>
        /// Z-axeMin and Z-axeMax
        /// </summary>
        ZAxeOrientation,

        /// <summary>
        /// Restriction Condition Indications
        /// </summary>
        RestrictionDisplayIndication
    }
}
