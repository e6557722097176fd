/*
 * Defines a protobuf-net enum with two members, 1024 and 1025; no member has the default value
 * zero.
 */
namespace prineNia
{
    [global::ProtoBuf.ProtoContract(Name="SeatPresetStoreMagic")]
    public enum SeatPresetStoreMagic
    {
        
        [global::ProtoBuf.ProtoEnum(Name="VERSION_1", Value=1024)]
        VERSION_1 = 1024,
        
        [global::ProtoBuf.ProtoEnum(Name="CURRENT", Value=1025)]
        CURRENT = 1025,
    }
}
