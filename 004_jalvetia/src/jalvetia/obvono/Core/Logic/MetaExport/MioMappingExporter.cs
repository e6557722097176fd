/*
 * Serializes a mapped I/O configuration to protobuf in a new memory stream; errors are logged, not
 * thrown, and the stream is never null.
 */
using System.IO;
using Jalvetia.Obvono.Core.Utilities.Logging;
using belviVel;
using ProtoBuf;

namespace Jalvetia.Obvono.Core.Logic.MetaExport
{
    public class MioMappingExporter
    {
        public static void SerializeMioMapping(MappedIoConfig mappedIoList, out MemoryStream stream)
        {
            stream = new MemoryStream();
            try
            {
                Serializer.Serialize(stream, mappedIoList);
            }
            catch (System.Exception e)
            {
                ObvonoLogger.Log.Error(e);
            }
        }
    }
}
