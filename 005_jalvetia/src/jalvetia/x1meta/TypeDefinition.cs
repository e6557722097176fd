/*
 * Defines protobuf-net message classes for parameter types (enumerated, 32-bit integer, 32-bit
 * float and binary), for parameter instances and for enumeration definitions. Each class also
 * raises INotifyPropertyChanged so that bound views see edits. Every parameter-type class nests an
 * X1MetaParamTypeCommon as required member 1, and the classes refer to one another through uint
 * guid fields rather than object references. Optional scalars live in nullable backing fields so
 * that presence survives a round trip. The value property reads the type default when the field is
 * absent, the matching Specified flag reports presence, and protobuf-net calls the private
 * ShouldSerialize and Reset methods by name to decide what to write. Fields read from the wire
 * that match no member are kept in a per-instance extension object so they can be written back
 * out.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace jalvetia.x1meta
{
  #region X1MetaParamTypeEnum
  /// <summary>
  /// The contract name is the message name in schemas that protobuf-net generates, but the binary
  /// encoding depends only on the member numbers. Those numbers must never be reused or renumbered
  /// once data has been written.
  /// </summary>
  [ProtoContract(Name = @"X1DraftMetaParamTypeEnum")]
  public class X1MetaParamTypeEnum : IExtensible, System.ComponentModel.INotifyPropertyChanged
  {
		/// <summary>
		/// Backing store for required nested message 1; the constructor sets nothing, so it stays
		/// null until assigned.
		/// </summary>
		private X1MetaParamTypeCommon _pt_common;
		private uint _enumeration_guid;
		/// <summary>
		/// Null means default_val was never set or was cleared, which differs from an explicitly
		/// stored 0.
		/// </summary>
		private uint? _default_val;
		/// <summary>
		/// Holds wire fields that match no member of this class; it is allocated lazily through
		/// GetExtensionObject.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// The public parameterless constructor lets protobuf-net and XmlSerializer create an empty
		/// instance and then fill it member by member.
		/// </summary>
		public X1MetaParamTypeEnum() { }
		
		
		/// <summary>
		/// IsRequired makes protobuf-net write this member on every serialization, even when it
		/// holds a default value.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"pt_common", DataFormat = DataFormat.Default)]
		public X1MetaParamTypeCommon pt_common
		{
			get { return _pt_common; }
			set { _pt_common = value; OnPropertyChanged("pt_common"); }
		}

		/// <summary>
		/// FixedSize encodes the guid as a 4-byte fixed32, so a guid of 1 still takes four bytes,
		/// but a large guid never needs the five bytes a varint would use.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"enumeration_guid", DataFormat = DataFormat.FixedSize)]
		public uint enumeration_guid
		{
			get { return _enumeration_guid; }
			set { _enumeration_guid = value; OnPropertyChanged("enumeration_guid"); }
		}

    /// <summary>
    /// TwosComplement writes a plain varint, so small defaults stay short: 5 takes one byte and 300
    /// takes two.
    /// </summary>
    [ProtoMember(3, IsRequired=false, Name=@"default_val", DataFormat=DataFormat.TwosComplement)]
    public uint default_val
    {
      // An unset value reads as 0 rather than throwing; only default_valSpecified tells an unset
      // field from an explicit 0.
      get { return _default_val.GetValueOrDefault(); }
      set { _default_val = value; OnPropertyChanged("default_val"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool default_valSpecified
    {
      get { return _default_val != null; }
      // This setter acts only when the requested flag differs from current presence. Turning it on
      // stores the current getter value (0 from an empty field), and turning it off discards the
      // value; neither path raises PropertyChanged.
      set { if (value == (_default_val==null)) _default_val = value ? this.default_val : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net finds ShouldSerialize and Reset methods by the member name that follows the
    /// prefix, so these must keep the exact property spelling even though they are private.
    /// </summary>
    private bool ShouldSerializedefault_val() { return default_valSpecified; }
    /// <summary>
    /// Reset clears through the Specified flag, so it also raises no PropertyChanged.
    /// </summary>
    private void Resetdefault_val() { default_valSpecified = false; }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Raises the event only when a handler is attached; the name passed must match the property's
    /// spelling or bindings will not refresh.
    /// </summary>
    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
    /// <summary>
    /// This explicit IExtensible implementation delegates to Extensible.GetExtensionObject, which
    /// allocates the store into extensionObject only when createIfMissing is true. An instance that
    /// never met unknown fields therefore carries no store.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  #endregion

  #region X1MetaParamTypeInt32
  /// <summary>
  /// Describes bounds and a step for a signed 32-bit parameter; only pt_common and abs_maximum are
  /// required, so a message can carry an absolute upper bound with no lower one.
  /// </summary>
  [ProtoContract(Name = @"X1DraftMetaParamTypeInt32")]
  public class X1MetaParamTypeInt32 : IExtensible, System.ComponentModel.INotifyPropertyChanged
  {
		private int? _default_val;
    private int? _step_size;
    private int? _abs_minimum;
    private int _abs_maximum;
    private int? _soft_minimum;
    private int? _soft_maximum;
    private IExtension extensionObject;
		private X1MetaParamTypeCommon _pt_common;

		public X1MetaParamTypeInt32() {}
		
		[ProtoMember(1, IsRequired = true, Name=@"pt_common", DataFormat = ProtoBuf.DataFormat.Default)]
		public X1MetaParamTypeCommon pt_common
		{
			get { return _pt_common; }
			set { _pt_common = value; OnPropertyChanged("pt_common"); }
		}
		
		/// <summary>
		/// ZigZag encodes as sint32, mapping n to 2n and -n to 2n-1: -1 becomes 1 and 3 becomes 6.
		/// Small negative defaults therefore stay one byte instead of the ten bytes a plain varint
		/// gives a negative int.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"default_val", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		public int default_val
		{
			get { return _default_val.GetValueOrDefault(); }
			set { _default_val = value; OnPropertyChanged("default_val"); }	
		}
		[global::System.Xml.Serialization.XmlIgnore]
		public bool default_valSpecified
		{
			get { return _default_val != null; }
			// Same presence rule as in the other classes: enabling stores 0 from an empty field,
			// and disabling clears the field.
			set { if (value == (_default_val == null)) _default_val = value ? this.default_val : (int?)null; }
		}
		private bool ShouldSerializedefault_val() { return default_valSpecified; }
		private void Resetdefault_val() { default_valSpecified = false; }
		
		[ProtoMember(3, IsRequired = false, Name=@"step_size", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		public int step_size
		{
			// An unset step reads as 0, which looks the same as an explicit 0 unless
			// step_sizeSpecified is checked.
			get { return _step_size.GetValueOrDefault(); }
			set { _step_size = value; OnPropertyChanged("step_size"); }	
		}
		[global::System.Xml.Serialization.XmlIgnore]
		public bool step_sizeSpecified
		{
			get { return _step_size != null; }
			set { if (value == (_step_size == null)) _step_size = value ? this.step_size : (int?)null; }
		}
		private bool ShouldSerializestep_size() { return step_sizeSpecified; }
		private void Resetstep_size() { step_sizeSpecified = false; }
		
		/// <summary>
		/// abs_minimum and the soft bounds are independent fields, and nothing in this class
		/// enforces abs_minimum &lt;= soft_minimum &lt;= soft_maximum &lt;= abs_maximum; any
		/// ordering is stored as given.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"abs_minimum", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		public int abs_minimum
		{
			get { return _abs_minimum.GetValueOrDefault(); }
			set { _abs_minimum = value; OnPropertyChanged("abs_minimum"); }	
		}
		[global::System.Xml.Serialization.XmlIgnore]
		public bool abs_minimumSpecified
		{
			get { return _abs_minimum != null; }
			set { if (value == (_abs_minimum == null)) _abs_minimum = value ? this.abs_minimum : (int?)null; }
		}
		private bool ShouldSerializeabs_minimum() { return abs_minimumSpecified; }
		private void Resetabs_minimum() { abs_minimumSpecified = false; }
		
		/// <summary>
		/// abs_maximum is required and held in a plain int, so it has no Specified flag and reads 0
		/// on a new instance until set.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name=@"abs_maximum", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		public int abs_maximum
		{
			get { return _abs_maximum; }
			set { _abs_maximum = value; OnPropertyChanged("abs_maximum"); }
		}
		
		[ProtoMember(6, IsRequired = false, Name=@"soft_minimum", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		public int soft_minimum
		{
			get { return _soft_minimum.GetValueOrDefault(); }
			set { _soft_minimum = value; OnPropertyChanged("soft_minimum"); }	
		}
		[global::System.Xml.Serialization.XmlIgnore]
		public bool soft_minimumSpecified
		{
			get { return _soft_minimum != null; }
			set { if (value == (_soft_minimum == null)) _soft_minimum = value ? this.soft_minimum : (int?)null; }
		}
		private bool ShouldSerializesoft_minimum() { return soft_minimumSpecified; }
		private void Resetsoft_minimum() { soft_minimumSpecified = false; }
		
		[ProtoMember(7, IsRequired = false, Name=@"soft_maximum", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		public int soft_maximum
		{
			get { return _soft_maximum.GetValueOrDefault(); }
			set { _soft_maximum = value; OnPropertyChanged("soft_maximum"); }	
		}
		[global::System.Xml.Serialization.XmlIgnore]
		public bool soft_maximumSpecified
		{
			get { return _soft_maximum != null; }
			set { if (value == (_soft_maximum == null)) _soft_maximum = value ? this.soft_maximum : (int?)null; }
		}
		private bool ShouldSerializesoft_maximum() { return soft_maximumSpecified; }
		private void Resetsoft_maximum() { soft_maximumSpecified = false; }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  #endregion

  #region X1MetaParamTypeF32
  /// <summary>
  /// Floating-point counterpart of the Int32 type, with an extra optional kind and target_scale.
  /// Its float members use FixedSize, which is the 4-byte IEEE single encoding, so every present
  /// float costs four bytes plus its tag.
  /// </summary>
  [ProtoContract(Name = @"X1DraftMetaParamTypeF32")]
  public class X1MetaParamTypeF32 : IExtensible, System.ComponentModel.INotifyPropertyChanged
  {
    private X1DM_F32_KIND? _f32_kind;
    private float? _target_scale;
    private float? _default_val;
    private float? _step_size;
    private float? _abs_minimum;
    /// <summary>
    /// Only abs_maximum lacks a nullable wrapper, because it is required and always written.
    /// </summary>
    private float _abs_maximum;
    private float? _soft_minimum;
    private float? _soft_maximum;
    private IExtension extensionObject;
		private X1MetaParamTypeCommon _pt_common;

		public X1MetaParamTypeF32() {}
		
		[ProtoMember(1, IsRequired = true, Name=@"pt_common", DataFormat = ProtoBuf.DataFormat.Default)]
		public X1MetaParamTypeCommon pt_common
		{
			get { return _pt_common; }
			set { _pt_common = value; OnPropertyChanged("pt_common"); }
		}
		
    [ProtoMember(2, IsRequired = false, Name = "f32_kind", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public X1DM_F32_KIND f32_kind
    {
      // An unset kind reads as the enum's zero value, the same as an explicit zero;
      // f32_kindSpecified separates the two cases.
      get { return _f32_kind.GetValueOrDefault(); }
      set { _f32_kind = value; OnPropertyChanged("f32_kind"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool f32_kindSpecified
    {
      get { return _f32_kind != null; }
      set { if (value == (_f32_kind == null)) _f32_kind = value ? this.f32_kind : (X1DM_F32_KIND?)null; }
    }
    private bool ShouldSerializef32_kind() { return f32_kindSpecified; }
    private void Resetf32_kind() { f32_kindSpecified = false; }

    /// <summary>
    /// In this message tag 3 is target_scale, so default_val and the later members sit two numbers
    /// higher than in the Int32 message. Numbering is per message and must not be realigned across
    /// types.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = "target_scale", DataFormat = ProtoBuf.DataFormat.FixedSize)]
    public float target_scale
    {
      get { return _target_scale.GetValueOrDefault(); }
      set { _target_scale = value; OnPropertyChanged("target_scale"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool target_scaleSpecified
    {
      get { return _target_scale != null; }
      set { if (value == (_target_scale == null)) _target_scale = value ? this.target_scale : (float?)null; }
    }
    private bool ShouldSerializetarget_scale() { return target_scaleSpecified; }
    private void Resettarget_scale() { target_scaleSpecified = false; }

    [ProtoMember(4, IsRequired = false, Name=@"default_val", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float default_val
		{
			get { return _default_val.GetValueOrDefault(); }
			set { _default_val = value; OnPropertyChanged("default_val"); }	
		}
		[global::System.Xml.Serialization.XmlIgnore]
		public bool default_valSpecified
		{
			get { return _default_val != null; }
			set { if (value == (_default_val == null)) _default_val = value ? this.default_val : (float?)null; }
		}
		private bool ShouldSerializedefault_val() { return default_valSpecified; }
		private void Resetdefault_val() { default_valSpecified = false; }
		
		[ProtoMember(5, IsRequired = false, Name=@"step_size", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float step_size
		{
			get { return _step_size.GetValueOrDefault(); }
			set { _step_size = value; OnPropertyChanged("step_size"); }	
		}
		[global::System.Xml.Serialization.XmlIgnore]
		public bool step_sizeSpecified
		{
			get { return _step_size != null; }
			set { if (value == (_step_size == null)) _step_size = value ? this.step_size : (float?)null; }
		}
		private bool ShouldSerializestep_size() { return step_sizeSpecified; }
		private void Resetstep_size() { step_sizeSpecified = false; }
		
		[ProtoMember(6, IsRequired = false, Name=@"abs_minimum", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float abs_minimum
		{
			get { return _abs_minimum.GetValueOrDefault(); }
			set { _abs_minimum = value; OnPropertyChanged("abs_minimum"); }	
		}
		[global::System.Xml.Serialization.XmlIgnore]
		public bool abs_minimumSpecified
		{
			get { return _abs_minimum != null; }
			set { if (value == (_abs_minimum == null)) _abs_minimum = value ? this.abs_minimum : (float?)null; }
		}
		private bool ShouldSerializeabs_minimum() { return abs_minimumSpecified; }
		private void Resetabs_minimum() { abs_minimumSpecified = false; }
		
		/// <summary>
		/// Required member 7 is written even when it is 0.0f.
		/// </summary>
		[ProtoMember(7, IsRequired = true, Name=@"abs_maximum", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float abs_maximum
		{
			get { return _abs_maximum; }
			set { _abs_maximum = value; OnPropertyChanged("abs_maximum"); }
		}
		
		[ProtoMember(8, IsRequired = false, Name=@"soft_minimum", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float soft_minimum
		{
			get { return _soft_minimum.GetValueOrDefault(); }
			set { _soft_minimum = value; OnPropertyChanged("soft_minimum"); }	
		}
		[global::System.Xml.Serialization.XmlIgnore]
		public bool soft_minimumSpecified
		{
			get { return _soft_minimum != null; }
			set { if (value == (_soft_minimum == null)) _soft_minimum = value ? this.soft_minimum : (float?)null; }
		}
		private bool ShouldSerializesoft_minimum() { return soft_minimumSpecified; }
		private void Resetsoft_minimum() { soft_minimumSpecified = false; }
		
		[ProtoMember(9, IsRequired = false, Name=@"soft_maximum", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float soft_maximum
		{
			get { return _soft_maximum.GetValueOrDefault(); }
			set { _soft_maximum = value; OnPropertyChanged("soft_maximum"); }	
		}
		[global::System.Xml.Serialization.XmlIgnore]
		public bool soft_maximumSpecified
		{
			get { return _soft_maximum != null; }
			set { if (value == (_soft_maximum == null)) _soft_maximum = value ? this.soft_maximum : (float?)null; }
		}
		private bool ShouldSerializesoft_maximum() { return soft_maximumSpecified; }
		private void Resetsoft_maximum() { soft_maximumSpecified = false; }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  #endregion

  #region X1MetaParamTypeBin
  [ProtoContract(Name = @"X1DraftMetaParamTypeBin")]
  public partial class X1MetaParamTypeBin : IExtensible, System.ComponentModel.INotifyPropertyChanged
  {
		/// <summary>
		/// This is a reference type, so null itself marks absence; an empty array is non-null and
		/// counts as present.
		/// </summary>
		private byte[] _default_val;
    private IExtension extensionObject;
		private X1MetaParamTypeCommon _pt_common;

		public X1MetaParamTypeBin() {}
		
		[ProtoMember(1, IsRequired = true, Name=@"pt_common", DataFormat = ProtoBuf.DataFormat.Default)]
		public X1MetaParamTypeCommon pt_common
		{
			get { return _pt_common; }
			set { _pt_common = value; OnPropertyChanged("pt_common"); }
		}
		
		/// <summary>
		/// DataFormat.Default writes the array as a length-delimited bytes field, with the length
		/// prefix followed by the raw bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"default_val", DataFormat = ProtoBuf.DataFormat.Default)]
    public byte[] default_val
		{
			// The null-coalescing yields null, so an unset value reads as null rather than an
			// empty array, and callers must handle that.
			get { return _default_val ?? default(byte[]); }
			// The array is kept by reference, so later edits to its contents go unnoticed and
			// raise no PropertyChanged.
			set { _default_val = value; OnPropertyChanged("default_val"); }	
		}
		[global::System.Xml.Serialization.XmlIgnore]
		public bool default_valSpecified
		{
			get { return _default_val != null; }
			set { if (value == (_default_val == null)) _default_val = value ? this.default_val : (byte[])null; }
		}
		private bool ShouldSerializedefault_val() { return default_valSpecified; }
		private void Resetdefault_val() { default_valSpecified = false; }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  #endregion

  #region X1MetaParamInstance
  [ProtoContract(Name = @"X1DraftMetaParamInstance")]
  public partial class X1MetaParamInstance : IExtensible, System.ComponentModel.INotifyPropertyChanged
  {
		/// <summary>
		/// inst_guid, ref_type_guid and ref_fb_guid are required and stored as plain uint with no
		/// presence flag, so each reads 0 on a new instance until assigned.
		/// </summary>
		private uint _inst_guid;
		private uint _ref_type_guid;
		private uint _ref_fb_guid;
    /// <summary>
    /// The two text guids are optional; an absent one reads as 0 through its getter, so use the
    /// Specified flags to test presence.
    /// </summary>
    private uint? _name_txt_guid;
    private uint? _help_txt_guid;
    private IExtension extensionObject;
		
		public X1MetaParamInstance() {}
		
		[ProtoMember(1, IsRequired = true, Name=@"inst_guid", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public uint inst_guid
		{
			get { return _inst_guid; }
			set { _inst_guid = value; OnPropertyChanged("inst_guid"); }
		}
		
		[ProtoMember(2, IsRequired = true, Name=@"ref_type_guid", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public uint ref_type_guid
		{
			get { return _ref_type_guid; }
			set { _ref_type_guid = value; OnPropertyChanged("ref_type_guid"); }
		}
		
		[ProtoMember(3, IsRequired = true, Name=@"ref_fb_guid", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public uint ref_fb_guid
		{
			get { return _ref_fb_guid; }
			set { _ref_fb_guid = value; OnPropertyChanged("ref_fb_guid"); }
		}
		
    /// <summary>
    /// Like the other guids in this class, it is written as fixed32, so the optional text guids
    /// cost four bytes plus the tag when present.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = "name_txt_guid", DataFormat = ProtoBuf.DataFormat.FixedSize)]
    public uint name_txt_guid
    {
      get { return _name_txt_guid.GetValueOrDefault(); }
      set { _name_txt_guid = value; OnPropertyChanged("name_txt_guid"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool name_txt_guidSpecified
    {
      get { return _name_txt_guid != null; }
      set { if (value == (_name_txt_guid == null)) _name_txt_guid = value ? this.name_txt_guid : (uint?)null; }
    }
    private bool ShouldSerializename_txt_guid() { return name_txt_guidSpecified; }
    private void Resetname_txt_guid() { name_txt_guidSpecified = false; }

    [ProtoMember(5, IsRequired = false, Name=@"help_txt_guid", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public uint help_txt_guid
		{
			get { return _help_txt_guid.GetValueOrDefault(); }
			set { _help_txt_guid = value; OnPropertyChanged("help_txt_guid"); }	
		}
		[global::System.Xml.Serialization.XmlIgnore]
		public bool help_txt_guidSpecified
		{
			get { return _help_txt_guid != null; }
			set { if (value == (_help_txt_guid == null)) _help_txt_guid = value ? this.help_txt_guid : (uint?)null; }
		}
		private bool ShouldSerializehelp_txt_guid() { return help_txt_guidSpecified; }
		private void Resethelp_txt_guid() { help_txt_guidSpecified = false; }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  #endregion

  #region X1MetaEnumerationDefine
  [ProtoContract(Name = @"X1DraftMetaEnumerationDefine")]
  public class X1MetaEnumerationDefine : IExtensible, System.ComponentModel.INotifyPropertyChanged
  {
		/// <summary>
		/// enum_guid is required and fixed32, while the lists below use varints.
		/// </summary>
		private uint _enum_guid;
    /// <summary>
    /// The lists are created once and exposed without setters. protobuf-net adds decoded elements
    /// into the existing list, so deserializing into a reused instance appends to whatever the list
    /// already holds. Adding or removing items raises no PropertyChanged.
    /// </summary>
    private readonly List<uint> _etor_values = new List<uint>();
    private readonly List<uint> _etor_txt_guids = new List<uint>();
    /// <summary>
    /// Nullable so an absent style can be told apart from the enum's zero value, which the getter
    /// returns when unset.
    /// </summary>
    private X1DM_ENUMDEF_STYLE? _enum_style;
    private IExtension extensionObject;
		
		public X1MetaEnumerationDefine() {}
		
		[ProtoMember(1, IsRequired = true, Name=@"enum_guid", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public uint enum_guid
		{
			get { return _enum_guid; }
			set { _enum_guid = value; OnPropertyChanged("enum_guid"); }
		}

    [ProtoMember(2, IsRequired = false, Name = "enum_style", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public X1DM_ENUMDEF_STYLE enum_style
    {
      get { return _enum_style.GetValueOrDefault(); }
      set { _enum_style = value; OnPropertyChanged("enum_style"); }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    public bool enum_styleSpecified
    {
      get { return _enum_style != null; }
      set { if (value == (_enum_style == null)) _enum_style = value ? this.enum_style : (X1DM_ENUMDEF_STYLE?)null; }
    }
    private bool ShouldSerializeenum_style() { return enum_styleSpecified; }
    private void Resetenum_style() { enum_styleSpecified = false; }

    /// <summary>
    /// This member is not marked IsPacked, so each element is written as its own tag-3 varint, and
    /// an empty list writes nothing at all.
    /// </summary>
    [ProtoMember(3, Name = "etor_values", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<uint> etor_values
		{
			get { return _etor_values; }
		}

		/// <summary>
		/// These guids use varints, unlike the fixed32 guid fields elsewhere in this file, so a
		/// value here takes from one to five bytes depending on its size.
		/// </summary>
		[ProtoMember(4, Name = "etor_txt_guids", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<uint> etor_txt_guids
		{
			get { return _etor_txt_guids; }
		}

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  #endregion
}
