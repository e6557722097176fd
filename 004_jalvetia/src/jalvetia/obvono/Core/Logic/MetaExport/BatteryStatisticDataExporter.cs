/*
 * Serializes battery statistic data with protobuf into a new memory stream.
 */
using System.IO;
using Jalvetia.Obvono.Core.Utilities.Logging;
using jalvetia_ex1_bbc_battery_statistic;
using ProtoBuf;

namespace Jalvetia.Obvono.Core.Logic.MetaExport
{
    public class BatteryStatisticDataExporter
    {
        public static void SerializeBatteryStatisticData(BatteryStatisticData batteryStatisticData,
                                                                          out MemoryStream stream)
        {
            stream = new MemoryStream();
            try
            {
                // The stream's position is left after the written bytes, so a reader must rewind
                // it; on failure the error is only logged and the stream may hold partial data.
                Serializer.Serialize(stream, batteryStatisticData);
            }
            catch (System.Exception e)
            {
                ObvonoLogger.Log.Error(e);
            }
        }
    }
}
