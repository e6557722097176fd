/*
 * Holds the serializable state of a one-switch scanner: which element is highlighted, one show
 * flag for each element in the ScannerElement enum except None, and a step-2 flag. Each of these
 * values sits in a nullable backing field, so "never set" can be told apart from a stored default.
 * The public property reads the type's default when the field is unset, and the matching Specified
 * flag, ShouldSerialize and Reset members let protobuf-net and XmlSerializer see that difference.
 * Each public setter stores its value and then raises PropertyChanged with the property's name.
 * Fields the contract does not declare are kept in an extension object, so they survive being read
 * and written again.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ProtoBuf;
namespace eldezo
{
    /// <summary>
    /// The contract name sets the message name protobuf-net uses for this type. IExtensible lets
    /// unknown fields be held on the instance, and INotifyPropertyChanged lets bound views follow
    /// the setters below.
    /// </summary>
    [ProtoContract(Name = @"OneSwitchScanner")]
    public class OneSwitchScanner : IExtensible, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Called by each public setter after the new value is stored, so handlers that read the
        /// property see the new value. There is no equality check, so assigning the value a
        /// property already holds still raises the event. The method is virtual so a subclass can
        /// add its own reaction to a change.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName) {
            // With no subscribers the event field is null, and invoking it would throw, so the
            // call is skipped.
            if (null != PropertyChanged) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Raised by OnPropertyChanged with the public property's name, for example
        /// "highlightedElement" or "isStep2Active". The Specified setters and the Reset methods
        /// change state without raising it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Stays null until protobuf-net asks for it with createIfMissing set to true. After that
        /// it holds any fields read from input that have no ProtoMember here, so writing the object
        /// again can reproduce them.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Each member's ProtoEnum Value equals its C# value, and that number is what goes on the
        /// wire. Renumbering a member would change how data that was already stored gets read back.
        /// </summary>
        [ProtoContract(Name = @"ScannerElement")]
        public enum ScannerElement
        {
            
            /// <summary>
            /// Zero is what default(ScannerElement) yields, and the highlightedElement getter
            /// returns it when nothing is stored. A read of None alone therefore does not tell
            /// "unset" from "set to None"; highlightedElementSpecified does.
            /// </summary>
            [ProtoEnum(Name = @"ScannerElement_None", Value = 0)]
            ScannerElement_None = 0,
            /// <summary>
            /// Values 1 to 8 name the eight directions in clockwise order from Up. For each member
            /// from Up to DecrementFieldRight, the show flag's tag is the enum value plus one: Up
            /// (1) uses tag 2, and LeftUp (8) uses tag 9.
            /// </summary>
            [ProtoEnum(Name = @"ScannerElement_Up", Value = 1)]
            ScannerElement_Up = 1,
            [ProtoEnum(Name = @"ScannerElement_UpRight", Value = 2)]
            ScannerElement_UpRight = 2,
            [ProtoEnum(Name = @"ScannerElement_Right", Value = 3)]
            ScannerElement_Right = 3,
            [ProtoEnum(Name = @"ScannerElement_RightDown", Value = 4)]
            ScannerElement_RightDown = 4,
            [ProtoEnum(Name = @"ScannerElement_Down", Value = 5)]
            ScannerElement_Down = 5,
            [ProtoEnum(Name = @"ScannerElement_DownLeft", Value = 6)]
            ScannerElement_DownLeft = 6,
            [ProtoEnum(Name = @"ScannerElement_Left", Value = 7)]
            ScannerElement_Left = 7,
            [ProtoEnum(Name = @"ScannerElement_LeftUp", Value = 8)]
            ScannerElement_LeftUp = 8,
            /// <summary>
            /// MouseClick begins the non-direction members. Under the same plus-one rule,
            /// MouseClick (9) has its show flag at tag 10 and Exit (11) has its show flag at tag
            /// 12.
            /// </summary>
            [ProtoEnum(Name = @"ScannerElement_MouseClick", Value = 9)]
            ScannerElement_MouseClick = 9,
            [ProtoEnum(Name = @"ScannerElement_Mode", Value = 10)]
            ScannerElement_Mode = 10,
            [ProtoEnum(Name = @"ScannerElement_Exit", Value = 11)]
            ScannerElement_Exit = 11,
            /// <summary>
            /// Step2 (12) has its show flag at tag 13. The separate isStep2Active value is a field
            /// of its own at tag 23 and is not one of the enum's show flags.
            /// </summary>
            [ProtoEnum(Name = @"ScannerElement_Step2", Value = 12)]
            ScannerElement_Step2 = 12,
            [ProtoEnum(Name = @"ScannerElement_Home", Value = 13)]
            ScannerElement_Home = 13,
            [ProtoEnum(Name = @"ScannerElement_Accept", Value = 14)]
            ScannerElement_Accept = 14,
            [ProtoEnum(Name = @"ScannerElement_Cancel", Value = 15)]
            ScannerElement_Cancel = 15,
            /// <summary>
            /// The increment and decrement groups both run left, middle, right, so a decrement
            /// member is the increment member for the same position plus three. IncrementFieldLeft
            /// is 16 and DecrementFieldLeft is 19, and IncrementFieldRight is 18 and
            /// DecrementFieldRight is 21.
            /// </summary>
            [ProtoEnum(Name = @"ScannerElement_IncrementFieldLeft", Value = 16)]
            ScannerElement_IncrementFieldLeft = 16,
            [ProtoEnum(Name = @"ScannerElement_IncrementFieldMiddle", Value = 17)]
            ScannerElement_IncrementFieldMiddle = 17,
            [ProtoEnum(Name = @"ScannerElement_IncrementFieldRight", Value = 18)]
            ScannerElement_IncrementFieldRight = 18,
            [ProtoEnum(Name = @"ScannerElement_DecrementFieldLeft", Value = 19)]
            ScannerElement_DecrementFieldLeft = 19,
            [ProtoEnum(Name = @"ScannerElement_DecrementFieldMiddle", Value = 20)]
            ScannerElement_DecrementFieldMiddle = 20,
            [ProtoEnum(Name = @"ScannerElement_DecrementFieldRight", Value = 21)]
            ScannerElement_DecrementFieldRight = 21
        }
    
        /// <summary>
        /// Null means the value was never assigned or was cleared through
        /// highlightedElementSpecified or ResethighlightedElement. Any non-null value, including
        /// None, counts as present.
        /// </summary>
        private OneSwitchScanner.ScannerElement? _highlightedElement;
        /// <summary>
        /// Tag 1. TwosComplement writes the enum as a plain varint of its integer value, so Right
        /// goes out as 3. IsRequired=false lets the field be missing from input, in which case the
        /// backing field stays null.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"highlightedElement", DataFormat = DataFormat.TwosComplement)]
        public OneSwitchScanner.ScannerElement highlightedElement
        {
            // When the field is unset this returns ScannerElement_None (0), so callers get a value
            // without checking for null.
            get { return _highlightedElement ?? default(OneSwitchScanner.ScannerElement); }
            // Any assignment, even of None, makes the field present, so
            // highlightedElementSpecified becomes true.
            set { _highlightedElement = value; OnPropertyChanged("highlightedElement"); }
        }
        /// <summary>
        /// XmlIgnore keeps the flag from being written as an XML element of its own. The flag only
        /// reports and controls whether highlightedElement is present.
        /// </summary>
        [XmlIgnore]
        public bool highlightedElementSpecified
        {
            // True exactly when a value is stored, whatever that value is.
            get { return _highlightedElement != null; }
            // Acts only when the requested state differs from the current one. If the field is
            // null and true is assigned, the getter's default (None) is stored, so the field is
            // now present with value None. If a value is stored and false is assigned, the field
            // goes back to null. Assigning true to a field that already holds a value keeps that
            // value.
            set { if (value == (_highlightedElement == null)) _highlightedElement = value ? highlightedElement : (OneSwitchScanner.ScannerElement?)null; }
        }
        /// <summary>
        /// Serializers that follow the ShouldSerialize naming pattern call this to decide whether
        /// to write the field. An unset field is left out of the output, while a field explicitly
        /// set to None is written.
        /// </summary>
        private bool ShouldSerializehighlightedElement() { return highlightedElementSpecified; }
        /// <summary>
        /// Clears the value through the Specified setter, so it does not raise PropertyChanged. It
        /// follows the Reset naming pattern that component-model tools use to restore a default.
        /// </summary>
        private void ResethighlightedElement() { highlightedElementSpecified = false; }
    
        /// <summary>
        /// Tag 2 and the first of the boolean show flags. The flags follow the same nullable
        /// pattern as highlightedElement, with false in place of None as the default.
        /// </summary>
        private bool? _showScannerElement_Up;
        /// <summary>
        /// DataFormat.Default encodes a bool as a varint of 0 or 1. The field is still written only
        /// when it is present, so an explicit false goes out as 0, while an unset flag writes
        /// nothing.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"showScannerElement_Up", DataFormat = DataFormat.Default)]
        public bool showScannerElement_Up
        {
            // Returns false both when the flag was never set and when it was set to false;
            // showScannerElement_UpSpecified separates the two cases.
            get { return _showScannerElement_Up ?? default(bool); }
            set { _showScannerElement_Up = value; OnPropertyChanged("showScannerElement_Up"); }
        }
        [XmlIgnore]
        public bool showScannerElement_UpSpecified
        {
            get { return _showScannerElement_Up != null; }
            // For example, if the field is null and this property is set to true, false is stored.
            // After that the getter returns false, Specified is true, and the flag is serialized
            // as false.
            set { if (value == (_showScannerElement_Up == null)) _showScannerElement_Up = value ? showScannerElement_Up : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_Up() { return showScannerElement_UpSpecified; }
        private void ResetshowScannerElement_Up() { showScannerElement_UpSpecified = false; }
    
        /// <summary>
        /// Tag 3, for the UpRight element (enum value 2).
        /// </summary>
        private bool? _showScannerElement_UpRight;
        [ProtoMember(3, IsRequired = false, Name=@"showScannerElement_UpRight", DataFormat = DataFormat.Default)]
        public bool showScannerElement_UpRight
        {
            get { return _showScannerElement_UpRight ?? default(bool); }
            set { _showScannerElement_UpRight = value; OnPropertyChanged("showScannerElement_UpRight"); }
        }
        [XmlIgnore]
        public bool showScannerElement_UpRightSpecified
        {
            get { return _showScannerElement_UpRight != null; }
            set { if (value == (_showScannerElement_UpRight == null)) _showScannerElement_UpRight = value ? showScannerElement_UpRight : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_UpRight() { return showScannerElement_UpRightSpecified; }
        private void ResetshowScannerElement_UpRight() { showScannerElement_UpRightSpecified = false; }
    
        /// <summary>
        /// Tag 4, for the Right element (enum value 3). Like every flag here, it is independent of
        /// highlightedElement, so an element can be highlighted while its flag is false.
        /// </summary>
        private bool? _showScannerElement_Right;
        [ProtoMember(4, IsRequired = false, Name=@"showScannerElement_Right", DataFormat = DataFormat.Default)]
        public bool showScannerElement_Right
        {
            get { return _showScannerElement_Right ?? default(bool); }
            set { _showScannerElement_Right = value; OnPropertyChanged("showScannerElement_Right"); }
        }
        [XmlIgnore]
        public bool showScannerElement_RightSpecified
        {
            get { return _showScannerElement_Right != null; }
            set { if (value == (_showScannerElement_Right == null)) _showScannerElement_Right = value ? showScannerElement_Right : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_Right() { return showScannerElement_RightSpecified; }
        private void ResetshowScannerElement_Right() { showScannerElement_RightSpecified = false; }
    
        /// <summary>
        /// Tag 5, for the RightDown element (enum value 4).
        /// </summary>
        private bool? _showScannerElement_RightDown;
        [ProtoMember(5, IsRequired = false, Name=@"showScannerElement_RightDown", DataFormat = DataFormat.Default)]
        public bool showScannerElement_RightDown
        {
            get { return _showScannerElement_RightDown ?? default(bool); }
            set { _showScannerElement_RightDown = value; OnPropertyChanged("showScannerElement_RightDown"); }
        }
        [XmlIgnore]
        public bool showScannerElement_RightDownSpecified
        {
            get { return _showScannerElement_RightDown != null; }
            set { if (value == (_showScannerElement_RightDown == null)) _showScannerElement_RightDown = value ? showScannerElement_RightDown : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_RightDown() { return showScannerElement_RightDownSpecified; }
        private void ResetshowScannerElement_RightDown() { showScannerElement_RightDownSpecified = false; }
    
        /// <summary>
        /// Tag 6, for the Down element (enum value 5).
        /// </summary>
        private bool? _showScannerElement_Down;
        [ProtoMember(6, IsRequired = false, Name=@"showScannerElement_Down", DataFormat = DataFormat.Default)]
        public bool showScannerElement_Down
        {
            get { return _showScannerElement_Down ?? default(bool); }
            set { _showScannerElement_Down = value; OnPropertyChanged("showScannerElement_Down"); }
        }
        [XmlIgnore]
        public bool showScannerElement_DownSpecified
        {
            get { return _showScannerElement_Down != null; }
            set { if (value == (_showScannerElement_Down == null)) _showScannerElement_Down = value ? showScannerElement_Down : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_Down() { return showScannerElement_DownSpecified; }
        private void ResetshowScannerElement_Down() { showScannerElement_DownSpecified = false; }
    
        /// <summary>
        /// Tag 7, for the DownLeft element (enum value 6).
        /// </summary>
        private bool? _showScannerElement_DownLeft;
        [ProtoMember(7, IsRequired = false, Name=@"showScannerElement_DownLeft", DataFormat = DataFormat.Default)]
        public bool showScannerElement_DownLeft
        {
            get { return _showScannerElement_DownLeft ?? default(bool); }
            set { _showScannerElement_DownLeft = value; OnPropertyChanged("showScannerElement_DownLeft"); }
        }
        [XmlIgnore]
        public bool showScannerElement_DownLeftSpecified
        {
            get { return _showScannerElement_DownLeft != null; }
            set { if (value == (_showScannerElement_DownLeft == null)) _showScannerElement_DownLeft = value ? showScannerElement_DownLeft : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_DownLeft() { return showScannerElement_DownLeftSpecified; }
        private void ResetshowScannerElement_DownLeft() { showScannerElement_DownLeftSpecified = false; }
    
        /// <summary>
        /// Tag 8, for the Left element (enum value 7).
        /// </summary>
        private bool? _showScannerElement_Left;
        [ProtoMember(8, IsRequired = false, Name=@"showScannerElement_Left", DataFormat = DataFormat.Default)]
        public bool showScannerElement_Left
        {
            get { return _showScannerElement_Left ?? default(bool); }
            set { _showScannerElement_Left = value; OnPropertyChanged("showScannerElement_Left"); }
        }
        [XmlIgnore]
        public bool showScannerElement_LeftSpecified
        {
            get { return _showScannerElement_Left != null; }
            set { if (value == (_showScannerElement_Left == null)) _showScannerElement_Left = value ? showScannerElement_Left : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_Left() { return showScannerElement_LeftSpecified; }
        private void ResetshowScannerElement_Left() { showScannerElement_LeftSpecified = false; }
    
        /// <summary>
        /// Tag 9, for the LeftUp element (enum value 8). This is the last of the eight direction
        /// flags.
        /// </summary>
        private bool? _showScannerElement_LeftUp;
        [ProtoMember(9, IsRequired = false, Name=@"showScannerElement_LeftUp", DataFormat = DataFormat.Default)]
        public bool showScannerElement_LeftUp
        {
            get { return _showScannerElement_LeftUp ?? default(bool); }
            set { _showScannerElement_LeftUp = value; OnPropertyChanged("showScannerElement_LeftUp"); }
        }
        [XmlIgnore]
        public bool showScannerElement_LeftUpSpecified
        {
            get { return _showScannerElement_LeftUp != null; }
            set { if (value == (_showScannerElement_LeftUp == null)) _showScannerElement_LeftUp = value ? showScannerElement_LeftUp : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_LeftUp() { return showScannerElement_LeftUpSpecified; }
        private void ResetshowScannerElement_LeftUp() { showScannerElement_LeftUpSpecified = false; }
    
        /// <summary>
        /// Tag 10, for MouseClick (enum value 9). It is the first flag for an element that is not a
        /// direction.
        /// </summary>
        private bool? _showScannerElement_MouseClick;
        [ProtoMember(10, IsRequired = false, Name=@"showScannerElement_MouseClick", DataFormat = DataFormat.Default)]
        public bool showScannerElement_MouseClick
        {
            get { return _showScannerElement_MouseClick ?? default(bool); }
            set { _showScannerElement_MouseClick = value; OnPropertyChanged("showScannerElement_MouseClick"); }
        }
        [XmlIgnore]
        public bool showScannerElement_MouseClickSpecified
        {
            get { return _showScannerElement_MouseClick != null; }
            set { if (value == (_showScannerElement_MouseClick == null)) _showScannerElement_MouseClick = value ? showScannerElement_MouseClick : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_MouseClick() { return showScannerElement_MouseClickSpecified; }
        private void ResetshowScannerElement_MouseClick() { showScannerElement_MouseClickSpecified = false; }
    
        /// <summary>
        /// Tag 11, for the Mode element (enum value 10).
        /// </summary>
        private bool? _showScannerElement_Mode;
        [ProtoMember(11, IsRequired = false, Name=@"showScannerElement_Mode", DataFormat = DataFormat.Default)]
        public bool showScannerElement_Mode
        {
            get { return _showScannerElement_Mode ?? default(bool); }
            set { _showScannerElement_Mode = value; OnPropertyChanged("showScannerElement_Mode"); }
        }
        [XmlIgnore]
        public bool showScannerElement_ModeSpecified
        {
            get { return _showScannerElement_Mode != null; }
            set { if (value == (_showScannerElement_Mode == null)) _showScannerElement_Mode = value ? showScannerElement_Mode : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_Mode() { return showScannerElement_ModeSpecified; }
        private void ResetshowScannerElement_Mode() { showScannerElement_ModeSpecified = false; }
    
        /// <summary>
        /// Tag 12, for the Exit element (enum value 11).
        /// </summary>
        private bool? _showScannerElement_Exit;
        [ProtoMember(12, IsRequired = false, Name=@"showScannerElement_Exit", DataFormat = DataFormat.Default)]
        public bool showScannerElement_Exit
        {
            get { return _showScannerElement_Exit ?? default(bool); }
            set { _showScannerElement_Exit = value; OnPropertyChanged("showScannerElement_Exit"); }
        }
        [XmlIgnore]
        public bool showScannerElement_ExitSpecified
        {
            get { return _showScannerElement_Exit != null; }
            set { if (value == (_showScannerElement_Exit == null)) _showScannerElement_Exit = value ? showScannerElement_Exit : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_Exit() { return showScannerElement_ExitSpecified; }
        private void ResetshowScannerElement_Exit() { showScannerElement_ExitSpecified = false; }
    
        /// <summary>
        /// Tag 13, for the Step2 element (enum value 12). This flag is separate from isStep2Active
        /// at tag 23; setting one does not change the other.
        /// </summary>
        private bool? _showScannerElement_Step2;
        [ProtoMember(13, IsRequired = false, Name=@"showScannerElement_Step2", DataFormat = DataFormat.Default)]
        public bool showScannerElement_Step2
        {
            get { return _showScannerElement_Step2 ?? default(bool); }
            set { _showScannerElement_Step2 = value; OnPropertyChanged("showScannerElement_Step2"); }
        }
        [XmlIgnore]
        public bool showScannerElement_Step2Specified
        {
            get { return _showScannerElement_Step2 != null; }
            set { if (value == (_showScannerElement_Step2 == null)) _showScannerElement_Step2 = value ? showScannerElement_Step2 : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_Step2() { return showScannerElement_Step2Specified; }
        private void ResetshowScannerElement_Step2() { showScannerElement_Step2Specified = false; }
    
        /// <summary>
        /// Tag 14, for the Home element (enum value 13).
        /// </summary>
        private bool? _showScannerElement_Home;
        [ProtoMember(14, IsRequired = false, Name=@"showScannerElement_Home", DataFormat = DataFormat.Default)]
        public bool showScannerElement_Home
        {
            get { return _showScannerElement_Home ?? default(bool); }
            set { _showScannerElement_Home = value; OnPropertyChanged("showScannerElement_Home"); }
        }
        [XmlIgnore]
        public bool showScannerElement_HomeSpecified
        {
            get { return _showScannerElement_Home != null; }
            set { if (value == (_showScannerElement_Home == null)) _showScannerElement_Home = value ? showScannerElement_Home : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_Home() { return showScannerElement_HomeSpecified; }
        private void ResetshowScannerElement_Home() { showScannerElement_HomeSpecified = false; }
    
        /// <summary>
        /// Tag 15, for the Accept element (enum value 14).
        /// </summary>
        private bool? _showScannerElement_Accept;
        [ProtoMember(15, IsRequired = false, Name=@"showScannerElement_Accept", DataFormat = DataFormat.Default)]
        public bool showScannerElement_Accept
        {
            get { return _showScannerElement_Accept ?? default(bool); }
            set { _showScannerElement_Accept = value; OnPropertyChanged("showScannerElement_Accept"); }
        }
        [XmlIgnore]
        public bool showScannerElement_AcceptSpecified
        {
            get { return _showScannerElement_Accept != null; }
            set { if (value == (_showScannerElement_Accept == null)) _showScannerElement_Accept = value ? showScannerElement_Accept : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_Accept() { return showScannerElement_AcceptSpecified; }
        private void ResetshowScannerElement_Accept() { showScannerElement_AcceptSpecified = false; }
    
        /// <summary>
        /// Tag 16, for the Cancel element (enum value 15).
        /// </summary>
        private bool? _showScannerElement_Cancel;
        [ProtoMember(16, IsRequired = false, Name=@"showScannerElement_Cancel", DataFormat = DataFormat.Default)]
        public bool showScannerElement_Cancel
        {
            get { return _showScannerElement_Cancel ?? default(bool); }
            set { _showScannerElement_Cancel = value; OnPropertyChanged("showScannerElement_Cancel"); }
        }
        [XmlIgnore]
        public bool showScannerElement_CancelSpecified
        {
            get { return _showScannerElement_Cancel != null; }
            set { if (value == (_showScannerElement_Cancel == null)) _showScannerElement_Cancel = value ? showScannerElement_Cancel : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_Cancel() { return showScannerElement_CancelSpecified; }
        private void ResetshowScannerElement_Cancel() { showScannerElement_CancelSpecified = false; }
    
        /// <summary>
        /// Tag 17, for IncrementFieldLeft (enum value 16). The six field-adjust flags follow at
        /// tags 17 to 22 in the same order as the enum.
        /// </summary>
        private bool? _showScannerElement_IncrementFieldLeft;
        [ProtoMember(17, IsRequired = false, Name=@"showScannerElement_IncrementFieldLeft", DataFormat = DataFormat.Default)]
        public bool showScannerElement_IncrementFieldLeft
        {
            get { return _showScannerElement_IncrementFieldLeft ?? default(bool); }
            set { _showScannerElement_IncrementFieldLeft = value; OnPropertyChanged("showScannerElement_IncrementFieldLeft"); }
        }
        [XmlIgnore]
        public bool showScannerElement_IncrementFieldLeftSpecified
        {
            get { return _showScannerElement_IncrementFieldLeft != null; }
            set { if (value == (_showScannerElement_IncrementFieldLeft == null)) _showScannerElement_IncrementFieldLeft = value ? showScannerElement_IncrementFieldLeft : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_IncrementFieldLeft() { return showScannerElement_IncrementFieldLeftSpecified; }
        private void ResetshowScannerElement_IncrementFieldLeft() { showScannerElement_IncrementFieldLeftSpecified = false; }
    
        /// <summary>
        /// Tag 18, for IncrementFieldMiddle (enum value 17).
        /// </summary>
        private bool? _showScannerElement_IncrementFieldMiddle;
        [ProtoMember(18, IsRequired = false, Name=@"showScannerElement_IncrementFieldMiddle", DataFormat = DataFormat.Default)]
        public bool showScannerElement_IncrementFieldMiddle
        {
            get { return _showScannerElement_IncrementFieldMiddle ?? default(bool); }
            set { _showScannerElement_IncrementFieldMiddle = value; OnPropertyChanged("showScannerElement_IncrementFieldMiddle"); }
        }
        [XmlIgnore]
        public bool showScannerElement_IncrementFieldMiddleSpecified
        {
            get { return _showScannerElement_IncrementFieldMiddle != null; }
            set { if (value == (_showScannerElement_IncrementFieldMiddle == null)) _showScannerElement_IncrementFieldMiddle = value ? showScannerElement_IncrementFieldMiddle : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_IncrementFieldMiddle() { return showScannerElement_IncrementFieldMiddleSpecified; }
        private void ResetshowScannerElement_IncrementFieldMiddle() { showScannerElement_IncrementFieldMiddleSpecified = false; }
    
        /// <summary>
        /// Tag 19, for IncrementFieldRight (enum value 18).
        /// </summary>
        private bool? _showScannerElement_IncrementFieldRight;
        [ProtoMember(19, IsRequired = false, Name=@"showScannerElement_IncrementFieldRight", DataFormat = DataFormat.Default)]
        public bool showScannerElement_IncrementFieldRight
        {
            get { return _showScannerElement_IncrementFieldRight ?? default(bool); }
            set { _showScannerElement_IncrementFieldRight = value; OnPropertyChanged("showScannerElement_IncrementFieldRight"); }
        }
        [XmlIgnore]
        public bool showScannerElement_IncrementFieldRightSpecified
        {
            get { return _showScannerElement_IncrementFieldRight != null; }
            set { if (value == (_showScannerElement_IncrementFieldRight == null)) _showScannerElement_IncrementFieldRight = value ? showScannerElement_IncrementFieldRight : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_IncrementFieldRight() { return showScannerElement_IncrementFieldRightSpecified; }
        private void ResetshowScannerElement_IncrementFieldRight() { showScannerElement_IncrementFieldRightSpecified = false; }
    
        /// <summary>
        /// Tag 20, for DecrementFieldLeft (enum value 19), three tags past its increment partner at
        /// tag 17.
        /// </summary>
        private bool? _showScannerElement_DecrementFieldLeft;
        [ProtoMember(20, IsRequired = false, Name=@"showScannerElement_DecrementFieldLeft", DataFormat = DataFormat.Default)]
        public bool showScannerElement_DecrementFieldLeft
        {
            get { return _showScannerElement_DecrementFieldLeft ?? default(bool); }
            set { _showScannerElement_DecrementFieldLeft = value; OnPropertyChanged("showScannerElement_DecrementFieldLeft"); }
        }
        [XmlIgnore]
        public bool showScannerElement_DecrementFieldLeftSpecified
        {
            get { return _showScannerElement_DecrementFieldLeft != null; }
            set { if (value == (_showScannerElement_DecrementFieldLeft == null)) _showScannerElement_DecrementFieldLeft = value ? showScannerElement_DecrementFieldLeft : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_DecrementFieldLeft() { return showScannerElement_DecrementFieldLeftSpecified; }
        private void ResetshowScannerElement_DecrementFieldLeft() { showScannerElement_DecrementFieldLeftSpecified = false; }
    
        /// <summary>
        /// Tag 21, for DecrementFieldMiddle (enum value 20).
        /// </summary>
        private bool? _showScannerElement_DecrementFieldMiddle;
        [ProtoMember(21, IsRequired = false, Name=@"showScannerElement_DecrementFieldMiddle", DataFormat = DataFormat.Default)]
        public bool showScannerElement_DecrementFieldMiddle
        {
            get { return _showScannerElement_DecrementFieldMiddle ?? default(bool); }
            set { _showScannerElement_DecrementFieldMiddle = value; OnPropertyChanged("showScannerElement_DecrementFieldMiddle"); }
        }
        [XmlIgnore]
        public bool showScannerElement_DecrementFieldMiddleSpecified
        {
            get { return _showScannerElement_DecrementFieldMiddle != null; }
            set { if (value == (_showScannerElement_DecrementFieldMiddle == null)) _showScannerElement_DecrementFieldMiddle = value ? showScannerElement_DecrementFieldMiddle : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_DecrementFieldMiddle() { return showScannerElement_DecrementFieldMiddleSpecified; }
        private void ResetshowScannerElement_DecrementFieldMiddle() { showScannerElement_DecrementFieldMiddleSpecified = false; }
    
        /// <summary>
        /// Tag 22, for DecrementFieldRight (enum value 21). This is the last show flag, and the
        /// plus-one mapping between enum value and tag ends here.
        /// </summary>
        private bool? _showScannerElement_DecrementFieldRight;
        [ProtoMember(22, IsRequired = false, Name=@"showScannerElement_DecrementFieldRight", DataFormat = DataFormat.Default)]
        public bool showScannerElement_DecrementFieldRight
        {
            get { return _showScannerElement_DecrementFieldRight ?? default(bool); }
            set { _showScannerElement_DecrementFieldRight = value; OnPropertyChanged("showScannerElement_DecrementFieldRight"); }
        }
        [XmlIgnore]
        public bool showScannerElement_DecrementFieldRightSpecified
        {
            get { return _showScannerElement_DecrementFieldRight != null; }
            set { if (value == (_showScannerElement_DecrementFieldRight == null)) _showScannerElement_DecrementFieldRight = value ? showScannerElement_DecrementFieldRight : (bool?)null; }
        }
        private bool ShouldSerializeshowScannerElement_DecrementFieldRight() { return showScannerElement_DecrementFieldRightSpecified; }
        private void ResetshowScannerElement_DecrementFieldRight() { showScannerElement_DecrementFieldRightSpecified = false; }
    
        /// <summary>
        /// Tag 23, a step-2 state that is stored apart from the show flags and does not belong to
        /// the enum's plus-one mapping. Like the others, it is null until it is assigned.
        /// </summary>
        private bool? _isStep2Active;
        [ProtoMember(23, IsRequired = false, Name=@"isStep2Active", DataFormat = DataFormat.Default)]
        public bool isStep2Active
        {
            get { return _isStep2Active ?? default(bool); }
            // Raises PropertyChanged with "isStep2Active" on every assignment, including one that
            // repeats the current value.
            set { _isStep2Active = value; OnPropertyChanged("isStep2Active"); }
        }
        [XmlIgnore]
        public bool isStep2ActiveSpecified
        {
            get { return _isStep2Active != null; }
            // As with the other Specified setters, assigning true to an unset field stores false,
            // and assigning false clears the field. Neither case raises PropertyChanged.
            set { if (value == (_isStep2Active == null)) _isStep2Active = value ? isStep2Active : (bool?)null; }
        }
        /// <summary>
        /// An unset flag is left out of serialized output. A flag explicitly set to false is
        /// written as 0.
        /// </summary>
        private bool ShouldSerializeisStep2Active() { return isStep2ActiveSpecified; }
        private void ResetisStep2Active() { isStep2ActiveSpecified = false; }
    
        /// <summary>
        /// The explicit interface implementation leaves the extension object reachable only through
        /// IExtensible. The Extensible helper returns the existing object, or creates one in
        /// extensionObject when createIfMissing is true. When the field is still null and
        /// createIfMissing is false, no object is created.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
