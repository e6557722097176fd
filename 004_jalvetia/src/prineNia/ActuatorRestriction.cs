/*
 * Holds an actuator restriction as a protobuf-net message with two optional unsigned fields, an
 * actuator id and a restriction code. Each field is written only while its nullable backing value
 * is set, and each property assignment raises PropertyChanged.
 */
namespace prineNia
{
    /// <summary>
    /// Restricts moving an actuator: the actuator and the kind of restriction. Field numbers are our
    /// own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ActuatorRestriction")]
    public partial class ActuatorRestriction : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// An unset id reads as 0; actuatorIdSpecified tells it apart from a real 0.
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

        private uint? _restriction;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"restriction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint restriction
        {
            // Returns 0 while unset, which looks the same as a restriction code of 0 that was set.
            get { return _restriction ?? default(uint); }
            set { _restriction = value; OnPropertyChanged("restriction"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool restrictionSpecified
        {
            get { return _restriction != null; }
            // Changes state only on a real switch. From unset, true stores 0 and field 2 is then
            // written; from set, false clears it. It raises no PropertyChanged.
            set { if (value == (_restriction == null)) _restriction = value ? restriction : (uint?)null; }
        }
        /// <summary>
        /// Called by protobuf-net by name when writing; an unset restriction is left out.
        /// </summary>
        private bool ShouldSerializerestriction() { return restrictionSpecified; }
        private void Resetrestriction() { restrictionSpecified = false; }

        /// <summary>
        /// Type of the actuator id.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType ActuatorIdType { get; set; }

        /// <summary>
        /// Type of the restriction.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType RestrictionTypeType { get; set; }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Keeps unknown wire fields so they survive a read followed by a rewrite.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
