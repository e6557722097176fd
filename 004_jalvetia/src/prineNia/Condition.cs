/*
 * Holds one restriction condition as a protobuf-net message whose four fields are nested messages,
 * each a different kind of condition. Each is a plain reference: null leaves its field out, and a
 * non-null value is written as a length-delimited message. Several kinds can therefore be present
 * together.
 */
namespace prineNia
{
    /// <summary>
    /// One condition of a restriction: an actuator angle, an actuator position, an inclination sensor
    /// angle or an end switch. Field numbers are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Condition")]
    public partial class Condition : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Assigning one kind leaves the other three as they are; none of the setters clears the
        /// others.
        /// </summary>
        private ActuatorAngle _actuatorAngle;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"actuatorAngle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ActuatorAngle actuatorAngle
        {
            get { return _actuatorAngle; }
            set { _actuatorAngle = value; OnPropertyChanged("actuatorAngle"); }
        }

        private ActuatorPosition _actuatorPosition;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"actuatorPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ActuatorPosition actuatorPosition
        {
            get { return _actuatorPosition; }
            set { _actuatorPosition = value; OnPropertyChanged("actuatorPosition"); }
        }

        private InclinationSensorAngle _inclinationSensorAngle;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"inclinationSensorAngle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public InclinationSensorAngle inclinationSensorAngle
        {
            get { return _inclinationSensorAngle; }
            set { _inclinationSensorAngle = value; OnPropertyChanged("inclinationSensorAngle"); }
        }

        /// <summary>
        /// Field 4 has tag 0x22 on the wire; a null switch writes nothing and reads back as null.
        /// </summary>
        private Switch _endSwitch;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"endSwitch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Switch endSwitch
        {
            get { return _endSwitch; }
            // Raises the event only for a change of reference; edits inside the switch are not
            // relayed here.
            set { _endSwitch = value; OnPropertyChanged("endSwitch"); }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Lazily holds wire fields that this contract does not know.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
