/*
 * Defines a protobuf-net enum of seven contiguous members, 0 through 6. Each member maps to a wire
 * name equal to its C# name and a wire value equal to its C# value.
 */
namespace jalvetia.x1meta
{
    [global::ProtoBuf.ProtoContract(Name="X1DM_F32_KIND")]
    public enum X1DM_F32_KIND
    {
        
        /// <summary>
        /// A field of this type that is never set holds this zero member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="X1F32K_UNDEFINED", Value=0)]
        X1F32K_UNDEFINED = 0,
        
        [global::ProtoBuf.ProtoEnum(Name="X1F32K_FULL", Value=1)]
        X1F32K_FULL = 1,
        
        [global::ProtoBuf.ProtoEnum(Name="X1F32K_NO_DEC", Value=2)]
        X1F32K_NO_DEC = 2,
        
        [global::ProtoBuf.ProtoEnum(Name="X1F32K_ONE_DEC", Value=3)]
        X1F32K_ONE_DEC = 3,
        
        [global::ProtoBuf.ProtoEnum(Name="X1F32K_TWO_DEC", Value=4)]
        X1F32K_TWO_DEC = 4,
        
        [global::ProtoBuf.ProtoEnum(Name="X1F32K_THREE_DEC", Value=5)]
        X1F32K_THREE_DEC = 5,
        
        [global::ProtoBuf.ProtoEnum(Name="X1F32K_FOUR_DEC", Value=6)]
        X1F32K_FOUR_DEC = 6,
    }
}
