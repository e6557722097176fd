/*
 * Ties one device input to a function through three optional uint ids at fields 1 to 3, plus three
 * object links that are not part of the contract. Each id is stored nullable with a Specified
 * flag. Only FunctionReference keeps its id in step: assigning it rewrites functionId, while
 * DeviceReference and SwitchReference leave deciveId and inputId as they are. SwitchGuid and
 * FunctionGuid read the stored ids, so they report 0 when unset.
 */
namespace belviVel
{
    /// <summary>
    /// Maps one input of a module to a function. Field numbers are our own: the code does not give
    /// them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MappedIo")]
    public partial class MappedIo : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        private uint? _deciveId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"deciveId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint deciveId
        {
            // Unset reads as 0, the same as an explicit 0; deciveIdSpecified separates the two.
            get { return _deciveId ?? default(uint); }
            set { _deciveId = value; OnPropertyChanged("deciveId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool deciveIdSpecified
        {
            get { return _deciveId != null; }
            // Acts only on a change of state: true on an unset id stores 0, false clears it to
            // null, and no event is raised.
            set { if (value == (_deciveId == null)) _deciveId = value ? deciveId : (uint?)null; }
        }
        private bool ShouldSerializedeciveId() { return deciveIdSpecified; }
        private void ResetdeciveId() { deciveIdSpecified = false; }

        private uint? _inputId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"inputId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint inputId
        {
            get { return _inputId ?? default(uint); }
            set { _inputId = value; OnPropertyChanged("inputId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool inputIdSpecified
        {
            get { return _inputId != null; }
            set { if (value == (_inputId == null)) _inputId = value ? inputId : (uint?)null; }
        }
        private bool ShouldSerializeinputId() { return inputIdSpecified; }
        private void ResetinputId() { inputIdSpecified = false; }

        private uint? _functionId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"functionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint functionId
        {
            get { return _functionId ?? default(uint); }
            set { _functionId = value; OnPropertyChanged("functionId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool functionIdSpecified
        {
            get { return _functionId != null; }
            set { if (value == (_functionId == null)) _functionId = value ? functionId : (uint?)null; }
        }
        private bool ShouldSerializefunctionId() { return functionIdSpecified; }
        private void ResetfunctionId() { functionIdSpecified = false; }

        /// <summary>
        /// The switch input mapped (inputId).
        /// </summary>
        public uint SwitchGuid
        {
            // Reads through inputId, so an unset input and input 0 both give 0.
            get { return inputId; }
        }

        /// <summary>
        /// The function mapped (functionId), 0 when none.
        /// </summary>
        public uint FunctionGuid
        {
            get { return functionId; }
        }

        // The references below are the editors' links to the definitions and the device; they are
        // not serialized.
        public global::Jalvetia.Obvono.Core.DataModel.X1TopoDevice DeviceReference { get; set; }

        /// <summary>
        /// Auto-property: assigning it raises no PropertyChanged and leaves inputId unchanged.
        /// </summary>
        public global::Jalvetia.Obvono.Core.DataModel.SwitchDefinition SwitchReference { get; set; }

        private global::Jalvetia.Obvono.Core.DataModel.FunctionDefinition _functionReference;
        /// <summary>
        /// Setting it sets functionId to the function's GUID (0 for none).
        /// </summary>
        public global::Jalvetia.Obvono.Core.DataModel.FunctionDefinition FunctionReference
        {
            // Setting functionId directly does not touch this link, so the two can disagree until
            // FunctionReference is assigned again.
            get { return _functionReference; }
            set
            {
                _functionReference = value;
                // Goes through the functionId setter, so listeners see "functionId" before
                // "FunctionReference". Clearing to null stores 0, which makes functionIdSpecified
                // true, so field 3 is written as 0 rather than left out.
                functionId = value != null ? value.Guid : 0U;
                OnPropertyChanged("FunctionReference");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Undeclared fields read from the wire are kept and written back out.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
