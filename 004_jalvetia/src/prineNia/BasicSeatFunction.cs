/*
 * Holds one basic seat function as a protobuf-net message. Its fields are a nested common-settings
 * message, the referenced actuator id, acceleration, deceleration, maximum speed and an inverted
 * flag. The scalar fields use nullable backing values, so each is written only while set and reads
 * 0 or false otherwise. The four ParameterType descriptors have no ProtoMember attribute and are
 * not written. Every property assignment raises PropertyChanged for this object.
 */
namespace prineNia
{
    /// <summary>
    /// A basic seat function: the actuator it moves, its ramps and speed, and the settings common to
    /// all seat functions. Field numbers are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BasicSeatFunction")]
    public partial class BasicSeatFunction : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// This is a reference, so null means absent and protobuf-net writes nothing for field 1. A
        /// non-null value is written as a length-delimited nested message with tag 0x0A. Changes
        /// made inside the common object raise events on that object, not here.
        /// </summary>
        private SeatFunctionCommon _common;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"common", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SeatFunctionCommon common
        {
            get { return _common; }
            // Replacing the object raises an event here; later edits to the old object no longer
            // affect this message.
            set { _common = value; OnPropertyChanged("common"); }
        }

        /// <summary>
        /// An unset id reads 0; check referencedActuatorIdSpecified before using it.
        /// </summary>
        private uint? _referencedActuatorId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"referencedActuatorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint referencedActuatorId
        {
            get { return _referencedActuatorId ?? default(uint); }
            set { _referencedActuatorId = value; OnPropertyChanged("referencedActuatorId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool referencedActuatorIdSpecified
        {
            get { return _referencedActuatorId != null; }
            set { if (value == (_referencedActuatorId == null)) _referencedActuatorId = value ? referencedActuatorId : (uint?)null; }
        }
        private bool ShouldSerializereferencedActuatorId() { return referencedActuatorIdSpecified; }
        private void ResetreferencedActuatorId() { referencedActuatorIdSpecified = false; }

        /// <summary>
        /// Unsigned and written as a varint: acceleration = 1000 goes out as tag 0x18 followed by
        /// 0xE8 0x07.
        /// </summary>
        private uint? _acceleration;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"acceleration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint acceleration
        {
            get { return _acceleration ?? default(uint); }
            set { _acceleration = value; OnPropertyChanged("acceleration"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool accelerationSpecified
        {
            get { return _acceleration != null; }
            // Toggles presence only when the request differs from the current state. Turning it on
            // for an unset value stores 0, which is then written as an explicit 0 rather than left
            // out.
            set { if (value == (_acceleration == null)) _acceleration = value ? acceleration : (uint?)null; }
        }
        private bool ShouldSerializeacceleration() { return accelerationSpecified; }
        private void Resetacceleration() { accelerationSpecified = false; }

        private uint? _deceleration;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"deceleration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint deceleration
        {
            get { return _deceleration ?? default(uint); }
            set { _deceleration = value; OnPropertyChanged("deceleration"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool decelerationSpecified
        {
            get { return _deceleration != null; }
            set { if (value == (_deceleration == null)) _deceleration = value ? deceleration : (uint?)null; }
        }
        private bool ShouldSerializedeceleration() { return decelerationSpecified; }
        private void Resetdeceleration() { decelerationSpecified = false; }

        /// <summary>
        /// The tag for field 5 is 0x28, so maxSpeed = 100 is written as the two bytes 0x28 0x64.
        /// </summary>
        private uint? _maxSpeed;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"maxSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint maxSpeed
        {
            get { return _maxSpeed ?? default(uint); }
            set { _maxSpeed = value; OnPropertyChanged("maxSpeed"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool maxSpeedSpecified
        {
            get { return _maxSpeed != null; }
            set { if (value == (_maxSpeed == null)) _maxSpeed = value ? maxSpeed : (uint?)null; }
        }
        private bool ShouldSerializemaxSpeed() { return maxSpeedSpecified; }
        private void ResetmaxSpeed() { maxSpeedSpecified = false; }

        /// <summary>
        /// A bool set to false is still written as field 6 with value 0, whereas an unset one is
        /// left out.
        /// </summary>
        private bool? _inverted;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"inverted", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool inverted
        {
            get { return _inverted ?? default(bool); }
            set { _inverted = value; OnPropertyChanged("inverted"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool invertedSpecified
        {
            get { return _inverted != null; }
            set { if (value == (_inverted == null)) _inverted = value ? inverted : (bool?)null; }
        }
        /// <summary>
        /// protobuf-net calls this by name before writing field 6.
        /// </summary>
        private bool ShouldSerializeinverted() { return invertedSpecified; }
        private void Resetinverted() { invertedSpecified = false; }

        /// <summary>
        /// Type of the referenced actuator id.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType ActuatorRefType { get; set; }

        /// <summary>
        /// Type of the acceleration.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.Int32ParameterType AccelerationType { get; set; }

        /// <summary>
        /// Type of the deceleration.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.Int32ParameterType DecelerationType { get; set; }

        /// <summary>
        /// Type of the maximum speed.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.Int32ParameterType MaxSpeedType { get; set; }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Invokes the handlers synchronously; with none attached, nothing runs.
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Preserves unrecognised wire fields across a read and a rewrite.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
