/*
 * Declares protobuf-net contracts for a file list. XpaFileList holds a magic value, a maximum
 * entry count and repeated XpaFileInfo records. Each record carries two names, a description, a
 * user id and a Timestamp built from a Time and a Date. The binary format is fixed by the
 * ProtoMember tag numbers, not by the C# names or the Name strings, so tags must stay unchanged
 * for existing data to read back. Every class implements IExtensible, letting protobuf-net keep
 * unrecognised fields in a per-object extension store.
 */
using System.Collections.Generic;
using ProtoBuf;
using jalvetia.systemfunctions;

namespace Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00
{
  /// <summary>
  /// Pairs a Time and a Date as two required sub-messages, tags 1 and 2.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Timestamp")]
  public class Timestamp : global::ProtoBuf.IExtensible
  {
    public Timestamp() {}
    
    private Time _time;
    /// <summary>
    /// IsRequired makes protobuf-net write the field even when it holds its default value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Time time
    {
      get {return _time;}
      set {_time = value;}
    }
    
    private Date _date;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Date date
    {
      get {return _date;}
      set {_date = value;}
    }
    
    /// <summary>
    /// Backing store for unknown fields; GetExtensionObject creates it lazily, only when
    /// createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"Time")]
  public class Time : global::ProtoBuf.IExtensible
  {
    public Time() {}
    
    private uint _hours;
    /// <summary>
    /// TwosComplement is protobuf-net's plain varint encoding, matching a proto uint32; a value
    /// such as 23 takes one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"hours", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hours
    {
      get {return _hours;}
      set {_hours = value;}
    }
    
    private uint _minutes;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"minutes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint minutes
    {
      get {return _minutes;}
      set {_minutes = value;}
    }
    
    private uint _seconds;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"seconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint seconds
    {
      get {return _seconds;}
      set {_seconds = value;}
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"Date")]
  public class Date : global::ProtoBuf.IExtensible
  {
    public Date() {}
    
    /// <summary>
    /// Date and Time values are stored exactly as set; nothing here checks ranges, so a month of 13
    /// serializes unchanged.
    /// </summary>
    private uint _year;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint year
    {
      get {return _year;}
      set {_year = value;}
    }
    
    private uint _month;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint month
    {
      get {return _month;}
      set {_month = value;}
    }
    
    private uint _day;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint day
    {
      get {return _day;}
      set {_day = value;}
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"XpaFileInfo")]
  public class XpaFileInfo : global::ProtoBuf.IExtensible
  {
    public XpaFileInfo() {}
    
    private string _physicalFileName;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"physicalFileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string physicalFileName
    {
      get {return _physicalFileName;}
      set {_physicalFileName = value;}
    }
    
    private string _displayFileName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"displayFileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string displayFileName
    {
      get {return _displayFileName;}
      set {_displayFileName = value;}
    }
    
    private string _description;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string description
    {
      get {return _description;}
      set {_description = value;}
    }
    
    private uint _userId;
    /// <summary>
    /// Written as a plain varint like the time fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint userId
    {
      get {return _userId;}
      set {_userId = value;}
    }
    
    private Timestamp _timestamp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Timestamp timestamp
    {
      get {return _timestamp;}
      set {_timestamp = value;}
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"XpaFileList")]
  public class XpaFileList : global::ProtoBuf.IExtensible
  {
    public XpaFileList() {}
    
    /// <summary>
    /// Enum written as a varint of its numeric value.
    /// </summary>
    private XpaFileListMagic _magic;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"magic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public XpaFileListMagic magic
    {
      get {return _magic;}
      set {_magic = value;}
    }
    
    /// <summary>
    /// Stored alongside the list, but these classes never compare it with xpaFileInfoList.Count.
    /// </summary>
    private uint _maxNumberOfEntries;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxNumberOfEntries", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxNumberOfEntries
    {
      get {return _maxNumberOfEntries;}
      set {_maxNumberOfEntries = value;}
    }
    /// <summary>
    /// Created with the object and exposed without a setter. protobuf-net appends decoded entries
    /// to it, so a fresh instance starts with an empty, non-null list.
    /// </summary>
    private readonly List<XpaFileInfo> _xpaFileInfoList = new List<XpaFileInfo>();
    /// <summary>
    /// Repeated field without IsRequired: an empty list writes nothing, and each entry is written
    /// as its own tag-3 sub-message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"xpaFileInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<XpaFileInfo> xpaFileInfoList
    {
      get {return _xpaFileInfoList;}
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
