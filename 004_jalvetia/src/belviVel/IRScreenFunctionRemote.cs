/*
 * Describes a remote screen by an optional title and five optional function keys, each an
 * IRScreenFunctionRemoteButton, as protobuf fields 1 to 6. These use the same numbers and names
 * that IRScreenRemote uses for its first six. Each setter stores the value and then raises
 * PropertyChanged with the property's name. Nothing checks that keys are set or distinct, so the
 * same button object may fill several slots.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRScreenFunctionRemote")]
  public partial class IRScreenFunctionRemote : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// The five function keys of a remote without digits.
    /// </summary>
    public IRScreenFunctionRemote() {}

    private string _title;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title {
      // Unlike text in IRScreen6ButtonPageButton, title has no Specified flag and reads as null
      // when unset; protobuf-net leaves a null string out of the output.
      get { return _title; }
      set {
        _title = value;
        OnPropertyChanged("title");
      }
    }

    private IRScreenFunctionRemoteButton _onOff;
    /// <summary>
    /// A null key is not written, so a remote read back has null in every slot the sender left
    /// empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"onOff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenFunctionRemoteButton onOff {
      get { return _onOff; }
      set {
        _onOff = value;
        OnPropertyChanged("onOff");
      }
    }

    private IRScreenFunctionRemoteButton _channelUp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"channelUp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenFunctionRemoteButton channelUp {
      get { return _channelUp; }
      set {
        _channelUp = value;
        OnPropertyChanged("channelUp");
      }
    }

    private IRScreenFunctionRemoteButton _channelDown;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"channelDown", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenFunctionRemoteButton channelDown {
      get { return _channelDown; }
      set {
        _channelDown = value;
        OnPropertyChanged("channelDown");
      }
    }

    private IRScreenFunctionRemoteButton _volumeUp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"volumeUp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenFunctionRemoteButton volumeUp {
      get { return _volumeUp; }
      set {
        _volumeUp = value;
        OnPropertyChanged("volumeUp");
      }
    }

    private IRScreenFunctionRemoteButton _volumeDown;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"volumeDown", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenFunctionRemoteButton volumeDown {
      get { return _volumeDown; }
      set {
        _volumeDown = value;
        OnPropertyChanged("volumeDown");
      }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Checks for subscribers first, so a setter with no listeners only stores its value.
    /// </summary>
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps fields read from the wire that this contract does not declare, creating the store only
    /// when createIfMissing is true, so they are written back on the next serialize.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
