/*
 * Encodes one end switch reference as a single optional unsigned logical id. It uses the same
 * nullable-field, Specified and ShouldSerialize pattern as the other seat messages, so an unset id
 * is not written.
 */
namespace prineNia
{
    /// <summary>
    /// An end switch a condition refers to, by its logical id. Field numbers are our own: the code does
    /// not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Switch")]
    public partial class Switch : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        private uint? _assignedlogicalEndSwitchId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"assignedlogicalEndSwitchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint assignedlogicalEndSwitchId
        {
            // An unset id reads 0. SeatConfig.UsedEndswitches groups switches by this value and
            // keeps the first of each group, so an unset switch merges with any switch of id 0.
            get { return _assignedlogicalEndSwitchId ?? default(uint); }
            set { _assignedlogicalEndSwitchId = value; OnPropertyChanged("assignedlogicalEndSwitchId"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool assignedlogicalEndSwitchIdSpecified
        {
            get { return _assignedlogicalEndSwitchId != null; }
            // Changes presence only: true on an unset id stores 0, and false clears a set id. No
            // PropertyChanged is raised.
            set { if (value == (_assignedlogicalEndSwitchId == null)) _assignedlogicalEndSwitchId = value ? assignedlogicalEndSwitchId : (uint?)null; }
        }
        private bool ShouldSerializeassignedlogicalEndSwitchId() { return assignedlogicalEndSwitchIdSpecified; }
        private void ResetassignedlogicalEndSwitchId() { assignedlogicalEndSwitchIdSpecified = false; }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Keeps fields of the message that have no member here, so they survive a read and write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
