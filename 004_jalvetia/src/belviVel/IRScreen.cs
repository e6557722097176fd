/*
 * Describes one screen as a protobuf-net message: an optional screen id and type, a required code
 * set id and three optional body fields, screen6Button, screenRemote and screenFunctionRemote.
 * Each body is its own field, so this class neither keeps the bodies exclusive nor checks them
 * against screenType; keeping them consistent is left to the code that fills the screen. Every
 * setter raises PropertyChanged.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRScreen")]
  public partial class IRScreen : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// A screen of buttons; screenType (a ScreenType value) says which of the three bodies it holds, and
    /// its buttons refer to codes of the code set irCodeSetId.
    /// </summary>
    public IRScreen() {}

    /// <summary>
    /// Unset reads as 0 and is not written; irScreenIdSpecified tells unset from a real 0.
    /// </summary>
    private uint? _irScreenId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"irScreenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint irScreenId {
      get { return _irScreenId ?? default(uint); }
      set {
        _irScreenId = value;
        OnPropertyChanged("irScreenId");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool irScreenIdSpecified {
      get { return _irScreenId != null; }
      set {
        if (value == (_irScreenId == null)) {
          _irScreenId = value ? this.irScreenId : default(uint?);
        }
      }
    }
    private bool ShouldSerializeirScreenId() { return irScreenIdSpecified; }
    private void ResetirScreenId() { irScreenIdSpecified = false; }

    /// <summary>
    /// Stored as a plain uint and not as the ScreenType enum, so any number survives reading and
    /// writing unchanged; mapping it to ScreenType is left to the reader.
    /// </summary>
    private uint? _screenType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"screenType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint screenType {
      get { return _screenType ?? default(uint); }
      set {
        _screenType = value;
        OnPropertyChanged("screenType");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool screenTypeSpecified {
      get { return _screenType != null; }
      set {
        // Acts only when the flag flips: true on an unset type stores 0, which is then written;
        // false clears it. No event is raised.
        if (value == (_screenType == null)) {
          _screenType = value ? this.screenType : default(uint?);
        }
      }
    }
    private bool ShouldSerializescreenType() { return screenTypeSpecified; }
    private void ResetscreenType() { screenTypeSpecified = false; }

    /// <summary>
    /// Required and not nullable: a new screen has irCodeSetId 0 and writes it as 0 unless it is
    /// set first.
    /// </summary>
    private uint _irCodeSetId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"irCodeSetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint irCodeSetId {
      get { return _irCodeSetId; }
      set {
        _irCodeSetId = value;
        OnPropertyChanged("irCodeSetId");
      }
    }

    /// <summary>
    /// A null body is left out of the output. Setting one body raises PropertyChanged for that body
    /// only and does not clear the other two.
    /// </summary>
    private IRScreen6Button _screen6Button;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"screen6Button", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreen6Button screen6Button {
      get { return _screen6Button; }
      set {
        _screen6Button = value;
        OnPropertyChanged("screen6Button");
      }
    }

    private IRScreenRemote _screenRemote;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"screenRemote", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemote screenRemote {
      get { return _screenRemote; }
      set {
        _screenRemote = value;
        OnPropertyChanged("screenRemote");
      }
    }

    private IRScreenFunctionRemote _screenFunctionRemote;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"screenFunctionRemote", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenFunctionRemote screenFunctionRemote {
      get { return _screenFunctionRemote; }
      set {
        _screenFunctionRemote = value;
        OnPropertyChanged("screenFunctionRemote");
      }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// Keeps unknown fields so that they survive reading and writing again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
