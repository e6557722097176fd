/*
 * Protobuf-serializable enum with two members: LEGACY at 1024 and CURRENT at 1025.
 */
namespace Core.Logic.XPAHandler.Data
{
    using global::System;

    [global::ProtoBuf.ProtoContractAttribute(Name=@"ParameterMagic")]
  public enum ParameterMagic
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"LEGACY", Value=1024)]
    LEGACY = 1024,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CURRENT", Value=1025)]
    CURRENT = 1025,
  }

}
