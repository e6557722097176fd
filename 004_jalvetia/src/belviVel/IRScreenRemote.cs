/*
 * Describes a full remote screen with an optional title, five function keys at fields 2 to 6, the
 * digit keys number0 to number9 at fields 7 to 16, and a nullable isDirectSendActive flag at field
 * 17. The digit n sits at field n + 7, so number3 is field 10. Every setter stores first and then
 * raises PropertyChanged with the property's name. The flag's Specified property changes the field
 * without any event. No key is required or checked, so a remote may carry any subset of them.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRScreenRemote")]
  public partial class IRScreenRemote : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// A TV-style remote: five function keys and the digits 0-9; the keys' labels are implied.
    /// </summary>
    public IRScreenRemote() {}

    private string _title;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title {
      // title reads as null when unset and has no Specified flag; protobuf-net leaves a null
      // string out of the output.
      get { return _title; }
      set {
        _title = value;
        OnPropertyChanged("title");
      }
    }

    private IRScreenRemoteButton _onOff;
    /// <summary>
    /// Each key slot holds its own IRScreenRemoteButton; null is the default, is not written, and
    /// reads back as null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"onOff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton onOff {
      get { return _onOff; }
      set {
        _onOff = value;
        OnPropertyChanged("onOff");
      }
    }

    private IRScreenRemoteButton _channelUp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"channelUp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton channelUp {
      get { return _channelUp; }
      set {
        _channelUp = value;
        OnPropertyChanged("channelUp");
      }
    }

    private IRScreenRemoteButton _channelDown;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"channelDown", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton channelDown {
      get { return _channelDown; }
      set {
        _channelDown = value;
        OnPropertyChanged("channelDown");
      }
    }

    private IRScreenRemoteButton _volumeUp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"volumeUp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton volumeUp {
      get { return _volumeUp; }
      set {
        _volumeUp = value;
        OnPropertyChanged("volumeUp");
      }
    }

    private IRScreenRemoteButton _volumeDown;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"volumeDown", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton volumeDown {
      get { return _volumeDown; }
      set {
        _volumeDown = value;
        OnPropertyChanged("volumeDown");
      }
    }

    private IRScreenRemoteButton _number0;
    /// <summary>
    /// Digit fields continue the numbering from volumeDown at 6, and data already written depends
    /// on these numbers, so renumbering any of them misreads it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"number0", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton number0 {
      get { return _number0; }
      set {
        _number0 = value;
        OnPropertyChanged("number0");
      }
    }

    private IRScreenRemoteButton _number1;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"number1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton number1 {
      get { return _number1; }
      set {
        _number1 = value;
        OnPropertyChanged("number1");
      }
    }

    private IRScreenRemoteButton _number2;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"number2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton number2 {
      get { return _number2; }
      set {
        _number2 = value;
        OnPropertyChanged("number2");
      }
    }

    private IRScreenRemoteButton _number3;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"number3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton number3 {
      get { return _number3; }
      set {
        _number3 = value;
        OnPropertyChanged("number3");
      }
    }

    private IRScreenRemoteButton _number4;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"number4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton number4 {
      get { return _number4; }
      set {
        _number4 = value;
        OnPropertyChanged("number4");
      }
    }

    private IRScreenRemoteButton _number5;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"number5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton number5 {
      get { return _number5; }
      set {
        _number5 = value;
        OnPropertyChanged("number5");
      }
    }

    private IRScreenRemoteButton _number6;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"number6", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton number6 {
      get { return _number6; }
      set {
        _number6 = value;
        OnPropertyChanged("number6");
      }
    }

    private IRScreenRemoteButton _number7;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"number7", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton number7 {
      get { return _number7; }
      set {
        _number7 = value;
        OnPropertyChanged("number7");
      }
    }

    private IRScreenRemoteButton _number8;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"number8", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton number8 {
      get { return _number8; }
      set {
        _number8 = value;
        OnPropertyChanged("number8");
      }
    }

    private IRScreenRemoteButton _number9;
    /// <summary>
    /// number9 is field 16, the first here whose key takes two bytes: the key is field * 8 + wire
    /// type, and 16 * 8 + 2 = 130 is past the one-byte varint limit of 127, while field 15 gives
    /// 122.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"number9", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenRemoteButton number9 {
      get { return _number9; }
      set {
        _number9 = value;
        OnPropertyChanged("number9");
      }
    }

    /// <summary>
    /// Nullable, so a false that was set on purpose stays apart from a flag the sender never set,
    /// although both read as false.
    /// </summary>
    private bool? _isDirectSendActive;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"isDirectSendActive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isDirectSendActive {
      get { return _isDirectSendActive ?? default(bool); }
      set {
        _isDirectSendActive = value;
        // Assigning false still stores a value, so isDirectSendActiveSpecified turns true and
        // field 17 is written with false.
        OnPropertyChanged("isDirectSendActive");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool isDirectSendActiveSpecified {
      get { return _isDirectSendActive != null; }
      set {
        if (value == (_isDirectSendActive == null)) {
          // True on an unset flag stores false so that it is written, false clears it to null so
          // field 17 is skipped, and neither raises PropertyChanged.
          _isDirectSendActive = value ? this.isDirectSendActive : default(bool?);
        }
      }
    }
    /// <summary>
    /// Called by serializers that honour the ShouldSerialize naming pattern, so field 17 is written
    /// only while the flag holds a value.
    /// </summary>
    private bool ShouldSerializeisDirectSendActive() { return isDirectSendActiveSpecified; }
    private void ResetisDirectSendActive() { isDirectSendActiveSpecified = false; }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Handlers run synchronously inside the setter, after the new value is stored, so they can
    /// read it back.
    /// </summary>
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Fields from the wire that this contract lacks are kept here and written back, so a remote
    /// passed through this code keeps them.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
