/*
 * Defines a protobuf-net message with an optional connection state, a main icon, four directional
 * outer icons, four directional inner items that may each be an icon or text, and a title. The
 * connection state uses a nullable backing field with the Specified, ShouldSerialize and Reset
 * pattern. This lets an unset state read as NotConnected without being written. Each property
 * setter raises PropertyChanged with the property's name, and unrecognised fields are kept in the
 * extension object for round trips.
 */
using System.ComponentModel;
using ProtoBuf;

namespace eldezo
{
    [global::ProtoBuf.ProtoContract(Name=@"MainBluetoothLER")]
    public class MainBluetoothLER : global::ProtoBuf.IExtensible, INotifyPropertyChanged
    {
        public MainBluetoothLER() {
        }
        
        /// <summary>
        /// Null means no state has been assigned or read, which is different from an explicit
        /// NotConnected.
        /// </summary>
        private MainBluetoothLER.ConnectionState? _connectionState;
        /// <summary>
        /// TwosComplement writes the enum as a plain varint of its numeric value (0 or 1 here).
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"connectionState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MainBluetoothLER.ConnectionState connectionState
        {
            // An absent state reads as ConnectionState_NotConnected (0), so callers need
            // connectionStateSpecified to tell absent from explicitly not connected.
            get { return _connectionState ?? MainBluetoothLER.ConnectionState.ConnectionState_NotConnected; }
            // Assigning NotConnected still marks the state present, so it will be written even
            // though it equals the default.
            set { _connectionState = value; OnPropertyChanged("connectionState"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool connectionStateSpecified
        {
            get { return _connectionState != null; }
            set
            {
                // The body runs only when the requested state differs from the current one.
                // Setting true on a null field stores NotConnected, and setting false on a set
                // field clears it to null. Neither path raises PropertyChanged.
                if (value == (_connectionState == null)) this._connectionState = value ? this.connectionState : (MainBluetoothLER.ConnectionState?)null;
            }
        }

        /// <summary>
        /// protobuf-net calls this by naming convention before writing field 1, and skips the field
        /// while it is unset.
        /// </summary>
        private bool ShouldSerializeconnectionState() { return connectionStateSpecified; }
        /// <summary>
        /// Reset clears through the Specified setter, so the value returns to null rather than to
        /// NotConnected.
        /// </summary>
        private void ResetconnectionState() { connectionStateSpecified = false; }

        
        /// <summary>
        /// Reference-typed members need no Specified flag, because a null reference is itself the
        /// absent state and is not written.
        /// </summary>
        private Icon _mainIcon;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mainIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Icon mainIcon
        {
            get { return _mainIcon; }
            set { _mainIcon = value; OnPropertyChanged("mainIcon"); }
        }

        private Icon _upOutIcon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"upOutIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Icon upOutIcon
        {
            get { return _upOutIcon; }
            set { _upOutIcon = value; OnPropertyChanged("upOutIcon"); }
        }

        private Icon _rightOutIcon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rightOutIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Icon rightOutIcon
        {
            get { return _rightOutIcon; }
            set { _rightOutIcon = value; OnPropertyChanged("rightOutIcon"); }
        }

        private Icon _downOutIcon;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"downOutIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Icon downOutIcon
        {
            get { return _downOutIcon; }
            set { _downOutIcon = value; OnPropertyChanged("downOutIcon"); }
        }

        private Icon _leftOutIcon;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"leftOutIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Icon leftOutIcon
        {
            get { return _leftOutIcon; }
            set { _leftOutIcon = value; OnPropertyChanged("leftOutIcon"); }
        }

        /// <summary>
        /// The inner members use type IconOrText, unlike the outer Icon members, and take numbers 7
        /// to 10 in the same up, right, down, left order as the outer ones' 3 to 6.
        /// </summary>
        private IconOrText _upInIcon;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"upInIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IconOrText upInIcon
        {
            get { return _upInIcon; }
            set { _upInIcon = value; OnPropertyChanged("upInIcon"); }
        }

        private IconOrText _rightInIcon;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rightInIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IconOrText rightInIcon
        {
            get { return _rightInIcon; }
            set { _rightInIcon = value; OnPropertyChanged("rightInIcon"); }
        }

        private IconOrText _downInIcon;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"downInIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IconOrText downInIcon
        {
            get { return _downInIcon; }
            set { _downInIcon = value; OnPropertyChanged("downInIcon"); }
        }

        private IconOrText _leftInIcon;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"leftInIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IconOrText leftInIcon
        {
            get { return _leftInIcon; }
            set { _leftInIcon = value; OnPropertyChanged("leftInIcon"); }
        }

        /// <summary>
        /// Field 11 is the last member, typed TextAsString rather than the Text type used elsewhere
        /// in these messages.
        /// </summary>
        private TextAsString _titleString;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"titleString", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TextAsString titleString
        {
            get { return _titleString; }
            set { _titleString = value; OnPropertyChanged("titleString"); }
        }

        /// <summary>
        /// Created on demand by the library when it needs to store fields this type does not
        /// declare.
        /// </summary>
        private IExtension extensionObject;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Without subscribers the event is null, and no argument object is allocated.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The enum is nested, so other code names it as MainBluetoothLER.ConnectionState. Its
        /// numeric values are what goes on the wire, so they must stay stable.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"ConnectionState")]
        public enum ConnectionState
        {
            /// <summary>
            /// Value 0 doubles as the default the connectionState getter returns when nothing is
            /// set.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"ConnectionState_NotConnected", Value = 0)]
            ConnectionState_NotConnected = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"ConnectionState_Connected", Value = 1)]
            ConnectionState_Connected = 1
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The helper fills extensionObject through the ref parameter when createIfMissing is
            // true. Otherwise it leaves the field as it is.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
