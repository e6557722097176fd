/*
 * Declares a protobuf-net enum whose wire values 0, 5 and 6 equal its member values; zero is also
 * the C# default.
 */
namespace belviVel
{
    [global::ProtoBuf.ProtoContract(Name="IrCodeType")]
    public enum IrCodeType
    {
        
        [global::ProtoBuf.ProtoEnum(Name="IRCT_STANDARD", Value=0)]
        IRCT_STANDARD = 0,
        
        [global::ProtoBuf.ProtoEnum(Name="IRCT_RC5", Value=5)]
        IRCT_RC5 = 5,
        
        [global::ProtoBuf.ProtoEnum(Name="IRCT_RC6", Value=6)]
        IRCT_RC6 = 6,
    }
}
