/*
 * Converts a ByteArrayDataContainer to protobuf-net bytes and back: encoding writes into a fresh
 * in-memory stream and returns what was written, and decoding reads one whole array.
 */
using System.IO;
using Core.Logic.XPAHandler.Data;
using ProtoBuf;
namespace Core.Logic.XPAHandler.Logic
{
    public static class ByteArrayDataBlockProvider
    {
        public static byte[] ParameterValueDataToStream(ByteArrayDataContainer byteArrayDataContainer)
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, byteArrayDataContainer);
            return ms.ToArray();
        }

        public static ByteArrayDataContainer
            ParameterValueDataFromStream(byte[] parameterValueDataStream)
        {
            MemoryStream ms = new MemoryStream(parameterValueDataStream);
            return Serializer.Deserialize<ByteArrayDataContainer>(ms);
        }
    }
}
