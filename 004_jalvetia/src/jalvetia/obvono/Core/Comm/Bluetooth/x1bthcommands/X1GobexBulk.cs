/*
 * Holds a multi-value Gobex message for protobuf-net: two repeated fields written packed, an
 * optional error code and an optional MonitorBulk flag. The lists are created with the object and
 * exposed without setters. A reader therefore fills them by adding, and callers add to or clear
 * them instead of replacing them.
 */
namespace Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands
{
  using global::System;

    /// <summary>
    /// Several Gobex values at once: guidlist and simple_vals are parallel lists. A request
    /// without values reads the GUIDs, one with values writes them; the reply lists the GUIDs it
    /// answers with their values. MonitorBulk marks a read of monitor values.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"X1GobexBulk")]
  public class X1GobexBulk : global::ProtoBuf.IExtensible
  {
    public X1GobexBulk() {}

    private readonly global::System.Collections.Generic.List<uint> _guidlist = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// Packed and FixedSize: all GUIDs go in one length-delimited field at 4 bytes each, so three
    /// GUIDs take 12 bytes of payload. An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"guidlist", DataFormat = global::ProtoBuf.DataFormat.FixedSize, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public global::System.Collections.Generic.List<uint> guidlist
    {
      get { return _guidlist; }
    }

    private readonly global::System.Collections.Generic.List<uint> _simple_vals = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// Packed varints take 1 to 5 bytes per value by size: 100 takes one byte, 300 takes two.
    /// Nothing here keeps the count equal to guidlist's.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"simple_vals", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public global::System.Collections.Generic.List<uint> simple_vals
    {
      get { return _simple_vals; }
    }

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

    /// <summary>
    /// Null until set, so MonitorBulkSpecified tells an explicit false from an absent flag.
    /// </summary>
    private bool? _MonitorBulk;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"MonitorBulk", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool MonitorBulk
    {
      get { return _MonitorBulk ?? default(bool); }
      set { _MonitorBulk = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool MonitorBulkSpecified
    {
      get { return _MonitorBulk != null; }
      set { if (value == (_MonitorBulk == null)) _MonitorBulk = value ? this.MonitorBulk : (bool?)null; }
    }
    private bool ShouldSerializeMonitorBulk() { return MonitorBulkSpecified; }
    private void ResetMonitorBulk() { MonitorBulkSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
