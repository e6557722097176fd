/*
 * Holds an actuator position condition, with a float position, as a protobuf-net message of four
 * optional fields, and reports each assignment to property listeners. Each field's presence lives
 * in its nullable backing value: unset fields read as 0 or false and are left out when writing.
 * The three ParameterType descriptors carry no ProtoMember attribute and stay in memory only.
 */
namespace prineNia
{
    /// <summary>
    /// An actuator position (stroke) condition: the actuator, the position and its threshold condition.
    /// Field numbers are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ActuatorPosition")]
    public partial class ActuatorPosition : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Null until a value is assigned; an unset id reads 0 but is not written.
        /// </summary>
        private uint? _actuatorId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"actuatorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint actuatorId
        {
            get { return _actuatorId ?? default(uint); }
            set { _actuatorId = value; OnPropertyChanged("actuatorId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool actuatorIdSpecified
        {
            get { return _actuatorId != null; }
            set { if (value == (_actuatorId == null)) _actuatorId = value ? actuatorId : (uint?)null; }
        }
        private bool ShouldSerializeactuatorId() { return actuatorIdSpecified; }
        private void ResetactuatorId() { actuatorIdSpecified = false; }

        /// <summary>
        /// FixedSize writes the float as four little-endian bytes after tag 0x15, which is field 2
        /// shifted left three bits with wire type 5. For example, 0.5f becomes 0x15 00 00 00 3F, so
        /// every set position costs five bytes whatever its value.
        /// </summary>
        private float? _position;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float position
        {
            get { return _position ?? default(float); }
            set { _position = value; OnPropertyChanged("position"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool positionSpecified
        {
            get { return _position != null; }
            // Changes only when the requested state differs. Clearing a position of 12.5 sets it
            // to null, so position then reads 0. Marking an unset position as specified stores 0,
            // which is then written. A NaN stored here still counts as set.
            set { if (value == (_position == null)) _position = value ? position : (float?)null; }
        }
        /// <summary>
        /// Consulted by protobuf-net before it writes field 2; false leaves the field out entirely.
        /// </summary>
        private bool ShouldSerializeposition() { return positionSpecified; }
        private void Resetposition() { positionSpecified = false; }

        private uint? _tresholdCondition;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"tresholdCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint tresholdCondition
        {
            get { return _tresholdCondition ?? default(uint); }
            set { _tresholdCondition = value; OnPropertyChanged("tresholdCondition"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool tresholdConditionSpecified
        {
            get { return _tresholdCondition != null; }
            // Follows the same toggle rule as the other Specified setters; it raises no
            // PropertyChanged, so bound views are not told of the change.
            set { if (value == (_tresholdCondition == null)) _tresholdCondition = value ? tresholdCondition : (uint?)null; }
        }
        private bool ShouldSerializetresholdCondition() { return tresholdConditionSpecified; }
        private void ResettresholdCondition() { tresholdConditionSpecified = false; }

        private bool? _showInInclinationThresholds;
        /// <summary>
        /// The tag for this bool field is 0x20.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"showInInclinationThresholds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool showInInclinationThresholds
        {
            get { return _showInInclinationThresholds ?? default(bool); }
            set { _showInInclinationThresholds = value; OnPropertyChanged("showInInclinationThresholds"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool showInInclinationThresholdsSpecified
        {
            get { return _showInInclinationThresholds != null; }
            set { if (value == (_showInInclinationThresholds == null)) _showInInclinationThresholds = value ? showInInclinationThresholds : (bool?)null; }
        }
        private bool ShouldSerializeshowInInclinationThresholds() { return showInInclinationThresholdsSpecified; }
        private void ResetshowInInclinationThresholds() { showInInclinationThresholdsSpecified = false; }

        /// <summary>
        /// Type of the actuator id.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType ActuatorIdType { get; set; }

        /// <summary>
        /// Type of the threshold condition.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType TresholdConditionType { get; set; }

        /// <summary>
        /// Type of the position.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.Float32ParameterType PositionType { get; set; }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Handlers run synchronously; if none are registered, no call is made.
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A lazily created store for wire fields that this contract does not map.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
