using System.Collections.Generic;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model
{
    /// <summary>
    /// Seat configuration Model of general actuator.
    /// </summary>
    public interface IActuatorData
    {
        /// <summary>Gets or sets the treshold contition identifier.</summary>
        uint TresholdConditionId { get; set; }

        /// <summary>Gets or sets the treshold contition texts.</summary>
        string[] TresholdConditionTexts { get; }

        /// <summary>Gets or sets the treshold contition values.</summary>
        List<uint> TresholdConditionValues { get; }

        /// <summary>Gets or sets the actuator identifier.</summary>
        X1SeatTypeEnum ActuatorId { get; set; }
    }
}
