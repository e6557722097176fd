/*
 * Defines protobuf-net contracts for a meta store. X1MetaStore is the root message: it holds a
 * magic value, a major and a minor version, and nine repeated lists of parameter, enumeration and
 * function-block entries. The three function-block classes here share one layout. Field 1 is a
 * required fixed-size 32-bit guid, and the later fields are optional guids or an identification
 * string. Each optional field tracks presence through a nullable backing field plus a Specified
 * flag. Every class raises PropertyChanged from its setters and keeps an extension object, so
 * field numbers it does not declare are carried through a read-and-write round trip.
 */
namespace jalvetia.x1meta {

    /// <summary>
    /// Message contract named X1MetaFuncBlkType. On the wire, members are identified by the
    /// numbers in their ProtoMember attributes, not by the C# names. Changing a number or a
    /// DataFormat stops existing data from reading back the same.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"X1DraftMetaFuncBlkType")]
    public class X1MetaFuncBlkType : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// A new instance has base_fbt_guid and identification absent, because their backing fields
        /// start null; type_guid starts at 0.
        /// </summary>
        public X1MetaFuncBlkType() {
        }

        private uint _type_guid;
        /// <summary>
        /// FixedSize on a uint writes exactly four bytes whatever the value. A guid of 7 takes four
        /// bytes, and so does any value at or above 2^28, which as a varint would take five.
        /// Because the field is required, 0 is written too.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"type_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint type_guid
        {
            get { return _type_guid; }
            set { _type_guid = value; OnPropertyChanged("type_guid"); }
        }

        /// <summary>
        /// Null means absent. The nullable type is what lets a stored 0 be a real value, distinct
        /// from not set.
        /// </summary>
        private uint? _base_fbt_guid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"base_fbt_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint base_fbt_guid
        {
            // An absent guid reads back as 0, the same as a stored 0; only base_fbt_guidSpecified
            // tells them apart.
            get { return _base_fbt_guid ?? default(uint); }
            // Any assignment, including 0, marks the field present, so it will be written.
            set { _base_fbt_guid = value; OnPropertyChanged("base_fbt_guid"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool base_fbt_guidSpecified
        {
            get { return _base_fbt_guid != null; }
            set {
                // Acts only on a change of state. Setting true on an absent field stores 0, the
                // getter's fallback; setting false on a present field clears it to null. No
                // PropertyChanged is raised here.
                if (value == (_base_fbt_guid == null))
                    _base_fbt_guid = value ? this.base_fbt_guid : (uint?)null;
            }
        }
        /// <summary>
        /// protobuf-net consults this before writing field 2, so an absent guid is left out of the
        /// output rather than written as 0.
        /// </summary>
        private bool ShouldSerializebase_fbt_guid() => base_fbt_guidSpecified;
        /// <summary>
        /// Resetting returns the guid to absent, not to a stored 0.
        /// </summary>
        private void Resetbase_fbt_guid() => base_fbt_guidSpecified = false;

        private string _identification;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"identification", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string identification
        {
            // An absent identification reads as "". Assigning "" makes it present and written,
            // while assigning null makes it absent and omitted.
            get { return _identification ?? ""; }
            set { _identification = value; OnPropertyChanged("identification"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool identificationSpecified
        {
            get { return _identification != null; }
            set {
                if (value == (_identification == null))
                    _identification = value ? this.identification : (string)null;
            }
        }
        private bool ShouldSerializeidentification() => identificationSpecified;
        private void Resetidentification() => identificationSpecified = false;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            if(PropertyChanged != null) {
                PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContractAttribute(Name = @"X1DraftMetaFuncBlkInstance")]
    public class X1MetaFuncBlkInstance : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// inst_guid and fbt_guid start at 0 and are always written. identification and
        /// name_txt_guid start absent and are omitted until assigned.
        /// </summary>
        public X1MetaFuncBlkInstance() {
        }

        private uint _inst_guid;
        /// <summary>
        /// Uses the same four-byte fixed encoding as type_guid. No check here makes it unique
        /// within fb_instances.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"inst_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint inst_guid
        {
            get { return _inst_guid; }
            set { _inst_guid = value; OnPropertyChanged("inst_guid"); }
        }

        /// <summary>
        /// Required here, so every instance writes a type guid, even 0. On X1MetaFuncBlkArray
        /// the same field number is optional.
        /// </summary>
        private uint _fbt_guid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"fbt_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint fbt_guid
        {
            get { return _fbt_guid; }
            set { _fbt_guid = value; OnPropertyChanged("fbt_guid"); }
        }

        private string _identification;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"identification", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string identification
        {
            get { return _identification ?? ""; }
            set { _identification = value; OnPropertyChanged("identification"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool identificationSpecified
        {
            get { return _identification != null; }
            set {
                // Uses the same flip-only rule as the other Specified setters: true on an absent
                // field stores "", and false on a present one clears it to null.
                if (value == (_identification == null))
                    _identification = value ? this.identification : (string)null;
            }
        }
        private bool ShouldSerializeidentification() => identificationSpecified;
        private void Resetidentification() => identificationSpecified = false;

        private uint? _name_txt_guid;
        /// <summary>
        /// Field 4 is optional and fixed32. When present it costs four bytes of value even for
        /// small numbers, and when absent it is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"name_txt_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint name_txt_guid
        {
            get { return _name_txt_guid ?? default(uint); }
            set { _name_txt_guid = value; OnPropertyChanged("name_txt_guid"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool name_txt_guidSpecified
        {
            get { return _name_txt_guid != null; }
            set {
                if (value == (_name_txt_guid == null))
                    _name_txt_guid = value ? this.name_txt_guid : (uint?)null;
            }
        }
        /// <summary>
        /// Returning false skips field 4 entirely, so an unset name_txt_guid and a stored 0 produce
        /// different bytes.
        /// </summary>
        private bool ShouldSerializename_txt_guid() => name_txt_guidSpecified;
        private void Resetname_txt_guid() => name_txt_guidSpecified = false;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            if(PropertyChanged != null) {
                PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContractAttribute(Name = @"X1DraftMetaFuncBlkArray")]
    public class X1MetaFuncBlkArray : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// fba_instances starts as an empty list rather than null; the optional fields start
        /// absent.
        /// </summary>
        public X1MetaFuncBlkArray() {
        }

        private uint _instarray_guid;
        /// <summary>
        /// This required four-byte guid is written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"instarray_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint instarray_guid
        {
            get { return _instarray_guid; }
            set { _instarray_guid = value; OnPropertyChanged("instarray_guid"); }
        }

        private uint? _fbt_guid;
        /// <summary>
        /// Field 2 is optional here but required on X1MetaFuncBlkInstance. An array read without
        /// field 2 returns 0 from fbt_guid while fbt_guidSpecified stays false.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"fbt_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint fbt_guid
        {
            get { return _fbt_guid ?? default(uint); }
            set { _fbt_guid = value; OnPropertyChanged("fbt_guid"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool fbt_guidSpecified
        {
            get { return _fbt_guid != null; }
            set {
                // Flipping to true on an absent field stores 0; flipping to false clears it to
                // null. Repeating the current state leaves the field as it is.
                if (value == (_fbt_guid == null))
                    _fbt_guid = value ? this.fbt_guid : (uint?)null;
            }
        }
        private bool ShouldSerializefbt_guid() => fbt_guidSpecified;
        private void Resetfbt_guid() => fbt_guidSpecified = false;

        private string _identification;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"identification", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string identification
        {
            get { return _identification ?? ""; }
            set { _identification = value; OnPropertyChanged("identification"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool identificationSpecified
        {
            get { return _identification != null; }
            set {
                if (value == (_identification == null))
                    _identification = value ? this.identification : (string)null;
            }
        }
        private bool ShouldSerializeidentification() => identificationSpecified;
        private void Resetidentification() => identificationSpecified = false;

        private uint? _name_txt_guid;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"name_txt_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint name_txt_guid
        {
            get { return _name_txt_guid ?? default(uint); }
            set { _name_txt_guid = value; OnPropertyChanged("name_txt_guid"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool name_txt_guidSpecified
        {
            get { return _name_txt_guid != null; }
            set {
                if (value == (_name_txt_guid == null))
                    _name_txt_guid = value ? this.name_txt_guid : (uint?)null;
            }
        }
        private bool ShouldSerializename_txt_guid() => name_txt_guidSpecified;
        private void Resetname_txt_guid() => name_txt_guidSpecified = false;

        /// <summary>
        /// Created once with no setter: callers edit it in place, and edits raise no
        /// PropertyChanged. Reading into an existing array appends to the current contents.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _fba_instances = new global::System.Collections.Generic.List<uint>();
        /// <summary>
        /// Each value is encoded fixed32, so three entries cost 12 bytes of values. Duplicates are
        /// kept and written as they stand.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, Name = @"fba_instances", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public global::System.Collections.Generic.List<uint> fba_instances
        {
            get { return _fba_instances; }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            if(PropertyChanged != null) {
                PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContractAttribute(Name = @"X1DraftMetaStore")]
    public partial class X1MetaStore : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// All nine lists start empty and non-null. magic and both versions start at 0, which is
        /// still written because all three are required.
        /// </summary>
        public X1MetaStore() {
        }

        private uint _magic;
        /// <summary>
        /// Always four bytes on the wire. Nothing in this class checks the value on read; whatever
        /// number was stored comes back.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"magic", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint magic
        {
            get { return _magic; }
            set { _magic = value; OnPropertyChanged("magic"); }
        }

        private uint _major_version;
        /// <summary>
        /// The versions are varints, so 1 or 12 take one byte each. This class does not compare
        /// them on read.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint major_version
        {
            get { return _major_version; }
            set { _major_version = value; OnPropertyChanged("major_version"); }
        }

        private uint _minor_version;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint minor_version
        {
            get { return _minor_version; }
            set { _minor_version = value; OnPropertyChanged("minor_version"); }
        }

        private readonly global::System.Collections.Generic.List<X1MetaParamInstance> _param_instances = new global::System.Collections.Generic.List<X1MetaParamInstance>();
        /// <summary>
        /// Each list is readonly with only a getter, so reading into a store that already has
        /// entries appends the decoded items after them.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, Name = @"param_instances", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<X1MetaParamInstance> param_instances
        {
            get { return _param_instances; }
        }

        private readonly global::System.Collections.Generic.List<X1MetaEnumerationDefine> _enum_defines = new global::System.Collections.Generic.List<X1MetaEnumerationDefine>();
        [global::ProtoBuf.ProtoMemberAttribute(5, Name = @"enum_defines", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<X1MetaEnumerationDefine> enum_defines
        {
            get { return _enum_defines; }
        }

        private readonly global::System.Collections.Generic.List<X1MetaParamTypeInt32> _par_types_i32 = new global::System.Collections.Generic.List<X1MetaParamTypeInt32>();
        [global::ProtoBuf.ProtoMemberAttribute(6, Name = @"par_types_i32", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<X1MetaParamTypeInt32> par_types_i32
        {
            get { return _par_types_i32; }
        }

        private readonly global::System.Collections.Generic.List<X1MetaParamTypeEnum> _par_types_enum = new global::System.Collections.Generic.List<X1MetaParamTypeEnum>();
        [global::ProtoBuf.ProtoMemberAttribute(7, Name = @"par_types_enum", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<X1MetaParamTypeEnum> par_types_enum
        {
            get { return _par_types_enum; }
        }

        private readonly global::System.Collections.Generic.List<X1MetaParamTypeF32> _par_types_f32 = new global::System.Collections.Generic.List<X1MetaParamTypeF32>();
        [global::ProtoBuf.ProtoMemberAttribute(8, Name = @"par_types_f32", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<X1MetaParamTypeF32> par_types_f32
        {
            get { return _par_types_f32; }
        }

        private readonly global::System.Collections.Generic.List<X1MetaFuncBlkType> _fb_types = new global::System.Collections.Generic.List<X1MetaFuncBlkType>();
        /// <summary>
        /// Each X1MetaFuncBlkType is written as its own field-9 embedded message, in list order. No
        /// check here keeps type_guid values unique.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(9, Name = @"fb_types", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<X1MetaFuncBlkType> fb_types
        {
            get { return _fb_types; }
        }

        private readonly global::System.Collections.Generic.List<X1MetaFuncBlkInstance> _fb_instances = new global::System.Collections.Generic.List<X1MetaFuncBlkInstance>();
        /// <summary>
        /// No code here checks that an instance's fbt_guid matches a type_guid in fb_types. A guid
        /// with no matching type, or a 0, is written as it stands.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(10, Name = @"fb_instances", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<X1MetaFuncBlkInstance> fb_instances
        {
            get { return _fb_instances; }
        }

        private readonly global::System.Collections.Generic.List<X1MetaFuncBlkArray> _fba_arrays = new global::System.Collections.Generic.List<X1MetaFuncBlkArray>();
        /// <summary>
        /// Each array message keeps its own fba_instances list; those values are plain uints, and
        /// nothing here resolves them against fb_instances.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(11, Name = @"fba_arrays", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<X1MetaFuncBlkArray> fba_arrays
        {
            get { return _fba_arrays; }
        }

        private readonly global::System.Collections.Generic.List<X1MetaParamTypeBin> _par_types_bin = new global::System.Collections.Generic.List<X1MetaParamTypeBin>();
        /// <summary>
        /// Field 12 sits after the function-block lists but keeps its own number. protobuf-net
        /// writes members in field-number order, so moving it within the class does not change the
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(12, Name = @"par_types_bin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<X1MetaParamTypeBin> par_types_bin
        {
            get { return _par_types_bin; }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// List edits do not pass through here. Only assignments to magic, major_version and
        /// minor_version raise the event.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName) {
            if(PropertyChanged != null) {
                PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Starts null and is filled on read when data carries field numbers outside 1 to 12; those
        /// fields are then written back unchanged on save.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
