/*
 * Protobuf-serializable enum with one member, CURRENT, whose value is 1024.
 */
namespace Core.Logic.XPAHandler.Data
{
    using global::System;

    [global::ProtoBuf.ProtoContractAttribute(Name=@"ByteArrayMagic")]
  public enum ByteArrayMagic
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CURRENT", Value=1024)]
    CURRENT = 1024,
  }

}
