/*
 * Defines a protobuf-net message with fourteen optional fields and raises PropertyChanged on every
 * property set. Presence follows the MainDrive scheme: the two enums and the showBusy flag keep
 * nullable backing fields with Specified, ShouldSerialize and Reset companions, while
 * message-typed fields are absent when null. Tag numbers do not follow declaration order, so only
 * the ProtoMember numbers fix the wire layout. Fields unknown to this contract are kept in an
 * extension object for round trips.
 */
namespace eldezo {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ProtoBuf;
    
    [ProtoContractAttribute(Name="MainFourWay")]
    public class MainFourWay : object, ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// _scanner and _action both use values 0 to 4 in the same direction order, but they are
        /// separate enum types.
        /// </summary>
        private MainFourWay.FourWayScanner? _scanner;
        
        private MainFourWay.FourWayAction? _action;
        
        private IconOrText _up;
        
        private IconOrText _up2;
        
        private IconOrText _right;
        
        private IconOrText _down;
        
        private IconOrText _left;
        
        private Text _titleId;
        
        /// <summary>
        /// The title can arrive as a Text (tag 7) or as a TextAsString (tag 8). Both may be set at
        /// once, and nothing here chooses between them.
        /// </summary>
        private TextAsString _titleString;
        
        private Icon _centerIcon;
        
        private bool? _showBusy;
        
        private TextAsString _centerText;
        
        private Text _valueText;
        
        private ValueFloat _valueFloat;
        
        private IExtension extensionObject;
        
        public MainFourWay() {
        }
        
        [ProtoMemberAttribute(1, IsRequired=false, Name="scanner", DataFormat=DataFormat.TwosComplement)]
        public MainFourWay.FourWayScanner scanner {
            get {
                // An absent scanner reads as FourWayScanner_None (0); scannerSpecified tells this
                // apart from an explicit None.
                return this._scanner.GetValueOrDefault();
            }
            set {
                this._scanner = value;
                this.OnPropertyChanged("scanner");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool scannerSpecified {
            get {
                return this._scanner.HasValue;
            }
            set {
                // The branch runs only on a presence change, and enabling from absent stores
                // FourWayScanner_None.
                if ((value == !this._scanner.HasValue)) {
                    this._scanner = (value ? new MainFourWay.FourWayScanner?(this.scanner) : ((MainFourWay.FourWayScanner?)(null)));
                }
            }
        }
        
        private bool ShouldSerializescanner() {
            return this.scannerSpecified;
        }
        
        private void Resetscanner() {
            this.scannerSpecified = false;
        }
        
        [ProtoMemberAttribute(2, IsRequired=false, Name="action", DataFormat=DataFormat.TwosComplement)]
        public MainFourWay.FourWayAction action {
            get {
                // An absent action reads as FourWayCenterState_None (0).
                return this._action.GetValueOrDefault();
            }
            set {
                this._action = value;
                this.OnPropertyChanged("action");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool actionSpecified {
            get {
                return this._action.HasValue;
            }
            set {
                if ((value == !this._action.HasValue)) {
                    // Enabling presence while absent stores FourWayCenterState_None. Disabling it
                    // drops the stored direction without raising PropertyChanged.
                    this._action = (value ? new MainFourWay.FourWayAction?(this.action) : ((MainFourWay.FourWayAction?)(null)));
                }
            }
        }
        
        private bool ShouldSerializeaction() {
            return this.actionSpecified;
        }
        
        private void Resetaction() {
            this.actionSpecified = false;
        }
        
        [ProtoMemberAttribute(3, IsRequired=false, Name="up", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public IconOrText up {
            get {
                return this._up;
            }
            set {
                this._up = value;
                this.OnPropertyChanged("up");
            }
        }
        
        [ProtoMemberAttribute(12, IsRequired=false, Name="up2", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public IconOrText up2 {
            get {
                return this._up2;
            }
            set {
                this._up2 = value;
                this.OnPropertyChanged("up2");
            }
        }
        
        [ProtoMemberAttribute(4, IsRequired=false, Name="right", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public IconOrText right {
            get {
                return this._right;
            }
            set {
                this._right = value;
                this.OnPropertyChanged("right");
            }
        }
        
        [ProtoMemberAttribute(5, IsRequired=false, Name="down", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public IconOrText down {
            get {
                return this._down;
            }
            set {
                this._down = value;
                this.OnPropertyChanged("down");
            }
        }
        
        [ProtoMemberAttribute(6, IsRequired=false, Name="left", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public IconOrText left {
            get {
                return this._left;
            }
            set {
                this._left = value;
                this.OnPropertyChanged("left");
            }
        }
        
        [ProtoMemberAttribute(7, IsRequired=false, Name="titleId", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public Text titleId {
            get {
                return this._titleId;
            }
            set {
                this._titleId = value;
                this.OnPropertyChanged("titleId");
            }
        }
        
        [ProtoMemberAttribute(8, IsRequired=false, Name="titleString", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public TextAsString titleString {
            get {
                return this._titleString;
            }
            set {
                this._titleString = value;
                this.OnPropertyChanged("titleString");
            }
        }
        
        [ProtoMemberAttribute(9, IsRequired=false, Name="centerIcon", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public Icon centerIcon {
            get {
                return this._centerIcon;
            }
            set {
                this._centerIcon = value;
                this.OnPropertyChanged("centerIcon");
            }
        }
        
        [ProtoMemberAttribute(10, IsRequired=false, Name="showBusy", DataFormat=DataFormat.Default)]
        public bool showBusy {
            // The only bool in this message. An absent value reads false, the same as an explicit
            // false.
            get {
                return this._showBusy.GetValueOrDefault();
            }
            set {
                this._showBusy = value;
                this.OnPropertyChanged("showBusy");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool showBusySpecified {
            get {
                return this._showBusy.HasValue;
            }
            set {
                if ((value == !this._showBusy.HasValue)) {
                    // Enabling presence while absent stores false.
                    this._showBusy = (value ? new bool?(this.showBusy) : ((bool?)(null)));
                }
            }
        }
        
        private bool ShouldSerializeshowBusy() {
            return this.showBusySpecified;
        }
        
        private void ResetshowBusy() {
            this.showBusySpecified = false;
        }
        
        [ProtoMemberAttribute(11, IsRequired=false, Name="centerText", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public TextAsString centerText {
            get {
                return this._centerText;
            }
            set {
                this._centerText = value;
                this.OnPropertyChanged("centerText");
            }
        }
        
        [ProtoMemberAttribute(13, IsRequired=false, Name="valueText", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public Text valueText {
            get {
                return this._valueText;
            }
            set {
                this._valueText = value;
                this.OnPropertyChanged("valueText");
            }
        }
        
        [ProtoMemberAttribute(14, IsRequired=false, Name="valueFloat", DataFormat=DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public ValueFloat valueFloat {
            get {
                return this._valueFloat;
            }
            set {
                this._valueFloat = value;
                this.OnPropertyChanged("valueFloat");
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
            // Every setter in this class routes through here with its own property name string.
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Lets protobuf-net create the unknown-field store on demand and keep it in
        /// extensionObject.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// Directions run clockwise from Up (1) to Left (4), with 0 as None.
        /// </summary>
        [ProtoContractAttribute(Name="FourWayScanner")]
        public enum FourWayScanner {
            
            [ProtoEnumAttribute(Name="FourWayScanner_None", Value=0)]
            FourWayScanner_None = 0,
            
            [ProtoEnumAttribute(Name="FourWayScanner_Up", Value=1)]
            FourWayScanner_Up = 1,
            
            [ProtoEnumAttribute(Name="FourWayScanner_Right", Value=2)]
            FourWayScanner_Right = 2,
            
            [ProtoEnumAttribute(Name="FourWayScanner_Down", Value=3)]
            FourWayScanner_Down = 3,
            
            [ProtoEnumAttribute(Name="FourWayScanner_Left", Value=4)]
            FourWayScanner_Left = 4,
        }
        
        /// <summary>
        /// The member and wire names use the FourWayCenterState prefix rather than the type name.
        /// Binary protobuf sends only the numbers, so the names do not affect encoded data, though
        /// any text form that uses names would show them.
        /// </summary>
        [ProtoContractAttribute(Name="FourWayAction")]
        public enum FourWayAction {
            
            [ProtoEnumAttribute(Name="FourWayCenterState_None", Value=0)]
            FourWayCenterState_None = 0,
            
            [ProtoEnumAttribute(Name="FourWayCenterState_Up", Value=1)]
            FourWayCenterState_Up = 1,
            
            [ProtoEnumAttribute(Name="FourWayCenterState_Right", Value=2)]
            FourWayCenterState_Right = 2,
            
            [ProtoEnumAttribute(Name="FourWayCenterState_Down", Value=3)]
            FourWayCenterState_Down = 3,
            
            [ProtoEnumAttribute(Name="FourWayCenterState_Left", Value=4)]
            FourWayCenterState_Left = 4,
        }
    }
}
