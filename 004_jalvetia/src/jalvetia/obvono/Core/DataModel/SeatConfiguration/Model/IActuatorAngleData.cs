using prineNia;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model
{
    /// <summary>
    /// Seat configuration Model of angle actuator.
    /// </summary>
    public interface IActuatorAngleData : IActuatorData
    {
        /// <summary>Gets or sets the actuator angle data model.</summary>
        global::prineNia.ActuatorAngle ActuatorAngleDataModel { get; set; }
    }
}
