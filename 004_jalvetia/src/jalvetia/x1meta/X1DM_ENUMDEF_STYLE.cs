/*
 * Defines a protobuf-net enum of five contiguous members, 0 through 4, whose ProtoEnum names match
 * their C# names.
 */
namespace jalvetia.x1meta
{
    [global::ProtoBuf.ProtoContract(Name="X1DM_ENUMDEF_STYLE")]
    public enum X1DM_ENUMDEF_STYLE
    {
        
        /// <summary>
        /// Zero is the default for any unset value of this enum type.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="X1ENUDS_UNDEFINED", Value=0)]
        X1ENUDS_UNDEFINED = 0,
        
        [global::ProtoBuf.ProtoEnum(Name="X1ENUDS_ETORGUID", Value=1)]
        X1ENUDS_ETORGUID = 1,
        
        [global::ProtoBuf.ProtoEnum(Name="X1ENUDS_AUTOCNT", Value=2)]
        X1ENUDS_AUTOCNT = 2,
        
        [global::ProtoBuf.ProtoEnum(Name="X1ENUDS_AUTOSET", Value=3)]
        X1ENUDS_AUTOSET = 3,
        
        [global::ProtoBuf.ProtoEnum(Name="X1ENUDS_DESCRETE", Value=4)]
        X1ENUDS_DESCRETE = 4,
    }
}
