using System.Collections.Generic;
using prineNia;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model
{
    /// <summary>
    /// The actuator angle condition of a restriction (ActuatorAngleData has only a protected
    /// constructor).
    /// </summary>
    public class ActuatorAngleConditionData : ActuatorAngleData
    {
        public ActuatorAngleConditionData(ActuatorAngle actuatorAngleDataModel, List<uint> availableActuatorsIds) : base(actuatorAngleDataModel, availableActuatorsIds)
        {
        }
    }
}
