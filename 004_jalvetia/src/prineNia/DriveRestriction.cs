/*
 * Holds a drive restriction as a protobuf-net message of five optional scalar fields, two of them
 * marked legacy. It adds computed properties that hand the chair drive limit logic to a shared
 * drive restriction abstraction. That abstraction is reached through the static infrastructure
 * provider, so ChairDriveLimit and DriveLimitIsLegacy need the provider set up before their first
 * use. The ParameterType descriptors, ChairDriveLimit4Speed and both computed properties have no
 * ProtoMember attribute, so only the five fields are written.
 */
using Jalvetia.Obvono.Core.Utilities.Infrastructure;

namespace prineNia
{
    /// <summary>
    /// Restricts driving: the chair drive limit (and its legacy form, a drive limit and the I-level
    /// reduction) and the indication shown. Field numbers are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"DriveRestriction")]
    public partial class DriveRestriction : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// This is field 1. Null tells set apart from unset, and an unset legacy limit reads as 0.
        /// </summary>
        private uint? _driveLimit_Legacy;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"driveLimit_Legacy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint driveLimit_Legacy
        {
            get { return _driveLimit_Legacy ?? default(uint); }
            set { _driveLimit_Legacy = value; OnPropertyChanged("driveLimit_Legacy"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool driveLimit_LegacySpecified
        {
            get { return _driveLimit_Legacy != null; }
            // Switches presence only on a real change. From unset, true stores 0 and field 1 is
            // then written as 0; from set, false nulls it. No PropertyChanged is raised here.
            set { if (value == (_driveLimit_Legacy == null)) _driveLimit_Legacy = value ? driveLimit_Legacy : (uint?)null; }
        }
        private bool ShouldSerializedriveLimit_Legacy() { return driveLimit_LegacySpecified; }
        private void ResetdriveLimit_Legacy() { driveLimit_LegacySpecified = false; }

        /// <summary>
        /// Has tag 0x10 on the wire; true is written as the byte 0x01.
        /// </summary>
        private bool? _startILevelReduction_Legacy;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"startILevelReduction_Legacy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool startILevelReduction_Legacy
        {
            get { return _startILevelReduction_Legacy ?? default(bool); }
            set { _startILevelReduction_Legacy = value; OnPropertyChanged("startILevelReduction_Legacy"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool startILevelReduction_LegacySpecified
        {
            get { return _startILevelReduction_Legacy != null; }
            set { if (value == (_startILevelReduction_Legacy == null)) _startILevelReduction_Legacy = value ? startILevelReduction_Legacy : (bool?)null; }
        }
        private bool ShouldSerializestartILevelReduction_Legacy() { return startILevelReduction_LegacySpecified; }
        private void ResetstartILevelReduction_Legacy() { startILevelReduction_LegacySpecified = false; }

        /// <summary>
        /// Not marked legacy; reads as false while unset.
        /// </summary>
        private bool? _ignoreInIlevelProfile;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ignoreInIlevelProfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ignoreInIlevelProfile
        {
            get { return _ignoreInIlevelProfile ?? default(bool); }
            set { _ignoreInIlevelProfile = value; OnPropertyChanged("ignoreInIlevelProfile"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool ignoreInIlevelProfileSpecified
        {
            get { return _ignoreInIlevelProfile != null; }
            set { if (value == (_ignoreInIlevelProfile == null)) _ignoreInIlevelProfile = value ? ignoreInIlevelProfile : (bool?)null; }
        }
        private bool ShouldSerializeignoreInIlevelProfile() { return ignoreInIlevelProfileSpecified; }
        private void ResetignoreInIlevelProfile() { ignoreInIlevelProfileSpecified = false; }

        private uint? _displayIndication;
        /// <summary>
        /// displayIndication = 2 is written as tag 0x20 followed by 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"displayIndication", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint displayIndication
        {
            get { return _displayIndication ?? default(uint); }
            set { _displayIndication = value; OnPropertyChanged("displayIndication"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool displayIndicationSpecified
        {
            get { return _displayIndication != null; }
            set { if (value == (_displayIndication == null)) _displayIndication = value ? displayIndication : (uint?)null; }
        }
        private bool ShouldSerializedisplayIndication() { return displayIndicationSpecified; }
        private void ResetdisplayIndication() { displayIndicationSpecified = false; }

        /// <summary>
        /// This is field 5, with tag 0x28. Assigning here raises only chairDriveLimit, not
        /// ChairDriveLimit, so listeners bound to the computed property are not told.
        /// </summary>
        private uint? _chairDriveLimit;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"chairDriveLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint chairDriveLimit
        {
            get { return _chairDriveLimit ?? default(uint); }
            set { _chairDriveLimit = value; OnPropertyChanged("chairDriveLimit"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool chairDriveLimitSpecified
        {
            get { return _chairDriveLimit != null; }
            set { if (value == (_chairDriveLimit == null)) _chairDriveLimit = value ? chairDriveLimit : (uint?)null; }
        }
        private bool ShouldSerializechairDriveLimit() { return chairDriveLimitSpecified; }
        private void ResetchairDriveLimit() { chairDriveLimitSpecified = false; }

        /// <summary>
        /// Type of the legacy drive limit.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.Int32ParameterType DriveLimitType { get; set; }

        /// <summary>
        /// Type of the chair drive limit.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType ChairDriveLimitType { get; set; }

        /// <summary>
        /// Type of the display indication.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType DisplayIndicationType { get; set; }

        /// <summary>
        /// The parameter that enables the chair four-speed limit, once looked up.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.Int32Parameter ChairDriveLimit4Speed { get; set; }

        /// <summary>
        /// The chair drive limit as the brand keeps it: read from and written to the legacy fields
        /// or chairDriveLimit by the brand's drive restriction rules.
        /// </summary>
        public uint ChairDriveLimit
        {
            // Passes this whole object to the abstraction, which computes the value from its
            // fields on every read; nothing is cached here.
            get { return ObvonoInfrastructureProvider.InfrastructureManager.DriveRestrictionAbstraction.ChairDriveLimit(this); }
            set
            {
                // The abstraction writes the value into this object's fields first. The event
                // follows only after that call returns, so listeners read the new value. If the
                // call throws, no event is raised.
                ObvonoInfrastructureProvider.InfrastructureManager.DriveRestrictionAbstraction.SetChairDriveLimit(this, value);
                OnPropertyChanged("ChairDriveLimit");
            }
        }

        /// <summary>
        /// Whether the restriction uses the legacy drive limit form, as the brand works it out.
        /// Setting it only tells the listeners to read it again.
        /// </summary>
        public bool DriveLimitIsLegacy
        {
            // Computed on each read from the current fields, with no stored flag behind it.
            get { return ObvonoInfrastructureProvider.InfrastructureManager.DriveRestrictionAbstraction.DriveLimitIsLegacy(this); }
            // The assigned value is discarded, so assigning true and assigning false behave the
            // same.
            set { OnPropertyChanged("DriveLimitIsLegacy"); }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Handlers run synchronously; with no subscribers, no call is made.
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Holds wire fields that this contract does not map; it is created lazily.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
