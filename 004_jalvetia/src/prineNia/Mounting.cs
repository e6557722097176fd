/*
 * Describes how an inclination sensor is mounted, as a protobuf-net message of six optional uint
 * fields, and mirrors the three axis orientations into EnumParameter objects tied to meta types.
 * InitializeDataModel must run first: it looks up each axis's enum type in the meta store and
 * wraps the current uint value. SetDefaults then copies each type's default into both the
 * parameter and the uint field, and skips any axis whose parameter or type is missing. None of the
 * parameter or type properties has a ProtoMember attribute, so none is written; the definition and
 * direction ones are filled by neither method.
 */
using jalvetia.x1meta;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration;
using Jalvetia.Obvono.Core.Utilities.Infrastructure;

namespace prineNia
{
    /// <summary>
    /// How an inclination sensor is mounted on its module: the sensor, its definition and direction
    /// (legacy form) and its axis orientations. Field numbers are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Mounting")]
    public partial class Mounting : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Reading an absent sensor id gives 0, so check the Specified flag before treating 0 as a
        /// real sensor id.
        /// </summary>
        private uint? _assignedLogicalInclinationSensorId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"assignedLogicalInclinationSensorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint assignedLogicalInclinationSensorId
        {
            get { return _assignedLogicalInclinationSensorId ?? default(uint); }
            set { _assignedLogicalInclinationSensorId = value; OnPropertyChanged("assignedLogicalInclinationSensorId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool assignedLogicalInclinationSensorIdSpecified
        {
            get { return _assignedLogicalInclinationSensorId != null; }
            set { if (value == (_assignedLogicalInclinationSensorId == null)) _assignedLogicalInclinationSensorId = value ? assignedLogicalInclinationSensorId : (uint?)null; }
        }
        private bool ShouldSerializeassignedLogicalInclinationSensorId() { return assignedLogicalInclinationSensorIdSpecified; }
        private void ResetassignedLogicalInclinationSensorId() { assignedLogicalInclinationSensorIdSpecified = false; }

        /// <summary>
        /// Definition and direction are stored only as uints. Nothing in this class links them to
        /// DefinitionParameter or DirectionParameter.
        /// </summary>
        private uint? _definition;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"definition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint definition
        {
            get { return _definition ?? default(uint); }
            set { _definition = value; OnPropertyChanged("definition"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool definitionSpecified
        {
            get { return _definition != null; }
            // Acts only on a change of presence. True on an absent definition stores 0, and false
            // clears a present one. No PropertyChanged is raised.
            set { if (value == (_definition == null)) _definition = value ? definition : (uint?)null; }
        }
        private bool ShouldSerializedefinition() { return definitionSpecified; }
        private void Resetdefinition() { definitionSpecified = false; }

        private uint? _direction;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint direction
        {
            get { return _direction ?? default(uint); }
            set { _direction = value; OnPropertyChanged("direction"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool directionSpecified
        {
            get { return _direction != null; }
            set { if (value == (_direction == null)) _direction = value ? direction : (uint?)null; }
        }
        private bool ShouldSerializedirection() { return directionSpecified; }
        private void Resetdirection() { directionSpecified = false; }

        /// <summary>
        /// The three orientation fields share one pattern. InitializeDataModel reads them into
        /// parameters and SetDefaults writes them back.
        /// </summary>
        private uint? _xAxeOrientation;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"xAxeOrientation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint xAxeOrientation
        {
            get { return _xAxeOrientation ?? default(uint); }
            set { _xAxeOrientation = value; OnPropertyChanged("xAxeOrientation"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool xAxeOrientationSpecified
        {
            get { return _xAxeOrientation != null; }
            // Setting true on an absent orientation stores 0, not the type's default; SetDefaults
            // is the way to get the default. This path raises no PropertyChanged.
            set { if (value == (_xAxeOrientation == null)) _xAxeOrientation = value ? xAxeOrientation : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net calls this by naming convention, so an absent orientation is left out of
        /// the output instead of being written as 0.
        /// </summary>
        private bool ShouldSerializexAxeOrientation() { return xAxeOrientationSpecified; }
        private void ResetxAxeOrientation() { xAxeOrientationSpecified = false; }

        private uint? _yAxeOrientation;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"yAxeOrientation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint yAxeOrientation
        {
            get { return _yAxeOrientation ?? default(uint); }
            set { _yAxeOrientation = value; OnPropertyChanged("yAxeOrientation"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool yAxeOrientationSpecified
        {
            get { return _yAxeOrientation != null; }
            set { if (value == (_yAxeOrientation == null)) _yAxeOrientation = value ? yAxeOrientation : (uint?)null; }
        }
        private bool ShouldSerializeyAxeOrientation() { return yAxeOrientationSpecified; }
        private void ResetyAxeOrientation() { yAxeOrientationSpecified = false; }

        private uint? _zAxeOrientation;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"zAxeOrientation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint zAxeOrientation
        {
            get { return _zAxeOrientation ?? default(uint); }
            set { _zAxeOrientation = value; OnPropertyChanged("zAxeOrientation"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool zAxeOrientationSpecified
        {
            get { return _zAxeOrientation != null; }
            set { if (value == (_zAxeOrientation == null)) _zAxeOrientation = value ? zAxeOrientation : (uint?)null; }
        }
        private bool ShouldSerializezAxeOrientation() { return zAxeOrientationSpecified; }
        private void ResetzAxeOrientation() { zAxeOrientationSpecified = false; }

        /// <summary>
        /// Type of the definition.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType DefinitionType { get; set; }

        /// <summary>
        /// Type of the direction.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType DirectionType { get; set; }

        /// <summary>
        /// The definition as a parameter of its type.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameter DefinitionParameter { get; set; }

        /// <summary>
        /// The direction as a parameter of its type.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameter DirectionParameter { get; set; }

        /// <summary>
        /// The X axis orientation as a parameter of its type.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameter XAxeOrientationParameter { get; set; }

        /// <summary>
        /// The Y axis orientation as a parameter of its type.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameter YAxeOrientationParameter { get; set; }

        /// <summary>
        /// The Z axis orientation as a parameter of its type.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameter ZAxeOrientationParameter { get; set; }

        /// <summary>
        /// Attaches the axis orientation types of the meta store (by their features) and the
        /// orientations as parameters of these types.
        /// </summary>
        public void InitializeDataModel(X1MetaStore metaDefinitions, SystemLanguageStorage textContainer)
        {
            // Each axis takes the value of its uint property at this moment, so an absent
            // orientation becomes 0. Later writes to the uint property do not reach the parameter,
            // and calling this again replaces all three parameter objects.
            XAxeOrientationParameter = Orientation(EnumFeature.XAxeOrientation, xAxeOrientation, metaDefinitions, textContainer);
            YAxeOrientationParameter = Orientation(EnumFeature.YAxeOrientation, yAxeOrientation, metaDefinitions, textContainer);
            ZAxeOrientationParameter = Orientation(EnumFeature.ZAxeOrientation, zAxeOrientation, metaDefinitions, textContainer);
        }

        /// <summary>
        /// Sets the orientations to the default values of their types.
        /// </summary>
        public void SetDefaults()
        {
            // The chained assignment stores the type's default in ActualValue and then in the uint
            // property, which marks the field present and raises PropertyChanged. The
            // null-conditional check skips an axis whose parameter or type was never set, for
            // example before InitializeDataModel.
            if (XAxeOrientationParameter?.EnumParamTypeRef != null) xAxeOrientation = XAxeOrientationParameter.ActualValue = XAxeOrientationParameter.EnumParamTypeRef.DefaultValue;
            if (YAxeOrientationParameter?.EnumParamTypeRef != null) yAxeOrientation = YAxeOrientationParameter.ActualValue = YAxeOrientationParameter.EnumParamTypeRef.DefaultValue;
            if (ZAxeOrientationParameter?.EnumParamTypeRef != null) zAxeOrientation = ZAxeOrientationParameter.ActualValue = ZAxeOrientationParameter.EnumParamTypeRef.DefaultValue;
        }

        /// <summary>
        /// Shared by the three axes. The feature argument decides which meta type is looked up, and
        /// value is the orientation to start from.
        /// </summary>
        private static EnumParameter Orientation(EnumFeature feature, uint value, X1MetaStore metaDefinitions, SystemLanguageStorage textContainer)
        {
            // GetFeatureGuids returns a tuple, and only its first item is used as the key of the
            // enum type in the meta store, together with the text container passed through.
            EnumParameterType type = MetaTypeFactory.Instance.GetEnumTypeFromMetaStore(ObvonoInfrastructureProvider.GetFeatureGuids(feature).Item1, metaDefinitions, textContainer);
            // Returns a fresh object on each call, so parameters are never shared between axes or
            // between Mounting instances.
            return new EnumParameter { EnumParamTypeRef = type, ActualValue = value };
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Raised only by the value setters, including the writes made by SetDefaults. With no
            // subscribers the invoke is skipped.
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown tags read from the wire are kept here and written back unchanged on save.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
