/*
 * Holds one single-value Gobex message for protobuf-net: a required GUID and two optional numbers
 * whose presence is tracked by nullable backing fields. The Specified properties and
 * ShouldSerialize methods keep absent fields out of the output. As a result, a request that leaves
 * simple_val unset differs on the wire from one that sets it to 0.
 */
namespace Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands
{
  using global::System;

    /// <summary>
    /// One Gobex value by GUID. A request without simple_val reads the value, one with simple_val
    /// writes it; the reply carries the value or an error code.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"X1Gobex")]
  public class X1Gobex : global::ProtoBuf.IExtensible
  {
    public X1Gobex() {}

    private uint _guid;
    /// <summary>
    /// FixedSize writes the GUID as four fixed bytes rather than a varint; being required, it is
    /// written even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    private uint? _simple_val;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"simple_val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint simple_val
    {
      // Absent reads as 0, so a read request and a write of 0 look alike here; simple_valSpecified
      // tells them apart.
      get { return _simple_val ?? default(uint); }
      set { _simple_val = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool simple_valSpecified
    {
      get { return _simple_val != null; }
      // Setting true while absent makes simple_val present as 0, which turns a read request into a
      // write of 0.
      set { if (value == (_simple_val == null)) _simple_val = value ? this.simple_val : (uint?)null; }
    }
    private bool ShouldSerializesimple_val() { return simple_valSpecified; }
    private void Resetsimple_val() { simple_valSpecified = false; }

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
