/*
 * Encodes the settings shared by a seat function as a protocol buffers message with six optional
 * fields. Each field is kept in a nullable backing field, so an unset value can be told apart from
 * its default. Value getters read the default when the field is unset, and value setters store the
 * value and raise PropertyChanged. The matching Specified property and the ShouldSerialize and
 * Reset pair decide whether the field is written or cleared. SeatConfig.AvailableSeatFunctionIds
 * reads functionId and userText from here to name the configured functions.
 */
namespace prineNia
{
    /// <summary>
    /// The settings every seat function has: its id, time-out, user text and display options. Field
    /// numbers are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SeatFunctionCommon")]
    public partial class SeatFunctionCommon : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Null means the id was never set or has been cleared; functionIdSpecified reads presence
        /// from this field.
        /// </summary>
        private uint? _functionId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"functionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint functionId
        {
            // An unset id reads 0. SeatConfig.AvailableSeatFunctionIds keys its dictionary by this
            // value, so two functions with the same id, or an unset one beside id 0, leave only
            // the last one's name.
            get { return _functionId ?? default(uint); }
            set { _functionId = value; OnPropertyChanged("functionId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool functionIdSpecified
        {
            get { return _functionId != null; }
            // Acts only when presence would change. Setting it true on an unset field stores the
            // default 0, so 0 is then written. Setting it false on a field holding 7 clears it,
            // and the getter reads 0 again. Unlike the value setter, it raises no PropertyChanged.
            set { if (value == (_functionId == null)) _functionId = value ? functionId : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net calls this by name to decide whether to write field 1, so an unset id is
        /// left out of the message.
        /// </summary>
        private bool ShouldSerializefunctionId() { return functionIdSpecified; }
        /// <summary>
        /// Clears the field through the Specified setter, so no PropertyChanged is raised.
        /// </summary>
        private void ResetfunctionId() { functionIdSpecified = false; }

        private uint? _timeout;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint timeout
        {
            get { return _timeout ?? default(uint); }
            set { _timeout = value; OnPropertyChanged("timeout"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool timeoutSpecified
        {
            get { return _timeout != null; }
            set { if (value == (_timeout == null)) _timeout = value ? timeout : (uint?)null; }
        }
        private bool ShouldSerializetimeout() { return timeoutSpecified; }
        private void Resettimeout() { timeoutSpecified = false; }

        private string _userText;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"userText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userText
        {
            // Unset text reads as an empty string, never null. SeatConfig.AvailableSeatFunctionIds
            // treats empty text as missing and falls back to the function's standard name.
            get { return _userText ?? ""; }
            set { _userText = value; OnPropertyChanged("userText"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool userTextSpecified
        {
            get { return _userText != null; }
            // Setting this true on unset text stores an empty string, which is then written even
            // though the getter reads the same as before.
            set { if (value == (_userText == null)) _userText = value ? userText : null; }
        }
        private bool ShouldSerializeuserText() { return userTextSpecified; }
        private void ResetuserText() { userTextSpecified = false; }

        /// <summary>
        /// This and the two flags below read false when unset and follow the same presence pattern
        /// as the numeric fields.
        /// </summary>
        private bool? _hideInSeat;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"hideInSeat", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool hideInSeat
        {
            get { return _hideInSeat ?? default(bool); }
            set { _hideInSeat = value; OnPropertyChanged("hideInSeat"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool hideInSeatSpecified
        {
            get { return _hideInSeat != null; }
            set { if (value == (_hideInSeat == null)) _hideInSeat = value ? hideInSeat : (bool?)null; }
        }
        private bool ShouldSerializehideInSeat() { return hideInSeatSpecified; }
        private void ResethideInSeat() { hideInSeatSpecified = false; }

        private bool? _showInAux;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"showInAux", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool showInAux
        {
            get { return _showInAux ?? default(bool); }
            set { _showInAux = value; OnPropertyChanged("showInAux"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool showInAuxSpecified
        {
            get { return _showInAux != null; }
            set { if (value == (_showInAux == null)) _showInAux = value ? showInAux : (bool?)null; }
        }
        private bool ShouldSerializeshowInAux() { return showInAuxSpecified; }
        private void ResetshowInAux() { showInAuxSpecified = false; }

        private bool? _latched;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"latched", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool latched
        {
            get { return _latched ?? default(bool); }
            set { _latched = value; OnPropertyChanged("latched"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool latchedSpecified
        {
            get { return _latched != null; }
            set { if (value == (_latched == null)) _latched = value ? latched : (bool?)null; }
        }
        private bool ShouldSerializelatched() { return latchedSpecified; }
        private void Resetlatched() { latchedSpecified = false; }

        /// <summary>
        /// Type of the time-out.
        /// </summary>
        public Jalvetia.Obvono.Core.DataModel.Int32ParameterType TimeoutType { get; set; }

        /// <summary>
        /// Raised by the value setters only; the Specified setters and Reset methods change the
        /// backing fields without notifying.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Holds message fields this class has no member for, so protobuf-net can keep them through
        /// a read and write. It is created on demand when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
