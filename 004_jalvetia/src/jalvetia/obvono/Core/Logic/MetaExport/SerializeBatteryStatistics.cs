/*
 * Serializes battery statistic data to protobuf in a new memory stream, in the same way as
 * BatteryStatisticDataExporter; failures are logged and the position ends after the written bytes.
 */
using System;
using System.IO;
using Jalvetia.Obvono.Core.Utilities.Logging;
using jalvetia_ex1_bbc_battery_statistic;

namespace Jalvetia.Obvono.Core.Logic.MetaExport
{
    public static class SerializeBatteryStatistics
    {
        public static void DoSerialize(BatteryStatisticData batteryStatistic,                                 out MemoryStream stream)
        {
            stream = new MemoryStream();
            try
            {
                ProtoBuf.Serializer.Serialize(stream, batteryStatistic);
            }
             catch (Exception e)
             {
                 ObvonoLogger.Log.Error(e);
             }
        }
    }
}
