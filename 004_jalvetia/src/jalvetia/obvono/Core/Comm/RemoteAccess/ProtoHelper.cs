/*
 * Converts typed data-model parameters to and from the protobuf ParameterData message, and
 * converts messages to and from raw bytes through protobuf-net and a MemoryStream. On the sending
 * side, ToParameterDataProto fills exactly one value field, chosen by the parameter subclass. On
 * the receiving side, the bytes are deserialized and a new parameter is built from whichever
 * value-specified flag is set. Strings travel as UTF-8 bytes ending in one zero byte. A float may
 * arrive as its raw 32-bit pattern held in a uint.
 */
using Jalvetia.Obvono.Core.DataModel;
using ProtoBuf;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess
{
    public class ProtoHelper
    {
        /// <summary>
        /// A null object is not serialized, so the result is an empty array rather than an
        /// exception.
        /// </summary>
        public static byte[] ToByteArray(object protoBuffer)
        {
     
            using (var stream = new MemoryStream())
            {
                if (protoBuffer != null)
                {
                    Serializer.Serialize(stream, protoBuffer);
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Inverse of ToByteArray: the whole array is read as a single T.
        /// </summary>
        public static T ToProtoBuffer<T>(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                return Serializer.Deserialize<T>(stream);
            }
        }

        public static ParameterData ToParameterDataProto(BaseParameter baseParameter)
        {
            // Sends the parameter's current ActualValue with timeout 0 and empty log text.
            return ToParameterDataProto(baseParameter, baseParameter.ActualValue);
        }
        public static ParameterData ToParameterDataProto(BaseParameter baseParameter, object value, int timeout = 0, string logText = "")
        {
            var parameterData = new ParameterData()
            {
                Guid = baseParameter.Guid,
                Timeout = timeout,
                LogText = logText
            };

            // Only the first matching subclass sets a value field; any other parameter type yields
            // a message carrying just Guid, Timeout and LogText. These are unboxing casts, so
            // value must be boxed as exactly int here and uint for enums, or an
            // InvalidCastException is thrown.
            if (baseParameter is Int32Parameter)
            {
                parameterData.ValueInt = (int)value;
            }
            else if (baseParameter is Float32Parameter)
            {
                if (value is float)
                {
                    parameterData.ValueFloat = (float)value;
                }
                else
                {
                    // A non-float value is taken as the float's bit pattern; for example, uint
                    // 0x3F800000 becomes 1.0f.
                    parameterData.ValueFloat = BitConverter.ToSingle(BitConverter.GetBytes((uint)value), 0);
                } 
            }
            else if (baseParameter is EnumParameter)
            {
                parameterData.ValueEnum = (uint)value;
            }
            else if (baseParameter is StringParameter)
            {
                if (value is string)
                {
                    // Guarantees exactly one trailing NUL: "abc" becomes "abc\0" and is encoded as
                    // 61 62 63 00, while an already-terminated string is left unchanged.
                    if (!(((string)value)!=null&&((string)value).EndsWith("\0")))
                    {
                        value = value + "\0";
                    }
                    parameterData.ValueString = Encoding.UTF8.GetBytes((string)value);
                }
                else
                {

                    parameterData.ValueString = (byte[])value;
                    // An empty array becomes { 0 }, and { 0x41 } becomes { 0x41, 0 }.
                    if (parameterData.ValueString.Length == 0 || parameterData.ValueString.Last() != (byte)0)
                    {
                        parameterData.ValueString = parameterData.ValueString.Append((byte)0).ToArray();
                    }

                }

            }

            return parameterData;
        }


        public static BaseParameter ToBaseParameter(byte[] data)
        {
            // The timeout read from the message is discarded.
            return ToBaseParameter(data, out int timeout);
        }
        public static BaseParameter ToBaseParameter(byte[] data, out int timeout)
        {
            return ToBaseParameter(ProtoHelper.ToProtoBuffer<ParameterData>(data), out  timeout);
        }

        /// <summary>
        /// Flags are checked in the order int, float, enum, string, and the first one set wins. If
        /// none is set, null is returned, though timeout is still copied.
        /// </summary>
        public static BaseParameter ToBaseParameter(ParameterData parameterData, out int timeout)
        {
            BaseParameter baseParameter = null;
            
            timeout = parameterData.Timeout;

            if (parameterData.ValueIntSpecified)
            {
                baseParameter = new Int32Parameter()
                {
                    Guid = parameterData.Guid,
                    DataType = ParameterDataType.Int32,
                    ActualValue = parameterData.ValueInt,
                    PendingWriteValue = parameterData.ValueInt,
                    Int32ParamTypeRef = new Int32ParameterType()
                };

            }
            else if (parameterData.ValueFloatSpecified)
            {
                // PendingWriteValue holds the same uint bit pattern that ToParameterDataProto
                // accepts, so 1.0f is stored as 0x3F800000.
                baseParameter = new Float32Parameter()
                {

                    Guid = parameterData.Guid,
                    DataType = ParameterDataType.Float,
                    //this must be an unsigned integer in order to work with baseparameter and subparameters 
                    PendingWriteValue = BitConverter.ToUInt32(BitConverter.GetBytes(parameterData.ValueFloat), 0),
                    ActualValue = parameterData.ValueFloat,
                    Float32ParamTypeRef = new Float32ParameterType()
                };


            }
            else if (parameterData.ValueEnumSpecified)
            {
                baseParameter = new EnumParameter()
                {
                    Guid = parameterData.Guid,
                    DataType = ParameterDataType.Enum,
                    ActualValue = parameterData.ValueEnum,
                    PendingWriteValue = parameterData.ValueEnum,
                    EnumParamTypeRef = new EnumParameterType()
                };

            }
            else if (parameterData.ValueStringSpecified)
            {
                baseParameter = new StringParameter()
                {
                    Guid = parameterData.Guid,
                    DataType = ParameterDataType.String,
                    ActualValue = Encoding.UTF8.GetString(parameterData.ValueString, 0, parameterData.ValueString.Length).TrimEnd('\0'),
                    StringTypeRef = new StringParameterType()
                };
                // Keeps the raw received bytes, terminator included, for writing back.
                baseParameter.PendingWriteValue = parameterData.ValueString;

            }


            return baseParameter;
        }
    }
}
