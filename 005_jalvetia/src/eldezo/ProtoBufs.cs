/*
 * Declares message contracts for popups, a lock message, confirmation buttons and a six-button
 * page that protobuf-net reads and writes, each a mutable holder whose wire tag comes from its
 * ProtoMember attribute and not from its position in the class. Every class also implements
 * INotifyPropertyChanged, so each value setter stores its argument and then raises PropertyChanged
 * with the property name, letting bound views follow changes. Optional enum and bool fields sit in
 * nullable backing fields, exposed as a non-null property plus a Specified flag and
 * ShouldSerialize/Reset methods, so an unset field can be told apart from one set to zero or false
 * and is left out when serializing. Message-typed members are plain references where null means
 * absent. Each class keeps an extension store through IExtensible so protobuf-net has somewhere to
 * hold fields it reads without a matching member.
 */
namespace eldezo {
  
    /// <summary>
    /// Popup message with a type code, title, display number, two text lines, user text and a
    /// remove flag under tags 1 to 7. title and displayNumber carry tags 6 and 7 though they are
    /// declared second and third, so reordering members changes nothing on the wire, while
    /// renumbering a tag breaks reading of data written earlier.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="Popup")]
    public class Popup : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Null means the type was never set; the type property hides that by returning
        /// PopupType_None (0), while typeSpecified exposes it.
        /// </summary>
        private Popup.PopupType? _type;
        private Text _title;
        private ValueUInt32 _displayNumber;
        private Text _line1;
        private Text _line2;
        private TextAsStringLong _userText;
        /// <summary>
        /// Same three states as _type: null for unset, otherwise the explicit true or false last
        /// assigned.
        /// </summary>
        private bool? _remove;
        /// <summary>
        /// Stays null until GetExtensionObject is called with createIfMissing true; afterwards
        /// holds the store for unrecognised fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Leaves every field null, so a fresh Popup reports each Specified flag false and each
        /// reference property null.
        /// </summary>
        public Popup() { }
        
        /// <summary>
        /// TwosComplement writes the enum's integer as a plain varint, so PopupType_StopError goes
        /// out as 4.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Popup.PopupType type {
            // Reading an unset type gives PopupType_None, the same as an explicit None; check
            // typeSpecified to tell the two apart.
            get { return this._type.GetValueOrDefault(); }
            // Any assignment, even PopupType_None, marks the field as specified and then notifies
            // listeners.
            set { this._type = value;OnPropertyChanged("type"); }
        }
        
        /// <summary>Gets or sets whether a value has been set for Type</summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool typeSpecified {
            get { return this._type != null; }
            // Acts only when the flag would change: value == (_type == null) holds for setting
            // true while unset or false while set. Example: on a fresh Popup, typeSpecified = true
            // stores this.type, which is PopupType_None, so 0 becomes an explicit value;
            // typeSpecified = false then clears it to null. Setting the flag to its current state
            // leaves the stored value alone, and no PropertyChanged is raised either way.
            set { if (value == (this._type == null)) this._type = value ? this.type : (Popup.PopupType?)null; }
        }
        /// <summary>
        /// protobuf-net looks for ShouldSerialize plus the member name and leaves tag 1 out when
        /// this returns false.
        /// </summary>
        private bool ShouldSerializetype() {
            return this.typeSpecified;
        }
        
        /// <summary>Resets the value of Type</summary>
        private void Resettype() {
            // Clears through the flag, so type afterwards reads PopupType_None and typeSpecified
            // reads false, again without a PropertyChanged event.
            this.typeSpecified = false;
        }
        
        /// <summary>
        /// Reference members carry no Specified flag: null means absent, which DefaultValue(null)
        /// marks as the default, and a non-null Text is written as a nested message under tag 6.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text title {
            get { return this._title; }
            // Setting null also raises PropertyChanged; setters never compare with the old value,
            // so assigning the same object twice notifies twice.
            set { this._title = value; OnPropertyChanged("title"); }
        }

        /// <summary>
        /// Tag 7, declared before line1 (tag 2); wire order and declaration order are independent.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="displayNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ValueUInt32 displayNumber {
            get { return this._displayNumber; }
            set { this._displayNumber = value; OnPropertyChanged("displayNumber"); }
        }

        /// <summary>
        /// line1 and line2 are separate optional Text members under tags 2 and 3; either can be
        /// null without the other.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="line1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text line1 {
            get { return this._line1; }
            set { this._line1 = value; OnPropertyChanged("line1"); }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="line2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text line2 {
            get { return this._line2; }
            set { this._line2 = value; OnPropertyChanged("line2"); }
        }
        
        /// <summary>
        /// Uses TextAsStringLong, a different type from the Text used by title and the line
        /// members, so the two are not interchangeable when assigning.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="userText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TextAsStringLong userText {
            get { return this._userText; }
            set { this._userText = value; OnPropertyChanged("userText"); }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="remove", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool remove {
            // An unset remove reads false, the same as an explicit false; removeSpecified
            // distinguishes them.
            get { return this._remove.GetValueOrDefault(); }
            set { this._remove = value;OnPropertyChanged("remove"); }
        }
        
        /// <summary>Gets or sets whether a value has been set for Remove</summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool removeSpecified {
            get { return this._remove != null; }
            // Same rule as typeSpecified: turning the flag on over an unset field stores false as
            // an explicit value, turning it off discards the stored value.
            set { if (value == (this._remove == null)) this._remove = value ? this.remove : (bool?)null; }
        }
        /// <summary>
        /// Lets protobuf-net leave tag 5 out whenever remove was never assigned or was reset.
        /// </summary>
        private bool ShouldSerializeremove() {
            return this.removeSpecified;
        }
        
        /// <summary>Resets the value of Remove</summary>
        private void Resetremove() {
            this.removeSpecified = false;
        }
        /// <summary>
        /// Raised by each value setter only; the Specified setters and Reset methods change stored
        /// state without raising it, so listeners do not see a field become unset.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            // The null check skips raising when nobody has subscribed; with subscribers, handlers
            // run synchronously before the setter returns.
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Explicit IExtensible implementation; passing extensionObject by ref lets the helper
        /// create the store in place on first need, and later calls get the same store back.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// Values 0 to 5 are what goes on the wire; renaming a member is invisible there, but
        /// changing a Value breaks data already written. 0 is also what an unset type reads as.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"PopupType")]
        public enum PopupType {
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"PopupType_None", Value=0)]
            PopupType_None = 0,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"PopupType_LockError", Value=1)]
            PopupType_LockError = 1,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"PopupType_Information", Value=2)]
            PopupType_Information = 2,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"PopupType_Reminder", Value=3)]
            PopupType_Reminder = 3,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"PopupType_StopError", Value=4)]
            PopupType_StopError = 4,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"PopupType_YieldError", Value=5)]
            PopupType_YieldError = 5,
        }
        
    }

    /// <summary>
    /// Confirmation popup message with text, title, user text, an active element, up to three
    /// ConfirmationPopupButton slots, a pin number, and a bar and slider each with an icon, under
    /// tags 1 to 14. userText (8) and title (9) are declared before tags 3 to 7.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"MainConfirmationPopup")]
    public class MainConfirmationPopup : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {

        /// <summary>
        /// _type, _activeElement, _showBar and _sliderPosition are nullable so an unset field is
        /// distinct from an explicit 0 or false; every other member is a reference where null means
        /// unset.
        /// </summary>
        private MainConfirmationPopup.PopupType? _type;
        private Text _text;
        private Text _title;
        private TextAsStringLong _userText;
        private MainConfirmationPopup.ActiveElement? _activeElement;
        /// <summary>
        /// Three independent button slots; none is required, so any mix of them may be null.
        /// </summary>
        private ConfirmationPopupButton _leftButton;
        private ConfirmationPopupButton _centerButton;
        private ConfirmationPopupButton _rightButton;
        private ValueUInt32 _btPin;
        private bool? _showBar;
        private Icon _barIcon;
        private Icon _sliderIcon;
        private MainConfirmationPopup.SliderPosition? _sliderPosition;
        private ValueFloat _sliderValue;
        private global::ProtoBuf.IExtension extensionObject;

        public MainConfirmationPopup() {}
        
        /// <summary>
        /// Typed with this class's own nested PopupType, which is a distinct CLR type from
        /// Popup.PopupType despite matching names and values, so moving a value across needs a cast
        /// such as (MainConfirmationPopup.PopupType)popup.type.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MainConfirmationPopup.PopupType type {
            get { return this._type.GetValueOrDefault(); }
            set { this._type = value;OnPropertyChanged("type"); }
        }
        
        /// <summary>Gets or sets whether a value has been set for Type</summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool typeSpecified {
            get { return this._type != null; }
            // Same flag rule as on Popup: setting true on an unset field stores PopupType_None,
            // setting false drops whatever value was held.
            set { if (value == (this._type == null)) this._type = value ? this.type : (MainConfirmationPopup.PopupType?)null; }
        }
        private bool ShouldSerializetype() {
            return this.typeSpecified;
        }
        
        /// <summary>Resets the value of Type</summary>
        private void Resettype() {
            this.typeSpecified = false;
        }
        
        /// <summary>
        /// Tag 2; the main body text, separate from title under tag 9.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text text {
            get { return this._text; }
            set { this._text = value; OnPropertyChanged("text"); }
        }

        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name="title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text title {
            get { return this._title; }
            set { this._title = value; OnPropertyChanged("title"); }
        }

        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name="userText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TextAsStringLong userText {
            get { return this._userText; }
            set { this._userText = value; OnPropertyChanged("userText"); }
        }
        
        /// <summary>
        /// Unset reads as ActiveElement_None (0); activeElementSpecified separates that from an
        /// explicit None.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="activeElement", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MainConfirmationPopup.ActiveElement activeElement {
            get { return this._activeElement.GetValueOrDefault(); }
            set { this._activeElement = value;OnPropertyChanged("activeElement"); }
        }
        
        /// <summary>Gets or sets whether a value has been set for ActiveElement</summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool activeElementSpecified {
            get { return this._activeElement != null; }
            // Turning the flag on over an unset field stores ActiveElement_None; turning it off
            // discards the stored choice.
            set { if (value == (this._activeElement == null)) this._activeElement = value ? this.activeElement : (MainConfirmationPopup.ActiveElement?)null; }
        }
        private bool ShouldSerializeactiveElement() {
            return this.activeElementSpecified;
        }
        
        /// <summary>Resets the value of ActiveElement</summary>
        private void ResetactiveElement() {
            this.activeElementSpecified = false;
        }
        
        /// <summary>
        /// Nothing here ties the set of non-null buttons to activeElement, so activeElement can
        /// name a slot whose button is null.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="leftButton", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ConfirmationPopupButton leftButton {
            get { return this._leftButton; }
            set { this._leftButton = value; OnPropertyChanged("leftButton"); }
        }

        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="centerButton", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ConfirmationPopupButton centerButton {
            get { return this._centerButton; }
            set { this._centerButton = value; OnPropertyChanged("centerButton"); }
        }

        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="rightButton", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ConfirmationPopupButton rightButton {
            get { return this._rightButton; }
            set { this._rightButton = value; OnPropertyChanged("rightButton"); }
        }

        /// <summary>
        /// Tag 7; like the other reference members, null leaves it off the message.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="btPin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ValueUInt32 btPin {
            get { return this._btPin; }
            set { this._btPin = value; OnPropertyChanged("btPin"); }
        }
        
        /// <summary>
        /// showBar is independent of barIcon: nothing here stops a bar icon being sent while
        /// showBar is false or unset.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name="showBar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool showBar {
            get { return this._showBar.GetValueOrDefault(); }
            set { this._showBar = value;OnPropertyChanged("showBar"); }
        }
        
        /// <summary>Gets or sets whether a value has been set for ShowBar</summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool showBarSpecified {
            get { return this._showBar != null; }
            // Turning the flag on over an unset field stores false explicitly; turning it off
            // makes showBar read false again but unset.
            set { if (value == (this._showBar == null)) this._showBar = value ? this.showBar : (bool?)null; }
        }
        private bool ShouldSerializeshowBar() {
            return this.showBarSpecified;
        }
        
        /// <summary>Resets the value of ShowBar</summary>
        private void ResetshowBar() {
            this.showBarSpecified = false;
        }
        
        /// <summary>
        /// barIcon and sliderIcon are separate Icon slots under tags 11 and 12.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name="barIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Icon barIcon {
            get { return this._barIcon; }
            set { this._barIcon = value; OnPropertyChanged("barIcon"); }
        }

        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name="sliderIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Icon sliderIcon {
            get { return this._sliderIcon; }
            set { this._sliderIcon = value; OnPropertyChanged("sliderIcon"); }
        }

        /// <summary>
        /// Unset reads as SliderPosition_NoSlider (0); sliderPositionSpecified separates that from
        /// an explicit NoSlider.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name="sliderPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MainConfirmationPopup.SliderPosition sliderPosition {
            get { return this._sliderPosition.GetValueOrDefault(); }
            set { this._sliderPosition = value;OnPropertyChanged("sliderPosition"); }
        }
        
        /// <summary>Gets or sets whether a value has been set for SliderPosition</summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool sliderPositionSpecified {
            get { return this._sliderPosition != null; }
            // Turning the flag on over an unset field stores SliderPosition_NoSlider; turning it
            // off drops the position.
            set { if (value == (this._sliderPosition == null)) this._sliderPosition = value ? this.sliderPosition : (MainConfirmationPopup.SliderPosition?)null; }
        }
        private bool ShouldSerializesliderPosition() {
            return this.sliderPositionSpecified;
        }
        
        /// <summary>Resets the value of SliderPosition</summary>
        private void ResetsliderPosition() {
            this.sliderPositionSpecified = false;
        }
        
        /// <summary>
        /// sliderValue is stored separately from sliderPosition, and nothing here requires it to be
        /// set only together with SliderPosition_Value.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name="sliderValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ValueFloat sliderValue {
            get { return this._sliderValue; }
            set { this._sliderValue = value; OnPropertyChanged("sliderValue"); }
        }
        /// <summary>
        /// Raised by each value setter of this class; the four Specified setters and Reset methods
        /// do not raise it.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            // Skips raising when nobody has subscribed; otherwise handlers run before the setter
            // returns.
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Same lazy extension store as Popup: created in place on first request with
        /// createIfMissing true and reused afterwards.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// 0 is the value an unset activeElement reads as; 1 to 3 are the wire numbers paired with
        /// the three button slots by name.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"ActiveElement")]
        public enum ActiveElement {
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"ActiveElement_None", Value=0)]
            ActiveElement_None = 0,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"ActiveElement_ButtonLeft", Value=1)]
            ActiveElement_ButtonLeft = 1,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"ActiveElement_ButtonCenter", Value=2)]
            ActiveElement_ButtonCenter = 2,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"ActiveElement_ButtonRight", Value=3)]
            ActiveElement_ButtonRight = 3,
        }
        
        /// <summary>
        /// Identical names and values to Popup.PopupType but a separate type; changing a Value here
        /// does not change the other enum, so the two can drift apart.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"PopupType")]
        public enum PopupType {
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"PopupType_None", Value=0)]
            PopupType_None = 0,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"PopupType_LockError", Value=1)]
            PopupType_LockError = 1,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"PopupType_Information", Value=2)]
            PopupType_Information = 2,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"PopupType_Reminder", Value=3)]
            PopupType_Reminder = 3,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"PopupType_StopError", Value=4)]
            PopupType_StopError = 4,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"PopupType_YieldError", Value=5)]
            PopupType_YieldError = 5,
        }
        
        /// <summary>
        /// 0 is what an unset sliderPosition reads as; 1 to 3 are the wire numbers for the
        /// remaining positions.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"SliderPosition")]
        public enum SliderPosition {
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SliderPosition_NoSlider", Value=0)]
            SliderPosition_NoSlider = 0,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SliderPosition_LeftOff", Value=1)]
            SliderPosition_LeftOff = 1,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SliderPosition_Value", Value=2)]
            SliderPosition_Value = 2,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SliderPosition_RightOff", Value=3)]
            SliderPosition_RightOff = 3,
        }
        
    }
  
    /// <summary>
    /// Lock message with only two optional Text members under tags 1 and 2; both are references, so
    /// there are no Specified flags.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"MainLock")]
    public class MainLock : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private Text _popupTitle;
        private Text _popupText;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Both texts start null, so a fresh instance carries no fields.
        /// </summary>
        public MainLock() {}
        
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="popupTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text popupTitle {
            get { return this._popupTitle; }
            set { this._popupTitle = value; OnPropertyChanged("popupTitle"); }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="popupText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text popupText {
            get { return this._popupText; }
            set { this._popupText = value; OnPropertyChanged("popupText"); }
        }
        /// <summary>
        /// Raised by both setters, including when null is assigned.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Same lazy extension store as the other classes.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Button contents used in MainConfirmationPopup's three button slots: a text under tag 1 and
    /// an icon under tag 2, either of which may be null.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"ConfirmationPopupButton")]
    public class ConfirmationPopupButton : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private Text _text;
        private Icon _icon;
        private global::ProtoBuf.IExtension extensionObject;

        public ConfirmationPopupButton() {}
        
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text text {
            get { return this._text; }
            // Notifies listeners of this button only; a MainConfirmationPopup that holds this
            // button raises nothing when the button's own fields change.
            set { this._text = value; OnPropertyChanged("text"); }
        }

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Icon icon {
            get { return this._icon; }
            set { this._icon = value; OnPropertyChanged("icon"); }
        }
        /// <summary>
        /// Raised by both setters on every assignment.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Same lazy extension store as the other classes.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Page message with six numbered buttons plus mode and home buttons, all of type
    /// MainIr6ButtonButton, a title and user title, a page caption with a selected flag, and a page
    /// number and count under tags 1 to 14, which here follow declaration order.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"MainIr6Button")]
    public class MainIr6Button : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private Text _title;
        /// <summary>
        /// TextAsString, unlike the TextAsStringLong used for userText in the popup messages.
        /// </summary>
        private TextAsString _userTitle;
        private MainIr6ButtonButton _button1;
        private MainIr6ButtonButton _button2;
        private MainIr6ButtonButton _button3;
        private MainIr6ButtonButton _button4;
        private MainIr6ButtonButton _button5;
        private MainIr6ButtonButton _button6;
        private MainIr6ButtonButton _mode;
        private MainIr6ButtonButton _home;
        private Text _pageText;
        /// <summary>
        /// The only nullable value field in this class; every other member is a reference where
        /// null means unset.
        /// </summary>
        private bool? _pageTextSelected;
        private ValueUInt32 _pageNr;
        private ValueUInt32 _pageCount;
        private global::ProtoBuf.IExtension extensionObject;

        public MainIr6Button() {}
        
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text title {
            get { return this._title; }
            set { this._title = value; OnPropertyChanged("title"); }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="userTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TextAsString userTitle {
            get { return this._userTitle; }
            set { this._userTitle = value; OnPropertyChanged("userTitle"); }
        }
        
        /// <summary>
        /// button1 to button6 take tags 3 to 8 in order; each is an independent reference, so a
        /// page may fill any subset of them.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="button1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MainIr6ButtonButton button1 {
            get { return this._button1; }
            set { this._button1 = value; OnPropertyChanged("button1"); }
        }

        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="button2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MainIr6ButtonButton button2 {
            get { return this._button2; }
            set { this._button2 = value; OnPropertyChanged("button2"); }
        }

        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="button3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MainIr6ButtonButton button3 {
            get { return this._button3; }
            set { this._button3 = value; OnPropertyChanged("button3"); }
        }

        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="button4", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MainIr6ButtonButton button4 {
            get { return this._button4; }
            set { this._button4 = value; OnPropertyChanged("button4"); }
        }

        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="button5", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MainIr6ButtonButton button5 {
            get { return this._button5; }
            set { this._button5 = value; OnPropertyChanged("button5"); }
        }

        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name="button6", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MainIr6ButtonButton button6 {
            get { return this._button6; }
            set { this._button6 = value; OnPropertyChanged("button6"); }
        }
        
        /// <summary>
        /// mode and home (tags 9 and 10) share the button type with the six numbered slots but are
        /// separate members.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name="mode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MainIr6ButtonButton mode {
            get { return this._mode; }
            set { this._mode = value; OnPropertyChanged("mode"); }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name="home", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MainIr6ButtonButton home {
            get { return this._home; }
            set { this._home = value; OnPropertyChanged("home"); }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name="pageText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Text pageText {
            get { return this._pageText; }
            set { this._pageText = value; OnPropertyChanged("pageText"); }
        }
        
        /// <summary>
        /// An unset pageTextSelected reads false, the same as an explicit false;
        /// pageTextSelectedSpecified distinguishes them.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name="pageTextSelected", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool pageTextSelected {
            get { return this._pageTextSelected.GetValueOrDefault(); }
            set { this._pageTextSelected = value;OnPropertyChanged("pageTextSelected"); }
        }
        
        /// <summary>Gets or sets whether a value has been set for PageTextSelected</summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool pageTextSelectedSpecified {
            get { return this._pageTextSelected != null; }
            // Turning the flag on over an unset field stores false explicitly; turning it off
            // clears it back to unset without raising PropertyChanged.
            set { if (value == (this._pageTextSelected == null)) this._pageTextSelected = value ? this.pageTextSelected : (bool?)null; }
        }
        /// <summary>
        /// Lets protobuf-net leave tag 12 out while pageTextSelected is unset.
        /// </summary>
        private bool ShouldSerializepageTextSelected() {
            return this.pageTextSelectedSpecified;
        }
        
        /// <summary>Resets the value of PageTextSelected</summary>
        private void ResetpageTextSelected() {
            this.pageTextSelectedSpecified = false;
        }
        
        /// <summary>
        /// pageNr and pageCount are separate fields; nothing here keeps pageNr within pageCount or
        /// requires both to be present together.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name="pageNr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ValueUInt32 pageNr {
            get { return this._pageNr; }
            set { this._pageNr = value; OnPropertyChanged("pageNr"); }
        }

        [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name="pageCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ValueUInt32 pageCount {
            get { return this._pageCount; }
            set { this._pageCount = value; OnPropertyChanged("pageCount"); }
        }
        /// <summary>
        /// Raised by every value setter in this class, but not by pageTextSelectedSpecified or
        /// ResetpageTextSelected.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Same lazy extension store as the other classes.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
