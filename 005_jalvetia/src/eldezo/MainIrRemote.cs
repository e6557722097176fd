/*
 * Models a full remote as a protobuf-net message: a title pair, 22 IrRemoteButton slots covering
 * power, channel, volume, digits 0–9, navigation and sending, and one optional directSendActive
 * flag. Tags 1–24 fix the wire identity of each member and must not be renumbered without breaking
 * existing data. Tags 1–7 line up with MainIrFunctionRemote, while mode and home sit at 20 and 21
 * here. Button slots are omitted while null. The flag uses a nullable field so that absent and
 * false differ. Every public setter raises PropertyChanged, and undeclared wire fields are kept in
 * extensionObject.
 */
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eldezo
{
    [ProtoContract(Name = @"MainIrRemote")]
    public class MainIrRemote : IExtensible , INotifyPropertyChanged
    {
        /// <summary>
        /// Optional, and written only when non-null. userTitle is stored independently, and nothing
        /// here combines the two.
        /// </summary>
        private Text _title = null;
        [ProtoMember(1, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Text title
        {
            get { return _title; }
            set { _title = value;
                    OnPropertyChanged("title"); }
        }

        private TextAsString _userTitle = null;
        [ProtoMember(2, IsRequired = false, Name = @"userTitle", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public TextAsString userTitle
        {
            get { return _userTitle; }
            set { _userTitle = value;
                    OnPropertyChanged("userTitle"); }
        }

        /// <summary>
        /// Tags 3–7 (onOff through volumeDown) carry the same numbers as in MainIrFunctionRemote.
        /// </summary>
        private IrRemoteButton _onOff = null;
        [ProtoMember(3, IsRequired = false, Name = @"onOff", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton onOff
        {
            get { return _onOff; }
            // Replacing a slot notifies for the slot name only. Edits inside the IrRemoteButton
            // notify on that object, not here.
            set { _onOff = value;
                    OnPropertyChanged("onOff"); }
        }

        private IrRemoteButton _channelUp = null;
        [ProtoMember(4, IsRequired = false, Name = @"channelUp", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton channelUp
        {
            get { return _channelUp; }
            set { _channelUp = value;
                    OnPropertyChanged("channelUp"); }
        }

        private IrRemoteButton _channelDown = null;
        [ProtoMember(5, IsRequired = false, Name = @"channelDown", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton channelDown
        {
            get { return _channelDown; }
            set { _channelDown = value;
                    OnPropertyChanged("channelDown"); }
        }

        private IrRemoteButton _volumeUp = null;
        [ProtoMember(6, IsRequired = false, Name = @"volumeUp", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton volumeUp
        {
            get { return _volumeUp; }
            set { _volumeUp = value;
                    OnPropertyChanged("volumeUp"); }
        }

        private IrRemoteButton _volumeDown = null;
        [ProtoMember(7, IsRequired = false, Name = @"volumeDown", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton volumeDown
        {
            get { return _volumeDown; }
            set { _volumeDown = value;
                    OnPropertyChanged("volumeDown"); }
        }

        /// <summary>
        /// The digit slots run in order from tag 8 to 17, so each tag equals the digit plus 8. For
        /// example, number5 is tag 13 and number9 is tag 17.
        /// </summary>
        private IrRemoteButton _number0 = null;
        [ProtoMember(8, IsRequired = false, Name = @"number0", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton number0
        {
            get { return _number0; }
            set { _number0 = value;
                    OnPropertyChanged("number0"); }
        }

        private IrRemoteButton _number1 = null;
        [ProtoMember(9, IsRequired = false, Name = @"number1", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton number1
        {
            get { return _number1; }
            set { _number1 = value;
                    OnPropertyChanged("number1"); }
        }

        private IrRemoteButton _number2 = null;
        [ProtoMember(10, IsRequired = false, Name = @"number2", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton number2
        {
            get { return _number2; }
            set { _number2 = value;
                    OnPropertyChanged("number2"); }
        }

        private IrRemoteButton _number3 = null;
        [ProtoMember(11, IsRequired = false, Name = @"number3", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton number3
        {
            get { return _number3; }
            set { _number3 = value;
                    OnPropertyChanged("number3"); }
        }

        private IrRemoteButton _number4 = null;
        [ProtoMember(12, IsRequired = false, Name = @"number4", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton number4
        {
            get { return _number4; }
            set { _number4 = value;
                    OnPropertyChanged("number4"); }
        }

        private IrRemoteButton _number5 = null;
        [ProtoMember(13, IsRequired = false, Name = @"number5", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton number5
        {
            get { return _number5; }
            set { _number5 = value;
                    OnPropertyChanged("number5"); }
        }

        private IrRemoteButton _number6 = null;
        [ProtoMember(14, IsRequired = false, Name = @"number6", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton number6
        {
            get { return _number6; }
            set { _number6 = value;
                    OnPropertyChanged("number6"); }
        }

        private IrRemoteButton _number7 = null;
        [ProtoMember(15, IsRequired = false, Name = @"number7", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton number7
        {
            get { return _number7; }
            set { _number7 = value;
                    OnPropertyChanged("number7"); }
        }

        private IrRemoteButton _number8 = null;
        [ProtoMember(16, IsRequired = false, Name = @"number8", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton number8
        {
            get { return _number8; }
            set { _number8 = value;
                    OnPropertyChanged("number8"); }
        }

        private IrRemoteButton _number9 = null;
        [ProtoMember(17, IsRequired = false, Name = @"number9", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton number9
        {
            get { return _number9; }
            set { _number9 = value;
                    OnPropertyChanged("number9"); }
        }

        /// <summary>
        /// exit and enter take tags 18 and 19, directly after the digit block.
        /// </summary>
        private IrRemoteButton _exit = null;
        [ProtoMember(18, IsRequired = false, Name = @"exit", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton exit
        {
            get { return _exit; }
            set { _exit = value;
                    OnPropertyChanged("exit"); }
        }

        private IrRemoteButton _enter = null;
        [ProtoMember(19, IsRequired = false, Name = @"enter", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton enter
        {
            get { return _enter; }
            set { _enter = value;
                    OnPropertyChanged("enter"); }
        }

        /// <summary>
        /// Tag 20 here, whereas MainIrFunctionRemote uses 8 for mode. Tag 8 in this class is
        /// number0.
        /// </summary>
        private IrRemoteButton _mode = null;
        [ProtoMember(20, IsRequired = false, Name = @"mode", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton mode
        {
            get { return _mode; }
            set { _mode = value;
                    OnPropertyChanged("mode"); }
        }

        private IrRemoteButton _home = null;
        [ProtoMember(21, IsRequired = false, Name = @"home", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton home
        {
            get { return _home; }
            set { _home = value;
                    OnPropertyChanged("home"); }
        }

        /// <summary>
        /// Stored like any other slot at tag 22. This class attaches no behavior to it.
        /// </summary>
        private IrRemoteButton _step2 = null;
        [ProtoMember(22, IsRequired = false, Name = @"step2", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton step2
        {
            get { return _step2; }
            set { _step2 = value;
                    OnPropertyChanged("step2"); }
        }

        /// <summary>
        /// directSend is a button slot, while directSendActive is a separate flag. Setting one
        /// never changes the other.
        /// </summary>
        private IrRemoteButton _directSend = null;
        [ProtoMember(23, IsRequired = false, Name = @"directSend", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton directSend
        {
            get { return _directSend; }
            set { _directSend = value;
                    OnPropertyChanged("directSend"); }
        }

        /// <summary>
        /// Null means absent on the wire. The getter turns that into false, so
        /// directSendActiveSpecified is the only way to tell absent from false.
        /// </summary>
        private bool? _directSendActive = null;
        [ProtoMember(24, IsRequired = false, Name = @"directSendActive", DataFormat = DataFormat.Default)]
        public bool directSendActive
        {
            get { return _directSendActive.GetValueOrDefault(); }
            // Assigning false still makes the member present, so it is written as false and
            // directSendActiveSpecified becomes true.
            set { _directSendActive = value;
                    OnPropertyChanged("directSendActive"); }
        }
            [XmlIgnore]
            public bool directSendActiveSpecified
            {
                get { return _directSendActive != null; }
                // Changes state only when asked for the opposite of the current one. Example: if
                // the field is null and this is set to true, the field becomes false and is now
                // written. If the field is true and this is set to false, the field becomes null
                // and is omitted. No PropertyChanged is raised on this path.
                set { if (value == (_directSendActive == null)) _directSendActive = value ? directSendActive : (bool?)null; }
            }
            /// <summary>
            /// Reflection-discovered hooks: tag 24 is emitted only while the nullable field holds a
            /// value, and Reset clears it back to absent.
            /// </summary>
            private bool ShouldSerializedirectSendActive() { return directSendActiveSpecified; }
            private void ResetdirectSendActive() { directSendActiveSpecified = false; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Setters call this without checking whether the value changed, so assigning an equal
        /// value still notifies. With no subscribers, the call does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); 
            }
        }

    /// <summary>
    /// Lazily created, only when createIfMissing is true. It holds fields this contract does not
    /// declare, so round-tripping keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
