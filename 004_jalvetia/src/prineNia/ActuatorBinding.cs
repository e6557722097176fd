/*
 * Pairs a logical actuator id with an assigned output id as a two-field protobuf-net message. Both
 * fields are optional: each is written only while its nullable backing value is set, and each
 * assignment raises PropertyChanged.
 */
namespace prineNia
{
    /// <summary>
    /// Binds a logical actuator to an output (BBC id) of its module. Field numbers are our own: the
    /// code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ActuatorBinding")]
    public partial class ActuatorBinding : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// An unset id reads as 0, so check logicalActuatorIdSpecified before treating 0 as a real
        /// actuator.
        /// </summary>
        private uint? _logicalActuatorId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"logicalActuatorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint logicalActuatorId
        {
            get { return _logicalActuatorId ?? default(uint); }
            set { _logicalActuatorId = value; OnPropertyChanged("logicalActuatorId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool logicalActuatorIdSpecified
        {
            get { return _logicalActuatorId != null; }
            // Setting false clears the id to null; setting true on an unset id stores 0, which is
            // then written.
            set { if (value == (_logicalActuatorId == null)) _logicalActuatorId = value ? logicalActuatorId : (uint?)null; }
        }
        private bool ShouldSerializelogicalActuatorId() { return logicalActuatorIdSpecified; }
        private void ResetlogicalActuatorId() { logicalActuatorIdSpecified = false; }

        private uint? _assignedBbcId;
        /// <summary>
        /// Field 2 is a varint: assignedBbcId = 200 is written as tag 0x10 followed by the two
        /// bytes 0xC8 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"assignedBbcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint assignedBbcId
        {
            get { return _assignedBbcId ?? default(uint); }
            set { _assignedBbcId = value; OnPropertyChanged("assignedBbcId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool assignedBbcIdSpecified
        {
            get { return _assignedBbcId != null; }
            set { if (value == (_assignedBbcId == null)) _assignedBbcId = value ? assignedBbcId : (uint?)null; }
        }
        private bool ShouldSerializeassignedBbcId() { return assignedBbcIdSpecified; }
        private void ResetassignedBbcId() { assignedBbcIdSpecified = false; }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a subclass can intercept every property notification.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores unknown wire fields, so reserializing an instance keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
