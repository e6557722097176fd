/*
 * Defines a protobuf-net message with one main icon, four directional icons, four directional text
 * items and an optional flag for showing a user title. Each property setter stores the value and
 * then raises PropertyChanged with the property's name. It does this on every assignment,
 * including one that repeats the current value. The flag is kept in a nullable backing field, so
 * an unset flag reads as false but is left out of the output, while an explicitly set false is
 * written. Fields a reader does not recognise are kept in the extension object so they can be
 * written back out.
 */
using System.ComponentModel;
using ProtoBuf;

namespace eldezo
{
    /// <summary>
    /// The contract name, not the CLR type name, is the message name protobuf-net reports for this
    /// type, so renaming the class does not change it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MainBluetoothHeGen")]
    public class MainBluetoothHeGen : global::ProtoBuf.IExtensible, INotifyPropertyChanged
    {
        public MainBluetoothHeGen() {
        }
        
        private Icon _mainIcon;
        /// <summary>
        /// Field numbers 1 to 9 identify these members on the wire; the property names and their
        /// order in the class do not. Renumbering a member makes it unreadable in data written
        /// before the change.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mainIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Icon mainIcon
        {
            get { return _mainIcon; }
            // The event fires after the field is stored, so a handler that reads mainIcon gets the
            // new value.
            set { _mainIcon = value; OnPropertyChanged("mainIcon"); }
        }

        private Icon _upIcon;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"upIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Icon upIcon
        {
            get { return _upIcon; }
            set { _upIcon = value; OnPropertyChanged("upIcon"); }
        }

        private Icon _rightIcon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rightIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Icon rightIcon
        {
            get { return _rightIcon; }
            set { _rightIcon = value; OnPropertyChanged("rightIcon"); }
        }

        private Icon _downIcon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"downIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Icon downIcon
        {
            get { return _downIcon; }
            set { _downIcon = value; OnPropertyChanged("downIcon"); }
        }

        private Icon _leftIcon;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"leftIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Icon leftIcon
        {
            get { return _leftIcon; }
            set { _leftIcon = value; OnPropertyChanged("leftIcon"); }
        }

        /// <summary>
        /// The text members use numbers 6 to 9, right after the icons' 1 to 5, in the same up,
        /// right, down, left order.
        /// </summary>
        private Text _upText;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"upText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text upText
        {
            get { return _upText; }
            set { _upText = value; OnPropertyChanged("upText"); }
        }

        private Text _rightText;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rightText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text rightText
        {
            get { return _rightText; }
            set { _rightText = value; OnPropertyChanged("rightText"); }
        }

        private Text _downText;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"downText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text downText
        {
            get { return _downText; }
            set { _downText = value; OnPropertyChanged("downText"); }
        }

        private Text _leftText;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"leftText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text leftText
        {
            get { return _leftText; }
            set { _leftText = value; OnPropertyChanged("leftText"); }
        }

        /// <summary>
        /// Null here means the flag was never set or was reset, which is different from an explicit
        /// false.
        /// </summary>
        private bool? _showUserTitle;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"showUserTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool showUserTitle
        {
            // An unset flag reads as false, so this getter alone cannot tell unset from false;
            // showUserTitleSpecified can.
            get { return _showUserTitle ?? false; }
            set { _showUserTitle = value; OnPropertyChanged("showUserTitle"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool showUserTitleSpecified
        {
            get { return _showUserTitle != null; }
            set
            {
                // The body runs only when the request changes the state. Example: setting true
                // while the field is null stores the getter's false and marks the flag present,
                // but setting true again leaves the stored value alone. No PropertyChanged is
                // raised here.
                if (value == (_showUserTitle == null)) this._showUserTitle = value ? this.showUserTitle : (bool?)null;
            }
        }

        /// <summary>
        /// protobuf-net finds ShouldSerialize and Reset methods by this naming pattern, so the flag
        /// is written only when it has a value, even if that value is false.
        /// </summary>
        private bool ShouldSerializeshowUserTitle() { return showUserTitleSpecified; }
        private void ResetshowUserTitle() { showUserTitleSpecified = false; }

        /// <summary>
        /// Starts as null and holds unrecognised fields only once the library asks for it with
        /// createIfMissing set.
        /// </summary>
        private IExtension extensionObject;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, and the notification is skipped.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The library helper creates the store on demand through the ref parameter. When
            // createIfMissing is false and no store exists, nothing is created.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
