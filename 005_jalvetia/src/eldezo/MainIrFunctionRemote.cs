/*
 * Models a remote with a title and seven button slots, each an IrRemoteButton, as a protobuf-net
 * message with change notification. Tags 1 to 9 fix the wire identity of each member, so
 * renumbering stops data written earlier from being read back into the same members. Tags 1–7
 * match MainIrRemote, but mode and home here use 8 and 9, which MainIrRemote assigns to number0
 * and number1. Unset members stay null and are omitted from output.
 */
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eldezo
{
    [ProtoContract(Name = @"MainIrFunctionRemote")]
    public class MainIrFunctionRemote : IExtensible , INotifyPropertyChanged
    {
        /// <summary>
        /// title and userTitle are separate optional members, and the class never falls back from
        /// one to the other.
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
        /// Each slot holds a reference. Replacing it raises PropertyChanged for the slot, but
        /// changes made inside the IrRemoteButton are raised on that object only.
        /// </summary>
        private IrRemoteButton _onOff = null;
        [ProtoMember(3, IsRequired = false, Name = @"onOff", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton onOff
        {
            get { return _onOff; }
            // Assigning null removes the slot from the next write and still raises
            // PropertyChanged.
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
        /// Tag 8 here. A reader that decoded this payload as MainIrRemote would place this button
        /// in number0.
        /// </summary>
        private IrRemoteButton _mode = null;
        [ProtoMember(8, IsRequired = false, Name = @"mode", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton mode
        {
            get { return _mode; }
            set { _mode = value;
                    OnPropertyChanged("mode"); }
        }

        /// <summary>
        /// Tag 9 here, versus 21 for home in MainIrRemote.
        /// </summary>
        private IrRemoteButton _home = null;
        [ProtoMember(9, IsRequired = false, Name = @"home", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public IrRemoteButton home
        {
            get { return _home; }
            set { _home = value;
                    OnPropertyChanged("home"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this unconditionally, so re-assigning the same button instance still
        /// notifies.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); 
            }
        }

    /// <summary>
    /// Keeps fields not declared in this contract, so they survive a read and re-write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
