/*
 * Defines protobuf-net message contracts for branding data. DeviceBrandingList carries repeated
 * DeviceBranding entries, and each entry may nest a DeviceIdentity, a Date and a SystemBranding.
 * Each optional scalar lives in a nullable field whose getter returns 0 when unset, and a matching
 * Specified property with ShouldSerialize/Reset methods tells the serializer whether to write it.
 * Every property setter stores the value and then raises PropertyChanged with the property name.
 * List members are read-only references that are filled in place, and fields in a stream that
 * match no tag are kept in each object's extension object.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace cyvaRel
{
  /// <summary>
  /// All three fields are marked required, so they have no Specified flag and are written even when
  /// 0. A new Date holds 0 in each field until it is set, and no value is range-checked.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name="Date")]
  public class Date : global::ProtoBuf.IExtensible, INotifyPropertyChanged
  {
    private uint _year;
    /// <summary>
    /// TwosComplement writes the value as a varint, so a year of 1000 (10 bits) takes two bytes
    /// where FixedSize would take four.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint year
    {
      get { return this._year; }
      set { 
        this._year = value;
        OnPropertyChanged("year");
      }
    }

    private uint _month;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint month
    {
      get { return this._month; }
      set { 
        this._month = value;
        OnPropertyChanged("month");
      }
    }

    private uint _day;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint day
    {
      get { return this._day; }
      set { 
        this._day = value;
        OnPropertyChanged("day");
      }
    }


    // INotifyPropertyChanged events
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises the event only when a handler is attached. Every setter calls it after storing, even
    /// when the new value equals the old one.
    /// </summary>
    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// Holds fields from the stream that match no tag here. GetExtensionObject creates it on
    /// demand, and protobuf-net writes those fields back out, so a round trip keeps the unknown
    /// data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Both members are optional, so an instance with neither one set serializes to an empty message.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name="DeviceIdentity")]
  public class DeviceIdentity : global::ProtoBuf.IExtensible, INotifyPropertyChanged
  {

    private uint? _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      // Returns 0 both when the field was never set and when it was cleared, so a result of 0 does
      // not prove the field is present; check indexSpecified. Any assignment, 0 included, marks
      // the field as specified.
      get { return this._index ?? default(uint); }
      set { 
        this._index = value;
        OnPropertyChanged("index");
      }
    }
    [XmlIgnore]
    public bool indexSpecified
    {
      get { return this._index != null; }
      // Acts only when the flag actually changes. Setting true on an unset field stores the
      // getter's current value, which is 0. Setting false on a set field stores null. The other
      // two cases leave the field alone, and this path raises no PropertyChanged.
      set { if (value == (this._index == null)) this._index = value ? this.index : (uint?)null; }
    }
    /// <summary>
    /// The serializer finds these by their names: ShouldSerializeindex decides whether index is
    /// written, and Resetindex clears it through indexSpecified.
    /// </summary>
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }

    private uint? _debugDeviceId;
    /// <summary>
    /// FixedSize writes debugDeviceId as a 4-byte value rather than a varint, so its size on the
    /// wire does not depend on its magnitude.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="debugDeviceId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint debugDeviceId
    {
      get { return this._debugDeviceId ?? default(uint); }
      set { 
        this._debugDeviceId = value;
        OnPropertyChanged("debugDeviceId");
      }
    }
    [XmlIgnore]
    public bool debugDeviceIdSpecified
    {
      get { return this._debugDeviceId != null; }
      set { if (value == (this._debugDeviceId == null)) this._debugDeviceId = value ? this.debugDeviceId : (uint?)null; }
    }
    private bool ShouldSerializedebugDeviceId() { return debugDeviceIdSpecified; }
    private void ResetdebugDeviceId() { debugDeviceIdSpecified = false; }


    // INotifyPropertyChanged events
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name="SystemBranding")]
  public class SystemBranding : global::ProtoBuf.IExtensible, INotifyPropertyChanged
  {

    private uint? _magicNumber;
    /// <summary>
    /// Like debugDeviceId, this is FixedSize, so it takes 4 bytes whenever it is present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="magicNumber", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint magicNumber
    {
      get { return this._magicNumber ?? default(uint); }
      set { 
        this._magicNumber = value;
        OnPropertyChanged("magicNumber");
      }
    }
    [XmlIgnore]
    public bool magicNumberSpecified
    {
      get { return this._magicNumber != null; }
      set { if (value == (this._magicNumber == null)) this._magicNumber = value ? this.magicNumber : (uint?)null; }
    }
    private bool ShouldSerializemagicNumber() { return magicNumberSpecified; }
    private void ResetmagicNumber() { magicNumberSpecified = false; }

    /// <summary>
    /// This is a repeated field with tag 5, even though it is declared between tags 1 and 3; the
    /// tag, not the declaration order, identifies it in the stream. The list is created once and
    /// never replaced, so callers and the serializer edit it in place, and those edits raise no
    /// PropertyChanged. Because IsPacked is not set, each element is written as its own tagged
    /// varint.
    /// </summary>
    private readonly List<uint> _oemIds = new List<uint>();
    [global::ProtoBuf.ProtoMember(5, Name="oemIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<uint> oemIds
    {
      get { return _oemIds; }
    }

    /// <summary>
    /// A nested message: null means absent, and nothing is written for it. A non-null Date is
    /// written with all three of its required fields. Edits inside the Date raise events on the
    /// Date, not on this object.
    /// </summary>
    private Date _date = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Date date
    {
      get { return _date; }
      set { 
        _date = value;
        OnPropertyChanged("date");
      }
    }

    private uint? _brandingSerial;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="brandingSerial", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint brandingSerial
    {
      get { return this._brandingSerial ?? default(uint); }
      set { 
        this._brandingSerial = value;
        OnPropertyChanged("brandingSerial");
      }
    }
    [XmlIgnore]
    public bool brandingSerialSpecified
    {
      get { return this._brandingSerial != null; }
      set { if (value == (this._brandingSerial == null)) this._brandingSerial = value ? this.brandingSerial : (uint?)null; }
    }
    private bool ShouldSerializebrandingSerial() { return brandingSerialSpecified; }
    private void ResetbrandingSerial() { brandingSerialSpecified = false; }


    // INotifyPropertyChanged events
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Gathers the other contracts: tag 2 nests a DeviceIdentity, tag 4 a Date and tag 6 a
  /// SystemBranding, beside its own optional scalars. Any nested reference may be null, so readers
  /// must check it before use.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name="DeviceBranding")]
  public class DeviceBranding : global::ProtoBuf.IExtensible, INotifyPropertyChanged
  {

    private uint? _magicNumber;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="magicNumber", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint magicNumber
    {
      get { return this._magicNumber ?? default(uint); }
      set { 
        this._magicNumber = value;
        OnPropertyChanged("magicNumber");
      }
    }
    [XmlIgnore]
    public bool magicNumberSpecified
    {
      get { return this._magicNumber != null; }
      set { if (value == (this._magicNumber == null)) this._magicNumber = value ? this.magicNumber : (uint?)null; }
    }
    private bool ShouldSerializemagicNumber() { return magicNumberSpecified; }
    private void ResetmagicNumber() { magicNumberSpecified = false; }

    /// <summary>
    /// Starts as null, so an instance built in code has no identity until one is assigned, and a
    /// parsed message leaves it null when tag 2 is absent.
    /// </summary>
    private DeviceIdentity _deviceIdentity = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="deviceIdentity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DeviceIdentity deviceIdentity
    {
      get { return _deviceIdentity; }
      set { 
        _deviceIdentity = value;
        OnPropertyChanged("deviceIdentity");
      }
    }

    /// <summary>
    /// This entry holds a single oemId, while SystemBranding carries a list of them in oemIds; both
    /// are varint-encoded.
    /// </summary>
    private uint? _oemId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="oemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint oemId
    {
      get { return this._oemId ?? default(uint); }
      set { 
        this._oemId = value;
        OnPropertyChanged("oemId");
      }
    }
    [XmlIgnore]
    public bool oemIdSpecified
    {
      get { return this._oemId != null; }
      set { if (value == (this._oemId == null)) this._oemId = value ? this.oemId : (uint?)null; }
    }
    private bool ShouldSerializeoemId() { return oemIdSpecified; }
    private void ResetoemId() { oemIdSpecified = false; }

    private Date _date = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Date date
    {
      get { return _date; }
      set { 
        _date = value;
        OnPropertyChanged("date");
      }
    }

    private uint? _brandingSerial;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="brandingSerial", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint brandingSerial
    {
      get { return this._brandingSerial ?? default(uint); }
      set { 
        this._brandingSerial = value;
        OnPropertyChanged("brandingSerial");
      }
    }
    [XmlIgnore]
    public bool brandingSerialSpecified
    {
      get { return this._brandingSerial != null; }
      set { if (value == (this._brandingSerial == null)) this._brandingSerial = value ? this.brandingSerial : (uint?)null; }
    }
    private bool ShouldSerializebrandingSerial() { return brandingSerialSpecified; }
    private void ResetbrandingSerial() { brandingSerialSpecified = false; }

    /// <summary>
    /// Assigning null drops the whole nested SystemBranding from the output. Replacing the
    /// reference raises PropertyChanged for systemBranding, while changes made inside it do not.
    /// </summary>
    private SystemBranding _systemBranding = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="systemBranding", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SystemBranding systemBranding
    {
      get { return _systemBranding; }
      set { 
        _systemBranding = value;
        OnPropertyChanged("systemBranding");
      }
    }


    // INotifyPropertyChanged events
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The top-level container: each DeviceBranding is written as a length-delimited tag 1 entry, and
  /// an empty list writes nothing.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name="DeviceBrandingList")]
  public class DeviceBrandingList : global::ProtoBuf.IExtensible, INotifyPropertyChanged
  {
    /// <summary>
    /// This is a read-only reference. Merging a stream into an existing instance adds entries to
    /// this list rather than replacing it, so a reused instance keeps its earlier entries.
    /// </summary>
    private readonly List<DeviceBranding> _deviceBranding = new List<DeviceBranding>();
    [global::ProtoBuf.ProtoMember(1, Name="deviceBranding", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<DeviceBranding> deviceBranding
    {
      get { return _deviceBranding; }
    }


    // INotifyPropertyChanged events
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
