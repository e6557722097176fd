/*
 * Describes what a communication-device screen shows: a title text, a button colour, a stick
 * direction and the screen layout. Each of the three enum members keeps a nullable backing field
 * so the message can tell "never set" from "set to the zero value". The matching Specified,
 * ShouldSerialize and Reset members all read or clear that same field, and a member is written
 * only while its field is set. Every property setter raises PropertyChanged, while toggling a
 * Specified flag changes the field without raising it.
 */
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace eldezo
{
    [ProtoContract(Name = @"MainCommunicationDevice")]
    public class MainCommunicationDevice : IExtensible, INotifyPropertyChanged
    {
        private TextAsString _titleText;
        /// <summary>
        ///  Overall device header which identifies the current action/mode to the user.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"titleText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public TextAsString titleText { get => _titleText; set { _titleText = value; OnPropertyChanged("titleText"); } }

        [ProtoContract(Name = @"Button")]
        public enum Button
        {
            [ProtoEnum(Name = @"Button_Grey", Value = 0)]
            Button_Grey = 0,
            [ProtoEnum(Name = @"Button_Yellow", Value = 1)]
            Button_Yellow = 1,
            [ProtoEnum(Name = @"Button_Blue", Value = 2)]
            Button_Blue = 2
        }

        /// <summary>
        /// Null means the field is absent from the message, and the getter then returns Button_Grey
        /// (0). Read buttonSpecified to tell an unset button from an explicit grey one.
        /// </summary>
        private Button? _button;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"button", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Button button { get => _button ?? default; set { _button = value; OnPropertyChanged("button"); } }

        [XmlIgnore]
        public bool buttonSpecified
        {
            get { return _button != null; }
            // Acts only when the flag changes state. For example, with _button null, setting true
            // stores this.button, which is Button_Grey, so a 0 is then encoded. With Button_Blue
            // stored, setting false nulls the field and the getter falls back to grey. Setting the
            // flag it already has does nothing, and no PropertyChanged is raised here.
            set { if (value == (_button == null)) { _button = value ? this.button : (eldezo.MainCommunicationDevice.Button?)null; } }
        }
        /// <summary>
        /// Private, but found by name through reflection under the ShouldSerialize convention, so
        /// renaming it or the property changes what gets written.
        /// </summary>
        private bool ShouldSerializebutton()
        {
            return buttonSpecified;
        }
        /// <summary>
        /// Counterpart under the Reset naming convention; it returns the field to unset through the
        /// Specified setter.
        /// </summary>
        private void Resetbutton()
        {
            buttonSpecified = false;
        }

        /// <summary>
        ///  Active direction which is visually represented on stick icon.
        /// </summary>
        [ProtoContract(Name = @"Direction")]
        public enum Direction
        {
            [ProtoEnum(Name = @"Direction_None", Value = 0)]
            Direction_None = 0,
            [ProtoEnum(Name = @"Direction_Up", Value = 1)]
            Direction_Up = 1,
            [ProtoEnum(Name = @"Direction_UpRight", Value = 2)]
            Direction_UpRight = 2,
            [ProtoEnum(Name = @"Direction_Right", Value = 3)]
            Direction_Right = 3,
            [ProtoEnum(Name = @"Direction_RightDown", Value = 4)]
            Direction_RightDown = 4,
            [ProtoEnum(Name = @"Direction_Down", Value = 5)]
            Direction_Down = 5,
            [ProtoEnum(Name = @"Direction_DownLeft", Value = 6)]
            Direction_DownLeft = 6,
            [ProtoEnum(Name = @"Direction_Left", Value = 7)]
            Direction_Left = 7,
            [ProtoEnum(Name = @"Direction_LeftUp", Value = 8)]
            Direction_LeftUp = 8,
            [ProtoEnum(Name = @"Direction_Up_And_Right", Value = 9)]
            Direction_Up_And_Right = 9,
            [ProtoEnum(Name = @"Direction_Right_And_Down", Value = 10)]
            Direction_Right_And_Down = 10,
            [ProtoEnum(Name = @"Direction_Down_And_Left", Value = 11)]
            Direction_Down_And_Left = 11,
            [ProtoEnum(Name = @"Direction_Left_And_Up", Value = 12)]
            Direction_Left_And_Up = 12
        }

        private Direction? _activeDirection;
        /// <summary>
        /// TwosComplement writes the enum's integer as a plain varint. Every Direction value lies
        /// between 0 and 12, so each fits in one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"activeDirection", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Direction activeDirection { get => _activeDirection ?? default; set { _activeDirection = value; OnPropertyChanged("activeDirection"); } }

        [XmlIgnore]
        public bool activeDirectionSpecified
        {
            get { return _activeDirection != null; }
            // Same toggle rule as buttonSpecified: turning it on with no stored value stores
            // Direction_None (0) as an explicit value.
            set { if (value == (_activeDirection == null)) { _activeDirection = value ? this.activeDirection : (eldezo.MainCommunicationDevice.Direction?)null; } }
        }
        private bool ShouldSerializeactiveDirection()
        {
            return activeDirectionSpecified;
        }
        private void ResetactiveDirection()
        {
            activeDirectionSpecified = false;
        }

        [ProtoContract(Name = @"ScreenType")]
        public enum ScreenType
        {
            [ProtoEnum(Name = @"ScreenType_CommunicationDevice", Value = 0)]
            ScreenType_CommunicationDevice = 0,
            [ProtoEnum(Name = @"ScreenType_4Way", Value = 1)]
            ScreenType_4Way = 1,
            [ProtoEnum(Name = @"ScreenType_8Way", Value = 2)]
            ScreenType_8Way = 2
        }

        private ScreenType? _screenType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"screenType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ScreenType screenType { get => _screenType ?? default; set { _screenType = value; OnPropertyChanged("screenType"); } }

        [XmlIgnore]
        public bool screenTypeSpecified
        {
            get { return _screenType != null; }
            // Turning this on while unset stores ScreenType_CommunicationDevice, the zero value,
            // as an explicit choice that is then encoded.
            set { if (value == (_screenType == null)) { _screenType = value ? this.screenType : (eldezo.MainCommunicationDevice.ScreenType?)null; } }
        }
        private bool ShouldSerializescreenType()
        {
            return screenTypeSpecified;
        }
        private void ResetscreenType()
        {
            screenTypeSpecified = false;
        }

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
