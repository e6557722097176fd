/*
 * One page as a protobuf-net message with six optional button slots, button1 to button6 as fields
 * 1 to 6. The slots are separate properties rather than a list, so a page keeps its layout: an
 * empty slot stays null and is not written, and button4 keeps its place even when button1 to
 * button3 are null.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRScreen6ButtonPage")]
  public partial class IRScreen6ButtonPage : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// One page of an IRScreen6Button; a missing button is left null.
    /// </summary>
    public IRScreen6ButtonPage() {}

    /// <summary>
    /// Slot number and field number match: button1 is field 1, and so on up to button6 as field 6.
    /// Changing a number changes how existing data reads back.
    /// </summary>
    private IRScreen6ButtonPageButton _button1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"button1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreen6ButtonPageButton button1 {
      get { return _button1; }
      // The setter raises PropertyChanged on every call, including a set to the same button or to
      // null.
      set {
        _button1 = value;
        OnPropertyChanged("button1");
      }
    }

    private IRScreen6ButtonPageButton _button2;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"button2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreen6ButtonPageButton button2 {
      get { return _button2; }
      set {
        _button2 = value;
        OnPropertyChanged("button2");
      }
    }

    private IRScreen6ButtonPageButton _button3;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"button3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreen6ButtonPageButton button3 {
      get { return _button3; }
      set {
        _button3 = value;
        OnPropertyChanged("button3");
      }
    }

    private IRScreen6ButtonPageButton _button4;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"button4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreen6ButtonPageButton button4 {
      get { return _button4; }
      set {
        _button4 = value;
        OnPropertyChanged("button4");
      }
    }

    private IRScreen6ButtonPageButton _button5;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"button5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreen6ButtonPageButton button5 {
      get { return _button5; }
      set {
        _button5 = value;
        OnPropertyChanged("button5");
      }
    }

    /// <summary>
    /// The last slot: there is no seventh field, so a page holds at most six buttons.
    /// </summary>
    private IRScreen6ButtonPageButton _button6;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"button6", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreen6ButtonPageButton button6 {
      get { return _button6; }
      set {
        _button6 = value;
        OnPropertyChanged("button6");
      }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Listeners get the slot name, for example "button3", so they can tell which slot changed.
    /// </summary>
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
