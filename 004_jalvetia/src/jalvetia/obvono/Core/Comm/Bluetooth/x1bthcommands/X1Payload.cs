/*
 * Protobuf message that holds up to four optional nested payload messages under field numbers 1 to
 * 4, and keeps protobuf-net extension data.
 */
namespace Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands
{
  using global::System;

    [global::ProtoBuf.ProtoContractAttribute(Name=@"X1Payload")]
  public class X1Payload : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net uses the parameterless constructor to create the instance before setting
    /// members during deserialization.
    /// </summary>
    public X1Payload() {}
    
    private X1Gobex _gobex;
    /// <summary>
    /// The field number is the wire identity, so renumbering breaks compatibility with data already
    /// serialized. A member that is not required and defaults to null stays null when absent from
    /// the input.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gobex", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public X1Gobex gobex
    {
      get { return _gobex; }
      set { _gobex = value; }
    }
    private X1GobexBulk _gobexbulk;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gobexbulk", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public X1GobexBulk gobexbulk
    {
      get { return _gobexbulk; }
      set { _gobexbulk = value; }
    }
    private X1GobexBin _gobexbin;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gobexbin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public X1GobexBin gobexbin
    {
      get { return _gobexbin; }
      set { _gobexbin = value; }
    }
    private X1FileTrans _filetrans;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"filetrans", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public X1FileTrans filetrans
    {
      get { return _filetrans; }
      set { _filetrans = value; }
    }
    /// <summary>
    /// Stores unknown fields met during deserialization; GetExtensionObject creates this store only
    /// when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
