/*
 * Holds one infrared code as a protobuf-net message with five optional scalars and an ordered list
 * of IRFrame messages at field 6. Each scalar has a nullable backing field and a Specified flag.
 * Scalar getters read 0, false or the enum's zero value when unset, so code that must tell absent
 * from zero has to check the matching Specified property. Setters store and then raise
 * PropertyChanged; the Specified setters and changes made through the frame list raise nothing.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRSingleCode")]
  public partial class IRSingleCode : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// One infrared code: carrier, repetition and pause, and its frames of pulse timings.
    /// </summary>
    public IRSingleCode() {}

    private IrCodeType? _codeType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"codeType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public IrCodeType codeType {
      // An unset code type reads as the enum member whose value is 0, the same as one explicitly
      // set to it.
      get { return _codeType ?? default(IrCodeType); }
      set {
        _codeType = value;
        OnPropertyChanged("codeType");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool codeTypeSpecified {
      get { return _codeType != null; }
      set {
        if (value == (_codeType == null)) {
          // True on an unset type stores the zero value so it gets written, false clears it, and
          // any other call leaves it alone.
          _codeType = value ? this.codeType : default(IrCodeType?);
        }
      }
    }
    private bool ShouldSerializecodeType() { return codeTypeSpecified; }
    private void ResetcodeType() { codeTypeSpecified = false; }

    private bool? _considerToggleBit;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"considerToggleBit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool considerToggleBit {
      // Unset reads as false.
      get { return _considerToggleBit ?? default(bool); }
      set {
        _considerToggleBit = value;
        OnPropertyChanged("considerToggleBit");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool considerToggleBitSpecified {
      get { return _considerToggleBit != null; }
      set {
        if (value == (_considerToggleBit == null)) {
          _considerToggleBit = value ? this.considerToggleBit : default(bool?);
        }
      }
    }
    private bool ShouldSerializeconsiderToggleBit() { return considerToggleBitSpecified; }
    private void ResetconsiderToggleBit() { considerToggleBitSpecified = false; }

    private uint? _carrierFrequency;
    /// <summary>
    /// TwosComplement writes a plain varint of seven bits per byte, so two bytes hold at most 16383
    /// and a value of 20000 takes three.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"carrierFrequency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint carrierFrequency {
      get { return _carrierFrequency ?? default(uint); }
      set {
        _carrierFrequency = value;
        OnPropertyChanged("carrierFrequency");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool carrierFrequencySpecified {
      get { return _carrierFrequency != null; }
      set {
        if (value == (_carrierFrequency == null)) {
          _carrierFrequency = value ? this.carrierFrequency : default(uint?);
        }
      }
    }
    private bool ShouldSerializecarrierFrequency() { return carrierFrequencySpecified; }
    private void ResetcarrierFrequency() { carrierFrequencySpecified = false; }

    private uint? _repetitionCount;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"repetitionCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint repetitionCount {
      // Reads 0 when unset; only repetitionCountSpecified tells that apart from an explicit 0.
      get { return _repetitionCount ?? default(uint); }
      set {
        _repetitionCount = value;
        OnPropertyChanged("repetitionCount");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool repetitionCountSpecified {
      get { return _repetitionCount != null; }
      set {
        if (value == (_repetitionCount == null)) {
          // True stores 0 on an unset count, false clears it, and no event is raised.
          _repetitionCount = value ? this.repetitionCount : default(uint?);
        }
      }
    }
    private bool ShouldSerializerepetitionCount() { return repetitionCountSpecified; }
    private void ResetrepetitionCount() { repetitionCountSpecified = false; }

    private uint? _framePauseDuration;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"framePauseDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint framePauseDuration {
      get { return _framePauseDuration ?? default(uint); }
      set {
        _framePauseDuration = value;
        OnPropertyChanged("framePauseDuration");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool framePauseDurationSpecified {
      get { return _framePauseDuration != null; }
      set {
        if (value == (_framePauseDuration == null)) {
          _framePauseDuration = value ? this.framePauseDuration : default(uint?);
        }
      }
    }
    private bool ShouldSerializeframePauseDuration() { return framePauseDurationSpecified; }
    private void ResetframePauseDuration() { framePauseDurationSpecified = false; }

    /// <summary>
    /// Readonly and exposed without a setter, so deserializing adds frames to this same list; their
    /// order on the wire is kept, and an empty list writes nothing for field 6.
    /// </summary>
    private readonly System.Collections.Generic.List<IRFrame> _irFrame = new System.Collections.Generic.List<IRFrame>();
    [global::ProtoBuf.ProtoMember(6, Name=@"irFrame", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<IRFrame> irFrame {
      // Adding, removing or reordering frames raises no PropertyChanged, since the list itself is
      // handed out.
      get { return _irFrame; }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Fields this contract does not declare are kept here and written back on the next serialize.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
