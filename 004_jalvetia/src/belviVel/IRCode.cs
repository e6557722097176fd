/*
 * Holds one infrared code as a protobuf-net message: an optional id (field 1), the
 * multiCodeRepetition flag (field 2) and the list of single codes (field 3). The property setters
 * raise PropertyChanged. The id keeps a nullable backing field, so an unset id can be told apart
 * from 0.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRCode")]
  public partial class IRCode : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// What one button sends: one or more single codes, repeated as a whole when multiCodeRepetition is set.
    /// </summary>
    public IRCode() {}

    /// <summary>
    /// Null means unset: the getter then returns 0, and ShouldSerializeid keeps field 1 out of the
    /// output.
    /// </summary>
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
        // Acts only when the flag changes. Setting true on an unset id stores 0; setting false
        // clears it. Neither raises PropertyChanged.
        if (value == (_id == null)) {
          _id = value ? this.id : default(uint?);
        }
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// A plain bool, so false and unset look the same, unlike id.
    /// </summary>
    private bool _multiCodeRepetition;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"multiCodeRepetition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool multiCodeRepetition {
      get { return _multiCodeRepetition; }
      set {
        _multiCodeRepetition = value;
        OnPropertyChanged("multiCodeRepetition");
      }
    }

    /// <summary>
    /// A list with no setter. protobuf-net fills it in place, and adding codes to it raises no
    /// PropertyChanged.
    /// </summary>
    private readonly System.Collections.Generic.List<IRSingleCode> _irSingleCode = new System.Collections.Generic.List<IRSingleCode>();
    [global::ProtoBuf.ProtoMember(3, Name=@"irSingleCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<IRSingleCode> irSingleCode {
      get { return _irSingleCode; }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName) {
      if (PropertyChanged != null) {
        PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// Keeps fields unknown to this contract so that they survive reading and writing again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
