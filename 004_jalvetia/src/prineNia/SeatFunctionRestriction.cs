/*
 * Encodes the seat function a restriction applies to and the kind of restriction, as two optional
 * unsigned fields. It follows the same pattern as SeatFunctionCommon: nullable backing fields,
 * getters that read 0 when unset, and setters that raise PropertyChanged. Specified flags decide
 * whether each field is written. FunctionIdType and RestrictionTypeType carry no ProtoMember, so
 * they are not part of the encoded message.
 */
namespace prineNia
{
    /// <summary>
    /// Restricts a seat function: the function and the kind of restriction. Field numbers are our own:
    /// the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SeatFunctionRestriction")]
    public partial class SeatFunctionRestriction : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        private uint? _functionId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"functionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint functionId
        {
            // An unset id reads 0, so only functionIdSpecified tells a restriction with no
            // function apart from one on function 0.
            get { return _functionId ?? default(uint); }
            set { _functionId = value; OnPropertyChanged("functionId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool functionIdSpecified
        {
            get { return _functionId != null; }
            // Setting this true on an unset id stores 0 so that it gets written, and setting it
            // false drops a set id; neither case raises PropertyChanged.
            set { if (value == (_functionId == null)) _functionId = value ? functionId : (uint?)null; }
        }
        private bool ShouldSerializefunctionId() { return functionIdSpecified; }
        private void ResetfunctionId() { functionIdSpecified = false; }

        private uint? _restrictionType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"restrictionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint restrictionType
        {
            // Written as a plain varint. An unset value reads 0 and is left out of the message,
            // because ShouldSerializerestrictionType then returns false.
            get { return _restrictionType ?? default(uint); }
            set { _restrictionType = value; OnPropertyChanged("restrictionType"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool restrictionTypeSpecified
        {
            get { return _restrictionType != null; }
            set { if (value == (_restrictionType == null)) _restrictionType = value ? restrictionType : (uint?)null; }
        }
        private bool ShouldSerializerestrictionType() { return restrictionTypeSpecified; }
        private void ResetrestrictionType() { restrictionTypeSpecified = false; }

        /// <summary>
        /// Type of the function id.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType FunctionIdType { get; set; }

        /// <summary>
        /// Type of the restriction type.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.EnumParameterType RestrictionTypeType { get; set; }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
