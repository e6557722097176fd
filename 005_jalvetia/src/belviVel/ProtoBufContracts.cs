// XfwList is built from 006_X1FlashWriterLib/src/belviVel/X1FlashWriterStructures.cs, whose fixed-size
// encoding the flash writer reads and writes on the device; this copy stays out of the build.
#if XFWLIST_005
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"XfwList")]
  public partial class XfwList : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// Both scalar fields are required and always written. The file list writes one entry per
    /// element and nothing when it is empty.
    /// </summary>
    public XfwList() {}

    private XfpVersion _xfpVersion;
    /// <summary>
    /// Tag numbers identify fields on the wire; the Name only labels them. Renumbering breaks
    /// exchange with data written under the old numbers. A required field is written even when it
    /// holds zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"xfpVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public XfpVersion xfpVersion {
      get { return _xfpVersion; }
      // Every assignment raises PropertyChanged, even when the new value equals the old one.
      set {
        _xfpVersion = value;
        OnPropertyChanged("xfpVersion");
      }
    }

    /// <summary>
    /// The list has no setter, so deserialization adds items to this instance. Merging into an
    /// object that already holds files appends rather than replaces. Adding or removing items
    /// raises no PropertyChanged.
    /// </summary>
    private readonly System.Collections.Generic.List<XfwFile> _xfwFile = new System.Collections.Generic.List<XfwFile>();
    [global::ProtoBuf.ProtoMember(2, Name=@"xfwFile", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<XfwFile> xfwFile {
      get { return _xfwFile; }
    }

    private uint _isUnconditional;
    /// <summary>
    /// TwosComplement writes a varint: 1 takes one byte, 300 takes two, and values from 2^28 up
    /// take five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isUnconditional", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint isUnconditional {
      get { return _isUnconditional; }
      set {
        _isUnconditional = value;
        OnPropertyChanged("isUnconditional");
      }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Handlers run synchronously on the thread that set the property, before the setter returns.
    /// </summary>
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// This holds fields whose tag numbers this contract does not declare, so they are written back
    /// out when the object is serialized again. It is created lazily, so with createIfMissing false
    /// the call can return null when nothing unknown was read.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
#endif
namespace cyvaRel {
  [global::ProtoBuf.ProtoContract(Name=@"Date")]
  public partial class Date : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// Nothing here limits the ranges, so month 13 or day 0 is accepted and serialized as given.
    /// </summary>
    public Date() {}

    private uint _year;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint year {
      get { return _year; }
      set {
        _year = value;
        OnPropertyChanged("year");
      }
    }

    private uint _month;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint month {
      get { return _month; }
      set {
        _month = value;
        OnPropertyChanged("month");
      }
    }

    private uint _day;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint day {
      get { return _day; }
      set {
        _day = value;
        OnPropertyChanged("day");
      }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"DeviceIdentity")]
  public partial class DeviceIdentity : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// Presence of each optional field is tracked by a nullable backing field. An unset field reads
    /// as 0 and is not written.
    /// </summary>
    public DeviceIdentity() {}

    private uint? _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index {
      // A 0 here means either unset or an explicit 0. Check indexSpecified to tell the two apart.
      get { return _index ?? default(uint); }
      set {
        _index = value;
        OnPropertyChanged("index");
      }
    }
    /// <summary>
    /// XmlIgnore keeps the flag out of XML as an element of its own. The Specified naming still
    /// lets XmlSerializer use it to decide whether to emit the value.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    public bool indexSpecified {
      get { return _index != null; }
      set {
        // This only acts when the flag actually changes. Setting true on an unset field stores 0,
        // the getter's fallback, and setting false clears it to null. Neither path raises
        // PropertyChanged, because the backing field is written directly.
        if (value == (_index == null)) {
          _index = value ? this.index : default(uint?);
        }
      }
    }
    /// <summary>
    /// protobuf-net finds the ShouldSerialize and Reset methods by name even though they are
    /// private. Renaming the property without renaming them loses the presence check, and a zero
    /// would then be treated as unset.
    /// </summary>
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }

    private uint? _debugDeviceId;
    /// <summary>
    /// FixedSize writes exactly four bytes for any value. For example, 0xFFFFFFFF takes four bytes
    /// where a varint would take five. Changing the format changes the wire type, and existing data
    /// then no longer reads back.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"debugDeviceId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint debugDeviceId {
      get { return _debugDeviceId ?? default(uint); }
      set {
        _debugDeviceId = value;
        OnPropertyChanged("debugDeviceId");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool debugDeviceIdSpecified {
      get { return _debugDeviceId != null; }
      set {
        if (value == (_debugDeviceId == null)) {
          _debugDeviceId = value ? this.debugDeviceId : default(uint?);
        }
      }
    }
    private bool ShouldSerializedebugDeviceId() { return debugDeviceIdSpecified; }
    private void ResetdebugDeviceId() { debugDeviceIdSpecified = false; }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"SystemBranding")]
  public partial class SystemBranding : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// The fields are declared out of tag order, and tag 2 is not used. Tag numbers, not
    /// declaration order, decide how fields are matched on the wire.
    /// </summary>
    public SystemBranding() {}

    private uint? _magicNumber;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"magicNumber", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint magicNumber {
      get { return _magicNumber ?? default(uint); }
      set {
        _magicNumber = value;
        OnPropertyChanged("magicNumber");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool magicNumberSpecified {
      get { return _magicNumber != null; }
      set {
        if (value == (_magicNumber == null)) {
          _magicNumber = value ? this.magicNumber : default(uint?);
        }
      }
    }
    private bool ShouldSerializemagicNumber() { return magicNumberSpecified; }
    private void ResetmagicNumber() { magicNumberSpecified = false; }

    /// <summary>
    /// The list is repeated and not packed, so each ID is written with its own tag. Three IDs cost
    /// three tag bytes plus their varints.
    /// </summary>
    private readonly System.Collections.Generic.List<uint> _oemIds = new System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(5, Name=@"oemIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<uint> oemIds {
      get { return _oemIds; }
    }

    private Date _date;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Date date {
      get { return _date; }
      set {
        _date = value;
        OnPropertyChanged("date");
      }
    }

    private uint? _brandingSerial;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"brandingSerial", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint brandingSerial {
      get { return _brandingSerial ?? default(uint); }
      set {
        _brandingSerial = value;
        OnPropertyChanged("brandingSerial");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool brandingSerialSpecified {
      get { return _brandingSerial != null; }
      set {
        if (value == (_brandingSerial == null)) {
          _brandingSerial = value ? this.brandingSerial : default(uint?);
        }
      }
    }
    private bool ShouldSerializebrandingSerial() { return brandingSerialSpecified; }
    private void ResetbrandingSerial() { brandingSerialSpecified = false; }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"DeviceBranding")]
  public partial class DeviceBranding : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// This embeds an optional identity and an optional SystemBranding. A null nested object is
    /// left off the wire.
    /// </summary>
    public DeviceBranding() {}

    private uint? _magicNumber;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"magicNumber", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint magicNumber {
      get { return _magicNumber ?? default(uint); }
      set {
        _magicNumber = value;
        OnPropertyChanged("magicNumber");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool magicNumberSpecified {
      get { return _magicNumber != null; }
      set {
        if (value == (_magicNumber == null)) {
          _magicNumber = value ? this.magicNumber : default(uint?);
        }
      }
    }
    private bool ShouldSerializemagicNumber() { return magicNumberSpecified; }
    private void ResetmagicNumber() { magicNumberSpecified = false; }

    private DeviceIdentity _deviceIdentity;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"deviceIdentity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DeviceIdentity deviceIdentity {
      get { return _deviceIdentity; }
      set {
        _deviceIdentity = value;
        OnPropertyChanged("deviceIdentity");
      }
    }

    private uint? _oemId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"oemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint oemId {
      get { return _oemId ?? default(uint); }
      set {
        _oemId = value;
        OnPropertyChanged("oemId");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool oemIdSpecified {
      get { return _oemId != null; }
      set {
        if (value == (_oemId == null)) {
          _oemId = value ? this.oemId : default(uint?);
        }
      }
    }
    private bool ShouldSerializeoemId() { return oemIdSpecified; }
    private void ResetoemId() { oemIdSpecified = false; }

    private Date _date;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Date date {
      get { return _date; }
      set {
        _date = value;
        OnPropertyChanged("date");
      }
    }

    private uint? _brandingSerial;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"brandingSerial", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint brandingSerial {
      get { return _brandingSerial ?? default(uint); }
      set {
        _brandingSerial = value;
        OnPropertyChanged("brandingSerial");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool brandingSerialSpecified {
      get { return _brandingSerial != null; }
      set {
        if (value == (_brandingSerial == null)) {
          _brandingSerial = value ? this.brandingSerial : default(uint?);
        }
      }
    }
    private bool ShouldSerializebrandingSerial() { return brandingSerialSpecified; }
    private void ResetbrandingSerial() { brandingSerialSpecified = false; }

    private SystemBranding _systemBranding;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"systemBranding", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SystemBranding systemBranding {
      get { return _systemBranding; }
      set {
        _systemBranding = value;
        OnPropertyChanged("systemBranding");
      }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"DeviceBrandingList")]
  public partial class DeviceBrandingList : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// A single message that carries any number of device brandings. An empty list serializes to no
    /// fields.
    /// </summary>
    public DeviceBrandingList() {}

    private readonly System.Collections.Generic.List<DeviceBranding> _deviceBranding = new System.Collections.Generic.List<DeviceBranding>();
    [global::ProtoBuf.ProtoMember(1, Name=@"deviceBranding", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<DeviceBranding> deviceBranding {
      get { return _deviceBranding; }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
namespace jalvetia.ex1.logicalMaster.accessAndChangeLog {
  [global::ProtoBuf.ProtoContract(Name=@"ChangeLog")]
  public partial class ChangeLog : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// Session log. magicNumber and sessionId are always written. Entries keep the order in which
    /// they were added.
    /// </summary>
    public ChangeLog() {}

    private uint _magicNumber;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"magicNumber", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint magicNumber {
      get { return _magicNumber; }
      set {
        _magicNumber = value;
        OnPropertyChanged("magicNumber");
      }
    }

    private uint _sessionId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sessionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint sessionId {
      get { return _sessionId; }
      set {
        _sessionId = value;
        OnPropertyChanged("sessionId");
      }
    }

    private readonly System.Collections.Generic.List<ChangeLogEntry> _logEntry = new System.Collections.Generic.List<ChangeLogEntry>();
    [global::ProtoBuf.ProtoMember(3, Name=@"logEntry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<ChangeLogEntry> logEntry {
      get { return _logEntry; }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"ChangeLogEntry")]
  public partial class ChangeLogEntry : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    public ChangeLogEntry() {}

    private uint _guid;
    /// <summary>
    /// guid is a plain 32-bit value, not a System.Guid. It and both value fields use the fixed
    /// four-byte format.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint guid {
      get { return _guid; }
      set {
        _guid = value;
        OnPropertyChanged("guid");
      }
    }

    private uint _appliedValue;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"appliedValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint appliedValue {
      get { return _appliedValue; }
      set {
        _appliedValue = value;
        OnPropertyChanged("appliedValue");
      }
    }

    private uint _previousValue;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"previousValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint previousValue {
      get { return _previousValue; }
      set {
        _previousValue = value;
        OnPropertyChanged("previousValue");
      }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
namespace jalvetia.x1meta {
  [global::ProtoBuf.ProtoContract(Name=@"X1DraftMetaParamTypeCommon")]
  public partial class X1MetaParamTypeCommon : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// Only type_guid is required. Every other scalar follows the nullable-plus-Specified pattern,
    /// so unset ones are left off the wire.
    /// </summary>
    public X1MetaParamTypeCommon() {}

    private uint _type_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint type_guid {
      get { return _type_guid; }
      set {
        _type_guid = value;
        OnPropertyChanged("type_guid");
      }
    }

    private uint? _ref_fbt_guid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ref_fbt_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint ref_fbt_guid {
      get { return _ref_fbt_guid ?? default(uint); }
      set {
        _ref_fbt_guid = value;
        OnPropertyChanged("ref_fbt_guid");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool ref_fbt_guidSpecified {
      get { return _ref_fbt_guid != null; }
      set {
        if (value == (_ref_fbt_guid == null)) {
          _ref_fbt_guid = value ? this.ref_fbt_guid : default(uint?);
        }
      }
    }
    private bool ShouldSerializeref_fbt_guid() { return ref_fbt_guidSpecified; }
    private void Resetref_fbt_guid() { ref_fbt_guidSpecified = false; }

    private string _identification;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"identification", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string identification {
      // The getter never returns null. Use identificationSpecified to tell an absent string from
      // one the caller set. Assigning null clears presence as well.
      get { return _identification ?? ""; }
      set {
        _identification = value;
        OnPropertyChanged("identification");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool identificationSpecified {
      get { return _identification != null; }
      set {
        if (value == (_identification == null)) {
          // Setting true on an absent string stores the getter's fallback rather than null, so the
          // field is written from then on.
          _identification = value ? this.identification : default(string);
        }
      }
    }
    private bool ShouldSerializeidentification() { return identificationSpecified; }
    private void Resetidentification() { identificationSpecified = false; }

    private uint? _name_txt_guid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name_txt_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint name_txt_guid {
      get { return _name_txt_guid ?? default(uint); }
      set {
        _name_txt_guid = value;
        OnPropertyChanged("name_txt_guid");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool name_txt_guidSpecified {
      get { return _name_txt_guid != null; }
      set {
        if (value == (_name_txt_guid == null)) {
          _name_txt_guid = value ? this.name_txt_guid : default(uint?);
        }
      }
    }
    private bool ShouldSerializename_txt_guid() { return name_txt_guidSpecified; }
    private void Resetname_txt_guid() { name_txt_guidSpecified = false; }

    private uint? _help_txt_guid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"help_txt_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint help_txt_guid {
      get { return _help_txt_guid ?? default(uint); }
      set {
        _help_txt_guid = value;
        OnPropertyChanged("help_txt_guid");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool help_txt_guidSpecified {
      get { return _help_txt_guid != null; }
      set {
        if (value == (_help_txt_guid == null)) {
          _help_txt_guid = value ? this.help_txt_guid : default(uint?);
        }
      }
    }
    private bool ShouldSerializehelp_txt_guid() { return help_txt_guidSpecified; }
    private void Resethelp_txt_guid() { help_txt_guidSpecified = false; }

    private uint? _access_rights;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"access_rights", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint access_rights {
      get { return _access_rights ?? default(uint); }
      set {
        _access_rights = value;
        OnPropertyChanged("access_rights");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool access_rightsSpecified {
      get { return _access_rights != null; }
      set {
        if (value == (_access_rights == null)) {
          _access_rights = value ? this.access_rights : default(uint?);
        }
      }
    }
    private bool ShouldSerializeaccess_rights() { return access_rightsSpecified; }
    private void Resetaccess_rights() { access_rightsSpecified = false; }

    private X1DM_ACC_MODE? _access_mode;
    /// <summary>
    /// An unset field reads as default(X1DM_ACC_MODE), the enum's zero value, which need not be a
    /// named member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"access_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public X1DM_ACC_MODE access_mode {
      get { return _access_mode ?? default(X1DM_ACC_MODE); }
      set {
        _access_mode = value;
        OnPropertyChanged("access_mode");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool access_modeSpecified {
      get { return _access_mode != null; }
      set {
        if (value == (_access_mode == null)) {
          _access_mode = value ? this.access_mode : default(X1DM_ACC_MODE?);
        }
      }
    }
    private bool ShouldSerializeaccess_mode() { return access_modeSpecified; }
    private void Resetaccess_mode() { access_modeSpecified = false; }

    private uint? _unit;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint unit {
      get { return _unit ?? default(uint); }
      set {
        _unit = value;
        OnPropertyChanged("unit");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool unitSpecified {
      get { return _unit != null; }
      set {
        if (value == (_unit == null)) {
          _unit = value ? this.unit : default(uint?);
        }
      }
    }
    private bool ShouldSerializeunit() { return unitSpecified; }
    private void Resetunit() { unitSpecified = false; }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
