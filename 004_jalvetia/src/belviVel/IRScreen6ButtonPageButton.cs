/*
 * Holds one button's label and code reference as a protobuf-net contract, and raises
 * PropertyChanged after each property setter stores its value. The label keeps a null state of its
 * own, apart from the empty string it reports, and that state decides whether field 1 is written.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRScreen6ButtonPageButton")]
  public partial class IRScreen6ButtonPageButton : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// A labelled button with the code it sends.
    /// </summary>
    public IRScreen6ButtonPageButton() {}

    private string _text;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text {
      // Reading never yields null: an unset label reads as "", so only textSpecified tells unset
      // from empty.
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
        // Acts only when the flag changes state: true on a fresh object stores "", false clears
        // back to null, and neither raises PropertyChanged.
        if (value == (_text == null)) {
          _text = value ? this.text : default(string);
        }
      }
    }
    /// <summary>
    /// Serializers that follow the ShouldSerialize/Reset naming pattern call these to skip or clear
    /// field 1.
    /// </summary>
    private bool ShouldSerializetext() { return textSpecified; }
    private void Resettext() { textSpecified = false; }

    private IRCodeReference _irCodeReference;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"irCodeReference", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRCodeReference irCodeReference {
      get { return _irCodeReference; }
      set {
        _irCodeReference = value;
        OnPropertyChanged("irCodeReference");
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
