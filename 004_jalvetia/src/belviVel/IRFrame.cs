/*
 * A protobuf-net message with an optional repetitionCount (field 1) and the list of pulse timings
 * (field 2). The setter raises PropertyChanged, while changes to the timing list raise nothing.
 */
namespace belviVel {
  [global::ProtoBuf.ProtoContract(Name=@"IRFrame")]
  public partial class IRFrame : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// A frame of pulse timings (microseconds) with its repetition count.
    /// </summary>
    public IRFrame() {}

    /// <summary>
    /// Null means unset: the getter then returns 0, and ShouldSerializerepetitionCount keeps the
    /// field out of the output, so an unset count can be told apart from an explicit 0.
    /// </summary>
    private uint? _repetitionCount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"repetitionCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint repetitionCount {
      get { return _repetitionCount ?? default(uint); }
      set {
        _repetitionCount = value;
        OnPropertyChanged("repetitionCount");
      }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool repetitionCountSpecified {
      get { return _repetitionCount != null; }
      set {
        // Acts only when the flag flips: true on an unset count stores 0, false clears the count;
        // no event is raised.
        if (value == (_repetitionCount == null)) {
          _repetitionCount = value ? this.repetitionCount : default(uint?);
        }
      }
    }
    private bool ShouldSerializerepetitionCount() { return repetitionCountSpecified; }
    private void ResetrepetitionCount() { repetitionCountSpecified = false; }

    /// <summary>
    /// Each timing is a uint written as a varint in list order, so values range from 0 to
    /// 4294967295 and their order is kept.
    /// </summary>
    private readonly System.Collections.Generic.List<uint> _pulseTiming = new System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(2, Name=@"pulseTiming", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<uint> pulseTiming {
      get { return _pulseTiming; }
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
