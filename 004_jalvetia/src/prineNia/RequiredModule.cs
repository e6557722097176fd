/*
 * Groups the hardware bound to one module as a protobuf-net message: an optional device type id,
 * repeated actuator and end switch bindings, and an optional mounting sub-message. The two lists
 * are created once with the object and exposed read-only. Callers and the deserializer fill them
 * in place instead of replacing them, and changes to their contents raise no PropertyChanged.
 * HardwareAssignment.GetRequiredModule looks modules up by assignedDeviceTypeId and creates one on
 * a miss, so this id acts as the module's key.
 */
namespace prineNia
{
    /// <summary>
    /// A module of the hardware assignment: its device type and the actuators, end switches and
    /// mounting bound to it. Field numbers are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RequiredModule")]
    public partial class RequiredModule : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// An absent id reads as 0. A module read without this field would therefore match a
        /// GetRequiredModule lookup for device type 0.
        /// </summary>
        private uint? _assignedDeviceTypeId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"assignedDeviceTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint assignedDeviceTypeId
        {
            get { return _assignedDeviceTypeId ?? default(uint); }
            set { _assignedDeviceTypeId = value; OnPropertyChanged("assignedDeviceTypeId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool assignedDeviceTypeIdSpecified
        {
            get { return _assignedDeviceTypeId != null; }
            set { if (value == (_assignedDeviceTypeId == null)) _assignedDeviceTypeId = value ? assignedDeviceTypeId : (uint?)null; }
        }
        private bool ShouldSerializeassignedDeviceTypeId() { return assignedDeviceTypeIdSpecified; }
        private void ResetassignedDeviceTypeId() { assignedDeviceTypeIdSpecified = false; }

        /// <summary>
        /// Readonly and getter-only, so protobuf-net appends decoded bindings to this same list. An
        /// empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ActuatorBinding> _actuatorBindings = new global::System.Collections.Generic.List<ActuatorBinding>();
        [global::ProtoBuf.ProtoMember(2, Name = @"actuatorBindings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ActuatorBinding> actuatorBindings
        {
            get { return _actuatorBindings; }
        }

        /// <summary>
        /// Same in-place rule as the actuator bindings. Each EndswitchBinding is written as its own
        /// repeated entry, in list order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EndswitchBinding> _endSwitchBindings = new global::System.Collections.Generic.List<EndswitchBinding>();
        [global::ProtoBuf.ProtoMember(3, Name = @"endSwitchBindings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EndswitchBinding> endSwitchBindings
        {
            get { return _endSwitchBindings; }
        }

        /// <summary>
        /// Null means no mounting. protobuf-net writes no sub-message for null, and
        /// DefaultValue(null) tells designers that null is the reset state.
        /// </summary>
        private Mounting _mounting;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mounting", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Mounting mounting
        {
            get { return _mounting; }
            // Replacing the mounting raises PropertyChanged for this module, but edits inside the
            // Mounting object notify only its own listeners.
            set { _mounting = value; OnPropertyChanged("mounting"); }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tags the contract does not know are kept here and written back, so they survive a round
        /// trip.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
