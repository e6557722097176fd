/*
 * Holds one seat-control message for protobuf-net serialization and for data binding. It has
 * fourteen members numbered 1 to 14, plus four nested enums that give the wire values of the
 * enum-typed members. Nine members are backed by nullable fields and paired with a Specified flag,
 * so "never set" stays distinct from "set to the default" and only set members are written;
 * ShouldSerializeX and ResetX let the serializer and component-model tools query and clear that
 * state by name. Every value setter raises PropertyChanged, so bound views refresh on each
 * assignment, and fields this contract does not declare are kept in the extension object across a
 * read and write.
 */
namespace eldezo
{

  /// <summary>
  /// The contract name fixes the message name protobuf-net uses for schema output; only members
  /// tagged ProtoMember are serialized, so the PropertyChanged event never is.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"MainSeat")]
  public class MainSeat : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
  {
    /// <summary>
    /// Null means field 1 was never set or was cleared; a stored SeatScanner_None still counts as
    /// set and is written with value 0.
    /// </summary>
    private MainSeat.SeatScanner? _scanner;
    /// <summary>
    /// The field number, not the name, is what goes on the wire, so changing 1 breaks reading of
    /// data already written; TwosComplement writes the enum's integer as a plain varint.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"scanner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MainSeat.SeatScanner scanner
    {
      // Unset reads as default(SeatScanner), which is SeatScanner_None (0), so callers must check
      // scannerSpecified to tell unset from None.
      get { return _scanner ?? default(MainSeat.SeatScanner); }
      // Any assignment, even of SeatScanner_None or of the value already held, marks the field as
      // set and raises PropertyChanged.
      set { _scanner = value; OnPropertyChanged("scanner"); }
    }
    /// <summary>
    /// XmlIgnore keeps the flag from becoming an XML element of its own, while XmlSerializer can
    /// still use the xxxSpecified naming pattern to decide whether scanner is emitted.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    public bool scannerSpecified
    {
      get { return _scanner != null; }
      // Acts only when the request differs from the current state. True while null stores the
      // getter's default, so a fresh object given true holds SeatScanner_None as an explicit
      // value. False while set stores null. True while already holding SeatScanner_Up leaves Up
      // untouched. No PropertyChanged is raised from here.
      set { if (value == (_scanner == null)) _scanner = value ? this.scanner : (MainSeat.SeatScanner?)null; }
    }
    /// <summary>
    /// protobuf-net finds this by naming convention before writing field 1, so an unset scanner is
    /// left out of the output entirely.
    /// </summary>
    private bool ShouldSerializescanner() { return scannerSpecified; }
    /// <summary>
    /// Clears through the Specified setter, so a held value is dropped and a null one stays null.
    /// </summary>
    private void Resetscanner() { scannerSpecified = false; }

    /// <summary>
    /// Same nullable pattern as _scanner; null means field 2 is absent.
    /// </summary>
    private MainSeat.SeatType? _type;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MainSeat.SeatType type
    {
      // Unset reads as SeatType_None (0).
      get { return _type ?? default(MainSeat.SeatType); }
      set { _type = value; OnPropertyChanged("type"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool typeSpecified
    {
      get { return _type != null; }
      // Example: with type set to SeatType_Back (5), typeSpecified = false drops it to null and
      // type then reads SeatType_None; setting typeSpecified = true afterwards stores
      // SeatType_None, not Back.
      set { if (value == (_type == null)) _type = value ? this.type : (MainSeat.SeatType?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    /// <summary>
    /// Field 3 uses SeatAction, which shares the wire numbers 0, 1 and 2 with SeatScanner but is a
    /// distinct type, so values need a cast to move between them.
    /// </summary>
    private MainSeat.SeatAction? _action;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MainSeat.SeatAction action
    {
      get { return _action ?? default(MainSeat.SeatAction); }
      set { _action = value; OnPropertyChanged("action"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool actionSpecified
    {
      get { return _action != null; }
      set { if (value == (_action == null)) _action = value ? this.action : (MainSeat.SeatAction?)null; }
    }
    /// <summary>
    /// Leaves field 3 out of the output while unset.
    /// </summary>
    private bool ShouldSerializeaction() { return actionSpecified; }
    private void Resetaction() { actionSpecified = false; }

    /// <summary>
    /// Nullable so that false can be sent explicitly; the unset state also reads as false.
    /// </summary>
    private bool? _update;
    /// <summary>
    /// DataFormat.Default writes the bool as a varint 0 or 1 under field 4.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"update", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool update
    {
      get { return _update ?? default(bool); }
      set { _update = value; OnPropertyChanged("update"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool updateSpecified
    {
      get { return _update != null; }
      // Setting updateSpecified = true on an unset field stores false as an explicit value, which
      // is then written.
      set { if (value == (_update == null)) _update = value ? this.update : (bool?)null; }
    }
    private bool ShouldSerializeupdate() { return updateSpecified; }
    private void Resetupdate() { updateSpecified = false; }

    /// <summary>
    /// Not nullable and has no Specified pair, so an assigned default cannot be told apart from one
    /// never assigned.
    /// </summary>
    private Icon _userIcon = default(Icon);
    /// <summary>
    /// With DefaultValue, protobuf-net skips writing field 5 while the value equals default(Icon),
    /// and the member then reads back as that same default.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"userIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(Icon))]
    public Icon userIcon
    {
      get { return _userIcon; }
      // Raises PropertyChanged on every assignment, unchanged values included.
      set { _userIcon = value; OnPropertyChanged("userIcon"); }
    }

    /// <summary>
    /// Fields 6 and 7 share the SeatActionActivated enum but are stored and flagged separately;
    /// setting one never touches the other.
    /// </summary>
    private MainSeat.SeatActionActivated? _seatActionActivated;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"seatActionActivated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MainSeat.SeatActionActivated seatActionActivated
    {
      get { return _seatActionActivated ?? default(MainSeat.SeatActionActivated); }
      set { _seatActionActivated = value; OnPropertyChanged("seatActionActivated"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool seatActionActivatedSpecified
    {
      get { return _seatActionActivated != null; }
      // False while set clears to null, after which seatActionActivated reads
      // SeatActionActivated_None.
      set { if (value == (_seatActionActivated == null)) _seatActionActivated = value ? this.seatActionActivated : (MainSeat.SeatActionActivated?)null; }
    }
    /// <summary>
    /// Leaves field 6 out of the output while unset.
    /// </summary>
    private bool ShouldSerializeseatActionActivated() { return seatActionActivatedSpecified; }
    private void ResetseatActionActivated() { seatActionActivatedSpecified = false; }

    /// <summary>
    /// Backing for field 7; null until assigned or until activeAnimationSpecified is set to true.
    /// </summary>
    private MainSeat.SeatActionActivated? _activeAnimation;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"activeAnimation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MainSeat.SeatActionActivated activeAnimation
    {
      // Unset reads SeatActionActivated_None (0).
      get { return _activeAnimation ?? default(MainSeat.SeatActionActivated); }
      set { _activeAnimation = value; OnPropertyChanged("activeAnimation"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool activeAnimationSpecified
    {
      get { return _activeAnimation != null; }
      set { if (value == (_activeAnimation == null)) _activeAnimation = value ? this.activeAnimation : (MainSeat.SeatActionActivated?)null; }
    }
    /// <summary>
    /// Leaves field 7 out of the output while unset.
    /// </summary>
    private bool ShouldSerializeactiveAnimation() { return activeAnimationSpecified; }
    private void ResetactiveAnimation() { activeAnimationSpecified = false; }

    /// <summary>
    /// Same default-skipping rule as _userIcon, applied to field 8.
    /// </summary>
    private TextAsString _userText = default(TextAsString);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"userText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(TextAsString))]
    public TextAsString userText
    {
      get { return _userText; }
      set { _userText = value; OnPropertyChanged("userText"); }
    }

    /// <summary>
    /// Fields 9, 10 and 11 follow the same nullable bool pattern as update, each with its own flag.
    /// </summary>
    private bool? _addHome;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"addHome", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool addHome
    {
      // Reads false when unset.
      get { return _addHome ?? default(bool); }
      set { _addHome = value; OnPropertyChanged("addHome"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool addHomeSpecified
    {
      get { return _addHome != null; }
      set { if (value == (_addHome == null)) _addHome = value ? this.addHome : (bool?)null; }
    }
    /// <summary>
    /// Leaves field 9 out of the output while unset.
    /// </summary>
    private bool ShouldSerializeaddHome() { return addHomeSpecified; }
    private void ResetaddHome() { addHomeSpecified = false; }

    /// <summary>
    /// Field 10; changing addHome or its flag leaves this member's set state alone.
    /// </summary>
    private bool? _addMode;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"addMode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool addMode
    {
      get { return _addMode ?? default(bool); }
      set { _addMode = value; OnPropertyChanged("addMode"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool addModeSpecified
    {
      get { return _addMode != null; }
      set { if (value == (_addMode == null)) _addMode = value ? this.addMode : (bool?)null; }
    }
    private bool ShouldSerializeaddMode() { return addModeSpecified; }
    private void ResetaddMode() { addModeSpecified = false; }

    /// <summary>
    /// Field 11, independent of the other bool members.
    /// </summary>
    private bool? _anteriorState;
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"anteriorState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool anteriorState
    {
      get { return _anteriorState ?? default(bool); }
      set { _anteriorState = value; OnPropertyChanged("anteriorState"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool anteriorStateSpecified
    {
      get { return _anteriorState != null; }
      set { if (value == (_anteriorState == null)) _anteriorState = value ? this.anteriorState : (bool?)null; }
    }
    /// <summary>
    /// Leaves field 11 out of the output while unset.
    /// </summary>
    private bool ShouldSerializeanteriorState() { return anteriorStateSpecified; }
    private void ResetanteriorState() { anteriorStateSpecified = false; }

    /// <summary>
    /// Fields 12 and 13 are separate TextAsString values with the default-skipping rule; nothing in
    /// this class keeps them in step.
    /// </summary>
    private TextAsString _memposTextFwd = default(TextAsString);
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"memposTextFwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(TextAsString))]
    public TextAsString memposTextFwd
    {
      get { return _memposTextFwd; }
      set { _memposTextFwd = value; OnPropertyChanged("memposTextFwd"); }
    }

    private TextAsString _memposTextRev = default(TextAsString);
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"memposTextRev", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(TextAsString))]
    public TextAsString memposTextRev
    {
      get { return _memposTextRev; }
      set { _memposTextRev = value; OnPropertyChanged("memposTextRev"); }
    }

    /// <summary>
    /// Field 14 uses the Text type rather than TextAsString; it is also omitted on write while
    /// equal to default(Text).
    /// </summary>
    private Text _memposTextIdFwd = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"memposTextIdFwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(Text))]
    public Text memposTextIdFwd
    {
      get { return _memposTextIdFwd; }
      set { _memposTextIdFwd = value; OnPropertyChanged("memposTextIdFwd"); }
    }
    /// <summary>
    /// Handlers receive the member name as a string literal matching the property, so renaming a
    /// property without its literal leaves bindings listening for the old name.
    /// </summary>
    public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Virtual so a subclass can add work on every change; setters call it after storing the
    /// backing field, so handlers see the new value.
    /// </summary>
    protected virtual void OnPropertyChanged(string propertyName)
    {
      // With no subscribers nothing is allocated or raised.
      if (PropertyChanged != null) PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }
      /// <summary>
      /// Holds fields read from a message that this contract does not declare; protobuf-net fills
      /// and reads it through GetExtensionObject.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Extensible.GetExtensionObject creates the store on first call only when createIfMissing is
    /// true; otherwise the result can be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Wire values for action; stored data holds the numbers, not the names, so existing numbers
    /// must stay as they are.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"SeatAction")]
    public enum SeatAction
    {
            
      /// <summary>
      /// Also the value action reads as when unset.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatAction_None", Value=0)]
      SeatAction_None = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatAction_Up", Value=1)]
      SeatAction_Up = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatAction_Down", Value=2)]
      SeatAction_Down = 2
    }
  
    /// <summary>
    /// Shared by seatActionActivated and activeAnimation.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"SeatActionActivated")]
    public enum SeatActionActivated
    {
            
      /// <summary>
      /// Value both members read as while unset.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatActionActivated_None", Value=0)]
      SeatActionActivated_None = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatActionActivated_Left", Value=1)]
      SeatActionActivated_Left = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatActionActivated_Right", Value=2)]
      SeatActionActivated_Right = 2
    }
  
    /// <summary>
    /// Wire values for scanner.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"SeatScanner")]
    public enum SeatScanner
    {
            
      /// <summary>
      /// Value scanner reads as while unset.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatScanner_None", Value=0)]
      SeatScanner_None = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatScanner_Up", Value=1)]
      SeatScanner_Up = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatScanner_Down", Value=2)]
      SeatScanner_Down = 2
    }
  
    /// <summary>
    /// Wire values for type run from 0 to 88 with no gaps, so a new member needs a number above 88
    /// to keep older data meaning the same.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"SeatType")]
    public enum SeatType
    {
            
      /// <summary>
      /// Reading an unset type yields this member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_None", Value=0)]
      SeatType_None = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_LeftLeg", Value=1)]
      SeatType_LeftLeg = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_RightLeg", Value=2)]
      SeatType_RightLeg = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Legs", Value=3)]
      SeatType_Legs = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Footplatform", Value=4)]
      SeatType_Footplatform = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Back", Value=5)]
      SeatType_Back = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Seat", Value=6)]
      SeatType_Seat = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Tilt", Value=7)]
      SeatType_Tilt = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Recline", Value=8)]
      SeatType_Recline = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Recline_And_Legs", Value=9)]
      SeatType_Recline_And_Legs = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Recline_And_Footplatform", Value=10)]
      SeatType_Recline_And_Footplatform = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_User_Text", Value=11)]
      SeatType_User_Text = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_AFP_Articulation", Value=12)]
      SeatType_AFP_Articulation = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Mode", Value=13)]
      SeatType_Mode = 13,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Home", Value=14)]
      SeatType_Home = 14,
            
      /// <summary>
      /// Numbered memories are not contiguous: 1 to 6 sit at 15 to 20 but 7 and 8 sit at 33 and 34,
      /// so a slot cannot be found by adding an offset to SeatType_Memory_1 past the sixth.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_1", Value=15)]
      SeatType_Memory_1 = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_2", Value=16)]
      SeatType_Memory_2 = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_3", Value=17)]
      SeatType_Memory_3 = 17,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_4", Value=18)]
      SeatType_Memory_4 = 18,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_5", Value=19)]
      SeatType_Memory_5 = 19,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_6", Value=20)]
      SeatType_Memory_6 = 20,
            
      /// <summary>
      /// M series: M1 to M6 are 21 to 26, while M7 and M8 are 35 and 36.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_M1", Value=21)]
      SeatType_Memory_M1 = 21,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_M2", Value=22)]
      SeatType_Memory_M2 = 22,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_M3", Value=23)]
      SeatType_Memory_M3 = 23,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_M4", Value=24)]
      SeatType_Memory_M4 = 24,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_M5", Value=25)]
      SeatType_Memory_M5 = 25,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_M6", Value=26)]
      SeatType_Memory_M6 = 26,
            
      /// <summary>
      /// E series: E1 to E6 are 27 to 32, while E7 and E8 are 37 and 38.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_E1", Value=27)]
      SeatType_Memory_E1 = 27,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_E2", Value=28)]
      SeatType_Memory_E2 = 28,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_E3", Value=29)]
      SeatType_Memory_E3 = 29,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_E4", Value=30)]
      SeatType_Memory_E4 = 30,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_E5", Value=31)]
      SeatType_Memory_E5 = 31,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_E6", Value=32)]
      SeatType_Memory_E6 = 32,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_7", Value=33)]
      SeatType_Memory_7 = 33,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_8", Value=34)]
      SeatType_Memory_8 = 34,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_M7", Value=35)]
      SeatType_Memory_M7 = 35,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_M8", Value=36)]
      SeatType_Memory_M8 = 36,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_E7", Value=37)]
      SeatType_Memory_E7 = 37,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_E8", Value=38)]
      SeatType_Memory_E8 = 38,
            
      /// <summary>
      /// A1 to A8 run contiguously from 39 to 46.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_A1", Value=39)]
      SeatType_Memory_A1 = 39,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_A2", Value=40)]
      SeatType_Memory_A2 = 40,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_A3", Value=41)]
      SeatType_Memory_A3 = 41,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_A4", Value=42)]
      SeatType_Memory_A4 = 42,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_A5", Value=43)]
      SeatType_Memory_A5 = 43,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_A6", Value=44)]
      SeatType_Memory_A6 = 44,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_A7", Value=45)]
      SeatType_Memory_A7 = 45,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_A8", Value=46)]
      SeatType_Memory_A8 = 46,
            
      /// <summary>
      /// Sits at 47, between the A and S memory series.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Stander", Value=47)]
      SeatType_Stander = 47,
            
      /// <summary>
      /// S1 to S8 are contiguous at 48 to 55.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S1", Value=48)]
      SeatType_Memory_S1 = 48,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S2", Value=49)]
      SeatType_Memory_S2 = 49,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S3", Value=50)]
      SeatType_Memory_S3 = 50,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S4", Value=51)]
      SeatType_Memory_S4 = 51,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S5", Value=52)]
      SeatType_Memory_S5 = 52,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S6", Value=53)]
      SeatType_Memory_S6 = 53,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S7", Value=54)]
      SeatType_Memory_S7 = 54,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S8", Value=55)]
      SeatType_Memory_S8 = 55,
            
      /// <summary>
      /// Paired members run two per slot from 56: SeatType_Memory_N_1 is 54 + 2N and N_2 is 55 + 2N
      /// for N from 1 to 8, so 3_1 is 60 and 3_2 is 61.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_1_1", Value=56)]
      SeatType_Memory_1_1 = 56,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_1_2", Value=57)]
      SeatType_Memory_1_2 = 57,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_2_1", Value=58)]
      SeatType_Memory_2_1 = 58,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_2_2", Value=59)]
      SeatType_Memory_2_2 = 59,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_3_1", Value=60)]
      SeatType_Memory_3_1 = 60,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_3_2", Value=61)]
      SeatType_Memory_3_2 = 61,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_4_1", Value=62)]
      SeatType_Memory_4_1 = 62,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_4_2", Value=63)]
      SeatType_Memory_4_2 = 63,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_5_1", Value=64)]
      SeatType_Memory_5_1 = 64,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_5_2", Value=65)]
      SeatType_Memory_5_2 = 65,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_6_1", Value=66)]
      SeatType_Memory_6_1 = 66,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_6_2", Value=67)]
      SeatType_Memory_6_2 = 67,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_7_1", Value=68)]
      SeatType_Memory_7_1 = 68,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_7_2", Value=69)]
      SeatType_Memory_7_2 = 69,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_8_1", Value=70)]
      SeatType_Memory_8_1 = 70,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_8_2", Value=71)]
      SeatType_Memory_8_2 = 71,
            
      /// <summary>
      /// At 72 it lies between the numeric and S paired series, so neither series formula reaches
      /// across it.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_Home", Value=72)]
      SeatType_Memory_Home = 72,
            
      /// <summary>
      /// S pairs: SeatType_Memory_SN_1 is 71 + 2N and SN_2 is 72 + 2N for N from 1 to 8, so S4_1 is
      /// 79 and S8_2 is 88.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S1_1", Value=73)]
      SeatType_Memory_S1_1 = 73,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S1_2", Value=74)]
      SeatType_Memory_S1_2 = 74,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S2_1", Value=75)]
      SeatType_Memory_S2_1 = 75,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S2_2", Value=76)]
      SeatType_Memory_S2_2 = 76,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S3_1", Value=77)]
      SeatType_Memory_S3_1 = 77,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S3_2", Value=78)]
      SeatType_Memory_S3_2 = 78,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S4_1", Value=79)]
      SeatType_Memory_S4_1 = 79,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S4_2", Value=80)]
      SeatType_Memory_S4_2 = 80,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S5_1", Value=81)]
      SeatType_Memory_S5_1 = 81,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S5_2", Value=82)]
      SeatType_Memory_S5_2 = 82,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S6_1", Value=83)]
      SeatType_Memory_S6_1 = 83,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S6_2", Value=84)]
      SeatType_Memory_S6_2 = 84,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S7_1", Value=85)]
      SeatType_Memory_S7_1 = 85,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S7_2", Value=86)]
      SeatType_Memory_S7_2 = 86,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S8_1", Value=87)]
      SeatType_Memory_S8_1 = 87,
            
      /// <summary>
      /// Highest value in the enum.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Memory_S8_2", Value=88)]
      SeatType_Memory_S8_2 = 88
    }
  
  }
    
}
