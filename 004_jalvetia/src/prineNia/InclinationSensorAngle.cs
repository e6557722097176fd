/*
 * Holds one inclination condition as a protobuf-net message: a sensor id, a signed angle, a
 * threshold condition code and a display flag, each optional with presence tracked by a nullable
 * backing field. Reading an absent field gives 0 or false; the Specified flags and ShouldSerialize
 * methods keep such fields out of the output. The four parameter-type properties carry no
 * ProtoMember attribute, so they are never written to or read from the wire. They are plain
 * auto-properties that raise no PropertyChanged. Tags the contract does not know survive a round
 * trip through the extension object.
 */
namespace prineNia
{
    /// <summary>
    /// An inclination sensor condition: the sensor, the angle and its threshold condition; the chair
    /// base sensor has types of its own. Field numbers are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"InclinationSensorAngle")]
    public partial class InclinationSensorAngle : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Null until a sensor is assigned or read from the wire. The getter returns 0 in that
        /// case, so check the Specified flag before treating 0 as a sensor id.
        /// </summary>
        private uint? _assignedlogicalInclinationSensorId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"assignedlogicalInclinationSensorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint assignedlogicalInclinationSensorId
        {
            get { return _assignedlogicalInclinationSensorId ?? default(uint); }
            set { _assignedlogicalInclinationSensorId = value; OnPropertyChanged("assignedlogicalInclinationSensorId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool assignedlogicalInclinationSensorIdSpecified
        {
            get { return _assignedlogicalInclinationSensorId != null; }
            // Changes state only when the flag differs from the current presence. For example,
            // with the id absent, setting true stores 0; with the id 7 present, setting false
            // drops it, and a later read returns 0. Neither path raises PropertyChanged.
            set { if (value == (_assignedlogicalInclinationSensorId == null)) _assignedlogicalInclinationSensorId = value ? assignedlogicalInclinationSensorId : (uint?)null; }
        }
        private bool ShouldSerializeassignedlogicalInclinationSensorId() { return assignedlogicalInclinationSensorIdSpecified; }
        private void ResetassignedlogicalInclinationSensorId() { assignedlogicalInclinationSensorIdSpecified = false; }

        /// <summary>
        /// Angle is signed, unlike the other fields. Under TwosComplement a negative value is
        /// sign-extended to 64 bits on the wire and takes ten bytes, while 0 to 127 take one.
        /// </summary>
        private int? _angle;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"angle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int angle
        {
            get { return _angle ?? default(int); }
            // Any assignment, including 0, makes the field present, so a written 0 is serialized,
            // while an absent angle is not.
            set { _angle = value; OnPropertyChanged("angle"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool angleSpecified
        {
            get { return _angle != null; }
            set { if (value == (_angle == null)) _angle = value ? angle : (int?)null; }
        }
        private bool ShouldSerializeangle() { return angleSpecified; }
        private void Resetangle() { angleSpecified = false; }

        private uint? _tresholdCondition;
        /// <summary>
        /// The threshold condition is kept as a raw uint code. Its meaning comes from the enum type
        /// held in TresholdConditionType or TresholdConditionTypeChairBase, which are not
        /// serialized with it.
        /// </summary>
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
            set { if (value == (_tresholdCondition == null)) _tresholdCondition = value ? tresholdCondition : (uint?)null; }
        }
        private bool ShouldSerializetresholdCondition() { return tresholdConditionSpecified; }
        private void ResettresholdCondition() { tresholdConditionSpecified = false; }

        private bool? _showInInclinationThresholds;
        /// <summary>
        /// A bool with DataFormat.Default goes out as a varint 0 or 1. An absent value reads as
        /// false but is not written.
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
            // Setting true on an absent flag stores false, the getter's fallback, and makes it
            // present. It does not turn the display on.
            set { if (value == (_showInInclinationThresholds == null)) _showInInclinationThresholds = value ? showInInclinationThresholds : (bool?)null; }
        }
        /// <summary>
        /// The naming convention lets protobuf-net skip the flag when it was never set, so an
        /// explicit false and an absent value stay distinguishable after a round trip.
        /// </summary>
        private bool ShouldSerializeshowInInclinationThresholds() { return showInInclinationThresholdsSpecified; }
        private void ResetshowInInclinationThresholds() { showInInclinationThresholdsSpecified = false; }

        /// <summary>
        /// Type of the angle.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.Int32ParameterType AngleType { get; set; }

        /// <summary>
        /// Type of the angle of the chair base sensor.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.Int32ParameterType AngleTypeChairBase { get; set; }

        /// <summary>
        /// Type of the threshold condition.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType TresholdConditionType { get; set; }

        /// <summary>
        /// Type of the threshold condition of the chair base sensor.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType TresholdConditionTypeChairBase { get; set; }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Raised only by the value setters. Changes made through the Specified flags or the
            // type properties go unannounced.
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// protobuf-net creates the extension buffer only when asked with createIfMissing true.
        /// Unknown tags read from the wire land there and are written back unchanged.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
