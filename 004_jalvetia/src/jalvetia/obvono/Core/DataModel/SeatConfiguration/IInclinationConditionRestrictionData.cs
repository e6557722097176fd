/*
 * Bundles one inclination restriction model with its seat function, actuator and drive restriction
 * data, plus a flag marking it as fallback.
 */
using prineNia;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    public interface IInclinationConditionRestrictionData
    {
        bool IsFallback { get; set; }

        global::prineNia.Restriction RestrictionModel { get; set; }

        SeatFunctionRestrictionData FunctionRestriction { get; set; }

        ActuatorRestrictionData ActuatorRestriction { get; set; }

        DriveRestrictionData DriveRestriction { get; set; }
    }
}
