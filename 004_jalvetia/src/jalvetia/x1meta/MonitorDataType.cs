/*
 * Protobuf enum naming the data type of a monitor value: signed and unsigned 8, 16 and 32 bit
 * integers, 32-bit float, and bool.
 */
using ProtoBuf;

namespace jalvetia.x1meta
{
    [ProtoContract(Name = "MonitorDataType")]
    public enum MonitorDataType
    {
        /// <summary>
        /// Each ProtoEnum Value matches its C# value, so the serialized number and the enum value
        /// agree; the two must be changed together.
        /// </summary>
        [ProtoEnum(Name = "Data_Type_Int8", Value = 0)]
        Data_Type_Int8 = 0,
        [ProtoEnum(Name = "Data_Type_Uint8", Value = 1)]
        Data_Type_Uint8 = 1,
        [ProtoEnum(Name = "Data_Type_Int16", Value = 2)]
        Data_Type_Int16 = 2,
        [ProtoEnum(Name = "Data_Type_Uint16", Value = 3)]
        Data_Type_Uint16 = 3,
        [ProtoEnum(Name = "Data_Type_Int32", Value = 4)]
        Data_Type_Int32 = 4,
        [ProtoEnum(Name = "Data_Type_Uint32", Value = 5)]
        Data_Type_Uint32 = 5,
        [ProtoEnum(Name = "Data_Type_Float32", Value = 6)]
        Data_Type_Float32 = 6,
        [ProtoEnum(Name = "Data_Type_Bool", Value = 7)]
        Data_Type_Bool = 7
    }
}
