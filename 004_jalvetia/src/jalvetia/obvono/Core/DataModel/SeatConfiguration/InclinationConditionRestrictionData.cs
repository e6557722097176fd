/*
 * Wraps one Restriction and builds a data object for each of its function, actuator and drive
 * parts that is present. The fallback flag is passed to each of them.
 */
using prineNia;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    /// <summary>
    /// One restriction of the dealer view with the data classes of its function, actuator and
    /// drive restrictions (null where the restriction has none).
    /// </summary>
    public class InclinationConditionRestrictionData : IInclinationConditionRestrictionData
    {
        /// <summary>
        /// The main model is handed only to the function and drive data. The actuator data gets
        /// just the fallback flag.
        /// </summary>
        public InclinationConditionRestrictionData(Restriction restriction, SeatConfig mainModel, bool isFallback)
        {
            IsFallback = isFallback;
            RestrictionModel = restriction;
            // A part the restriction lacks leaves its property null, so readers must check for
            // null before use.
            if (restriction.seatFunctionRestriction != null)
            {
                FunctionRestriction = new SeatFunctionRestrictionData(restriction.seatFunctionRestriction, mainModel, isFallback);
            }
            if (restriction.actuatorRestriction != null)
            {
                ActuatorRestriction = new ActuatorRestrictionData(restriction.actuatorRestriction, isFallback);
            }
            if (restriction.driveRestriction != null)
            {
                DriveRestriction = new DriveRestrictionData(restriction.driveRestriction, mainModel, isFallback);
            }
        }

        public bool IsFallback { get; set; }

        public Restriction RestrictionModel { get; set; }

        public SeatFunctionRestrictionData FunctionRestriction { get; set; }

        public ActuatorRestrictionData ActuatorRestriction { get; set; }

        public DriveRestrictionData DriveRestriction { get; set; }
    }
}
