/*
 * Groups IRCode messages under an optional set id as a protobuf-net message. The id reads as 0
 * when unset and is then not written, while irCode is a fixed list filled in place. Nothing in
 * this class enforces unique code ids; whoever fills irCode has to keep them unique.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRCodeSet")]
  public partial class IRCodeSet : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// The codes of one screen, each with an id unique within the set.
    /// </summary>
    public IRCodeSet() {}

    private uint? _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id {
      get { return _id ?? default(uint); }
      set {
        _id = value;
        OnPropertyChanged("id");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool idSpecified {
      get { return _id != null; }
      set {
        // Acts only on a change: true on an unset id stores 0, which is then written; false clears
        // the id. No PropertyChanged is raised.
        if (value == (_id == null)) {
          _id = value ? this.id : default(uint?);
        }
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// Code order in the list is the order on the wire. Adding codes raises no PropertyChanged.
    /// </summary>
    private readonly System.Collections.Generic.List<IRCode> _irCode = new System.Collections.Generic.List<IRCode>();
    [global::ProtoBuf.ProtoMember(2, Name=@"irCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<IRCode> irCode {
      get { return _irCode; }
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
