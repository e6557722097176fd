/*
 * Turns a string parameter's value into a zero-terminated UTF-8 byte stream.
 */
using System;
using System.IO;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities.Logging;
using System.Text;

namespace Jalvetia.Obvono.Core.Logic.MetaExport
{
    public static class StringParameterExporter
    {
        private static byte[] StringToByteArray(string aString)
        {
            return Encoding.UTF8.GetBytes(aString);
        }
        public static void SerializeStringParameter(StringParameter stringParameter,
                                                                    out MemoryStream stream)
        {
            // Unlike the protobuf exporters, a failure here, such as a null ActualValue making
            // GetBytes throw, leaves the caller with a null stream.
            stream = null;
            try
            {
                // Parameter of type string: The serialized data structure is a binary-file/stream of the string (az-AZ.)
                // - terminated with a zero-character.
                byte[] aStringDataAsBytes = StringToByteArray(stringParameter.ActualValue);
                // Example: "ab" encodes to 61 62, is grown to three bytes and ends as 61 62 00.
                Array.Resize(ref aStringDataAsBytes, aStringDataAsBytes.Length+1);                     // zero-terminated string
                aStringDataAsBytes[aStringDataAsBytes.Length-1] = 0;
                // The stream wraps the array at position 0, ready to read, and cannot grow.
                stream = new MemoryStream(aStringDataAsBytes);
            }
            catch (System.Exception e)
            {
                ObvonoLogger.Log.Error(e);
            }
        }
    }
}
