/*
 * Carries one optional code id as a protobuf-net message and raises PropertyChanged when the id is
 * set. The nullable backing field, irCodeIdSpecified and ShouldSerializeirCodeId together keep an
 * unset id out of the output, while the getter reads it as 0.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRCodeReference")]
  public partial class IRCodeReference : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// Points a button at an IRCode by id within its screen's code set; no id means no code.
    /// </summary>
    public IRCodeReference() {}

    private uint? _irCodeId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"irCodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint irCodeId {
      get { return _irCodeId ?? default(uint); }
      set {
        _irCodeId = value;
        OnPropertyChanged("irCodeId");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool irCodeIdSpecified {
      get { return _irCodeId != null; }
      set {
        // Changes only when the flag flips. Setting true on an unset id stores 0, which is then
        // written; setting false clears the id. No event is raised.
        if (value == (_irCodeId == null)) {
          _irCodeId = value ? this.irCodeId : default(uint?);
        }
      }
    }
    private bool ShouldSerializeirCodeId() { return irCodeIdSpecified; }
    private void ResetirCodeId() { irCodeIdSpecified = false; }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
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
