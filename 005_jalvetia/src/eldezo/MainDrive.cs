/*
 * Holds one protobuf-net message whose eighteen numbered fields are all optional, and raises
 * PropertyChanged each time a property setter runs. Enum and bool fields live in nullable backing
 * fields so that presence is tracked apart from value. The public getter returns the value or
 * zero, the paired Specified property reports or toggles presence, and the private ShouldSerialize
 * and Reset methods let the serializer skip absent fields or clear them. Message-typed fields need
 * no flag, because null already means absent. Fields this contract does not declare are kept in an
 * extension object, so they survive a read followed by a rewrite.
 */
namespace eldezo {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ProtoBuf;
    
    /// <summary>
    /// The contract name labels the message in schema terms, but the binary wire carries only the
    /// numbers given on each ProtoMember. Those numbers must stay fixed, or existing data will
    /// decode into the wrong fields.
    /// </summary>
    [ProtoContractAttribute(Name="MainDrive")]
    public class MainDrive : object, ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Null until a value is assigned or read from the wire. Null means the field is absent and
        /// is not written, while any enum value, even DriveScanner_None, counts as present.
        /// </summary>
        private MainDrive.DriveScanner? _driveScanner;
        
        /// <summary>
        /// Message-typed fields like this one have no nullable wrapper. A null reference is how
        /// absence is expressed, which matches the DefaultValue(null) on its property.
        /// </summary>
        private IconOrText _profile;
        
        /// <summary>
        /// Left and right indicators are tracked separately, so one can be present while the other
        /// is absent.
        /// </summary>
        private MainDrive.IndicatorState? _leftIndicator;
        
        private MainDrive.IndicatorState? _rightIndicator;
        
        private MainDrive.LampState? _lamp;
        
        private ValueFloat _speed;
        
        private Text _speedUnit;
        
        private ValueFloat _secondValue;
        
        private Text _secondValueDescription;
        
        private ValueFloat _latchTimer;
        
        private ValueUInt32 _speedModifier;
        
        /// <summary>
        /// Three states are possible: null (absent), false and true. The getter folds null into
        /// false.
        /// </summary>
        private bool? _latchEnable;
        
        private bool? _isACOvertake;
        
        private Icon _acOvertakeProfile;
        
        private bool? _showSpeedModifier;
        
        private bool? _showLatchBar;
        
        private MainDrive.StepLatchBar? _stepLatchBar;
        
        private ValueInt32 _maxSpeed;
        
        /// <summary>
        /// Store for fields unknown to this contract. It stays null until GetExtensionObject is
        /// asked to create it.
        /// </summary>
        private IExtension extensionObject;
        
        public MainDrive() {
        }
        
        /// <summary>
        /// TwosComplement writes the enum as a varint of its numeric value, so DriveScanner_90Grad
        /// goes out as 3.
        /// </summary>
        [ProtoMemberAttribute(1, IsRequired=false, Name="driveScanner", DataFormat=DataFormat.TwosComplement)]
        public MainDrive.DriveScanner driveScanner {
            get {
                // An absent field reads as DriveScanner_None (0). To tell "not sent" from "sent as
                // None", callers must check driveScannerSpecified.
                return this._driveScanner.GetValueOrDefault();
            }
            set {
                // Any assignment, DriveScanner_None included, marks the field present, so it will
                // be written on the next serialize.
                this._driveScanner = value;
                // The event fires on every set, even when the new value equals the old one.
                this.OnPropertyChanged("driveScanner");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool driveScannerSpecified {
            get {
                return this._driveScanner.HasValue;
            }
            set {
                // The branch runs only when the request changes presence: true while absent, or
                // false while present. Setting true on a field that is already present keeps its
                // value rather than resetting it.
                if ((value == !this._driveScanner.HasValue)) {
                    // Turning presence on stores the getter's fallback, so an absent field becomes
                    // present with DriveScanner_None (0). Turning it off drops the value. Unlike
                    // the main setter, this path raises no PropertyChanged.
                    this._driveScanner = (value ? new MainDrive.DriveScanner?(this.driveScanner) : ((MainDrive.DriveScanner?)(null)));
                }
            }
        }
        
        /// <summary>
        /// protobuf-net looks this method up by its name pattern before writing field 1 and skips
        /// the field when it returns false.
        /// </summary>
        private bool ShouldSerializedriveScanner() {
            return this.driveScannerSpecified;
        }
        
        /// <summary>
        /// Clearing goes through the Specified setter, so afterwards the field is left out of
        /// output and reads back as None.
        /// </summary>
        private void ResetdriveScanner() {
            this.driveScannerSpecified = false;
        }
        
        [ProtoMemberAttribute(2, IsRequired=false, Name="profile", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public IconOrText profile {
            get {
                return this._profile;
            }
            set {
                // Assigning null both removes the field from the message and still raises
                // PropertyChanged.
                this._profile = value;
                this.OnPropertyChanged("profile");
            }
        }
        
        [ProtoMemberAttribute(3, IsRequired=false, Name="leftIndicator", DataFormat=DataFormat.TwosComplement)]
        public MainDrive.IndicatorState leftIndicator {
            get {
                // Unset reads as IndicatorState_None (0), which is distinct from
                // IndicatorState_Off (2). A consumer that treats anything other than On as off has
                // to handle both values.
                return this._leftIndicator.GetValueOrDefault();
            }
            set {
                this._leftIndicator = value;
                this.OnPropertyChanged("leftIndicator");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool leftIndicatorSpecified {
            get {
                return this._leftIndicator.HasValue;
            }
            set {
                if ((value == !this._leftIndicator.HasValue)) {
                    // Uses the same toggle as driveScannerSpecified, so enabling an absent
                    // indicator stores IndicatorState_None.
                    this._leftIndicator = (value ? new MainDrive.IndicatorState?(this.leftIndicator) : ((MainDrive.IndicatorState?)(null)));
                }
            }
        }
        
        private bool ShouldSerializeleftIndicator() {
            return this.leftIndicatorSpecified;
        }
        
        private void ResetleftIndicator() {
            this.leftIndicatorSpecified = false;
        }
        
        [ProtoMemberAttribute(4, IsRequired=false, Name="rightIndicator", DataFormat=DataFormat.TwosComplement)]
        public MainDrive.IndicatorState rightIndicator {
            get {
                // Falls back to IndicatorState_None exactly like leftIndicator; the two never
                // share a value.
                return this._rightIndicator.GetValueOrDefault();
            }
            set {
                this._rightIndicator = value;
                this.OnPropertyChanged("rightIndicator");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool rightIndicatorSpecified {
            get {
                return this._rightIndicator.HasValue;
            }
            set {
                if ((value == !this._rightIndicator.HasValue)) {
                    this._rightIndicator = (value ? new MainDrive.IndicatorState?(this.rightIndicator) : ((MainDrive.IndicatorState?)(null)));
                }
            }
        }
        
        private bool ShouldSerializerightIndicator() {
            return this.rightIndicatorSpecified;
        }
        
        private void ResetrightIndicator() {
            this.rightIndicatorSpecified = false;
        }
        
        [ProtoMemberAttribute(5, IsRequired=false, Name="lamp", DataFormat=DataFormat.TwosComplement)]
        public MainDrive.LampState lamp {
            get {
                // An absent lamp reads as LampState_None (0), not LampState_Off (2).
                return this._lamp.GetValueOrDefault();
            }
            set {
                this._lamp = value;
                this.OnPropertyChanged("lamp");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool lampSpecified {
            get {
                return this._lamp.HasValue;
            }
            set {
                if ((value == !this._lamp.HasValue)) {
                    // Enabling presence on an absent lamp stores LampState_None.
                    this._lamp = (value ? new MainDrive.LampState?(this.lamp) : ((MainDrive.LampState?)(null)));
                }
            }
        }
        
        private bool ShouldSerializelamp() {
            return this.lampSpecified;
        }
        
        private void Resetlamp() {
            this.lampSpecified = false;
        }
        
        [ProtoMemberAttribute(6, IsRequired=false, Name="speed", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public ValueFloat speed {
            get {
                return this._speed;
            }
            set {
                this._speed = value;
                this.OnPropertyChanged("speed");
            }
        }
        
        [ProtoMemberAttribute(7, IsRequired=false, Name="speedUnit", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public Text speedUnit {
            get {
                return this._speedUnit;
            }
            set {
                this._speedUnit = value;
                this.OnPropertyChanged("speedUnit");
            }
        }
        
        [ProtoMemberAttribute(8, IsRequired=false, Name="secondValue", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public ValueFloat secondValue {
            get {
                return this._secondValue;
            }
            set {
                this._secondValue = value;
                this.OnPropertyChanged("secondValue");
            }
        }
        
        [ProtoMemberAttribute(9, IsRequired=false, Name="secondValueDescription", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public Text secondValueDescription {
            get {
                return this._secondValueDescription;
            }
            set {
                this._secondValueDescription = value;
                this.OnPropertyChanged("secondValueDescription");
            }
        }
        
        [ProtoMemberAttribute(10, IsRequired=false, Name="latchTimer", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public ValueFloat latchTimer {
            get {
                return this._latchTimer;
            }
            set {
                this._latchTimer = value;
                this.OnPropertyChanged("latchTimer");
            }
        }
        
        [ProtoMemberAttribute(11, IsRequired=false, Name="speedModifier", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public ValueUInt32 speedModifier {
            get {
                return this._speedModifier;
            }
            set {
                this._speedModifier = value;
                this.OnPropertyChanged("speedModifier");
            }
        }
        
        [ProtoMemberAttribute(12, IsRequired=false, Name="latchEnable", DataFormat=DataFormat.Default)]
        public bool latchEnable {
            get {
                // An absent latchEnable reads false, the same as an explicit false. Only
                // latchEnableSpecified tells the two apart.
                return this._latchEnable.GetValueOrDefault();
            }
            set {
                // Assigning false still marks the field present, so false is written explicitly on
                // the wire.
                this._latchEnable = value;
                this.OnPropertyChanged("latchEnable");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool latchEnableSpecified {
            get {
                return this._latchEnable.HasValue;
            }
            set {
                if ((value == !this._latchEnable.HasValue)) {
                    // Enabling presence while absent stores false.
                    this._latchEnable = (value ? new bool?(this.latchEnable) : ((bool?)(null)));
                }
            }
        }
        
        private bool ShouldSerializelatchEnable() {
            return this.latchEnableSpecified;
        }
        
        private void ResetlatchEnable() {
            this.latchEnableSpecified = false;
        }
        
        [ProtoMemberAttribute(13, IsRequired=false, Name="isACOvertake", DataFormat=DataFormat.Default)]
        public bool isACOvertake {
            get {
                return this._isACOvertake.GetValueOrDefault();
            }
            set {
                this._isACOvertake = value;
                this.OnPropertyChanged("isACOvertake");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool isACOvertakeSpecified {
            get {
                return this._isACOvertake.HasValue;
            }
            set {
                if ((value == !this._isACOvertake.HasValue)) {
                    // Enabling presence while absent stores false, as with the other bool flags.
                    this._isACOvertake = (value ? new bool?(this.isACOvertake) : ((bool?)(null)));
                }
            }
        }
        
        private bool ShouldSerializeisACOvertake() {
            return this.isACOvertakeSpecified;
        }
        
        private void ResetisACOvertake() {
            this.isACOvertakeSpecified = false;
        }
        
        [ProtoMemberAttribute(14, IsRequired=false, Name="acOvertakeProfile", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public Icon acOvertakeProfile {
            get {
                return this._acOvertakeProfile;
            }
            set {
                this._acOvertakeProfile = value;
                this.OnPropertyChanged("acOvertakeProfile");
            }
        }
        
        [ProtoMemberAttribute(15, IsRequired=false, Name="showSpeedModifier", DataFormat=DataFormat.Default)]
        public bool showSpeedModifier {
            get {
                return this._showSpeedModifier.GetValueOrDefault();
            }
            set {
                this._showSpeedModifier = value;
                this.OnPropertyChanged("showSpeedModifier");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool showSpeedModifierSpecified {
            get {
                return this._showSpeedModifier.HasValue;
            }
            set {
                if ((value == !this._showSpeedModifier.HasValue)) {
                    // Turning presence on while absent stores false. Turning it off drops any
                    // stored true.
                    this._showSpeedModifier = (value ? new bool?(this.showSpeedModifier) : ((bool?)(null)));
                }
            }
        }
        
        private bool ShouldSerializeshowSpeedModifier() {
            return this.showSpeedModifierSpecified;
        }
        
        private void ResetshowSpeedModifier() {
            this.showSpeedModifierSpecified = false;
        }
        
        [ProtoMemberAttribute(16, IsRequired=false, Name="showLatchBar", DataFormat=DataFormat.Default)]
        public bool showLatchBar {
            get {
                return this._showLatchBar.GetValueOrDefault();
            }
            set {
                this._showLatchBar = value;
                this.OnPropertyChanged("showLatchBar");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool showLatchBarSpecified {
            get {
                return this._showLatchBar.HasValue;
            }
            set {
                if ((value == !this._showLatchBar.HasValue)) {
                    // Same presence toggle as the other flags; enabling it from absent stores
                    // false.
                    this._showLatchBar = (value ? new bool?(this.showLatchBar) : ((bool?)(null)));
                }
            }
        }
        
        private bool ShouldSerializeshowLatchBar() {
            return this.showLatchBarSpecified;
        }
        
        private void ResetshowLatchBar() {
            this.showLatchBarSpecified = false;
        }
        
        [ProtoMemberAttribute(17, IsRequired=false, Name="stepLatchBar", DataFormat=DataFormat.TwosComplement)]
        public MainDrive.StepLatchBar stepLatchBar {
            get {
                // Unset reads as StepLatchBar_None (0). Each numbered step sits one above its
                // suffix, so StepLatchBar_3 reads as value 4.
                return this._stepLatchBar.GetValueOrDefault();
            }
            set {
                this._stepLatchBar = value;
                this.OnPropertyChanged("stepLatchBar");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool stepLatchBarSpecified {
            get {
                return this._stepLatchBar.HasValue;
            }
            set {
                if ((value == !this._stepLatchBar.HasValue)) {
                    // Enabling presence on an absent bar stores StepLatchBar_None, not step 0,
                    // which is value 1.
                    this._stepLatchBar = (value ? new MainDrive.StepLatchBar?(this.stepLatchBar) : ((MainDrive.StepLatchBar?)(null)));
                }
            }
        }
        
        private bool ShouldSerializestepLatchBar() {
            return this.stepLatchBarSpecified;
        }
        
        private void ResetstepLatchBar() {
            this.stepLatchBarSpecified = false;
        }
        
        [ProtoMemberAttribute(18, IsRequired=false, Name="maxSpeed", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public ValueInt32 maxSpeed {
            get {
                return this._maxSpeed;
            }
            set {
                this._maxSpeed = value;
                this.OnPropertyChanged("maxSpeed");
            }
        }
        
        /// <summary>
        /// Event raised when a property is changed on a component.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName) {
            // The null check skips building event arguments when nobody is subscribed. Each setter
            // passes its own name as a string, so renaming a property also means updating that
            // string.
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls to store or fetch unknown fields.
        /// Passing the field by ref lets the helper create the store on first need and keep it on
        /// this instance.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// Zero is None, the protobuf default. Each later value pairs with a name suffix that steps
        /// by 45, so the value is suffix / 45 + 1; for example, DriveScanner_270Grad is 270 / 45 +
        /// 1 = 7.
        /// </summary>
        [ProtoContractAttribute(Name="DriveScanner")]
        public enum DriveScanner {
            
            [ProtoEnumAttribute(Name="DriveScanner_None", Value=0)]
            DriveScanner_None = 0,
            
            [ProtoEnumAttribute(Name="DriveScanner_0Grad", Value=1)]
            DriveScanner_0Grad = 1,
            
            [ProtoEnumAttribute(Name="DriveScanner_45Grad", Value=2)]
            DriveScanner_45Grad = 2,
            
            [ProtoEnumAttribute(Name="DriveScanner_90Grad", Value=3)]
            DriveScanner_90Grad = 3,
            
            [ProtoEnumAttribute(Name="DriveScanner_135Grad", Value=4)]
            DriveScanner_135Grad = 4,
            
            [ProtoEnumAttribute(Name="DriveScanner_180Grad", Value=5)]
            DriveScanner_180Grad = 5,
            
            [ProtoEnumAttribute(Name="DriveScanner_225Grad", Value=6)]
            DriveScanner_225Grad = 6,
            
            [ProtoEnumAttribute(Name="DriveScanner_270Grad", Value=7)]
            DriveScanner_270Grad = 7,
            
            [ProtoEnumAttribute(Name="DriveScanner_315Grad", Value=8)]
            DriveScanner_315Grad = 8,
        }
        
        /// <summary>
        /// None (0) is kept apart from Off (2), so an unset field never reads as Off.
        /// </summary>
        [ProtoContractAttribute(Name="IndicatorState")]
        public enum IndicatorState {
            
            [ProtoEnumAttribute(Name="IndicatorState_None", Value=0)]
            IndicatorState_None = 0,
            
            [ProtoEnumAttribute(Name="IndicatorState_On", Value=1)]
            IndicatorState_On = 1,
            
            [ProtoEnumAttribute(Name="IndicatorState_Off", Value=2)]
            IndicatorState_Off = 2,
        }
        
        /// <summary>
        /// Same numeric layout as IndicatorState, but a separate type, so the two are not
        /// interchangeable without a cast.
        /// </summary>
        [ProtoContractAttribute(Name="LampState")]
        public enum LampState {
            
            [ProtoEnumAttribute(Name="LampState_None", Value=0)]
            LampState_None = 0,
            
            [ProtoEnumAttribute(Name="LampState_On", Value=1)]
            LampState_On = 1,
            
            [ProtoEnumAttribute(Name="LampState_Off", Value=2)]
            LampState_Off = 2,
        }
        
        /// <summary>
        /// Seven steps, 0 through 6, use values 1 through 7. Value 0 is kept for None.
        /// </summary>
        [ProtoContractAttribute(Name="StepLatchBar")]
        public enum StepLatchBar {
            
            [ProtoEnumAttribute(Name="StepLatchBar_None", Value=0)]
            StepLatchBar_None = 0,
            
            [ProtoEnumAttribute(Name="StepLatchBar_0", Value=1)]
            StepLatchBar_0 = 1,
            
            [ProtoEnumAttribute(Name="StepLatchBar_1", Value=2)]
            StepLatchBar_1 = 2,
            
            [ProtoEnumAttribute(Name="StepLatchBar_2", Value=3)]
            StepLatchBar_2 = 3,
            
            [ProtoEnumAttribute(Name="StepLatchBar_3", Value=4)]
            StepLatchBar_3 = 4,
            
            [ProtoEnumAttribute(Name="StepLatchBar_4", Value=5)]
            StepLatchBar_4 = 5,
            
            [ProtoEnumAttribute(Name="StepLatchBar_5", Value=6)]
            StepLatchBar_5 = 6,
            
            [ProtoEnumAttribute(Name="StepLatchBar_6", Value=7)]
            StepLatchBar_6 = 7,
        }
    }
}
