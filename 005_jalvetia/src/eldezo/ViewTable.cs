/*
 * Holds one protobuf-net message: a template selector, a set of optional scalar flags and
 * settings, and up to one nested object per screen or overlay kind. Scalars live in nullable
 * backing fields so that "never set" differs from "set to zero or false". Each scalar has a public
 * value property, a presence property ending in Specified, and private ShouldSerialize and Reset
 * hooks that protobuf-net uses to skip absent fields. Nested objects are plain references, where
 * null means absent. Every value property setter raises PropertyChanged, and unrecognised wire
 * fields are kept in an extension object so they survive a round trip.
 */
namespace eldezo
{
    /// <summary>
    /// The ProtoContract name is the message name protobuf-net reports. The binary format
    /// identifies members only by the numbers in the ProtoMember attributes, so the order of
    /// properties in this class has no effect on the bytes. INotifyPropertyChanged lets observers
    /// react to assignments. IExtensible lets fields this class does not declare survive a
    /// read-then-write cycle.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ViewTable")]
    public class ViewTable : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Selects which template a view uses. The numeric Value in each ProtoEnum attribute is
        /// what travels on the wire, so existing numbers must stay fixed and any new entry must
        /// take an unused number. The declared values run from 0 to 62 with no gaps.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"TemplateId")]
        public enum TemplateId
        {
            
            /// <summary>
            /// Value 0 is also what the id property reports when no id was ever set or received. A
            /// reader therefore cannot tell TemplateId_Drive from an absent id without checking
            /// idSpecified.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Drive", Value=0)]
            TemplateId_Drive = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_FourWayNavigation", Value=1)]
            TemplateId_FourWayNavigation = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Seat", Value=2)]
            TemplateId_Seat = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_SeatAdvanced", Value=3)]
            TemplateId_SeatAdvanced = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_ListMenu", Value=4)]
            TemplateId_ListMenu = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Adjust", Value=5)]
            TemplateId_Adjust = 5,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_TDI", Value=6)]
            TemplateId_TDI = 6,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Special", Value=7)]
            TemplateId_Special = 7,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_FourWayAction", Value=8)]
            TemplateId_FourWayAction = 8,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_TimeSetting", Value=9)]
            TemplateId_TimeSetting = 9,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Click2Phone", Value=10)]
            TemplateId_Click2Phone = 10,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Mouse", Value=11)]
            TemplateId_Mouse = 11,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Jitterbug", Value=12)]
            TemplateId_Jitterbug = 12,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_ShutDown", Value=13)]
            TemplateId_ShutDown = 13,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Popup", Value=14)]
            TemplateId_Popup = 14,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_SplashScreen", Value=15)]
            TemplateId_SplashScreen = 15,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_UpdateScreen", Value=16)]
            TemplateId_UpdateScreen = 16,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_MaydayScreen", Value=17)]
            TemplateId_MaydayScreen = 17,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_ConfirmationPopup", Value=18)]
            TemplateId_ConfirmationPopup = 18,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_SplashScreenIdle", Value=19)]
            TemplateId_SplashScreenIdle = 19,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_SplashScreenProgress", Value=20)]
            TemplateId_SplashScreenProgress = 20,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_PhotoAlbum", Value=21)]
            TemplateId_PhotoAlbum = 21,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Lock", Value=22)]
            TemplateId_Lock = 22,
            /// <summary>
            /// The three IR entries are 23 to 25. Their suffixed counterparts further down, 47 to
            /// 49, are separate numbers that no code here relates to these.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_IR_6Button", Value=23)]
            TemplateId_IR_6Button = 23,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_IR_Remote", Value=24)]
            TemplateId_IR_Remote = 24,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_IR_FunctionRemote", Value=25)]
            TemplateId_IR_FunctionRemote = 25,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Blank", Value=26)]
            TemplateId_Blank = 26,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_CommunicationDevice", Value=27)]
            TemplateId_CommunicationDevice = 27,
            /// <summary>
            /// From here on, suffixed names get their own numbers, and nothing in this class maps a
            /// suffixed entry to the unsuffixed one with the same stem. For example, a switch on id
            /// that handles only TemplateId_Drive will not match value 28.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Drive_LER", Value=28)]
            TemplateId_Drive_LER = 28,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Seat_LER", Value=29)]
            TemplateId_Seat_LER = 29,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_FourWayNavigation_LER", Value=30)]
            TemplateId_FourWayNavigation_LER = 30,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_SplashScreen_LER", Value=31)]
            TemplateId_SplashScreen_LER = 31,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_SimpleMenu_LER", Value=32)]
            TemplateId_SimpleMenu_LER = 32,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_SplashScreenIdle_LER", Value=33)]
            TemplateId_SplashScreenIdle_LER = 33,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_SplashScreenProgress_LER", Value=34)]
            TemplateId_SplashScreenProgress_LER = 34,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Adjust_LER", Value=35)]
            TemplateId_Adjust_LER = 35,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Popup_LER", Value=36)]
            TemplateId_Popup_LER = 36,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_ECM", Value=37)]
            TemplateId_ECM = 37,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_UpdateScreen_LER", Value=38)]
            TemplateId_UpdateScreen_LER = 38,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_ChairInformation_LER", Value=39)]
            TemplateId_ChairInformation_LER = 39,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Lock_LER", Value=40)]
            TemplateId_Lock_LER = 40,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Joystick", Value=41)]
            TemplateId_Joystick = 41,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Drive_HEGEN", Value=42)]
            TemplateId_Drive_HEGEN = 42,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_ListMenu_HEGEN", Value=43)]
            TemplateId_ListMenu_HEGEN = 43,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_SettingValue_HEGEN", Value=44)]
            TemplateId_SettingValue_HEGEN = 44,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_SettingTime_HEGEN", Value=45)]
            TemplateId_SettingTime_HEGEN = 45,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Bluetooth_HEGEN", Value=46)]
            TemplateId_Bluetooth_HEGEN = 46,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_IR_6Button_HEGEN", Value=47)]
            TemplateId_IR_6Button_HEGEN = 47,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_IR_FunctionRemote_HEGEN", Value=48)]
            TemplateId_IR_FunctionRemote_HEGEN = 48,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_IR_Remote_HEGEN", Value=49)]
            TemplateId_IR_Remote_HEGEN = 49,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Seat_HEGEN", Value=50)]
            TemplateId_Seat_HEGEN = 50,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_ConfirmationPopup_HEGEN", Value=51)]
            TemplateId_ConfirmationPopup_HEGEN = 51,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Popup_HEGEN", Value=52)]
            TemplateId_Popup_HEGEN = 52,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_SplashScreen_HEGEN", Value=53)]
            TemplateId_SplashScreen_HEGEN = 53,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_SplashScreenProgress_HEGEN", Value=54)]
            TemplateId_SplashScreenProgress_HEGEN = 54,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_FourWayNavigation_HEGEN", Value=55)]
            TemplateId_FourWayNavigation_HEGEN = 55,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Adjust_HEGEN", Value=56)]
            TemplateId_Adjust_HEGEN = 56,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_HCB", Value=57)]
            TemplateId_HCB = 57,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Bluetooth_LER", Value=58)]
            TemplateId_Bluetooth_LER = 58,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_TDI_LER", Value=59)]
            TemplateId_TDI_LER = 59,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_Seat_V2", Value=60)]
            TemplateId_Seat_V2 = 60,
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_SeatAdvanced_V2", Value=61)]
            TemplateId_SeatAdvanced_V2 = 61,
            /// <summary>
            /// The last entry has no trailing comma. Adding a value means adding a comma here and
            /// giving the new entry 63 or another unused number.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"TemplateId_ParameterDisplay", Value=62)]
            TemplateId_ParameterDisplay = 62
        }

        /// <summary>
        /// Only 0, 1 and 99 are declared. Any other number can still be stored in a DisplayTheme,
        /// because C# enums do not restrict their underlying int.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"DisplayTheme")]
        public enum DisplayTheme
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"DisplayTheme_Standard", Value=0)]
            DisplayTheme_Standard = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"DisplayTheme_HCS_HighContrast", Value=1)]
            DisplayTheme_HCS_HighContrast = 1,
            /// <summary>
            /// The property getter never produces 99 on its own, since an unset theme falls back to
            /// 0. It reads back as 99 only when it is assigned or received.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"DisplayTheme_Uninitialized", Value=99)]
            DisplayTheme_Uninitialized = 99
        }

        /// <summary>
        /// A two-state indication sent as an enum rather than a bool, so it travels as a varint of
        /// its declared Value.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ChargerIndication")]
        public enum ChargerIndication
        {
            
            /// <summary>
            /// Because Connected is 0, an unset chargerIndication reads as
            /// ChargerIndication_Connected. chargerIndicationSpecified is the only way to tell that
            /// case apart.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"ChargerIndication_Connected", Value=0)]
            ChargerIndication_Connected = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"ChargerIndication_NotConnected", Value=1)]
            ChargerIndication_NotConnected = 1
        }

        /// <summary>
        /// Each scalar is stored as a nullable, so null means absent. The public getters turn null
        /// into the type's default, and the Specified properties expose whether a value is held at
        /// all.
        /// </summary>
        private TemplateId? _id;
        private bool? _forceRedraw;
        private bool? _resetDimmingDelay;
        private uint? _background;
        private bool? _smallScreen;
        private ChargerIndication? _chargerIndication;
        private bool? _sleepMode;
        private bool? _displayState;
        private DisplayTheme? _displayTheme;
        /// <summary>
        /// Nested message fields start as null, which the serializer treats as absent and does not
        /// write. There is no Specified pair for these members, because null already records
        /// absence.
        /// </summary>
        private StatusBar _statusBar = default;
        private MainDrive _mainDrive = default;
        private MainFourWay _mainFourWay = default;
        private MainSeat _mainSeat = default;
        private MainListMenu _mainListMenu = default;
        private MainAdjust _mainAdjust = default;
        private MainTDI _mainTDI = default;
        private MainSpecial _mainSpecial = default;
        private MainFourWayAction _mainFourWayAction = default;
        private MainMouse _mainMouse = default;
        private MainJitterbug _mainJitterbug = default;
        private MainClick2Phone _mainClick2Phone = default;
        private MaydayScreen _mainMayday = default;
        private MainConfirmationPopup _mainConfirmationPopup = default;
        private MainSplashScreenProgress _mainSplashScreenProgress = default;
        private MainSplashScreen _mainSplashScreen = default;
        private MainPhotoalbum _mainPhotoalbum = default;
        private MainIr6Button _mainIr6Button = default;
        private MainIrRemote _mainIrRemote = default;
        private MainIrFunctionRemote _mainIrFunctionRemote = default;
        private MainCommunicationDevice _mainCommunicationDevice = default;
        private MainJoystick _mainJoystick = default;
        private Popup _popup = default;
        private UpdateScreen _updateScreen = default;
        private InputDeviceIndication _inputDeviceIndication = default;
        private OneSwitchScanner _oneSwitchScanner = default;
        private MainLock _mainLock = default;
        private SippAndPuffIndication _sippAndPuffIndication = default;
        private bool? _viewConfigHasChanged;
        private MainBluetoothLER _mainBluetoothLER = default;
        private MainBluetoothHeGen _mainBluetoothHeGen = default;
        private SoftKeys _softKeys = default;
        private C4Text _c4Text = default;
        private MainTDILER _mainTDILER = default;
        private HCB _hcb = default;
        private ValueFloat _tripMeterKm = default;
        private ValueFloat _odoMeterKm = default;
        /// <summary>
        /// Holds fields read from the wire whose numbers match no ProtoMember here. It stays null
        /// until requested with createIfMissing set, and its contents are written out again when
        /// the object is serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Tag 1, written as a varint through TwosComplement. All declared TemplateId values are
        /// non-negative and below 128, so each encodes as a single byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public TemplateId id
        {
            // Returns TemplateId_Drive (0) when _id is null, for example right after construction
            // or after Resetid.
            get => _id ?? default;
            set 
            { 
                // There is no equality check. Assigning the current value again still stores it,
                // marks the field present and raises PropertyChanged.
                _id = value;
                // The ProtoMember attribute sits on this property, so deserialization assigns
                // through this setter. Reading a message therefore raises one PropertyChanged for
                // each field present on the wire.
                OnPropertyChanged("id");
            }
        }
        /// <summary>
        /// XmlIgnore keeps the flag itself out of XML output. XmlSerializer still treats a bool
        /// named after a member plus Specified as that member's presence flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        public bool idSpecified
        {
            get => _id != null;
            set
            {
                // The assignment runs only when the requested state differs from the current one:
                // value true with _id null, or value false with _id set. Asking for the state the
                // field already has leaves the stored value untouched.
                if (value == (_id == null))
                {
                   // Turning presence on stores the getter's fallback. With _id null, idSpecified
                   // = true stores TemplateId_Drive, and a later write emits tag 1 with value 0.
                   // Turning presence off clears the value. Neither branch raises PropertyChanged,
                   // because the field is written directly.
                   this._id = value ? id : (TemplateId?)null;
                }
            }
        }

        /// <summary>
        /// protobuf-net calls a method named ShouldSerialize plus the member name to decide whether
        /// to write the field. An absent id produces no bytes, while an id explicitly set to 0 is
        /// still written.
        /// </summary>
        private bool ShouldSerializeid() => idSpecified;
        /// <summary>
        /// Reset plus the member name is the conventional clear hook. It goes through idSpecified,
        /// so clearing the field also raises no PropertyChanged.
        /// </summary>
        private void Resetid() => idSpecified = false;
        
        /// <summary>
        /// Tag 2. DataFormat.Default encodes a bool as a varint of 0 or 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"forceRedraw", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool forceRedraw
        {
            get => _forceRedraw ?? default;
            set 
            { 
                _forceRedraw = value;
                OnPropertyChanged("forceRedraw");
            }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool forceRedrawSpecified
        {
            get => _forceRedraw != null;
            set
            {
                if (value == (_forceRedraw == null))
                {
                   // Enabling presence on an unset flag stores false. The message then carries
                   // forceRedraw = false explicitly instead of omitting it.
                   this._forceRedraw = value ? forceRedraw : (bool?)null;
                }
            }
        }

        private bool ShouldSerializeforceRedraw() => forceRedrawSpecified;
        private void ResetforceRedraw() => forceRedrawSpecified = false;
        
        /// <summary>
        /// Tag 16 even though the member is declared third. The wire number, not the position in
        /// this class, identifies the field, so members may be reordered here but their numbers
        /// must not change.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"resetDimmingDelay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool resetDimmingDelay
        {
            get => _resetDimmingDelay ?? default;
            set 
            { 
                _resetDimmingDelay = value;
                OnPropertyChanged("resetDimmingDelay");
            }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool resetDimmingDelaySpecified
        {
            get => _resetDimmingDelay != null;
            set
            {
                if (value == (_resetDimmingDelay == null))
                {
                   this._resetDimmingDelay = value ? resetDimmingDelay : (bool?)null;
                }
            }
        }

        private bool ShouldSerializeresetDimmingDelay() => resetDimmingDelaySpecified;
        private void ResetresetDimmingDelay() => resetDimmingDelaySpecified = false;
        
        /// <summary>
        /// Tag 18, unsigned. For a uint, TwosComplement is a plain varint, so small values stay
        /// short and 0 encodes as one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"background", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint background
        {
            get => _background ?? default;
            set 
            { 
                _background = value;
                OnPropertyChanged("background");
            }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool backgroundSpecified
        {
            get => _background != null;
            set
            {
                if (value == (_background == null))
                {
                   // Example: backgroundSpecified = true on a fresh object stores 0u, so the field
                   // is written as tag 18 with value 0. Setting backgroundSpecified = false
                   // afterwards makes the field absent again, and the getter still reads 0.
                   this._background = value ? background : (uint?)null;
                }
            }
        }

        private bool ShouldSerializebackground() => backgroundSpecified;
        private void Resetbackground() => backgroundSpecified = false;
        
        /// <summary>
        /// Tag 25. As with the other bools, false and absent can be told apart only through
        /// smallScreenSpecified.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"smallScreen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool smallScreen
        {
            get => _smallScreen ?? default;
            set 
            { 
                _smallScreen = value;
                OnPropertyChanged("smallScreen");
            }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool smallScreenSpecified
        {
            get => _smallScreen != null;
            set
            {
                if (value == (_smallScreen == null))
                {
                   this._smallScreen = value ? smallScreen : (bool?)null;
                }
            }
        }

        private bool ShouldSerializesmallScreen() => smallScreenSpecified;
        private void ResetsmallScreen() => smallScreenSpecified = false;
        
        /// <summary>
        /// Tag 19. The enum is written as a varint of its declared Value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"chargerIndication", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ChargerIndication chargerIndication
        {
            get => _chargerIndication ?? default;
            set 
            { 
                // Any ChargerIndication value is stored as given, including numbers the enum does
                // not declare.
                _chargerIndication = value;
                OnPropertyChanged("chargerIndication");
            }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool chargerIndicationSpecified
        {
            get => _chargerIndication != null;
            set
            {
                if (value == (_chargerIndication == null))
                {
                   this._chargerIndication = value ? chargerIndication : (ChargerIndication?)null;
                }
            }
        }

        private bool ShouldSerializechargerIndication() => chargerIndicationSpecified;
        private void ResetchargerIndication() => chargerIndicationSpecified = false;
        
        /// <summary>
        /// Tag 20. The setter and the presence flag behave as described for id, including the
        /// Specified setter that raises no PropertyChanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"sleepMode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool sleepMode
        {
            get => _sleepMode ?? default;
            set 
            { 
                _sleepMode = value;
                OnPropertyChanged("sleepMode");
            }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool sleepModeSpecified
        {
            get => _sleepMode != null;
            set
            {
                if (value == (_sleepMode == null))
                {
                   this._sleepMode = value ? sleepMode : (bool?)null;
                }
            }
        }

        private bool ShouldSerializesleepMode() => sleepModeSpecified;
        private void ResetsleepMode() => sleepModeSpecified = false;
        
        /// <summary>
        /// Tag 29. A displayState of false means either an explicit false or no value;
        /// displayStateSpecified separates the two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"displayState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool displayState
        {
            get => _displayState ?? default;
            set 
            { 
                _displayState = value;
                OnPropertyChanged("displayState");
            }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool displayStateSpecified
        {
            get => _displayState != null;
            set
            {
                if (value == (_displayState == null))
                {
                   this._displayState = value ? displayState : (bool?)null;
                }
            }
        }

        private bool ShouldSerializedisplayState() => displayStateSpecified;
        private void ResetdisplayState() => displayStateSpecified = false;
        
        /// <summary>
        /// Tag 40. All three declared values are below 128, so each fits in a single varint byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"displayTheme", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public DisplayTheme displayTheme
        {
            // With _displayTheme null this returns DisplayTheme_Standard, not
            // DisplayTheme_Uninitialized, so a caller that wants to detect an unset theme must
            // check displayThemeSpecified.
            get => _displayTheme ?? default;
            set 
            { 
                _displayTheme = value;
                OnPropertyChanged("displayTheme");
            }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool displayThemeSpecified
        {
            get => _displayTheme != null;
            set
            {
                if (value == (_displayTheme == null))
                {
                   this._displayTheme = value ? displayTheme : (DisplayTheme?)null;
                }
            }
        }

        private bool ShouldSerializedisplayTheme() => displayThemeSpecified;
        private void ResetdisplayTheme() => displayThemeSpecified = false;
        
        /// <summary>
        /// Tag 3. DefaultValue(null) marks null as the member's default, and a null reference is
        /// not written, so an unset statusBar is simply missing from the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"statusBar", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public StatusBar statusBar
        {
            // Returns the stored reference itself. Changes made through it alter this message's
            // content without a PropertyChanged from this class, which fires only when the
            // reference is reassigned.
            get => _statusBar;
            set 
            { 
                // Assigning null removes the nested message from later output and still raises
                // PropertyChanged.
                _statusBar = value;
                OnPropertyChanged("statusBar");
            }
        }

        /// <summary>
        /// Tag 4. Like every nested member here, it can be set regardless of id, because nothing in
        /// this class ties which nested object is filled to the chosen template.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mainDrive", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainDrive mainDrive
        {
            get => _mainDrive;
            set 
            { 
                _mainDrive = value;
                OnPropertyChanged("mainDrive");
            }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mainFourWay", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainFourWay mainFourWay
        {
            get => _mainFourWay;
            set 
            { 
                _mainFourWay = value;
                OnPropertyChanged("mainFourWay");
            }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"mainSeat", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainSeat mainSeat
        {
            get => _mainSeat;
            set 
            { 
                _mainSeat = value;
                OnPropertyChanged("mainSeat");
            }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"mainListMenu", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainListMenu mainListMenu
        {
            get => _mainListMenu;
            set 
            { 
                _mainListMenu = value;
                OnPropertyChanged("mainListMenu");
            }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"mainAdjust", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainAdjust mainAdjust
        {
            get => _mainAdjust;
            set 
            { 
                _mainAdjust = value;
                OnPropertyChanged("mainAdjust");
            }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"mainTDI", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainTDI mainTDI
        {
            get => _mainTDI;
            set 
            { 
                _mainTDI = value;
                OnPropertyChanged("mainTDI");
            }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"mainSpecial", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainSpecial mainSpecial
        {
            get => _mainSpecial;
            set 
            { 
                _mainSpecial = value;
                OnPropertyChanged("mainSpecial");
            }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"mainFourWayAction", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainFourWayAction mainFourWayAction
        {
            get => _mainFourWayAction;
            set 
            { 
                _mainFourWayAction = value;
                OnPropertyChanged("mainFourWayAction");
            }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"mainMouse", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainMouse mainMouse
        {
            get => _mainMouse;
            set 
            { 
                _mainMouse = value;
                OnPropertyChanged("mainMouse");
            }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"mainJitterbug", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainJitterbug mainJitterbug
        {
            get => _mainJitterbug;
            set 
            { 
                _mainJitterbug = value;
                OnPropertyChanged("mainJitterbug");
            }
        }

        /// <summary>
        /// Tag 15. Number 14 belongs to popup, which is declared further down.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"mainClick2Phone", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainClick2Phone mainClick2Phone
        {
            get => _mainClick2Phone;
            set 
            { 
                _mainClick2Phone = value;
                OnPropertyChanged("mainClick2Phone");
            }
        }

        /// <summary>
        /// Tag 22. The property and wire names say mainMayday while the type is MaydayScreen; the
        /// binary encoding uses only the tag, so neither name affects the bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"mainMayday", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MaydayScreen mainMayday
        {
            get => _mainMayday;
            set 
            { 
                _mainMayday = value;
                OnPropertyChanged("mainMayday");
            }
        }

        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"mainConfirmationPopup", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainConfirmationPopup mainConfirmationPopup
        {
            get => _mainConfirmationPopup;
            set 
            { 
                _mainConfirmationPopup = value;
                OnPropertyChanged("mainConfirmationPopup");
            }
        }

        /// <summary>
        /// Tag 26, while mainSplashScreen below uses 31 and mainPhotoalbum uses 27. Tags do not
        /// follow declaration order, so look each one up in its attribute rather than inferring it
        /// from its neighbours.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"mainSplashScreenProgress", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainSplashScreenProgress mainSplashScreenProgress
        {
            get => _mainSplashScreenProgress;
            set 
            { 
                _mainSplashScreenProgress = value;
                OnPropertyChanged("mainSplashScreenProgress");
            }
        }

        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"mainSplashScreen", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainSplashScreen mainSplashScreen
        {
            get => _mainSplashScreen;
            set 
            { 
                _mainSplashScreen = value;
                OnPropertyChanged("mainSplashScreen");
            }
        }

        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"mainPhotoalbum", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainPhotoalbum mainPhotoalbum
        {
            get => _mainPhotoalbum;
            set 
            { 
                _mainPhotoalbum = value;
                OnPropertyChanged("mainPhotoalbum");
            }
        }

        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"mainIr6Button", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainIr6Button mainIr6Button
        {
            get => _mainIr6Button;
            set 
            { 
                _mainIr6Button = value;
                OnPropertyChanged("mainIr6Button");
            }
        }

        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"mainIrRemote", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainIrRemote mainIrRemote
        {
            get => _mainIrRemote;
            set 
            { 
                _mainIrRemote = value;
                OnPropertyChanged("mainIrRemote");
            }
        }

        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"mainIrFunctionRemote", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainIrFunctionRemote mainIrFunctionRemote
        {
            get => _mainIrFunctionRemote;
            set 
            { 
                _mainIrFunctionRemote = value;
                OnPropertyChanged("mainIrFunctionRemote");
            }
        }

        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"mainCommunicationDevice", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainCommunicationDevice mainCommunicationDevice
        {
            get => _mainCommunicationDevice;
            set 
            { 
                _mainCommunicationDevice = value;
                OnPropertyChanged("mainCommunicationDevice");
            }
        }

        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"mainJoystick", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainJoystick mainJoystick
        {
            get => _mainJoystick;
            set 
            { 
                _mainJoystick = value;
                OnPropertyChanged("mainJoystick");
            }
        }

        /// <summary>
        /// Tag 14. A popup can travel alongside any of the main screen objects, because nothing
        /// here makes them exclusive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"popup", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public Popup popup
        {
            get => _popup;
            set 
            { 
                _popup = value;
                OnPropertyChanged("popup");
            }
        }

        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"updateScreen", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public UpdateScreen updateScreen
        {
            get => _updateScreen;
            set 
            { 
                _updateScreen = value;
                OnPropertyChanged("updateScreen");
            }
        }

        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"inputDeviceIndication", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public InputDeviceIndication inputDeviceIndication
        {
            get => _inputDeviceIndication;
            set 
            { 
                _inputDeviceIndication = value;
                OnPropertyChanged("inputDeviceIndication");
            }
        }

        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"oneSwitchScanner", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public OneSwitchScanner oneSwitchScanner
        {
            get => _oneSwitchScanner;
            set 
            { 
                _oneSwitchScanner = value;
                OnPropertyChanged("oneSwitchScanner");
            }
        }

        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"mainLock", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainLock mainLock
        {
            get => _mainLock;
            set 
            { 
                _mainLock = value;
                OnPropertyChanged("mainLock");
            }
        }

        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"sippAndPuffIndication", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public SippAndPuffIndication sippAndPuffIndication
        {
            get => _sippAndPuffIndication;
            set 
            { 
                _sippAndPuffIndication = value;
                OnPropertyChanged("sippAndPuffIndication");
            }
        }

        /// <summary>
        /// Tag 36. This optional bool sits among the nested members but follows the same Specified,
        /// ShouldSerialize and Reset scheme as the scalars above.
        /// </summary>
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"viewConfigHasChanged", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool viewConfigHasChanged
        {
            get => _viewConfigHasChanged ?? default;
            set 
            { 
                _viewConfigHasChanged = value;
                OnPropertyChanged("viewConfigHasChanged");
            }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool viewConfigHasChangedSpecified
        {
            get => _viewConfigHasChanged != null;
            set
            {
                if (value == (_viewConfigHasChanged == null))
                {
                   this._viewConfigHasChanged = value ? viewConfigHasChanged : (bool?)null;
                }
            }
        }

        private bool ShouldSerializeviewConfigHasChanged() => viewConfigHasChangedSpecified;
        private void ResetviewConfigHasChanged() => viewConfigHasChangedSpecified = false;
        
        /// <summary>
        /// Tags 42 and 43 are separate fields for the two Bluetooth objects, so both can be present
        /// in one message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"mainBluetoothLER", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainBluetoothLER mainBluetoothLER
        {
            get => _mainBluetoothLER;
            set 
            { 
                _mainBluetoothLER = value;
                OnPropertyChanged("mainBluetoothLER");
            }
        }

        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"mainBluetoothHeGen", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainBluetoothHeGen mainBluetoothHeGen
        {
            get => _mainBluetoothHeGen;
            set 
            { 
                _mainBluetoothHeGen = value;
                OnPropertyChanged("mainBluetoothHeGen");
            }
        }

        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"softKeys", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public SoftKeys softKeys
        {
            get => _softKeys;
            set 
            { 
                _softKeys = value;
                OnPropertyChanged("softKeys");
            }
        }

        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"c4Text", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public C4Text c4Text
        {
            get => _c4Text;
            set 
            { 
                _c4Text = value;
                OnPropertyChanged("c4Text");
            }
        }

        /// <summary>
        /// Tag 46 is the highest number used. The members together use each number from 1 to 46
        /// exactly once, so a new member needs 47 or above.
        /// </summary>
        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"mainTDILER", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MainTDILER mainTDILER
        {
            get => _mainTDILER;
            set 
            { 
                _mainTDILER = value;
                OnPropertyChanged("mainTDILER");
            }
        }

        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"hcb", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public HCB hcb
        {
            get => _hcb;
            set 
            { 
                _hcb = value;
                OnPropertyChanged("hcb");
            }
        }

        /// <summary>
        /// Tags 44 and 45 share the ValueFloat type. Assigning one instance to both properties
        /// makes them refer to the same object, so a change made through either one shows in both.
        /// </summary>
        [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"tripMeterKm", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ValueFloat tripMeterKm
        {
            get => _tripMeterKm;
            set 
            { 
                _tripMeterKm = value;
                OnPropertyChanged("tripMeterKm");
            }
        }

        [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"odoMeterKm", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ValueFloat odoMeterKm
        {
            get => _odoMeterKm;
            set 
            { 
                _odoMeterKm = value;
                OnPropertyChanged("odoMeterKm");
            }
        }

        /// <summary>
        /// Raised synchronously by each value setter before it returns. The name passed in each
        /// setter's string matches the C# property name.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Virtual, so a derived class can intercept notifications; every value setter routes
        /// through this single method.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The null-conditional reads the delegate once. With no subscribers nothing happens,
            // and a handler removed on another thread between the check and the call cannot cause
            // a null dereference. A new event-args object is allocated for every assignment.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IExtensible. Passing
        /// extensionObject by ref lets the library helper create and store the extension on first
        /// need when createIfMissing is true, and otherwise return what is already held.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
