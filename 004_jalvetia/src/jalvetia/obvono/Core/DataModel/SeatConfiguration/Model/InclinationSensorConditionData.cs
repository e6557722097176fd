using prineNia;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model
{
    /// <summary>
    /// The inclination sensor condition of a restriction (InclinationSensorData has only a
    /// protected constructor).
    /// </summary>
    public class InclinationSensorConditionData : InclinationSensorData
    {
        public InclinationSensorConditionData(InclinationSensorAngle inclinationModel, bool isFallback) : base(inclinationModel, isFallback)
        {
        }
    }
}
