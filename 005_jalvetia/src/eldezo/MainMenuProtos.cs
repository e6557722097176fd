/*
 * Defines protobuf-net message contracts for a list menu, its single lines, a slider-style
 * adjustment screen and two messages with no fields of their own, and each raises property change
 * notifications for bound views. A MainListMenu holds up to eight ListMenuLine objects plus a
 * title, position values and a scanner selection. MainAdjust describes a titled value with a float
 * range and icons for the minimum and maximum. Optional scalar and enum fields sit in nullable
 * backing fields, so "never set" stays distinct from "set to the default" through matching
 * Specified, ShouldSerialize and Reset members. Every property setter raises PropertyChanged, and
 * every class keeps an extension object for fields the contract does not declare.
 */
namespace eldezo
{

    /// <summary>
    /// One row of a list menu. The tag numbers 1 to 5 identify the fields on the wire, so a
    /// property can be renamed without breaking encoded data, but its number cannot be changed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ListMenuLine")]
    public class ListMenuLine : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
      /// <summary>
      /// Reference-typed members like this one have no Specified companion: they count as present
      /// when the field is non-null, and null is also their declared default.
      /// </summary>
      private Text _text;
      /// <summary>
      /// This field is nullable, so a type that was never read or assigned stays null and is left
      /// out on serialization. The public property hides the null behind ListeItemType_None.
      /// </summary>
      private ListeItemType? _type;
      private bool? _active;
      private TextAsString _userText;
      private bool? _underlined;
      private global::ProtoBuf.IExtension extensionObject;

      /// <summary>
      /// protobuf-net uses this parameterless constructor to create instances while reading a
      /// message. Every field starts out null, so an empty message leaves all Specified flags
      /// false.
      /// </summary>
      public ListMenuLine() {}

      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(Text))]
      public Text text
      {
        get { return _text; }
        // The notification is raised on every assignment, even when the new value equals the old
        // one or is null.
        set { _text = value;     OnPropertyChanged("text");}
      }

      /// <summary>
      /// TwosComplement encodes the enum as a plain varint of its integer value, so the numbers
      /// already in use must keep their meaning.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ListeItemType type
      {
        // With nothing set this returns ListeItemType_None, which is the same result as an
        // explicit None. Callers that need to tell the two apart must read typeSpecified.
        get { return _type ?? default(ListeItemType); }
        set { _type = value;      OnPropertyChanged("type");}
      }

      [global::System.Xml.Serialization.XmlIgnore]
      public bool typeSpecified
      {
          get { return _type != null; }
          // Toggles presence without raising PropertyChanged. Trace: with _type null, assigning
          // true makes (_type == null) true, which equals value, so _type takes the getter's
          // default, ListeItemType_None. Assigning false then finds both sides false and clears
          // the field to null. Assigning the state the field already has leaves it untouched.
          set { if (value == (_type == null)) _type = value ? this.type : (ListeItemType?)null; }
      }
      /// <summary>
      /// protobuf-net finds ShouldSerialize{name} and Reset{name} by naming pattern, so these
      /// private members are used even though nothing here calls them. Renaming the property
      /// without renaming them breaks that link.
      /// </summary>
      private bool ShouldSerializetype() => typeSpecified;
      private void Resettype() => typeSpecified = false;

      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool active
      {
        // An absent flag reads as false, just like an explicit false. Only activeSpecified
        // separates the two cases.
        get { return _active ?? default(bool); }
        set { _active = value;      OnPropertyChanged("active");}
      }

      [global::System.Xml.Serialization.XmlIgnore]
      public bool activeSpecified
      {
          get { return _active != null; }
          set { if (value == (_active == null)) _active = value ? this.active : (bool?)null; }
      }
      private bool ShouldSerializeactive() => activeSpecified;
      private void Resetactive() => activeSpecified = false;

      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"userText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(TextAsString))]
      public TextAsString userText
      {
        get { return _userText; }
        // userText sits beside text under its own tag, 4. Each can be set or null on its own, and
        // nothing here makes them exclusive.
        set { _userText = value;     OnPropertyChanged("userText");}
      }

      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"underlined", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool underlined
      {
        // A missing underlined field reads as false. Its Specified member and the ShouldSerialize
        // and Reset pair below follow the same toggling rules as type.
        get { return _underlined ?? default(bool); }
        set { _underlined = value;      OnPropertyChanged("underlined");}
      }

      [global::System.Xml.Serialization.XmlIgnore]
      public bool underlinedSpecified
      {
          get { return _underlined != null; }
          set { if (value == (_underlined == null)) _underlined = value ? this.underlined : (bool?)null; }
      }
      private bool ShouldSerializeunderlined() => underlinedSpecified;
      private void Resetunderlined() => underlinedSpecified = false;

      public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
      protected virtual void OnPropertyChanged(string propertyName)
      {
          // The event is raised synchronously on the setter's thread. With no subscribers
          // attached, a setter only stores the value.
          if (PropertyChanged != null) { PropertyChanged.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
      }

      /// <summary>
      /// Explicit IExtensible implementation. While reading, protobuf-net keeps fields with
      /// unrecognised tags in extensionObject and writes them back out later, and it creates that
      /// store only when createIfMissing is true. Data from a wider contract can therefore pass
      /// through unchanged.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Because the enum is nested, it is addressed as ListMenuLine.ListeItemType. Value 0 is
        /// what any unset type reads as.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ListeItemType")]
        public enum ListeItemType
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"ListeItemType_None", Value=0)]
            ListeItemType_None = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"ListeItemType_Submenu", Value=1)]
            ListeItemType_Submenu = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"ListeItemType_Checkbox", Value=2)]
            ListeItemType_Checkbox = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"ListeItemType_Checked", Value=3)]
            ListeItemType_Checked = 3
        }
    }

    /// <summary>
    /// One page of a list menu: a title given either as Text or as TextAsString, eight fixed line
    /// slots rather than a repeated field, a scanner selection and index and count values. Tags do
    /// not follow declaration order. userlistTitle is 15, irCodeCount 13, irCodeIndex 14 and line8
    /// 16, while 9 to 12 belong to scanner, index, lineCount and noScrollBar.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MainListMenu")]
    public class MainListMenu : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
      private Text _listTitle;
      private TextAsString _userlistTitle;
      private ValueUInt32 _irCodeCount;
      private ValueUInt32 _irCodeIndex;
      /// <summary>
      /// Each slot is independent and may be null. Nothing here requires lines to be filled in
      /// order or lineCount to match the number of non-null slots.
      /// </summary>
      private ListMenuLine _line1;
      private ListMenuLine _line2;
      private ListMenuLine _line3;
      private ListMenuLine _line4;
      private ListMenuLine _line5;
      private ListMenuLine _line6;
      private ListMenuLine _line7;
      private ListMenuLine _line8;
      /// <summary>
      /// Same nullable pattern as the line type. An unset scanner reads as ListeMenuScanner_None
      /// (0).
      /// </summary>
      private ListeMenuScanner? _scanner;
      private ValueInt32 _index;
      private ValueInt32 _lineCount;
      private bool? _noScrollBar;
      private global::ProtoBuf.IExtension extensionObject;

      public MainListMenu() {}

      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"listTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(Text))]
      public Text listTitle
      {
        get { return _listTitle; }
        set { _listTitle = value;     OnPropertyChanged("listTitle");}
      }

      [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"userlistTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(TextAsString))]
      public TextAsString userlistTitle
      {
        get { return _userlistTitle; }
        // The setter does not touch listTitle, so both titles can be present at once, and any
        // choice between them is left to the reader.
        set { _userlistTitle = value;     OnPropertyChanged("userlistTitle");}
      }

      [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"irCodeCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(ValueUInt32))]
      public ValueUInt32 irCodeCount
      {
        // irCodeCount and irCodeIndex use ValueUInt32 wrappers, while index and lineCount use
        // ValueInt32. Absence of any of these shows as a null reference rather than a Specified
        // flag.
        get { return _irCodeCount; }
        set { _irCodeCount = value;     OnPropertyChanged("irCodeCount");}
      }

      [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"irCodeIndex", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(ValueUInt32))]
      public ValueUInt32 irCodeIndex
      {
        get { return _irCodeIndex; }
        set { _irCodeIndex = value;     OnPropertyChanged("irCodeIndex");}
      }

      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"line1", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(ListMenuLine))]
      public ListMenuLine line1
      {
        get { return _line1; }
        set { _line1 = value;     OnPropertyChanged("line1");}
      }

      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"line2", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(ListMenuLine))]
      public ListMenuLine line2
      {
        get { return _line2; }
        set { _line2 = value;     OnPropertyChanged("line2");}
      }

      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"line3", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(ListMenuLine))]
      public ListMenuLine line3
      {
        get { return _line3; }
        set { _line3 = value;     OnPropertyChanged("line3");}
      }

      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"line4", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(ListMenuLine))]
      public ListMenuLine line4
      {
        get { return _line4; }
        set { _line4 = value;     OnPropertyChanged("line4");}
      }

      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"line5", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(ListMenuLine))]
      public ListMenuLine line5
      {
        get { return _line5; }
        set { _line5 = value;     OnPropertyChanged("line5");}
      }

      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"line6", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(ListMenuLine))]
      public ListMenuLine line6
      {
        get { return _line6; }
        set { _line6 = value;     OnPropertyChanged("line6");}
      }

      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"line7", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(ListMenuLine))]
      public ListMenuLine line7
      {
        get { return _line7; }
        set { _line7 = value;     OnPropertyChanged("line7");}
      }

      /// <summary>
      /// The wire tag is 16, not 9. A peer decoding this message must use 16 for the eighth line,
      /// and 9 is read as the scanner.
      /// </summary>
      [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"line8", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(ListMenuLine))]
      public ListMenuLine line8
      {
        get { return _line8; }
        set { _line8 = value;     OnPropertyChanged("line8");}
      }

      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"scanner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ListeMenuScanner scanner
      {
        get { return _scanner ?? default(ListeMenuScanner); }
        set { _scanner = value;      OnPropertyChanged("scanner");}
      }

      [global::System.Xml.Serialization.XmlIgnore]
      public bool scannerSpecified
      {
          get { return _scanner != null; }
          // Same toggling rules as ListMenuLine.typeSpecified. Turning it on stores
          // ListeMenuScanner_None, turning it off clears the field to null, and neither raises
          // PropertyChanged.
          set { if (value == (_scanner == null)) _scanner = value ? this.scanner : (ListeMenuScanner?)null; }
      }
      private bool ShouldSerializescanner() => scannerSpecified;
      private void Resetscanner() => scannerSpecified = false;

      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(ValueInt32))]
      public ValueInt32 index
      {
        get { return _index; }
        // index is stored as given. Nothing here keeps it within lineCount or within the eight
        // slots.
        set { _index = value;     OnPropertyChanged("index");}
      }

      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"lineCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(ValueInt32))]
      public ValueInt32 lineCount
      {
        get { return _lineCount; }
        set { _lineCount = value;     OnPropertyChanged("lineCount");}
      }

      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"noScrollBar", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool noScrollBar
      {
        // A missing noScrollBar reads as false. Whether it was sent at all is visible only through
        // noScrollBarSpecified.
        get { return _noScrollBar ?? default(bool); }
        set { _noScrollBar = value;      OnPropertyChanged("noScrollBar");}
      }

      [global::System.Xml.Serialization.XmlIgnore]
      public bool noScrollBarSpecified
      {
          get { return _noScrollBar != null; }
          set { if (value == (_noScrollBar == null)) _noScrollBar = value ? this.noScrollBar : (bool?)null; }
      }
      private bool ShouldSerializenoScrollBar() => noScrollBarSpecified;
      private void ResetnoScrollBar() => noScrollBarSpecified = false;

      public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
      protected virtual void OnPropertyChanged(string propertyName)
      {
          if (PropertyChanged != null) { PropertyChanged.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
      }

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Values 1 through 8 share their numbers with the names of the line1 to line8 slots, and 0
        /// is None.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ListeMenuScanner")]
        public enum ListeMenuScanner
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"ListeMenuScanner_None", Value=0)]
            ListeMenuScanner_None = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"ListeMenuScanner_Line1", Value=1)]
            ListeMenuScanner_Line1 = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"ListeMenuScanner_Line2", Value=2)]
            ListeMenuScanner_Line2 = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"ListeMenuScanner_Line3", Value=3)]
            ListeMenuScanner_Line3 = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"ListeMenuScanner_Line4", Value=4)]
            ListeMenuScanner_Line4 = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"ListeMenuScanner_Line5", Value=5)]
            ListeMenuScanner_Line5 = 5,
            [global::ProtoBuf.ProtoEnum(Name=@"ListeMenuScanner_Line6", Value=6)]
            ListeMenuScanner_Line6 = 6,
            [global::ProtoBuf.ProtoEnum(Name=@"ListeMenuScanner_Line7", Value=7)]
            ListeMenuScanner_Line7 = 7,
            [global::ProtoBuf.ProtoEnum(Name=@"ListeMenuScanner_Line8", Value=8)]
            ListeMenuScanner_Line8 = 8
        }
    }

    /// <summary>
    /// An adjustment screen: three text fields, two icons and four float values. The class does not
    /// check that minValue ≤ currentValue ≤ maxValue, nor does it relate valueForSlider to the
    /// other three, so callers must supply consistent numbers.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MainAdjust")]
    public class MainAdjust : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
      private AdjustScanner? _scanner;
      private Text _title;
      private Text _value;
      private Text _lowerText;
      private Icon _maxIcon;
      private Icon _minIcon;
      /// <summary>
      /// These floats are nullable, so an explicit 0.0 can be told apart from an absent field
      /// through the Specified members.
      /// </summary>
      private float? _currentValue;
      private float? _valueForSlider;
      private float? _maxValue;
      private float? _minValue;
      private global::ProtoBuf.IExtension extensionObject;

      public MainAdjust() {}

      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"scanner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public AdjustScanner scanner
      {
        get { return _scanner ?? default(AdjustScanner); }
        set { _scanner = value;      OnPropertyChanged("scanner");}
      }

      [global::System.Xml.Serialization.XmlIgnore]
      public bool scannerSpecified
      {
          get { return _scanner != null; }
          set { if (value == (_scanner == null)) _scanner = value ? this.scanner : (AdjustScanner?)null; }
      }
      private bool ShouldSerializescanner() => scannerSpecified;
      private void Resetscanner() => scannerSpecified = false;

      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(Text))]
      public Text title
      {
        get { return _title; }
        set { _title = value;     OnPropertyChanged("title");}
      }

      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(Text))]
      public Text value
      {
        get { return _value; }
        // Inside this setter, value is the implicit setter parameter and not the property of the
        // same name. Writing this.value would read the property instead.
        set { _value = value;     OnPropertyChanged("value");}
      }

      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lowerText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(Text))]
      public Text lowerText
      {
        get { return _lowerText; }
        set { _lowerText = value;     OnPropertyChanged("lowerText");}
      }

      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"maxIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(Icon))]
      public Icon maxIcon
      {
        get { return _maxIcon; }
        set { _maxIcon = value;     OnPropertyChanged("maxIcon");}
      }

      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"minIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(Icon))]
      public Icon minIcon
      {
        get { return _minIcon; }
        set { _minIcon = value;     OnPropertyChanged("minIcon");}
      }

      /// <summary>
      /// FixedSize writes the float as a 4-byte fixed32 value rather than a varint, so every
      /// present value takes the same space. The peer must decode this tag with the same fixed32
      /// encoding.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"currentValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float currentValue
      {
        // Returns 0 when absent. For example, a message carrying only maxValue 10 reads minValue
        // as 0, and minValueSpecified is false.
        get { return _currentValue ?? default(float); }
        set { _currentValue = value;      OnPropertyChanged("currentValue");}
      }

      [global::System.Xml.Serialization.XmlIgnore]
      public bool currentValueSpecified
      {
          get { return _currentValue != null; }
          // Turning this on for an absent value stores 0f, and turning it off discards the stored
          // number. Trace: with currentValue 7.5, assigning false sets the field to null, and
          // assigning true then stores the getter's default, so the value is now 0 and not 7.5.
          set { if (value == (_currentValue == null)) _currentValue = value ? this.currentValue : (float?)null; }
      }
      private bool ShouldSerializecurrentValue() => currentValueSpecified;
      private void ResetcurrentValue() => currentValueSpecified = false;

      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"valueForSlider", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float valueForSlider
      {
        get { return _valueForSlider ?? default(float); }
        set { _valueForSlider = value;      OnPropertyChanged("valueForSlider");}
      }

      [global::System.Xml.Serialization.XmlIgnore]
      public bool valueForSliderSpecified
      {
          get { return _valueForSlider != null; }
          set { if (value == (_valueForSlider == null)) _valueForSlider = value ? this.valueForSlider : (float?)null; }
      }
      private bool ShouldSerializevalueForSlider() => valueForSliderSpecified;
      private void ResetvalueForSlider() => valueForSliderSpecified = false;

      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"maxValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float maxValue
      {
        // Tag 9 of this message, separate from tag 9 in MainListMenu, since tags are scoped to
        // each contract.
        get { return _maxValue ?? default(float); }
        set { _maxValue = value;      OnPropertyChanged("maxValue");}
      }

      [global::System.Xml.Serialization.XmlIgnore]
      public bool maxValueSpecified
      {
          get { return _maxValue != null; }
          set { if (value == (_maxValue == null)) _maxValue = value ? this.maxValue : (float?)null; }
      }
      private bool ShouldSerializemaxValue() => maxValueSpecified;
      private void ResetmaxValue() => maxValueSpecified = false;

      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"minValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float minValue
      {
        get { return _minValue ?? default(float); }
        set { _minValue = value;      OnPropertyChanged("minValue");}
      }

      [global::System.Xml.Serialization.XmlIgnore]
      public bool minValueSpecified
      {
          get { return _minValue != null; }
          set { if (value == (_minValue == null)) _minValue = value ? this.minValue : (float?)null; }
      }
      private bool ShouldSerializeminValue() => minValueSpecified;
      private void ResetminValue() => minValueSpecified = false;

      public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
      protected virtual void OnPropertyChanged(string propertyName)
      {
          if (PropertyChanged != null) { PropertyChanged.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
      }

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// 0 is None, 1 is Inc and 2 is Dec. An unset scanner reads as None through the nullable
        /// field above.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"AdjustScanner")]
        public enum AdjustScanner
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"AdjustScanner_None", Value=0)]
            AdjustScanner_None = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"AdjustScanner_Inc", Value=1)]
            AdjustScanner_Inc = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"AdjustScanner_Dec", Value=2)]
            AdjustScanner_Dec = 2
        }
  
    }

    /// <summary>
    /// This class declares no fields, so its serialized form is empty apart from whatever
    /// extensionObject holds. Any data it carries is reached only through protobuf-net's extension
    /// API, and no setter here calls its OnPropertyChanged.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MainSpecial")]
    public class MainSpecial : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
      private global::ProtoBuf.IExtension extensionObject;

      public MainSpecial() {}

      public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
      protected virtual void OnPropertyChanged(string propertyName)
      {
          if (PropertyChanged != null) { PropertyChanged.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
      }

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same shape as MainSpecial: only the extension store and an event that no member here raises.
    /// Adding a field means adding a ProtoMember-tagged property that calls OnPropertyChanged, as
    /// in the classes above.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MainFourWayAction")]
    public class MainFourWayAction : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
      private global::ProtoBuf.IExtension extensionObject;

      public MainFourWayAction() {}

      public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
      protected virtual void OnPropertyChanged(string propertyName)
      {
          if (PropertyChanged != null) { PropertyChanged.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
      }

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
