/*
 * Reports a joystick's connection state and the pressed or released state of two buttons as a
 * protobuf-net message. Each of the three members keeps a nullable field so that absence differs
 * from the zero value. The getters fall back to 0 (NotConnected or Released), and the Specified,
 * ShouldSerialize and Reset members share that field to decide whether the member is written.
 * Property setters raise PropertyChanged, while the Specified setters change the field silently.
 */
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace eldezo
{
    [ProtoContract(Name = @"MainJoystick")]
    public class MainJoystick : IExtensible, INotifyPropertyChanged
    {
        /// <summary>
        ///  Defines the possible connection states of the joystick.
        /// </summary>
        [ProtoContract(Name = @"ConnectionState")]
        public enum ConnectionState
        {
            [ProtoEnum(Name = @"ConnectionState_NotConnected", Value = 0)]
            ConnectionState_NotConnected = 0,
            [ProtoEnum(Name = @"ConnectionState_Connected", Value = 1)]
            ConnectionState_Connected = 1
        }

        /// <summary>
        /// While this is null the message carries no connection field, yet connectionState still
        /// reads ConnectionState_NotConnected. Check connectionStateSpecified before treating that
        /// value as reported.
        /// </summary>
        private ConnectionState? _connectionState;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"connectionState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ConnectionState connectionState { get => _connectionState ?? default; set { _connectionState = value; OnPropertyChanged("connectionState"); } }

        [XmlIgnore]
        public bool connectionStateSpecified
        {
            get { return _connectionState != null; }
            // Changes the field only when the requested flag differs from its current state.
            // Setting true on an unset field stores NotConnected explicitly; setting false on a
            // set field returns it to null.
            set { if (value == (_connectionState == null)) { _connectionState = value ? this.connectionState : (eldezo.MainJoystick.ConnectionState?)null; } }
        }
        private bool ShouldSerializeconnectionState()
        {
            return connectionStateSpecified;
        }
        private void ResetconnectionState()
        {
            connectionStateSpecified = false;
        }

        /// <summary>
        ///  Defines the possible states of a button.
        /// </summary>
        [ProtoContract(Name = @"ButtonState")]
        public enum ButtonState
        {
            [ProtoEnum(Name = @"ButtonState_Released", Value = 0)]
            ButtonState_Released = 0,
            [ProtoEnum(Name = @"ButtonState_Pressed", Value = 1)]
            ButtonState_Pressed = 1
        }

        /// <summary>
        /// Button 1 and button 2 share the ButtonState enum but have separate fields and tags 2 and
        /// 3, so either can be absent on its own.
        /// </summary>
        private ButtonState? _button1State;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"button1State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ButtonState button1State { get => _button1State ?? default; set { _button1State = value; OnPropertyChanged("button1State"); } }

        [XmlIgnore]
        public bool button1StateSpecified
        {
            get { return _button1State != null; }
            set { if (value == (_button1State == null)) { _button1State = value ? this.button1State : (eldezo.MainJoystick.ButtonState?)null; } }
        }
        private bool ShouldSerializebutton1State()
        {
            return button1StateSpecified;
        }
        private void Resetbutton1State()
        {
            button1StateSpecified = false;
        }

        private ButtonState? _button2State;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"button2State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ButtonState button2State { get => _button2State ?? default; set { _button2State = value; OnPropertyChanged("button2State"); } }

        [XmlIgnore]
        public bool button2StateSpecified
        {
            get { return _button2State != null; }
            set { if (value == (_button2State == null)) { _button2State = value ? this.button2State : (eldezo.MainJoystick.ButtonState?)null; } }
        }
        private bool ShouldSerializebutton2State()
        {
            return button2StateSpecified;
        }
        private void Resetbutton2State()
        {
            button2StateSpecified = false;
        }

        /// <summary>
        /// Keeps fields read from the wire that have no matching member, so a message passed
        /// through this class still carries them when re-encoded. It is created only on demand.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
