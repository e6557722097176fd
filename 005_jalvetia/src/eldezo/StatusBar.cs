/*
 * Defines a protobuf-net message for a status bar. It has optional enum states (lock, AccuTrac,
 * learn mode, background, Bluetooth icon type), optional bool flags, two title members and two
 * ValueFloat readings. Each scalar is stored in a nullable backing field. Its getter substitutes a
 * fixed default when the field is null, and a Specified/ShouldSerialize/Reset trio lets
 * protobuf-net write only the members that were assigned. Reference members are simply null when
 * absent. Every property setter raises PropertyChanged with the property's name. Field numbers run
 * 1 to 13 but are declared out of order, so the numbers, not the layout, define the wire format.
 */
using System.ComponentModel;
using ProtoBuf;

namespace eldezo
{
    [global::ProtoBuf.ProtoContract(Name=@"StatusBar")]
    public class StatusBar : global::ProtoBuf.IExtensible, INotifyPropertyChanged
    {
        public StatusBar() {
        }
        
        /// <summary>
        /// Null marks an unset lock state, so an explicit LockState_None can still be told apart
        /// from "never assigned".
        /// </summary>
        private LockState? _lockState;
        /// <summary>
        /// TwosComplement writes the enum's numeric value as a varint, so for this enum the values
        /// 0 to 8 go out as single bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lockState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public LockState lockState
        {
            // When unset, the getter reports LockState_None (0), the same value an explicit None
            // would give.
            get { return _lockState ?? LockState.LockState_None; }
            set { _lockState = value; OnPropertyChanged("lockState"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool lockStateSpecified
        {
            get { return _lockState != null; }
            set
            {
                // This changes only the presence state. Example: setting true while null stores
                // LockState_None, setting false while set clears to null, and any request matching
                // the current state does nothing. PropertyChanged is not raised from here.
                if (value == (_lockState == null)) this._lockState = value ? this.lockState : (LockState?)null;
            }
        }

        /// <summary>
        /// protobuf-net discovers ShouldSerialize and Reset methods by name, so field 1 is written
        /// only when lockStateSpecified is true.
        /// </summary>
        private bool ShouldSerializelockState() { return lockStateSpecified; }
        private void ResetlockState() { lockStateSpecified = false; }

        
        private AccuTracState? _accuTracState;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"accuTracState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public AccuTracState accuTracState
        {
            // An unset value reads as AccuTracState_None, which is 0 in the nested enum below.
            get { return _accuTracState ?? AccuTracState.AccuTracState_None; }
            set { _accuTracState = value; OnPropertyChanged("accuTracState"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool accuTracStateSpecified
        {
            get { return _accuTracState != null; }
            set
            {
                // The same presence toggle as for lockState: turning it on stores
                // AccuTracState_None, turning it off restores null.
                if (value == (_accuTracState == null)) this._accuTracState = value ? this.accuTracState : (AccuTracState?)null;
            }
        }
        private bool ShouldSerializeaccuTracState() { return accuTracStateSpecified; }
        private void ResetaccuTracState() { accuTracStateSpecified = false; }

        
        private LearnMode? _learnMode;
        /// <summary>
        /// This is wire field 12 even though it sits third in the class. Readers match fields by
        /// number, so moving the declaration changes nothing, but renumbering does.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"learnMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public LearnMode learnMode
        {
            // An unset mode reads as LearnMode_Disabled, so a freshly constructed StatusBar
            // reports learning as off.
            get { return _learnMode ?? LearnMode.LearnMode_Disabled; }
            set { _learnMode = value; OnPropertyChanged("learnMode"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool learnModeSpecified
        {
            get { return _learnMode != null; }
            set
            {
                // Switching presence on stores LearnMode_Disabled; switching it off clears the
                // value back to null.
                if (value == (_learnMode == null)) this._learnMode = value ? this.learnMode : (LearnMode?)null;
            }
        }
        private bool ShouldSerializelearnMode() { return learnModeSpecified; }
        private void ResetlearnMode() { learnModeSpecified = false; }

        
        private Text _title;
        /// <summary>
        /// Reference members like title have no Specified flag, because null already means absent
        /// and a null member is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text title
        {
            get { return _title; }
            set { _title = value; OnPropertyChanged("title"); }
        }

        private TextAsString _userTitle;
        /// <summary>
        /// userTitle is field 11, declared before fields 4 to 10. It is a TextAsString, while title
        /// (field 3) is a Text.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"userTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TextAsString userTitle
        {
            get { return _userTitle; }
            set { _userTitle = value; OnPropertyChanged("userTitle"); }
        }

        private ValueFloat _batteryState;
        /// <summary>
        /// The ValueFloat readings are nested messages, so a null reference leaves field 4 out of
        /// the output.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"batteryState", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ValueFloat batteryState
        {
            get { return _batteryState; }
            set { _batteryState = value; OnPropertyChanged("batteryState"); }
        }

        private ValueFloat _seatLatchTimer;
        /// <summary>
        /// Field 5 behaves like batteryState: null means absent, and any assigned object is
        /// written.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"seatLatchTimer", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ValueFloat seatLatchTimer
        {
            get { return _seatLatchTimer; }
            set { _seatLatchTimer = value; OnPropertyChanged("seatLatchTimer"); }
        }

        private bool? _irLearningMode;
        /// <summary>
        /// Field 6 stores a bool. As with the other flags, false is written only when it was
        /// explicitly assigned.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"irLearningMode", DataFormat = DataFormat.Default)]
        public bool irLearningMode
        {
            // A null backing field reads as false.
            get { return _irLearningMode ?? false; }
            set { _irLearningMode = value; OnPropertyChanged("irLearningMode"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool irLearningModeSpecified
        {
            get { return _irLearningMode != null; }
            set
            {
                // Enabling presence while unset stores false. Disabling it while set drops back to
                // null. Neither path raises PropertyChanged.
                if (value == (_irLearningMode == null)) this._irLearningMode = value ? this.irLearningMode : (bool?)null;
            }
        }

        private bool ShouldSerializeirLearningMode() { return irLearningModeSpecified; }
        private void ResetirLearningMode() { irLearningModeSpecified = false; }

        
        
        private Background? _background;
        /// <summary>
        /// Field 7 is another enum written as a plain varint of its value.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"background", DataFormat = DataFormat.TwosComplement)]
        public Background background
        {
            // An unset background reads as Background_Standard (0).
            get { return _background ?? Background.Background_Standard; }
            set { _background = value; OnPropertyChanged("background"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool backgroundSpecified
        {
            get { return _background != null; }
            set
            {
                // Turning presence on stores Background_Standard, and turning it off clears to
                // null.
                if (value == (_background == null)) this._background = value ? this.background : (Background?)null;
            }
        }

        private bool ShouldSerializebackground() { return backgroundSpecified; }
        private void Resetbackground() { backgroundSpecified = false; }


        private bool? _forceRedraw;
        /// <summary>
        /// Field 8 follows the same nullable-bool pattern as the other flags.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"forceRedraw", DataFormat = DataFormat.Default)]
        public bool forceRedraw
        {
            get { return _forceRedraw ?? false; }
            set { _forceRedraw = value; OnPropertyChanged("forceRedraw"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool forceRedrawSpecified
        {
            get { return _forceRedraw != null; }
            // The setter uses the same one-line condition as the other flags: it acts only when
            // value and current presence differ.
            set { if (value == (_forceRedraw == null)) this._forceRedraw = value ? this.forceRedraw : (bool?)null; }
        }

        private bool ShouldSerializeforceRedraw() { return forceRedrawSpecified; }
        private void ResetforceRedraw() { forceRedrawSpecified = false; }


        private bool? _seatLatchEnable;
        /// <summary>
        /// Field 9 uses the same nullable-bool pattern: an unset value reads as false and is not
        /// written.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"seatLatchEnable", DataFormat = DataFormat.Default)]
        public bool seatLatchEnable
        {
            get { return _seatLatchEnable ?? false; }
            set { _seatLatchEnable = value; OnPropertyChanged("seatLatchEnable"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool seatLatchEnableSpecified
        {
            get { return _seatLatchEnable != null; }
            set
            {
                // Setting presence on while null stores false; setting it off while set clears to
                // null.
                if (value == (_seatLatchEnable == null)) this._seatLatchEnable = value ? this.seatLatchEnable : (bool?)null;
            }
        }

        private bool ShouldSerializeseatLatchEnable() { return seatLatchEnableSpecified; }
        private void ResetseatLatchEnable() { seatLatchEnableSpecified = false; }


        private bool? _bluetoothIcon;
        /// <summary>
        /// Field 10 is a bool flag and is separate from the enum-typed bluetoothIconType in field
        /// 13. Each has its own presence state.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"bluetoothIcon", DataFormat = DataFormat.Default)]
        public bool bluetoothIcon
        {
            // Reads false when unset, like the other bool flags in this message.
            get { return _bluetoothIcon ?? false; }
            set { _bluetoothIcon = value; OnPropertyChanged("bluetoothIcon"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool bluetoothIconSpecified
        {
            get { return _bluetoothIcon != null; }
            set
            {
                if (value == (_bluetoothIcon == null)) this._bluetoothIcon = value ? this.bluetoothIcon : (bool?)null;
            }
        }

        private bool ShouldSerializebluetoothIcon() { return bluetoothIconSpecified; }
        private void ResetbluetoothIcon() { bluetoothIconSpecified = false; }


        private BluetoothIconType? _bluetoothIconType;
        /// <summary>
        /// Field 13 is the highest number here and is declared last. Its enum values are written as
        /// a plain varint.
        /// </summary>
        [ProtoMember(13, IsRequired = false, Name = @"bluetoothIconType", DataFormat = DataFormat.TwosComplement)]
        public BluetoothIconType bluetoothIconType
        {
            // When unset, the getter returns BTI_None (0).
            get { return _bluetoothIconType ?? BluetoothIconType.BTI_None; }
            set { _bluetoothIconType = value; OnPropertyChanged("bluetoothIconType"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool bluetoothIconTypeSpecified
        {
            get { return _bluetoothIconType != null; }
            set
            {
                // Presence on stores BTI_None, and presence off returns the field to null.
                if (value == (_bluetoothIconType == null)) this._bluetoothIconType = value ? this.bluetoothIconType : (BluetoothIconType?)null;
            }
        }

        private bool ShouldSerializebluetoothIconType() { return bluetoothIconTypeSpecified; }
        private void ResetbluetoothIconType() { bluetoothIconTypeSpecified = false; }


        /// <summary>
        /// Holds fields this class does not declare, so they survive a read followed by a write. It
        /// stays null until the library requests it.
        /// </summary>
        private IExtension extensionObject;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check skips building event arguments when nothing is subscribed. Subclasses can
        /// override this hook.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// This nested enum's numbers are its wire values. Adding members after 8 keeps old data
        /// readable, while changing existing numbers would not.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"LockState")]
        public enum LockState
        {
            [global::ProtoBuf.ProtoEnum(Name = @"LockState_None", Value = 0)]
            LockState_None = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"LockState_Unlocked", Value = 1)]
            LockState_Unlocked = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"LockState_Restricted", Value = 2)]
            LockState_Restricted = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"LockState_Locked", Value = 3)]
            LockState_Locked = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"LockState_ILevel", Value = 4)]
            LockState_ILevel = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"LockState_Anterior", Value = 5)]
            LockState_Anterior = 5,
            [global::ProtoBuf.ProtoEnum(Name = @"LockState_Anterior_Restricted", Value = 6)]
            LockState_Anterior_Restricted = 6,
            [global::ProtoBuf.ProtoEnum(Name = @"LockState_Stander", Value = 7)]
            LockState_Stander = 7,
            [global::ProtoBuf.ProtoEnum(Name = @"LockState_Stander_Restricted", Value = 8)]
            LockState_Stander_Restricted = 8
        }

        /// <summary>
        /// Values 0 to 5 go on the wire as varints. 0 is also the fallback the accuTracState getter
        /// uses.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"AccuTracState")]
        public enum AccuTracState
        {
            [global::ProtoBuf.ProtoEnum(Name = @"AccuTracState_None", Value = 0)]
            AccuTracState_None = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"AccuTracState_Enabled", Value = 1)]
            AccuTracState_Enabled = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"AccuTracState_Disabled", Value = 2)]
            AccuTracState_Disabled = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"AccuTracState_Error", Value = 3)]
            AccuTracState_Error = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"AccuTracState_Gyro_Enabled", Value = 4)]
            AccuTracState_Gyro_Enabled = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"AccuTracState_Gyro_Error", Value = 5)]
            AccuTracState_Gyro_Error = 5
        }

        
        /// <summary>
        /// This enum has two values. 0 is also the fallback for the learnMode getter.
        /// </summary>
        [ProtoContract(Name = @"LearnMode")]
        public enum LearnMode
        {
            [ProtoEnum(Name = @"LearnMode_Disabled", Value = 0)]
            LearnMode_Disabled = 0,
            [ProtoEnum(Name = @"LearnMode_Enabled", Value = 1)]
            LearnMode_Enabled = 1
        }

        /// <summary>
        /// Background_Standard (0) is the value the background getter returns when field 7 is
        /// absent.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Background")]
        public enum Background
        {
            [global::ProtoBuf.ProtoEnum(Name = @"Background_Standard", Value = 0)]
            Background_Standard = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"Background_Bluetooth", Value = 1)]
            Background_Bluetooth = 1
        }
        
        /// <summary>
        /// BTI_None (0) is the fallback for bluetoothIconType when field 13 is absent.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"BluetoothIconType")]
        public enum BluetoothIconType
        {
            [global::ProtoBuf.ProtoEnum(Name = @"BTI_None", Value = 0)]
            BTI_None = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"BTI_Visible", Value = 1)]
            BTI_Visible = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"BTI_Connected", Value = 2)]
            BTI_Connected = 2
        }


        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The helper creates the extension store through the ref parameter only when
            // createIfMissing is true, and otherwise returns what is already there.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
