/*
 * Defines protobuf-net message contracts for four screen-state messages. Each is a property bag
 * that also implements INotifyPropertyChanged, so values can arrive through deserialization or
 * direct assignment and listeners hear about each assigned property. Every enum member keeps a
 * nullable backing field, and a paired Specified flag plus ShouldSerialize and Reset methods let
 * the serializer tell "never set" apart from "set to the zero value". Each class also holds a
 * lazily created extension object, so fields with tag numbers the contract does not declare
 * survive a read followed by a write. The classes share no state, and their nested enums are
 * separate types even when names and values match.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace eldezo
{
    /// <summary>
    /// Carries four Icon members, four Text members and an ActiveDirection selector under protobuf
    /// tags 1 to 9, with no gaps.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"MainMouse")]
  public class MainMouse : global::ProtoBuf.IExtensible , INotifyPropertyChanged
  {
      /// <summary>
      /// Raises PropertyChanged with the given member name. Being protected virtual, a subclass can
      /// override it to intercept or extend every notification from the setters.
      /// </summary>
      protected virtual void OnPropertyChanged(string propertyName)
      {
          // The delegate is copied to a local before the null check, so a listener unsubscribing
          // on another thread between the check and the call cannot leave a null to invoke.
          PropertyChangedEventHandler handler = PropertyChanged;
          if (handler != null)
          {
              handler(this, new PropertyChangedEventArgs(propertyName));
          }
      }
      /// <summary>
      /// Has no subscribers by default. Every property setter below raises it after storing, even
      /// when the new value equals the old one. The Specified setters change fields without raising
      /// it.
      /// </summary>
      public event PropertyChangedEventHandler PropertyChanged;
      /// <summary>
      /// Starts null, and a null reference member is simply left out of the encoded message.
      /// </summary>
      private Icon _mouseIcon = default(Icon);
    /// <summary>
    /// Tag 1 is the protobuf field number written on the wire. Renumbering any ProtoMember tag in
    /// this file makes data already encoded with the old numbers land in the wrong member or in the
    /// extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mouseIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Icon mouseIcon
    {
        get { return _mouseIcon; }
        // The field is assigned before the event fires, so a handler that reads mouseIcon back
        // sees the new value. Assigning null is accepted and drops the member from the next
        // serialized message.
        set { _mouseIcon = value;OnPropertyChanged("mouseIcon"); }
    }
    private Icon _rightButtonIcon = default(Icon);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"rightButtonIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Icon rightButtonIcon
    {
        get { return _rightButtonIcon; }
        set { _rightButtonIcon = value;OnPropertyChanged("rightButtonIcon"); }
    }
    private Icon _leftButtonIcon = default(Icon);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"leftButtonIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Icon leftButtonIcon
    {
        get { return _leftButtonIcon; }
        set { _leftButtonIcon = value;OnPropertyChanged("leftButtonIcon"); }
    }
    private Icon _centerButtonIcon = default(Icon);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"centerButtonIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Icon centerButtonIcon
    {
        get { return _centerButtonIcon; }
        set { _centerButtonIcon = value;OnPropertyChanged("centerButtonIcon"); }
    }
    /// <summary>
    /// Tags 5 to 8 are the four Text members, in the order up, left, right, down. This differs from
    /// the Icon order above, so tag numbers, not declaration position, decide the mapping.
    /// </summary>
    private Text _upText = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"upText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text upText
    {
        get { return _upText; }
        set { _upText = value;OnPropertyChanged("upText"); }
    }
    private Text _leftText = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"leftText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text leftText
    {
        get { return _leftText; }
        set { _leftText = value;OnPropertyChanged("leftText"); }
    }
    private Text _rightText = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"rightText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text rightText
    {
        get { return _rightText; }
        set { _rightText = value;OnPropertyChanged("rightText"); }
    }
    private Text _downText = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"downText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text downText
    {
        get { return _downText; }
        set { _downText = value;OnPropertyChanged("downText"); }
    }
    /// <summary>
    /// Nullable so that "never assigned" (null) is distinct from an explicit ActiveDirection_None
    /// (0), even though both read back as None through the property.
    /// </summary>
    private MainMouse.ActiveDirection? _activeDirection = default(MainMouse.ActiveDirection?);
    /// <summary>
    /// TwosComplement writes the enum's integer value as a plain varint, so the wire carries the
    /// numbers declared in ActiveDirection, 0 to 4.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"activeDirection", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MainMouse.ActiveDirection activeDirection
    {
        // Example: a fresh instance returns ActiveDirection_None here with
        // activeDirectionSpecified false. After assigning ActiveDirection_Left, the field holds 2
        // and the flag reads true.
        get { return _activeDirection ?? default(MainMouse.ActiveDirection); }
        // Even assigning ActiveDirection_None marks the member as set, so it is then serialized as
        // the value 0 rather than omitted.
        set { _activeDirection = value;OnPropertyChanged("activeDirection"); }
    }
    /// <summary>
    /// XmlIgnore keeps the flag itself out of XML output. protobuf-net recognises the
    /// member-name-plus-Specified pattern when deciding whether to write activeDirection.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    public bool activeDirectionSpecified
    {
      get { return this._activeDirection != null; }
      set
      {
        // Acts only when the requested state differs from the current one. Setting true on an
        // unset field stores the getter's result, which is None (0). Setting false on a set field
        // clears it to null and discards the value. Setting true on an already set field keeps its
        // value unchanged.
        if (value == (this._activeDirection == null))
          this._activeDirection = value ? this.activeDirection : (MainMouse.ActiveDirection?) null;
      }
    }
    /// <summary>
    /// protobuf-net calls ShouldSerialize plus the member name and skips the member when it returns
    /// false, which here is exactly when the backing field is null.
    /// </summary>
    private bool ShouldSerializeactiveDirection() => this.activeDirectionSpecified;
    /// <summary>
    /// Reset plus the member name is the System.ComponentModel convention for restoring a default.
    /// It goes through the Specified setter, so it clears the field without raising
    /// PropertyChanged.
    /// </summary>
    private void ResetactiveDirection() => this.activeDirectionSpecified = false;
      
    /// <summary>
    /// Stays null until GetExtensionObject is called with createIfMissing true. It then holds
    /// fields whose tag numbers this contract does not declare, so they are written back out when
    /// the object is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// An explicit interface implementation, reachable only through an IExtensible reference. The
    /// library helper receives the field by ref, so it can store a newly created extension object
    /// on first use.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

      /// <summary>
      /// ProtoEnum values are the integers sent on the wire. Adding a new member keeps old data
      /// readable, but changing an existing number changes what stored data decodes to.
      /// </summary>
      [global::ProtoBuf.ProtoContractAttribute(Name=@"ActiveDirection")]
      public enum ActiveDirection
      {
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveDirection_None", Value=0)]
        ActiveDirection_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveDirection_Up", Value=1)]
        ActiveDirection_Up = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveDirection_Left", Value=2)]
        ActiveDirection_Left = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveDirection_Right", Value=3)]
        ActiveDirection_Right = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveDirection_Down", Value=4)]
        ActiveDirection_Down = 4
      }

  }
  
    /// <summary>
    /// Declares no members of its own, so it serializes as an empty message. Any fields received
    /// for it are kept only in its extension object.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"MainJitterbug")]
  public class MainJitterbug : global::ProtoBuf.IExtensible , INotifyPropertyChanged
  {
      protected virtual void OnPropertyChanged(string propertyName)
      {
          PropertyChangedEventHandler handler = PropertyChanged;
          if (handler != null)
          {
              handler(this, new PropertyChangedEventArgs(propertyName));
          }
      }
      public event PropertyChangedEventHandler PropertyChanged;
      /// <summary>
      /// The only state this class holds. It is created on demand by the interface method below in
      /// the same way as in the other classes.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
  }
  
    /// <summary>
    /// Carries a Type selector, a title, three ValueInt32 members with matching Text members, three
    /// extra Text members for field3, two button texts and an ActiveElement selector, under tags 1
    /// to 14 with no gaps.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"MainTDI")]
  public class MainTDI : global::ProtoBuf.IExtensible , INotifyPropertyChanged
  {
      protected virtual void OnPropertyChanged(string propertyName)
      {
          PropertyChangedEventHandler handler = PropertyChanged;
          if (handler != null)
          {
              handler(this, new PropertyChangedEventArgs(propertyName));
          }
      }
      public event PropertyChangedEventHandler PropertyChanged;
      /// <summary>
      /// Same nullable pattern as activeDirection in MainMouse: null means unset and reads back as
      /// Type_None.
      /// </summary>
      private MainTDI.Type? _type = default(MainTDI.Type?);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MainTDI.Type type
    {
        // Reading an unset type returns Type_None (0) but does not mark it specified, so a read
        // alone never adds the member to output.
        get { return _type ?? default(MainTDI.Type); }
        set { _type = value;OnPropertyChanged("type"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool typeSpecified
    {
      get { return this._type != null; }
      set
      {
        // Example: with _type null, typeSpecified = true stores Type_None (0). A later
        // typeSpecified = false returns the field to null. Calling typeSpecified = false on an
        // already null field changes nothing.
        if (value == (this._type == null))
          this._type = value ? this.type : (MainTDI.Type?) null;
      }
    }
    /// <summary>
    /// Returns false only while _type is null, so an explicitly assigned Type_None is still written
    /// as 0.
    /// </summary>
    private bool ShouldSerializetype() => this.typeSpecified;
    private void Resettype() => this.typeSpecified = false;
      private Text _titleText = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"titleText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text titleText
    {
        get { return _titleText; }
        set { _titleText = value;OnPropertyChanged("titleText"); }
    }
    /// <summary>
    /// Tags 3 to 5 hold the three numeric fields. They are separate from their Text members at tags
    /// 9 to 11, so each pair must be kept in step by the code that fills them.
    /// </summary>
    private ValueInt32 _field1Value = default(ValueInt32);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"field1Value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ValueInt32 field1Value
    {
        get { return _field1Value; }
        set { _field1Value = value;OnPropertyChanged("field1Value"); }
    }
    private ValueInt32 _field2Value = default(ValueInt32);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"field2Value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ValueInt32 field2Value
    {
        get { return _field2Value; }
        set { _field2Value = value;OnPropertyChanged("field2Value"); }
    }
    private ValueInt32 _field3Value = default(ValueInt32);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"field3Value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ValueInt32 field3Value
    {
        get { return _field3Value; }
        set { _field3Value = value;OnPropertyChanged("field3Value"); }
    }
    /// <summary>
    /// Tags 6 to 8 add three more Text members tied only to field3; fields 1 and 2 have no such
    /// extras in this class.
    /// </summary>
    private Text _field3ValueText = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"field3ValueText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text field3ValueText
    {
        get { return _field3ValueText; }
        set { _field3ValueText = value;OnPropertyChanged("field3ValueText"); }
    }
    private Text _field3ValueUpperText = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"field3ValueUpperText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text field3ValueUpperText
    {
        get { return _field3ValueUpperText; }
        set { _field3ValueUpperText = value;OnPropertyChanged("field3ValueUpperText"); }
    }
    private Text _field3ValueLowerText = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"field3ValueLowerText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text field3ValueLowerText
    {
        get { return _field3ValueLowerText; }
        set { _field3ValueLowerText = value;OnPropertyChanged("field3ValueLowerText"); }
    }
    private Text _field1Text = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"field1Text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text field1Text
    {
        get { return _field1Text; }
        set { _field1Text = value;OnPropertyChanged("field1Text"); }
    }
    private Text _field2Text = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"field2Text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text field2Text
    {
        get { return _field2Text; }
        set { _field2Text = value;OnPropertyChanged("field2Text"); }
    }
    private Text _field3Text = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"field3Text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text field3Text
    {
        get { return _field3Text; }
        set { _field3Text = value;OnPropertyChanged("field3Text"); }
    }
    /// <summary>
    /// Tags 12 and 13 hold the two button captions. Their matching selector values are
    /// ActiveElement_ButtonLeft (10) and ActiveElement_ButtonRight (11).
    /// </summary>
    private Text _buttonLeft = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"buttonLeft", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text buttonLeft
    {
        get { return _buttonLeft; }
        set { _buttonLeft = value;OnPropertyChanged("buttonLeft"); }
    }
    private Text _buttonRight = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"buttonRight", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text buttonRight
    {
        get { return _buttonRight; }
        set { _buttonRight = value;OnPropertyChanged("buttonRight"); }
    }
    /// <summary>
    /// Tag 14 is the last member. As with type, null means unset and reads back as
    /// ActiveElement_None.
    /// </summary>
    private MainTDI.ActiveElement? _activeElement = default(MainTDI.ActiveElement?);
    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"activeElement", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MainTDI.ActiveElement activeElement
    {
        get { return _activeElement ?? default(MainTDI.ActiveElement); }
        set { _activeElement = value;OnPropertyChanged("activeElement"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool activeElementSpecified
    {
      get { return this._activeElement != null; }
      set
      {
        // Same rule as typeSpecified: only a change of state has an effect, and turning it on
        // stores ActiveElement_None (0).
        if (value == (this._activeElement == null))
          this._activeElement = value ? this.activeElement : (MainTDI.ActiveElement?) null;
      }
    }
    private bool ShouldSerializeactiveElement() => this.activeElementSpecified;
    private void ResetactiveElement() => this.activeElementSpecified = false;
      
    /// <summary>
    /// Holds fields with undeclared tag numbers, so data carrying tags above 14 round-trips through
    /// this class unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

      /// <summary>
      /// Twelve values, 0 to 11: None, the three fields, an Up and a Down variant for each field,
      /// and the two buttons. MainTDILER declares its own ActiveElement with only the first four of
      /// these.
      /// </summary>
      [global::ProtoBuf.ProtoContractAttribute(Name=@"ActiveElement")]
      public enum ActiveElement
      {
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_None", Value=0)]
        ActiveElement_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_Field1", Value=1)]
        ActiveElement_Field1 = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_Field2", Value=2)]
        ActiveElement_Field2 = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_Field3", Value=3)]
        ActiveElement_Field3 = 3,
            
        /// <summary>
        /// Up values run 4 to 6 and Down values 7 to 9 in field order. For field n (1 to 3), Up is
        /// n + 3 and Down is n + 6; for example, field2 gives 5 and 8.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_Field1_Up", Value=4)]
        ActiveElement_Field1_Up = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_Field2_Up", Value=5)]
        ActiveElement_Field2_Up = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_Field3_Up", Value=6)]
        ActiveElement_Field3_Up = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_Field1_Down", Value=7)]
        ActiveElement_Field1_Down = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_Field2_Down", Value=8)]
        ActiveElement_Field2_Down = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_Field3_Down", Value=9)]
        ActiveElement_Field3_Down = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_ButtonLeft", Value=10)]
        ActiveElement_ButtonLeft = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_ButtonRight", Value=11)]
        ActiveElement_ButtonRight = 11
      }
      
      /// <summary>
      /// Nested in MainTDI, so this is MainTDI.Type, a separate type from MainTDILER.Type despite
      /// identical names and values. Moving a value between them needs a cast through its integer.
      /// </summary>
      [global::ProtoBuf.ProtoContractAttribute(Name=@"Type")]
      public enum Type
      {
            
        [global::ProtoBuf.ProtoEnum(Name=@"Type_None", Value=0)]
        Type_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Type_Time", Value=1)]
        Type_Time = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Type_Date", Value=2)]
        Type_Date = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Type_Interval", Value=3)]
        Type_Interval = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Type_Time_24", Value=4)]
        Type_Time_24 = 4
      }

  }
  
    /// <summary>
    /// Carries the same Type selector, three ValueInt32 members, four Icon members, one field3
    /// value text, three field labels and a four-value ActiveElement, under tags 1 to 13. Tags are
    /// numbered independently of MainTDI.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"MainTDILER")]
  public class MainTDILER : global::ProtoBuf.IExtensible , INotifyPropertyChanged
  {
      protected virtual void OnPropertyChanged(string propertyName)
      {
          PropertyChangedEventHandler handler = PropertyChanged;
          if (handler != null)
          {
              handler(this, new PropertyChangedEventArgs(propertyName));
          }
      }
      public event PropertyChangedEventHandler PropertyChanged;
      /// <summary>
      /// Tag 1, nullable like the other enum members. An unset value reads back as Type_None.
      /// </summary>
      private MainTDILER.Type? _type = default(MainTDILER.Type?);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MainTDILER.Type type
    {
        get { return _type ?? default(MainTDILER.Type); }
        set { _type = value;OnPropertyChanged("type"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool typeSpecified
    {
      get { return this._type != null; }
      set
      {
        // Only a change of state has an effect: turning it on stores Type_None (0), and turning it
        // off clears the field to null.
        if (value == (this._type == null))
          this._type = value ? this.type : (MainTDILER.Type?) null;
      }
    }
    private bool ShouldSerializetype() => this.typeSpecified;
    private void Resettype() => this.typeSpecified = false;
      /// <summary>
      /// Tag 2 here but 3 in MainTDI, so the two messages do not decode each other's numeric fields
      /// even where member names match.
      /// </summary>
      private ValueInt32 _field1Value = default(ValueInt32);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"field1Value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ValueInt32 field1Value
    {
        get { return _field1Value; }
        set { _field1Value = value;OnPropertyChanged("field1Value"); }
    }
    private ValueInt32 _field2Value = default(ValueInt32);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"field2Value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ValueInt32 field2Value
    {
        get { return _field2Value; }
        set { _field2Value = value;OnPropertyChanged("field2Value"); }
    }
    private ValueInt32 _field3Value = default(ValueInt32);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"field3Value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ValueInt32 field3Value
    {
        get { return _field3Value; }
        set { _field3Value = value;OnPropertyChanged("field3Value"); }
    }
    /// <summary>
    /// Tags 5 to 8 are the four Icon members in the order up, down, left, right.
    /// </summary>
    private Icon _up = default(Icon);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"up", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Icon up
    {
        get { return _up; }
        set { _up = value;OnPropertyChanged("up"); }
    }
    private Icon _down = default(Icon);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"down", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Icon down
    {
        get { return _down; }
        set { _down = value;OnPropertyChanged("down"); }
    }
    private Icon _left = default(Icon);
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"left", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Icon left
    {
        get { return _left; }
        set { _left = value;OnPropertyChanged("left"); }
    }
    private Icon _right = default(Icon);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"right", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Icon right
    {
        get { return _right; }
        set { _right = value;OnPropertyChanged("right"); }
    }
    /// <summary>
    /// Tag 9 is the only value text here. Fields 1 and 2 have labels at tags 10 and 11 but no value
    /// text.
    /// </summary>
    private Text _field3ValueText = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"field3ValueText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text field3ValueText
    {
        get { return _field3ValueText; }
        set { _field3ValueText = value;OnPropertyChanged("field3ValueText"); }
    }
    /// <summary>
    /// Tags 10 to 12 hold one label per field, occupying the tag slots that MainTDI uses for its
    /// field and button texts.
    /// </summary>
    private Text _field1Label = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"field1Label", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text field1Label
    {
        get { return _field1Label; }
        set { _field1Label = value;OnPropertyChanged("field1Label"); }
    }
    private Text _field2Label = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"field2Label", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text field2Label
    {
        get { return _field2Label; }
        set { _field2Label = value;OnPropertyChanged("field2Label"); }
    }
    private Text _field3Label = default(Text);
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"field3Label", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Text field3Label
    {
        get { return _field3Label; }
        set { _field3Label = value;OnPropertyChanged("field3Label"); }
    }
    /// <summary>
    /// Tag 13 is the last member. Null means unset and reads back as ActiveElement_None.
    /// </summary>
    private MainTDILER.ActiveElement? _activeElement = default(MainTDILER.ActiveElement?);
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"activeElement", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MainTDILER.ActiveElement activeElement
    {
        get { return _activeElement ?? default(MainTDILER.ActiveElement); }
        set { _activeElement = value;OnPropertyChanged("activeElement"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool activeElementSpecified
    {
      get { return this._activeElement != null; }
      set
      {
        // Turning it on for an unset field stores ActiveElement_None (0); turning it off clears
        // the field to null without raising PropertyChanged.
        if (value == (this._activeElement == null))
          this._activeElement = value ? this.activeElement : (MainTDILER.ActiveElement?) null;
      }
    }
    private bool ShouldSerializeactiveElement() => this.activeElementSpecified;
    private void ResetactiveElement() => this.activeElementSpecified = false;
      
    /// <summary>
    /// Holds fields with undeclared tags. A MainTDI message read into this class keeps only the
    /// fields whose tag numbers are declared here, and the rest go into this object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

      /// <summary>
      /// Only values 0 to 3: None and the three fields. There are no Up, Down or button variants in
      /// this class.
      /// </summary>
      [global::ProtoBuf.ProtoContractAttribute(Name=@"ActiveElement")]
      public enum ActiveElement
      {
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_None", Value=0)]
        ActiveElement_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_Field1", Value=1)]
        ActiveElement_Field1 = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_Field2", Value=2)]
        ActiveElement_Field2 = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ActiveElement_Field3", Value=3)]
        ActiveElement_Field3 = 3
      }
      
      /// <summary>
      /// Same names and values as MainTDI.Type but declared separately, so the two are not
      /// assignable to each other without a cast.
      /// </summary>
      [global::ProtoBuf.ProtoContractAttribute(Name=@"Type")]
      public enum Type
      {
            
        [global::ProtoBuf.ProtoEnum(Name=@"Type_None", Value=0)]
        Type_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Type_Time", Value=1)]
        Type_Time = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Type_Date", Value=2)]
        Type_Date = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Type_Interval", Value=3)]
        Type_Interval = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Type_Time_24", Value=4)]
        Type_Time_24 = 4
      }

        }
}
