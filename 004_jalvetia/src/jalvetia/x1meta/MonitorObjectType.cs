/*
 * Defines a protobuf-net enum of seven members numbered 0 through 6 with no gaps. Each ProtoEnum
 * attribute carries the same name and value as its C# member.
 */
namespace jalvetia.x1meta
{
    [global::ProtoBuf.ProtoContract(Name="MonitorObjectType")]
    public enum MonitorObjectType
    {
        
        /// <summary>
        /// An unassigned field of this type holds this member, since C# enums default to zero.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="OBJECT_TYPE_INVALID", Value=0)]
        OBJECT_TYPE_INVALID = 0,
        
        [global::ProtoBuf.ProtoEnum(Name="OBJECT_TYPE_RPDO", Value=1)]
        OBJECT_TYPE_RPDO = 1,
        
        [global::ProtoBuf.ProtoEnum(Name="OBJECT_TYPE_TPDO", Value=2)]
        OBJECT_TYPE_TPDO = 2,
        
        [global::ProtoBuf.ProtoEnum(Name="OBJECT_TYPE_CSDO", Value=3)]
        OBJECT_TYPE_CSDO = 3,
        
        [global::ProtoBuf.ProtoEnum(Name="OBJECT_TYPE_SSDO", Value=4)]
        OBJECT_TYPE_SSDO = 4,
        
        [global::ProtoBuf.ProtoEnum(Name="OBJECT_TYPE_MRPDO", Value=5)]
        OBJECT_TYPE_MRPDO = 5,
        
        [global::ProtoBuf.ProtoEnum(Name="OBJECT_TYPE_MTPDO", Value=6)]
        OBJECT_TYPE_MTPDO = 6,
    }
}
