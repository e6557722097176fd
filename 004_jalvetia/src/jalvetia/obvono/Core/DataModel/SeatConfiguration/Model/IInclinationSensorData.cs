using System.Collections.Generic;
using prineNia;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model
{
    /// <summary>
    /// Seat configuration model of an inclination sensor.
    /// </summary>
    public interface IInclinationSensorData
    {
        /// <summary>Gets or sets the inclination sensor data model.</summary>
        global::prineNia.InclinationSensorAngle InclinationSensorDataModel { get; set; }

        /// <summary>Gets or sets the type of the switch.</summary>
        X1SeatTypeInt32 SwitchType { get; set; }

        /// <summary>Gets or sets the treshold contition.</summary>
        X1SeatTypeEnum TresholdCondition { get; set; }

        /// <summary>
        /// Numeric threshold condition identifier alongside TresholdCondition.
        /// </summary>
        uint TresholdConditionId { get; set; }

        /// <summary>Gets or sets the treshold contition texts.</summary>
        string[] TresholdConditionTexts { get; }

        /// <summary>Gets or sets the treshold contition values.</summary>
        List<uint> TresholdConditionValues { get; }

        /// <summary>Gets or sets the actuator identifier.</summary>
        uint InclinationSensorId { get; set; }
    }
}
