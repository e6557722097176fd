/*
 * Carries one optional screen id as field 1. The backing field is nullable, so an absent id stays
 * distinct from id 0 while the public property still reads as a plain uint.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRScreenReference")]
  public partial class IRScreenReference : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// Points a menu entry at an IRScreen by its irScreenId.
    /// </summary>
    public IRScreenReference() {}

    private uint? _irScreenId;
    /// <summary>
    /// TwosComplement writes the uint as a plain varint: id 5 takes one byte and id 300 takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"irScreenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint irScreenId {
      // Returns 0 both for an unset id and for an explicit 0; only irScreenIdSpecified separates
      // the two.
      get { return _irScreenId ?? default(uint); }
      set {
        _irScreenId = value;
        OnPropertyChanged("irScreenId");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool irScreenIdSpecified {
      get { return _irScreenId != null; }
      set {
        // Only a change of state acts: true on an unset id stores 0, false drops the id, and
        // neither raises PropertyChanged.
        if (value == (_irScreenId == null)) {
          _irScreenId = value ? this.irScreenId : default(uint?);
        }
      }
    }
    private bool ShouldSerializeirScreenId() { return irScreenIdSpecified; }
    private void ResetirScreenId() { irScreenIdSpecified = false; }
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
