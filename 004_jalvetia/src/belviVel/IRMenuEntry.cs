/*
 * A menu line as a protobuf-net message: a required index (field 1), optional text (field 2) and
 * two optional targets, irScreen (field 3) and submenu (field 4). The targets are separate fields,
 * so nothing here stops both or neither from being set; the code that reads an entry decides which
 * one counts.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRMenuEntry")]
  public partial class IRMenuEntry : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// A menu line: it opens either a screen (by id) or a submenu.
    /// </summary>
    public IRMenuEntry() {}

    /// <summary>
    /// IsRequired makes protobuf-net write index even when it is 0. The field has no unset state.
    /// </summary>
    private uint _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index {
      get { return _index; }
      set {
        _index = value;
        OnPropertyChanged("index");
      }
    }

    private string _text;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text {
      // Unset text reads as the empty string, so use textSpecified to tell unset text from empty
      // text.
      get { return _text ?? ""; }
      set {
        _text = value;
        OnPropertyChanged("text");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool textSpecified {
      get { return _text != null; }
      set {
        // Setting true on unset text stores the getter's empty string, which is then written;
        // setting false clears the text. No event is raised.
        if (value == (_text == null)) {
          _text = value ? this.text : default(string);
        }
      }
    }
    private bool ShouldSerializetext() { return textSpecified; }
    private void Resettext() { textSpecified = false; }

    private IRScreenReference _irScreen;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"irScreen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRScreenReference irScreen {
      get { return _irScreen; }
      set {
        _irScreen = value;
        OnPropertyChanged("irScreen");
      }
    }

    /// <summary>
    /// A submenu is nested inside the entry itself, whereas a screen is only referred to through
    /// irScreen.
    /// </summary>
    private IRSubMenu _submenu;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"submenu", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRSubMenu submenu {
      get { return _submenu; }
      set {
        _submenu = value;
        OnPropertyChanged("submenu");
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
