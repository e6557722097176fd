/*
 * Serializes a seat configuration to protobuf in a new memory stream; a failure is only logged, so
 * the caller always gets a stream, possibly incomplete.
 */
using System.IO;
using ProtoBuf;
using prineNia;
using Jalvetia.Obvono.Core.Utilities.Logging;


namespace Jalvetia.Obvono.Core.Logic.MetaExport
{
    public static class SeatExporter
    {
        public static void SerializeSeatConfig(SeatConfig modeSeatConfig, out MemoryStream stream)
        {
            stream = new MemoryStream();
            try
            {
                Serializer.Serialize(stream, modeSeatConfig);
            }
            catch (System.Exception e)
            {
                ObvonoLogger.Log.Error(e);
            }
        }
    }
}
