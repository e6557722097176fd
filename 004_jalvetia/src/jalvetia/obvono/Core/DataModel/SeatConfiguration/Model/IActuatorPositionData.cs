using prineNia;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model
{
    /// <summary>
    /// Seat configuration Model of position actuator.
    /// </summary>
    public interface IActuatorPositionData : IActuatorData
    {
        /// <summary>Gets or sets the actuator position data model.</summary>
        global::prineNia.ActuatorPosition ActuatorPositionModel { get; set; }
    }
}
