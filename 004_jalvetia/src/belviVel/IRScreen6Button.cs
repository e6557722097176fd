/*
 * Holds a title and an ordered list of six-button pages as a protobuf-net message. Replacing the
 * title raises PropertyChanged; adding pages does not.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRScreen6Button")]
  public partial class IRScreen6Button : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// A titled screen of six buttons per page.
    /// </summary>
    public IRScreen6Button() {}

    /// <summary>
    /// Unlike the text of IRMenuEntry, the title has no Specified flag, and its getter returns null
    /// as it is instead of an empty string.
    /// </summary>
    private string _title;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title {
      get { return _title; }
      set {
        _title = value;
        OnPropertyChanged("title");
      }
    }

    /// <summary>
    /// Page order in the list is the order on the wire and, by the list's order, the order of the
    /// pages.
    /// </summary>
    private readonly System.Collections.Generic.List<IRScreen6ButtonPage> _pages = new System.Collections.Generic.List<IRScreen6ButtonPage>();
    [global::ProtoBuf.ProtoMember(2, Name=@"pages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<IRScreen6ButtonPage> pages {
      get { return _pages; }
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
