/*
 * Holds one message of state values that protobuf-net reads and writes, with thirteen optional
 * fields numbered 1 to 13. Each value sits in a nullable backing field, so "never set or not on
 * the wire" stays distinct from an explicit zero or first enum member. The public getters hide
 * that null behind a fixed default, and the paired Specified properties and ShouldSerialize/Reset
 * methods expose it to serializers. Each value setter raises PropertyChanged so bound views
 * refresh, and the extension object keeps fields this contract does not declare. The nested enums
 * fix the integer written on the wire for each named state.
 */
namespace eldezo {
  [global::ProtoBuf.ProtoContract(Name=@"HCB")]
  public class HCB : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged
  {
    /// <summary>
    /// Null means absent; this reference-typed field has no Specified pair, so the null check alone
    /// decides whether field 1 is written.
    /// </summary>
    private ValueFloat _bsoc = null;
    /// <summary>
    /// The nullable fields below all start null, so a fresh instance reports every Specified
    /// property as false until a setter or the deserializer assigns a value.
    /// </summary>
    private global::eldezo.HCB.BluetoothState? _bluetoothState = null;
    private global::eldezo.HCB.DriveProfile? _driveProfile = null;
    private global::eldezo.HCB.DriveState? _driveState = null;
    private global::eldezo.HCB.IndicatorState? _leftIndicator = null;
    private global::eldezo.HCB.IndicatorState? _rightIndicator = null;
    private global::eldezo.HCB.LightState? _lightState = null;
    private global::eldezo.HCB.LightState? _hazardState = null;
    private global::eldezo.HCB.SeatType? _seatType = null;
    private global::eldezo.HCB.ErrorType? _errorType = null;
    private global::eldezo.HCB.HCB_UI_Type? _uiType = null;
    private uint? _errorCode = null;
    private bool? _isTestVersion = null;
    /// <summary>
    /// Created lazily by Extensible.GetExtensionObject on first request with createIfMissing true;
    /// it lets unknown fields from a newer sender survive a read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    public HCB() {}

    /// <summary>
    /// Field number 1 is the wire identity, as are the numbers on every member below; renumbering
    /// any of them breaks compatibility with already-encoded data, while renaming the C# property
    /// does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bsoc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ValueFloat))]
    public ValueFloat bsoc
    {
      get { return _bsoc; }
      set { _bsoc = value; OnPropertyChanged("bsoc"); }
    }

    /// <summary>
    /// TwosComplement writes the enum's integer value as a varint, so the numbers assigned in the
    /// nested enum, not the member names, are what travel.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"bluetoothState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::eldezo.HCB.BluetoothState bluetoothState
    {
      // An unset value reads back as BluetoothState_Off (0) without becoming specified; a new
      // instance gives bluetoothState == BluetoothState_Off and bluetoothStateSpecified == false.
      get { return _bluetoothState ?? global::eldezo.HCB.BluetoothState.BluetoothState_Off; }
      // Assigning any value, including Off, makes the field specified, so an explicit Off is
      // written to the wire, while an untouched field is omitted.
      set { _bluetoothState = value; OnPropertyChanged("bluetoothState"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool bluetoothStateSpecified
    {
      get { return _bluetoothState != null; }
      // The guard acts only when the request changes presence. Setting true on an unset field
      // gives true == (null == null), so the current default Off is stored explicitly. Setting
      // true when already set gives true == false, so nothing happens. Setting false clears it to
      // null. No PropertyChanged event is raised here.
      set { if (value == (_bluetoothState == null))_bluetoothState = value ? this.bluetoothState : (global::eldezo.HCB.BluetoothState?)null; }
    }
    /// <summary>
    /// Found by name under the ShouldSerialize convention; returning false keeps an unset field 2
    /// off the wire.
    /// </summary>
    private bool ShouldSerializebluetoothState() { return bluetoothStateSpecified; }
    /// <summary>
    /// Clearing via the Specified setter returns the field to the unset state rather than storing
    /// Off.
    /// </summary>
    private void ResetbluetoothState() { bluetoothStateSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"driveProfile", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::eldezo.HCB.DriveProfile driveProfile
    {
      // Unset reads as DriveProfile_None (0); the same fall-back, set and presence rules as
      // bluetoothState apply to field 3.
      get { return _driveProfile ?? global::eldezo.HCB.DriveProfile.DriveProfile_None; }
      set { _driveProfile = value; OnPropertyChanged("driveProfile"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool driveProfileSpecified
    {
      get { return _driveProfile != null; }
      // Setting true while unset pins DriveProfile_None explicitly; setting false discards
      // whatever profile was stored.
      set { if (value == (_driveProfile == null))_driveProfile = value ? this.driveProfile : (global::eldezo.HCB.DriveProfile?)null; }
    }
    private bool ShouldSerializedriveProfile() { return driveProfileSpecified; }
    private void ResetdriveProfile() { driveProfileSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"driveState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::eldezo.HCB.DriveState driveState
    {
      // Unset reads as DriveState_Normal (0), so callers cannot tell a received Normal from no
      // value without checking driveStateSpecified.
      get { return _driveState ?? global::eldezo.HCB.DriveState.DriveState_Normal; }
      set { _driveState = value; OnPropertyChanged("driveState"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool driveStateSpecified
    {
      get { return _driveState != null; }
      set { if (value == (_driveState == null))_driveState = value ? this.driveState : (global::eldezo.HCB.DriveState?)null; }
    }
    private bool ShouldSerializedriveState() { return driveStateSpecified; }
    private void ResetdriveState() { driveStateSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"leftIndicator", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::eldezo.HCB.IndicatorState leftIndicator
    {
      // Unset reads as IndicatorState_Off; left and right indicators share one enum but keep
      // separate backing fields and field numbers 5 and 6.
      get { return _leftIndicator ?? global::eldezo.HCB.IndicatorState.IndicatorState_Off; }
      set { _leftIndicator = value; OnPropertyChanged("leftIndicator"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool leftIndicatorSpecified
    {
      get { return _leftIndicator != null; }
      set { if (value == (_leftIndicator == null))_leftIndicator = value ? this.leftIndicator : (global::eldezo.HCB.IndicatorState?)null; }
    }
    private bool ShouldSerializeleftIndicator() { return leftIndicatorSpecified; }
    private void ResetleftIndicator() { leftIndicatorSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"rightIndicator", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::eldezo.HCB.IndicatorState rightIndicator
    {
      // Unset reads as IndicatorState_Off, independent of leftIndicator.
      get { return _rightIndicator ?? global::eldezo.HCB.IndicatorState.IndicatorState_Off; }
      set { _rightIndicator = value; OnPropertyChanged("rightIndicator"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool rightIndicatorSpecified
    {
      get { return _rightIndicator != null; }
      set { if (value == (_rightIndicator == null))_rightIndicator = value ? this.rightIndicator : (global::eldezo.HCB.IndicatorState?)null; }
    }
    private bool ShouldSerializerightIndicator() { return rightIndicatorSpecified; }
    private void ResetrightIndicator() { rightIndicatorSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"lightState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::eldezo.HCB.LightState lightState
    {
      // Unset reads as LightState_Off; field 7 follows the same presence rules as the fields
      // above.
      get { return _lightState ?? global::eldezo.HCB.LightState.LightState_Off; }
      set { _lightState = value; OnPropertyChanged("lightState"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool lightStateSpecified
    {
      get { return _lightState != null; }
      set { if (value == (_lightState == null))_lightState = value ? this.lightState : (global::eldezo.HCB.LightState?)null; }
    }
    private bool ShouldSerializelightState() { return lightStateSpecified; }
    private void ResetlightState() { lightStateSpecified = false; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"hazardState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::eldezo.HCB.LightState hazardState
    {
      // Shares the LightState enum with lightState but is stored and encoded separately as field
      // 8, so turning one on leaves the other untouched.
      get { return _hazardState ?? global::eldezo.HCB.LightState.LightState_Off; }
      set { _hazardState = value; OnPropertyChanged("hazardState"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool hazardStateSpecified
    {
      get { return _hazardState != null; }
      set { if (value == (_hazardState == null))_hazardState = value ? this.hazardState : (global::eldezo.HCB.LightState?)null; }
    }
    private bool ShouldSerializehazardState() { return hazardStateSpecified; }
    private void ResethazardState() { hazardStateSpecified = false; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"seatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::eldezo.HCB.SeatType seatType
    {
      // Unset reads as SeatType_None (0).
      get { return _seatType ?? global::eldezo.HCB.SeatType.SeatType_None; }
      set { _seatType = value; OnPropertyChanged("seatType"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool seatTypeSpecified
    {
      get { return _seatType != null; }
      set { if (value == (_seatType == null))_seatType = value ? this.seatType : (global::eldezo.HCB.SeatType?)null; }
    }
    private bool ShouldSerializeseatType() { return seatTypeSpecified; }
    private void ResetseatType() { seatTypeSpecified = false; }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"errorType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::eldezo.HCB.ErrorType errorType
    {
      // Unset reads as ErrorType_None (0); errorType and errorCode are separate fields, and
      // nothing here keeps them consistent with each other.
      get { return _errorType ?? global::eldezo.HCB.ErrorType.ErrorType_None; }
      set { _errorType = value; OnPropertyChanged("errorType"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool errorTypeSpecified
    {
      get { return _errorType != null; }
      set { if (value == (_errorType == null))_errorType = value ? this.errorType : (global::eldezo.HCB.ErrorType?)null; }
    }
    private bool ShouldSerializeerrorType() { return errorTypeSpecified; }
    private void ReseterrorType() { errorTypeSpecified = false; }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"uiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::eldezo.HCB.HCB_UI_Type uiType
    {
      // Unset reads as HCB_UI_Type_Uninitialized (0).
      get { return _uiType ?? global::eldezo.HCB.HCB_UI_Type.HCB_UI_Type_Uninitialized; }
      set { _uiType = value; OnPropertyChanged("uiType"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool uiTypeSpecified
    {
      get { return _uiType != null; }
      set { if (value == (_uiType == null))_uiType = value ? this.uiType : (global::eldezo.HCB.HCB_UI_Type?)null; }
    }
    private bool ShouldSerializeuiType() { return uiTypeSpecified; }
    private void ResetuiType() { uiTypeSpecified = false; }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint errorCode
    {
      // Unset reads as 0, the same as an explicit 0, so errorCodeSpecified is the only way to tell
      // whether a code was received.
      get { return _errorCode ?? default(uint); }
      set { _errorCode = value; OnPropertyChanged("errorCode"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool errorCodeSpecified
    {
      get { return _errorCode != null; }
      // Setting true on an unset code stores an explicit 0; setting false drops any stored code.
      set { if (value == (_errorCode == null))_errorCode = value ? this.errorCode : (uint?)null; }
    }
    private bool ShouldSerializeerrorCode() { return errorCodeSpecified; }
    private void ReseterrorCode() { errorCodeSpecified = false; }

    /// <summary>
    /// Default format for a bool writes it as a varint 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"isTestVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isTestVersion
    {
      // Unset reads as false; isTestVersionSpecified separates an explicit false from a missing
      // field.
      get { return _isTestVersion ?? default(bool); }
      set { _isTestVersion = value; OnPropertyChanged("isTestVersion"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool isTestVersionSpecified
    {
      get { return _isTestVersion != null; }
      set { if (value == (_isTestVersion == null))_isTestVersion = value ? this.isTestVersion : (bool?)null; }
    }
    private bool ShouldSerializeisTestVersion() { return isTestVersionSpecified; }
    private void ResetisTestVersion() { isTestVersionSpecified = false; }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Each value setter passes its own property name as a literal string, so a renamed property
    /// needs its string updated too or bindings listening for the new name stay silent. Virtual so
    /// a subclass can react to changes.
    /// </summary>
    protected virtual void OnPropertyChanged(string propertyName)
    {
        // With no subscribers the event field is null and the call is skipped.
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Explicit interface implementation, reached only through an IExtensible reference such as the
    /// one protobuf-net uses; passing false returns the current extension object or null without
    /// allocating.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Used by field 2; Off (0) is the value the getter reports when the field is unset.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BluetoothState")]
    public enum BluetoothState
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"BluetoothState_Off", Value=0)]
      BluetoothState_Off = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BluetoothState_Enabled", Value=1)]
      BluetoothState_Enabled = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BluetoothState_Pairing", Value=2)]
      BluetoothState_Pairing = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BluetoothState_Connected", Value=3)]
      BluetoothState_Connected = 3
    }
  
    /// <summary>
    /// Used by field 3; None (0) is the unset fall-back and Rescue (5) is the last declared value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DriveProfile")]
    public enum DriveProfile
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"DriveProfile_None", Value=0)]
      DriveProfile_None = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DriveProfile_Profile_1", Value=1)]
      DriveProfile_Profile_1 = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DriveProfile_Profile_2", Value=2)]
      DriveProfile_Profile_2 = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DriveProfile_Profile_3", Value=3)]
      DriveProfile_Profile_3 = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DriveProfile_Profile_4", Value=4)]
      DriveProfile_Profile_4 = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DriveProfile_Profile_Rescue", Value=5)]
      DriveProfile_Profile_Rescue = 5
    }
  
    /// <summary>
    /// Used by field 4; Normal (0) is the unset fall-back.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DriveState")]
    public enum DriveState
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"DriveState_Normal", Value=0)]
      DriveState_Normal = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DriveState_Restricted", Value=1)]
      DriveState_Restricted = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DriveState_Inhibited", Value=2)]
      DriveState_Inhibited = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DriveState_ILevel", Value=3)]
      DriveState_ILevel = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DriveState_Anterior", Value=4)]
      DriveState_Anterior = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DriveState_Anterior_Restricted", Value=5)]
      DriveState_Anterior_Restricted = 5,
            
      /// <summary>
      /// The declared values jump from 5 to 7, so no member is named for 6.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"DriveState_SuspensionLock_Not_Engaged", Value=7)]
      DriveState_SuspensionLock_Not_Engaged = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DriveState_Rescuedrive", Value=8)]
      DriveState_Rescuedrive = 8
    }
  
    /// <summary>
    /// Used by field 10; None (0) is the unset fall-back.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ErrorType")]
    public enum ErrorType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ErrorType_None", Value=0)]
      ErrorType_None = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ErrorType_StopError", Value=1)]
      ErrorType_StopError = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ErrorType_DriveLockout", Value=2)]
      ErrorType_DriveLockout = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ErrorType_Warning", Value=3)]
      ErrorType_Warning = 3
    }
  
    /// <summary>
    /// Used by field 11; Uninitialized (0) is the unset fall-back.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"HCB_UI_Type")]
    public enum HCB_UI_Type
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"HCB_UI_Type_Uninitialized", Value=0)]
      HCB_UI_Type_Uninitialized = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HCB_UI_Type_NormalOperation", Value=1)]
      HCB_UI_Type_NormalOperation = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HCB_UI_Type_Confirmation", Value=2)]
      HCB_UI_Type_Confirmation = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HCB_UI_Type_Error", Value=3)]
      HCB_UI_Type_Error = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HCB_UI_Type_SplashScreen", Value=4)]
      HCB_UI_Type_SplashScreen = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HCB_UI_Type_SplashScreenProgress", Value=5)]
      HCB_UI_Type_SplashScreenProgress = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HCB_UI_Type_SplashScreenConfigurable", Value=6)]
      HCB_UI_Type_SplashScreenConfigurable = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HCB_UI_Type_SplashScreenPowerCycle", Value=7)]
      HCB_UI_Type_SplashScreenPowerCycle = 7,
            
      /// <summary>
      /// Members are declared out of numeric order, with Lock = 8 at the end; only the assigned
      /// values matter for encoding, so inserting a member must use a free number, not the next
      /// position.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"HCB_UI_Type_SplashScreenBackup", Value=9)]
      HCB_UI_Type_SplashScreenBackup = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HCB_UI_Type_SplashScreenRestore", Value=10)]
      HCB_UI_Type_SplashScreenRestore = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HCB_UI_Type_Lock", Value=8)]
      HCB_UI_Type_Lock = 8
    }
  
    /// <summary>
    /// Two-valued state shared by leftIndicator and rightIndicator; Off (0) is the fall-back for
    /// both.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"IndicatorState")]
    public enum IndicatorState
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"IndicatorState_Off", Value=0)]
      IndicatorState_Off = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"IndicatorState_On", Value=1)]
      IndicatorState_On = 1
    }
  
    /// <summary>
    /// Two-valued state shared by lightState and hazardState; Off (0) is the fall-back for both.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"LightState")]
    public enum LightState
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"LightState_Off", Value=0)]
      LightState_Off = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LightState_On", Value=1)]
      LightState_On = 1
    }
  
    [global::ProtoBuf.ProtoContract(Name=@"SeatElementState")]
    public enum SeatElementState
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatElementState_Off", Value=0)]
      SeatElementState_Off = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatElementState_On", Value=1)]
      SeatElementState_On = 1
    }
  
    /// <summary>
    /// Used by field 9; None (0) is the unset fall-back and values 1 to 9 are all assigned.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SeatType")]
    public enum SeatType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_None", Value=0)]
      SeatType_None = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_LeftLeg", Value=1)]
      SeatType_LeftLeg = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_RightLeg", Value=2)]
      SeatType_RightLeg = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Legs", Value=3)]
      SeatType_Legs = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Seat", Value=4)]
      SeatType_Seat = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Tilt", Value=5)]
      SeatType_Tilt = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Recline", Value=6)]
      SeatType_Recline = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Recline_And_Legs", Value=7)]
      SeatType_Recline_And_Legs = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Tilt_And_Legs", Value=8)]
      SeatType_Tilt_And_Legs = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SeatType_Stander", Value=9)]
      SeatType_Stander = 9
    }
  
  }
}
