/*
 * Wraps one optional IRCodeReference as field 1 for a single key of IRScreenRemote, so each of its
 * fifteen key slots holds a separate message that raises PropertyChanged when its reference is
 * replaced.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRScreenRemoteButton")]
  public partial class IRScreenRemoteButton : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// A key of an IRScreenRemote.
    /// </summary>
    public IRScreenRemoteButton() {}

    private IRCodeReference _irCodeReference;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"irCodeReference", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IRCodeReference irCodeReference {
      get { return _irCodeReference; }
      set {
        // The event fires even when the same object is assigned again, since no comparison is
        // made.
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
    /// <summary>
    /// Unknown fields are kept in extensionObject and written back.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
