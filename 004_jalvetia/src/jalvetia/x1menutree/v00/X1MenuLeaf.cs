/*
 * Holds one menu leaf as a protobuf-net message: a required four-byte parameter GUID plus optional
 * fields for order, visibility, flags and the system-function mark. Each optional field keeps a
 * nullable backing field, so an absent value differs from an explicit 0 or false, and only present
 * values are written. ChildReference is set at runtime and is never serialized, and unlike
 * SystemFunctionStep no setter here raises change notifications.
 */
using System.Xml.Serialization;
using Jalvetia.Obvono.Core.DataModel;

namespace jalvetia.x1menutree.v00
{
    /// <summary>
    /// One setting under a menu node, naming its parameter by child_guid; laid out like
    /// jalvetia.monitortree.MonitorLeaf, with the flags and the system-function mark added.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "X1MenuLeaf")]
    public class X1MenuLeaf : global::ProtoBuf.IExtensible
    {
        public X1MenuLeaf() {}

        /// <summary>
        /// Required and fixed-size, so it is always written as four bytes, even when 0.
        /// </summary>
        private uint _child_guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"child_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint child_guid
        {
            get { return _child_guid; }
            set { _child_guid = value; }
        }

        /// <summary>
        /// Signed varint: a negative order such as -1 is sign-extended and takes ten bytes, while a
        /// small positive one takes one byte. An absent order reads as 0, so sorting by order mixes
        /// absent leaves with explicit zeros.
        /// </summary>
        private int? _order;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int order
        {
            get { return _order ?? default(int); }
            set { _order = value; }
        }
        [XmlIgnore]
        public bool orderSpecified
        {
            get { return _order != null; }
            // Changes state only when asked for the opposite one: true on an absent order stores
            // 0, and false on a present order clears it. Every Specified setter below works the
            // same way.
            set { if (value == (_order == null)) _order = value ? this.order : (int?)null; }
        }
        /// <summary>
        /// Found by name by the serializer, so renaming order means renaming these two methods as
        /// well.
        /// </summary>
        private bool ShouldSerializeorder() { return orderSpecified; }
        private void Resetorder() { orderSpecified = false; }

        /// <summary>
        /// Tags jump from 2 to 9, and fields 3 to 8 in a stream go to the extension object. This
        /// field is fixed-size, four bytes when present, unlike the varint fields around it.
        /// </summary>
        private uint? _HideIfDeviceNotPresent;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"HideIfDeviceNotPresent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint HideIfDeviceNotPresent
        {
            get { return _HideIfDeviceNotPresent ?? default(uint); }
            set { _HideIfDeviceNotPresent = value; }
        }
        [XmlIgnore]
        public bool HideIfDeviceNotPresentSpecified
        {
            get { return _HideIfDeviceNotPresent != null; }
            set { if (value == (_HideIfDeviceNotPresent == null)) _HideIfDeviceNotPresent = value ? this.HideIfDeviceNotPresent : (uint?)null; }
        }
        private bool ShouldSerializeHideIfDeviceNotPresent() { return HideIfDeviceNotPresentSpecified; }
        private void ResetHideIfDeviceNotPresent() { HideIfDeviceNotPresentSpecified = false; }

        /// <summary>
        /// A bool in the default format takes one byte when present; absent reads as false.
        /// </summary>
        private bool? _Refresh;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Refresh", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Refresh
        {
            get { return _Refresh ?? default(bool); }
            set { _Refresh = value; }
        }
        [XmlIgnore]
        public bool RefreshSpecified
        {
            get { return _Refresh != null; }
            set { if (value == (_Refresh == null)) _Refresh = value ? this.Refresh : (bool?)null; }
        }
        private bool ShouldSerializeRefresh() { return RefreshSpecified; }
        private void ResetRefresh() { RefreshSpecified = false; }

        /// <summary>
        /// VisibleReference, VisibleCondition and VisibleValue are separate optional fields with no
        /// shared check, so any of them can be present without the others, and readers must test
        /// each Specified flag.
        /// </summary>
        private uint? _VisibleReference;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"VisibleReference", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint VisibleReference
        {
            get { return _VisibleReference ?? default(uint); }
            set { _VisibleReference = value; }
        }
        [XmlIgnore]
        public bool VisibleReferenceSpecified
        {
            get { return _VisibleReference != null; }
            set { if (value == (_VisibleReference == null)) _VisibleReference = value ? this.VisibleReference : (uint?)null; }
        }
        private bool ShouldSerializeVisibleReference() { return VisibleReferenceSpecified; }
        private void ResetVisibleReference() { VisibleReferenceSpecified = false; }

        private uint? _VisibleCondition;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"VisibleCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint VisibleCondition
        {
            get { return _VisibleCondition ?? default(uint); }
            set { _VisibleCondition = value; }
        }
        [XmlIgnore]
        public bool VisibleConditionSpecified
        {
            get { return _VisibleCondition != null; }
            set { if (value == (_VisibleCondition == null)) _VisibleCondition = value ? this.VisibleCondition : (uint?)null; }
        }
        private bool ShouldSerializeVisibleCondition() { return VisibleConditionSpecified; }
        private void ResetVisibleCondition() { VisibleConditionSpecified = false; }

        /// <summary>
        /// Signed like order, so a negative value also costs ten bytes.
        /// </summary>
        private int? _VisibleValue;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"VisibleValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int VisibleValue
        {
            get { return _VisibleValue ?? default(int); }
            set { _VisibleValue = value; }
        }
        [XmlIgnore]
        public bool VisibleValueSpecified
        {
            get { return _VisibleValue != null; }
            set { if (value == (_VisibleValue == null)) _VisibleValue = value ? this.VisibleValue : (int?)null; }
        }
        private bool ShouldSerializeVisibleValue() { return VisibleValueSpecified; }
        private void ResetVisibleValue() { VisibleValueSpecified = false; }

        /// <summary>
        /// A plain uint, not MenuFlags, so testing a bit needs a cast, for example
        /// ((MenuFlags)flags &amp; MenuFlags.IsTable) != 0; an absent value reads as 0, meaning no
        /// bits are set.
        /// </summary>
        private uint? _flags;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"flags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint flags
        {
            get { return _flags ?? default(uint); }
            set { _flags = value; }
        }
        [XmlIgnore]
        public bool flagsSpecified
        {
            get { return _flags != null; }
            set { if (value == (_flags == null)) _flags = value ? this.flags : (uint?)null; }
        }
        private bool ShouldSerializeflags() { return flagsSpecified; }
        private void Resetflags() { flagsSpecified = false; }

        /// <summary>
        /// Absent reads as false, just like an explicit false; only IsSysFunctSpecified tells the
        /// two apart.
        /// </summary>
        private bool? _IsSysFunct;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"IsSysFunct", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsSysFunct
        {
            get { return _IsSysFunct ?? default(bool); }
            set { _IsSysFunct = value; }
        }
        [XmlIgnore]
        public bool IsSysFunctSpecified
        {
            get { return _IsSysFunct != null; }
            set { if (value == (_IsSysFunct == null)) _IsSysFunct = value ? this.IsSysFunct : (bool?)null; }
        }
        private bool ShouldSerializeIsSysFunct() { return IsSysFunctSpecified; }
        private void ResetIsSysFunct() { IsSysFunctSpecified = false; }

        /// <summary>
        /// The parameter named by child_guid, once the model is loaded; not part of the file.
        /// </summary>
        public BaseParameter ChildReference { get; set; }

        /// <summary>
        /// Keeps fields outside this contract, including any with tags 3 to 8, across a read and
        /// write; it is created only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
