/*
 * Holds one file transfer message for protobuf-net: a required command field and six optional
 * fields, each tagged with its field number. Each optional field is kept in a nullable or
 * reference backing field, so null means absent. The property getter hides that by returning 0, ""
 * or null, and the matching Specified property and ShouldSerialize and Reset methods expose and
 * clear presence, so only set fields are written. Integers go as varints (TwosComplement); the
 * path and sector data go as length-delimited fields.
 */
namespace Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands
{
  using global::System;

    /// <summary>
    /// One file transfer command (ftcmd_guid: open, close, read, write, delete, ...) with its
    /// argument, path, handle, size and sector data; the reply repeats the command with the
    /// handle, the data or an error code.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"X1FileTrans")]
  public class X1FileTrans : global::ProtoBuf.IExtensible
  {
    public X1FileTrans() {}

    private uint _ftcmd_guid;
    /// <summary>
    /// IsRequired makes this field written on every serialize, even when it is 0; it has no
    /// Specified pair and no nullable backing field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ftcmd_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ftcmd_guid
    {
      get { return _ftcmd_guid; }
      set { _ftcmd_guid = value; }
    }
    /// <summary>
    /// Null until set. The getter returns 0 either way, so only ftarg_guidSpecified tells an
    /// explicit 0 from an absent field.
    /// </summary>
    private uint? _ftarg_guid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ftarg_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ftarg_guid
    {
      get { return _ftarg_guid ?? default(uint); }
      set { _ftarg_guid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool ftarg_guidSpecified
    {
      get { return _ftarg_guid != null; }
      // Acts only when asked to change presence. Setting true on an absent field stores the
      // getter's result, 0, so the field is present with 0. Setting false on a present field nulls
      // it. The other two cases leave the value untouched.
      set { if (value == (_ftarg_guid == null)) _ftarg_guid = value ? this.ftarg_guid : (uint?)null; }
    }
    /// <summary>
    /// ShouldSerialize is the name pattern protobuf-net checks before writing the field; Reset
    /// clears it. Both go through ftarg_guidSpecified.
    /// </summary>
    private bool ShouldSerializeftarg_guid() { return ftarg_guidSpecified; }
    private void Resetftarg_guid() { ftarg_guidSpecified = false; }

    private string _filepath;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"filepath", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string filepath
    {
      // Absent reads as the empty string, so an empty path and no path look the same here;
      // filepathSpecified tells them apart.
      get { return _filepath ?? ""; }
      set { _filepath = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool filepathSpecified
    {
      get { return _filepath != null; }
      set { if (value == (_filepath == null)) _filepath = value ? this.filepath : (string)null; }
    }
    private bool ShouldSerializefilepath() { return filepathSpecified; }
    private void Resetfilepath() { filepathSpecified = false; }

    private uint? _handle;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"handle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint handle
    {
      get { return _handle ?? default(uint); }
      set { _handle = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool handleSpecified
    {
      get { return _handle != null; }
      set { if (value == (_handle == null)) _handle = value ? this.handle : (uint?)null; }
    }
    private bool ShouldSerializehandle() { return handleSpecified; }
    private void Resethandle() { handleSpecified = false; }

    private uint? _size;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint size
    {
      get { return _size ?? default(uint); }
      set { _size = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool sizeSpecified
    {
      get { return _size != null; }
      set { if (value == (_size == null)) _size = value ? this.size : (uint?)null; }
    }
    private bool ShouldSerializesize() { return sizeSpecified; }
    private void Resetsize() { sizeSpecified = false; }

    private byte[] _sector_data;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sector_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] sector_data
    {
      // Unlike the number fields, this getter returns null when absent, so callers must check
      // before using the array.
      get { return _sector_data; }
      set { _sector_data = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool sector_dataSpecified
    {
      get { return _sector_data != null; }
      // Setting true on an absent field stores an empty array, so a zero-length field gets
      // written. Setting false drops the array.
      set { if (value == (_sector_data == null)) _sector_data = value ? new byte[0] : (byte[])null; }
    }
    private bool ShouldSerializesector_data() { return sector_dataSpecified; }
    private void Resetsector_data() { sector_dataSpecified = false; }

    private uint? _error_code;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// Holds fields read from the wire that this class has no member for; GetExtensionObject
    /// creates it only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
