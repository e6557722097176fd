/*
 * Root message of the infrared menu: the menu tree in field 1 and the screens in field 2,
 * serialized through protobuf-net. Replacing irMenu raises PropertyChanged.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRConfiguration")]
  public partial class IRConfiguration : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// The handset's infrared menu: the menu tree and the screens its entries refer to by id.
    /// </summary>
    public IRConfiguration() {}

    /// <summary>
    /// A null irMenu means no menu, and the field is then not written.
    /// </summary>
    private IRSubMenu _irMenu;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"irMenu", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRSubMenu irMenu {
      get { return _irMenu; }
      set {
        _irMenu = value;
        OnPropertyChanged("irMenu");
      }
    }

    /// <summary>
    /// The screens live in this flat list, apart from the menu tree. Adding or removing screens
    /// changes the list in place and raises no PropertyChanged; only replacing irMenu does.
    /// </summary>
    private readonly System.Collections.Generic.List<IRScreen> _irScreens = new System.Collections.Generic.List<IRScreen>();
    [global::ProtoBuf.ProtoMember(2, Name=@"irScreens", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<IRScreen> irScreens {
      get { return _irScreens; }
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
