/*
 * Serializes the three infrared data types (code, menu configuration and screen) each into a new
 * protobuf memory stream, logging rather than throwing on failure.
 */
using System.IO;
using Jalvetia.Obvono.Core.Utilities.Logging;
using belviVel;
using ProtoBuf;

namespace Jalvetia.Obvono.Core.Logic.MetaExport
{
    public static class InfraredExporter
    {
        public static void SerializeIrCodeConfig(IRCode irCodeConfig, out MemoryStream stream)
        {
            // Each method hands out a stream positioned after the written data, so readers must
            // rewind it; after a logged failure it may hold an incomplete message.
            stream = new MemoryStream();
            try
            {
                Serializer.Serialize(stream, irCodeConfig);
            }
            catch (System.Exception e)
            {
                ObvonoLogger.Log.Error(e);
            }
        }

        public static void SerializeIrMenuConfig(IRConfiguration irMenuConfig, out MemoryStream stream)
        {
            stream = new MemoryStream();
            try
            {
                Serializer.Serialize(stream, irMenuConfig);
            }
            catch (System.Exception e)
            {
                ObvonoLogger.Log.Error(e);
            }
        }

        public static void SerializeIrScreen(IRScreen irScreen, out MemoryStream stream)
        {
            stream = new MemoryStream();
            try
            {
                Serializer.Serialize(stream, irScreen);
            }
            catch (System.Exception e)
            {
                ObvonoLogger.Log.Error(e);
            }
        }
    }
}
