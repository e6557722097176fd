/*
 * Holds one byte-block Gobex message for protobuf-net: a required GUID, an optional data field and
 * an optional error code. Presence is tracked by null backing fields and reported by the Specified
 * properties. The ShouldSerialize methods use that presence, so only set fields are written.
 */
namespace Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands
{
  using global::System;

    /// <summary>
    /// A Gobex value of any length (a byte block) by GUID. A request without data reads the
    /// block, one with data writes it; the reply carries the block or an error code.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"X1GobexBin")]
  public class X1GobexBin : global::ProtoBuf.IExtensible
  {
    public X1GobexBin() {}

    private uint _guid;
    /// <summary>
    /// FixedSize writes the GUID as four fixed bytes; it is required, so it is written even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    private byte[] _data;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] data
    {
      // Returns null when absent. The read or write choice rests on dataSpecified, which is true
      // even for an empty array.
      get { return _data; }
      set { _data = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool dataSpecified
    {
      get { return _data != null; }
      // Setting true stores an empty array, which makes the message a write of zero bytes.
      set { if (value == (_data == null)) _data = value ? new byte[0] : (byte[])null; }
    }
    private bool ShouldSerializedata() { return dataSpecified; }
    private void Resetdata() { dataSpecified = false; }

    private uint? _error_code;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error_code
    {
      get { return _error_code ?? default(uint); }
      set { _error_code = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool error_codeSpecified
    {
      get { return _error_code != null; }
      set { if (value == (_error_code == null)) _error_code = value ? this.error_code : (uint?)null; }
    }
    private bool ShouldSerializeerror_code() { return error_codeSpecified; }
    private void Reseterror_code() { error_codeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
