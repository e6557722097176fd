/*
 * Describes one memory seating restriction as a protobuf-net message of three optional uint codes:
 * the restriction kind and two memory function ids, a generic one and a second variant. Each code
 * is held in a nullable backing field, so an absent code reads as 0 but is left out when written.
 * The two enum parameter-type properties carry no ProtoMember attribute and never go to the wire;
 * they have to be attached separately. Unknown tags are preserved through the extension object.
 */
namespace prineNia
{
    /// <summary>
    /// Restricts memory seating: the kind of restriction and the memory function (generic and Pride
    /// fields). Field numbers are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MemorySeatingRestriction")]
    public partial class MemorySeatingRestriction : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Null when no restriction kind is set. The getter then returns 0, which cannot be told
        /// apart from a real code 0 without restrictionTypeSpecified.
        /// </summary>
        private uint? _restrictionType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"restrictionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint restrictionType
        {
            get { return _restrictionType ?? default(uint); }
            // Every assignment, even of 0, marks the field present and notifies listeners with the
            // property's own name.
            set { _restrictionType = value; OnPropertyChanged("restrictionType"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool restrictionTypeSpecified
        {
            get { return _restrictionType != null; }
            // Only a change of presence has an effect. Setting true on an absent code stores 0,
            // and setting false drops any stored code. No PropertyChanged is raised on either
            // path.
            set { if (value == (_restrictionType == null)) _restrictionType = value ? restrictionType : (uint?)null; }
        }
        private bool ShouldSerializerestrictionType() { return restrictionTypeSpecified; }
        private void ResetrestrictionType() { restrictionTypeSpecified = false; }

        private uint? _memoryFunctionGEN;
        /// <summary>
        /// The two memory function fields are independent. Either, both or neither may be present,
        /// and each is written only when present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"memoryFunctionGEN", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint memoryFunctionGEN
        {
            get { return _memoryFunctionGEN ?? default(uint); }
            set { _memoryFunctionGEN = value; OnPropertyChanged("memoryFunctionGEN"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool memoryFunctionGENSpecified
        {
            get { return _memoryFunctionGEN != null; }
            set { if (value == (_memoryFunctionGEN == null)) _memoryFunctionGEN = value ? memoryFunctionGEN : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net consults this by naming convention, so the code is written only while
        /// memoryFunctionGENSpecified is true.
        /// </summary>
        private bool ShouldSerializememoryFunctionGEN() { return memoryFunctionGENSpecified; }
        /// <summary>
        /// Clearing goes through the Specified setter, so it nulls the backing field without
        /// raising PropertyChanged.
        /// </summary>
        private void ResetmemoryFunctionGEN() { memoryFunctionGENSpecified = false; }

        private uint? _memoryFunctionQX1;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"memoryFunctionQX1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint memoryFunctionQX1
        {
            get { return _memoryFunctionQX1 ?? default(uint); }
            set { _memoryFunctionQX1 = value; OnPropertyChanged("memoryFunctionQX1"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool memoryFunctionQX1Specified
        {
            get { return _memoryFunctionQX1 != null; }
            // Same presence rule as the other codes: true on an absent field stores 0, false on a
            // present one clears it.
            set { if (value == (_memoryFunctionQX1 == null)) _memoryFunctionQX1 = value ? memoryFunctionQX1 : (uint?)null; }
        }
        private bool ShouldSerializememoryFunctionQX1() { return memoryFunctionQX1Specified; }
        private void ResetmemoryFunctionQX1() { memoryFunctionQX1Specified = false; }

        /// <summary>
        /// Type of the restriction type.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType RestrictionType { get; set; }

        /// <summary>
        /// Type of the memory function id.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType MemoryFunctionIdType { get; set; }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the invoke is skipped. Handlers run synchronously in the setter.
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps tags the contract does not know, so they are written back on save.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
