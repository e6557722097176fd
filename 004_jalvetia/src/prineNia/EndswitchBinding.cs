/*
 * Pairs a logical end switch id with a physical end switch id as a protobuf-net message with two
 * optional uint fields that keep presence apart from value. Each nullable backing field is null
 * when its field is absent, the public property then reads 0, and the matching Specified flag
 * reports presence. Writing through a property marks the field present and raises PropertyChanged.
 * Tags the contract does not know are kept in the extension object and written back on save.
 */
namespace prineNia
{
    /// <summary>
    /// Binds a logical end switch to a physical input of its module. Field numbers are our own: the
    /// code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EndswitchBinding")]
    public partial class EndswitchBinding : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Null means never set or cleared. The getter hides this by returning 0, so only
        /// logicalEndswitchIdSpecified tells an absent id from id 0.
        /// </summary>
        private uint? _logicalEndswitchId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"logicalEndswitchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint logicalEndswitchId
        {
            get { return _logicalEndswitchId ?? default(uint); }
            set { _logicalEndswitchId = value; OnPropertyChanged("logicalEndswitchId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool logicalEndswitchIdSpecified
        {
            get { return _logicalEndswitchId != null; }
            // Acts only when the flag actually changes. Setting true on an absent field stores 0,
            // the getter's fallback; setting false on a present field drops the value. This path
            // writes the backing field directly and raises no PropertyChanged.
            set { if (value == (_logicalEndswitchId == null)) _logicalEndswitchId = value ? logicalEndswitchId : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net finds this method by its name, so an absent id is left out of the output
        /// instead of being written as 0.
        /// </summary>
        private bool ShouldSerializelogicalEndswitchId() { return logicalEndswitchIdSpecified; }
        private void ResetlogicalEndswitchId() { logicalEndswitchIdSpecified = false; }

        private uint? _physicalEndswitchId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"physicalEndswitchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint physicalEndswitchId
        {
            get { return _physicalEndswitchId ?? default(uint); }
            set { _physicalEndswitchId = value; OnPropertyChanged("physicalEndswitchId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool physicalEndswitchIdSpecified
        {
            get { return _physicalEndswitchId != null; }
            // Same rule as the logical id: true on an absent field stores 0, false on a present
            // one clears it, and any other call changes nothing.
            set { if (value == (_physicalEndswitchId == null)) _physicalEndswitchId = value ? physicalEndswitchId : (uint?)null; }
        }
        private bool ShouldSerializephysicalEndswitchId() { return physicalEndswitchIdSpecified; }
        private void ResetphysicalEndswitchId() { physicalEndswitchIdSpecified = false; }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is invoked. Handlers run
            // synchronously inside the setter that changed the value.
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
