/*
 * Holds one actuator's settings as a protobuf-net message that also reports changes through
 * INotifyPropertyChanged. Every serialized value is optional and kept in a nullable field, so an
 * absent value and a zero are told apart through the ...Specified properties, and the serializer
 * asks ShouldSerialize... before writing each one. Setters of the values raise PropertyChanged, so
 * a bound view refreshes. The four ...Type properties carry no ProtoMember and are never written,
 * so a freshly read actuator has them null.
 */
namespace prineNia
{
    /// <summary>
    /// One actuator of the seat: its logical id, cut-out current, resistance and wiring options; the
    /// ...Type members are the parameter types of the meta that its values are shown with. Field
    /// numbers are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Actuator")]
    public partial class Actuator : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Unset reads as 0 and is not written; assigning 0 marks it set, so tag 1 is then written
        /// with value 0.
        /// </summary>
        private uint? _logicalActuatorId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"logicalActuatorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint logicalActuatorId
        {
            get { return _logicalActuatorId ?? default(uint); }
            // Raises PropertyChanged on every assignment, even when the value is the same.
            set { _logicalActuatorId = value; OnPropertyChanged("logicalActuatorId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool logicalActuatorIdSpecified
        {
            get { return _logicalActuatorId != null; }
            // Writes the backing field directly, so turning the flag on or off raises no
            // PropertyChanged; a view bound to logicalActuatorId is not told that it fell back to
            // 0.
            set { if (value == (_logicalActuatorId == null)) _logicalActuatorId = value ? logicalActuatorId : (uint?)null; }
        }
        private bool ShouldSerializelogicalActuatorId() { return logicalActuatorIdSpecified; }
        private void ResetlogicalActuatorId() { logicalActuatorIdSpecified = false; }

        /// <summary>
        /// Held apart from cutoutCurrentF32 under its own tag; the class keeps no link between the
        /// two, so either can be set, unset or differ from the other.
        /// </summary>
        private uint? _cutoutCurrent;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cutoutCurrent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint cutoutCurrent
        {
            get { return _cutoutCurrent ?? default(uint); }
            set { _cutoutCurrent = value; OnPropertyChanged("cutoutCurrent"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool cutoutCurrentSpecified
        {
            get { return _cutoutCurrent != null; }
            set { if (value == (_cutoutCurrent == null)) _cutoutCurrent = value ? cutoutCurrent : (uint?)null; }
        }
        private bool ShouldSerializecutoutCurrent() { return cutoutCurrentSpecified; }
        private void ResetcutoutCurrent() { cutoutCurrentSpecified = false; }

        private float? _cutoutCurrentF32;
        /// <summary>
        /// Written as four bytes whatever its value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"cutoutCurrentF32", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float cutoutCurrentF32
        {
            get { return _cutoutCurrentF32 ?? default(float); }
            set { _cutoutCurrentF32 = value; OnPropertyChanged("cutoutCurrentF32"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool cutoutCurrentF32Specified
        {
            get { return _cutoutCurrentF32 != null; }
            set { if (value == (_cutoutCurrentF32 == null)) _cutoutCurrentF32 = value ? cutoutCurrentF32 : (float?)null; }
        }
        private bool ShouldSerializecutoutCurrentF32() { return cutoutCurrentF32Specified; }
        private void ResetcutoutCurrentF32() { cutoutCurrentF32Specified = false; }

        private uint? _resistance;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"resistance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint resistance
        {
            get { return _resistance ?? default(uint); }
            set { _resistance = value; OnPropertyChanged("resistance"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool resistanceSpecified
        {
            get { return _resistance != null; }
            set { if (value == (_resistance == null)) _resistance = value ? resistance : (uint?)null; }
        }
        private bool ShouldSerializeresistance() { return resistanceSpecified; }
        private void Resetresistance() { resistanceSpecified = false; }

        private bool? _polarityInverted;
        /// <summary>
        /// A bool goes out as a varint 0 or 1; a false that was set is written, while an unset
        /// value is not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"polarityInverted", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool polarityInverted
        {
            get { return _polarityInverted ?? default(bool); }
            set { _polarityInverted = value; OnPropertyChanged("polarityInverted"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool polarityInvertedSpecified
        {
            get { return _polarityInverted != null; }
            set { if (value == (_polarityInverted == null)) _polarityInverted = value ? polarityInverted : (bool?)null; }
        }
        private bool ShouldSerializepolarityInverted() { return polarityInvertedSpecified; }
        private void ResetpolarityInverted() { polarityInvertedSpecified = false; }

        private bool? _shortenWhileNotMoving;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"shortenWhileNotMoving", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool shortenWhileNotMoving
        {
            get { return _shortenWhileNotMoving ?? default(bool); }
            set { _shortenWhileNotMoving = value; OnPropertyChanged("shortenWhileNotMoving"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool shortenWhileNotMovingSpecified
        {
            get { return _shortenWhileNotMoving != null; }
            set { if (value == (_shortenWhileNotMoving == null)) _shortenWhileNotMoving = value ? shortenWhileNotMoving : (bool?)null; }
        }
        private bool ShouldSerializeshortenWhileNotMoving() { return shortenWhileNotMovingSpecified; }
        private void ResetshortenWhileNotMoving() { shortenWhileNotMovingSpecified = false; }

        private bool? _analogFeedbackEnabled;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"analogFeedbackEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool analogFeedbackEnabled
        {
            get { return _analogFeedbackEnabled ?? default(bool); }
            set { _analogFeedbackEnabled = value; OnPropertyChanged("analogFeedbackEnabled"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool analogFeedbackEnabledSpecified
        {
            get { return _analogFeedbackEnabled != null; }
            set { if (value == (_analogFeedbackEnabled == null)) _analogFeedbackEnabled = value ? analogFeedbackEnabled : (bool?)null; }
        }
        private bool ShouldSerializeanalogFeedbackEnabled() { return analogFeedbackEnabledSpecified; }
        private void ResetanalogFeedbackEnabled() { analogFeedbackEnabledSpecified = false; }

        private bool? _withoutInternalEndSwitch;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"withoutInternalEndSwitch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool withoutInternalEndSwitch
        {
            get { return _withoutInternalEndSwitch ?? default(bool); }
            set { _withoutInternalEndSwitch = value; OnPropertyChanged("withoutInternalEndSwitch"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool withoutInternalEndSwitchSpecified
        {
            get { return _withoutInternalEndSwitch != null; }
            set { if (value == (_withoutInternalEndSwitch == null)) _withoutInternalEndSwitch = value ? withoutInternalEndSwitch : (bool?)null; }
        }
        private bool ShouldSerializewithoutInternalEndSwitch() { return withoutInternalEndSwitchSpecified; }
        private void ResetwithoutInternalEndSwitch() { withoutInternalEndSwitchSpecified = false; }

        /// <summary>
        /// Type of the logical actuator id (its enumerator values and names).
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType OutputIdType { get; set; }

        /// <summary>
        /// Type of the cut-out current.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.Int32ParameterType CutoutCurrentType { get; set; }

        /// <summary>
        /// Type of the cut-out current as a float.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.Float32ParameterType CutoutCurrentTypeF32 { get; set; }

        /// <summary>
        /// Type of the resistance.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.Int32ParameterType ResistanceType { get; set; }

        /// <summary>
        /// Raised with the property's name from each value setter; the Specified setters and the
        /// ...Type properties do not raise it.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual so a derived class can add work to each change. The ?. reads the event once, so
        /// a handler removed on another thread between the check and the call causes no
        /// NullReferenceException.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the fields the contract does not declare, such as tags above 8, and writes them
        /// back on save.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The extension store is created only when protobuf-net asks with createIfMissing true, so
        /// an actuator read without unknown fields keeps it null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
