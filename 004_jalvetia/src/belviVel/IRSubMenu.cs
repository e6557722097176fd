/*
 * Keeps an ordered list of IRMenuEntry messages at field 1, exposed only through a getter, so
 * deserializing fills this same list in place.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRSubMenu")]
  public partial class IRSubMenu : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// One level of the infrared menu.
    /// </summary>
    public IRSubMenu() {}

    private readonly System.Collections.Generic.List<IRMenuEntry> _menuEntry = new System.Collections.Generic.List<IRMenuEntry>();
    [global::ProtoBuf.ProtoMember(1, Name=@"menuEntry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<IRMenuEntry> menuEntry {
      // Changing the entries raises no PropertyChanged, since the list itself is handed out; an
      // empty list writes nothing.
      get { return _menuEntry; }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps undeclared wire fields so they round-trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
