/*
 * Holds one node of a menu tree as a protobuf-net message: two required fixed32 ids, a set of
 * optional scalars, the node's leaf entries and its child nodes, which nest the same type to any
 * depth. Each optional scalar sits in a nullable backing field, so the node can tell "not sent"
 * apart from "sent as zero". The ...Specified properties expose that state, and the
 * ShouldSerialize... methods let the serializer skip unset fields. The copy constructor builds a
 * tree whose node lists can be changed freely while the leaf objects stay shared with the source.
 * Fields the contract does not declare are kept in an extension object and written back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace jalvetia.x1menutree.v00
{
    /// <summary>
    /// A menu node with its leaf entries and child nodes; laid out like
    /// jalvetia.monitortree.MonitorNode, with flags (see <see cref="MenuFlags"/>) in the place of
    /// asTable.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "X1MenuNode")]
    public class X1MenuNode : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so the lists are never null; protobuf-net fills these
        /// get-only lists by adding to them on read.
        /// </summary>
        private readonly List<X1MenuLeaf> _leafs = new List<X1MenuLeaf>();
        private readonly List<X1MenuNode> _sub_nodes = new List<X1MenuNode>();

        /// <summary>
        /// The serializer creates nodes through this constructor before filling them, so a new node
        /// starts with empty lists and every optional field unset.
        /// </summary>
        public X1MenuNode() {}

        /// <summary>
        /// Copies the node and, recursively, its sub-nodes into new lists, so a search can prune the
        /// copy's lists without touching the original tree. The leafs themselves are shared.
        /// </summary>
        public X1MenuNode(X1MenuNode node)
        {
            // Copies the backing fields rather than the properties, so an unset optional stays
            // null in the copy instead of turning into a sent zero. A null node throws
            // NullReferenceException here.
            _guid = node._guid;
            _textguid = node._textguid;
            _order = node._order;
            _flags = node._flags;
            _icon_guid = node._icon_guid;
            _HideIfDeviceNotPresent = node._HideIfDeviceNotPresent;
            _Refresh = node._Refresh;
            _VisibleReference = node._VisibleReference;
            _VisibleCondition = node._VisibleCondition;
            _VisibleValue = node._VisibleValue;
            // Only the list is new: adding or removing leafs on the copy leaves the source alone,
            // but changing a leaf object changes it in both trees.
            _leafs.AddRange(node.leafs);
            // Recursion makes a new node for every descendant, so the copy holds as many nodes as
            // the source subtree. The extension object is not copied, so undeclared fields of the
            // source are absent from the copy.
            _sub_nodes.AddRange(node.sub_nodes.Select(subNode => new X1MenuNode(subNode)));
        }

        private uint _guid;
        /// <summary>
        /// FixedSize writes the uint as fixed32, always four bytes; IsRequired makes it written
        /// even when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        private uint _textguid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"textguid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint textguid
        {
            get { return _textguid; }
            set { _textguid = value; }
        }

        private int? _order;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int order
        {
            // An unset order reads as 0, the same as an order set to 0; only orderSpecified tells
            // them apart.
            get { return _order ?? default(int); }
            set { _order = value; }
        }
        [XmlIgnore]
        public bool orderSpecified
        {
            get { return _order != null; }
            // Acts only when the request differs from the current state: true on an unset field
            // stores the getter's value, which is 0, and false drops the value to null. Example:
            // after order = 5, orderSpecified = true leaves 5, while orderSpecified = false clears
            // it and order then reads 0.
            set { if (value == (_order == null)) _order = value ? this.order : (int?)null; }
        }
        /// <summary>
        /// protobuf-net finds this method by its name and writes tag 3 only when it returns true.
        /// </summary>
        private bool ShouldSerializeorder() { return orderSpecified; }
        /// <summary>
        /// Returns order to the unset state, as if it had never been read or assigned.
        /// </summary>
        private void Resetorder() { orderSpecified = false; }

        /// <summary>
        /// Repeated field: each leaf is written as its own tag 4 entry, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"leafs")]
        public List<X1MenuLeaf> leafs
        {
            get { return _leafs; }
        }

        /// <summary>
        /// Each child is written as a tag 5 sub-message in list order, so writing recurses once per
        /// level of the tree.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"sub_nodes")]
        public List<X1MenuNode> sub_nodes
        {
            get { return _sub_nodes; }
        }

        private uint? _flags;
        /// <summary>
        /// Written as a varint, so small flag values take one byte; an unset flags reads as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"flags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        private uint? _icon_guid;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"icon_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint icon_guid
        {
            get { return _icon_guid ?? default(uint); }
            set { _icon_guid = value; }
        }
        [XmlIgnore]
        public bool icon_guidSpecified
        {
            get { return _icon_guid != null; }
            set { if (value == (_icon_guid == null)) _icon_guid = value ? this.icon_guid : (uint?)null; }
        }
        private bool ShouldSerializeicon_guid() { return icon_guidSpecified; }
        private void Reseticon_guid() { icon_guidSpecified = false; }

        private uint? _HideIfDeviceNotPresent;
        /// <summary>
        /// Tags 8 to 10 are not declared in this class, so any such fields in the input land in the
        /// extension object. This one is fixed32.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"HideIfDeviceNotPresent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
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

        private bool? _Refresh;
        /// <summary>
        /// A bool is written as a varint 0 or 1; the nullable field keeps an explicit false apart
        /// from an absent Refresh.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Refresh", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

        private uint? _VisibleReference;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"VisibleReference", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"VisibleCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        private int? _VisibleValue;
        /// <summary>
        /// An int written as a TwosComplement varint takes ten bytes when negative: -1 is written
        /// as ten bytes, while 1 takes one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"VisibleValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// protobuf-net calls this to store and fetch fields the contract does not declare. With
        /// createIfMissing false the backing field may stay null, so nodes without unknown fields
        /// hold no extension object.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
