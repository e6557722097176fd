/*
 * Protobuf-net messages for the monitor tree. MonitorNode holds leaves in leafs and child nodes in
 * sub_nodes, so nodes nest to any depth. Both nodes and leaves carry device id lists,
 * MonVisibility entries and optional visibility and refresh fields. Optional scalars use nullable
 * backing fields with a matching Specified property and a ShouldSerialize/Reset pair, so a value
 * that was never set is left off the wire instead of being written as zero. Disposal runs
 * top-down: a node disposes its leaves, its sub-nodes recursively and its visibility entries, and
 * each leaf disposes its MonReference and MonVisibility entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace jalvetia.monitortree {

    [global::ProtoBuf.ProtoContract(Name = "MonitorLeaf")]
    public class MonitorLeaf : IDisposable, global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, so it has a plain field. The nullable fields below are the optional members,
        /// whose presence is tracked.
        /// </summary>
        private uint _child_guid;
        private int? _order;
        private uint? _icon_guid;
        /// <summary>
        /// These list fields are readonly and have getter-only properties, so deserialization and
        /// callers append to these same instances.
        /// </summary>
        private readonly List<uint> _dependencyIconGuids = new List<uint>();
        private readonly List<uint> _deviceIdvisible = new List<uint>();
        private readonly List<uint> _deviceIdInvisible = new List<uint>();
        private readonly List<MonReference> _dependencyRefParamList = new List<MonReference>();
        private readonly List<MonVisibility> _visibility = new List<MonVisibility>();
        /// <summary>
        /// Disposes each child before clearing its list, so nested MonReference and MonVisibility
        /// objects are emptied too. A second call finds empty lists and does nothing.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                foreach (var mr in dependencyRefParamList)
                {
                    mr.Dispose();
                }
                dependencyRefParamList.Clear();

                foreach (var mv in visibility)
                {
                    mv.Dispose();
                }
                visibility.Clear();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public MonitorLeaf() {}

  /// <summary>
  /// FixedSize writes this as a 4-byte fixed32 whatever its value. IsRequired means it is written
  /// even when it is 0.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"child_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public uint child_guid
  {
    get { return _child_guid; }
    set { _child_guid = value; }
  }

  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int order
  {
    // Reads 0 when absent, so 0 is ambiguous without orderSpecified.
    get { return _order ?? default(int); }
    set { _order = value; }
  }
  [XmlIgnore]
  public bool orderSpecified
  {
    get { return _order != null; }
    // Example: with _order null, setting orderSpecified true stores 0. With _order 5, setting it
    // false clears the value, and setting it true keeps 5.
    set { if (value == (_order == null)) _order = value ? this.order : (int?)null; }
  }
  /// <summary>
  /// Looked up by name by protobuf-net. A false result keeps the field out of the output.
  /// </summary>
  private bool ShouldSerializeorder() { return orderSpecified; }
  private void Resetorder() { orderSpecified = false; }

  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public uint icon_guid
  {
    get { return _icon_guid ?? default(uint); }
    // Setting icon_guid always marks it present, even when the value is 0, so a stored 0 is
    // serialized.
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

  /// <summary>
  /// Repeated fixed32 entries of 4 bytes each. An empty list writes nothing for field 4.
  /// </summary>
  [global::ProtoBuf.ProtoMember(4, Name=@"dependencyIconGuids", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public List<uint> dependencyIconGuids
  {
    get { return _dependencyIconGuids; }
  }

  /// <summary>
  /// deviceIdvisible and deviceIdInvisible are independent lists, and nothing here stops one id
  /// appearing in both.
  /// </summary>
  [global::ProtoBuf.ProtoMember(5, Name=@"deviceIdvisible", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public List<uint> deviceIdvisible
  {
    get { return _deviceIdvisible; }
  }

  [global::ProtoBuf.ProtoMember(6, Name=@"deviceIdInvisible", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public List<uint> deviceIdInvisible
  {
    get { return _deviceIdInvisible; }
  }

  /// <summary>
  /// Each MonReference in this list is disposed together with the leaf in Dispose.
  /// </summary>
  [global::ProtoBuf.ProtoMember(7, Name=@"dependencyRefParamList")]
  public List<MonReference> dependencyRefParamList
  {
    get { return _dependencyRefParamList; }
  }

  [global::ProtoBuf.ProtoMember(8, Name=@"visibility")]
  public List<MonVisibility> visibility
  {
    get { return _visibility; }
  }

  /// <summary>
  /// This is tag 9 here but tag 11 on MonitorNode. The two classes share member names but not field
  /// numbers, so bytes encoded for one type cannot be read as the other.
  /// </summary>
  private uint? _HideIfDeviceNotPresent;
  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"HideIfDeviceNotPresent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public uint HideIfDeviceNotPresent
  {
    // Reads 0 when absent; HideIfDeviceNotPresentSpecified says whether a value was actually
    // stored.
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
  /// DataFormat.Default encodes the bool as a varint 0 or 1, so a present false still goes on the
  /// wire and differs from an absent value.
  /// </summary>
  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Refresh", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public bool Refresh
  {
    // An absent Refresh and a stored false both read as false here; RefreshSpecified separates
    // them.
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
  /// <summary>
  /// TwosComplement on a uint gives a plain varint: 1 byte for values below 128, and up to 5 bytes
  /// for large ones.
  /// </summary>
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
  /// <summary>
  /// VisibleCondition and VisibleValue are separate optional members. Each is serialized only when
  /// its own Specified flag is true, so one can be sent without the other.
  /// </summary>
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

  private int? _VisibleValue;
  /// <summary>
  /// This field is signed and uses TwosComplement rather than ZigZag, so a negative value such as
  /// -1 takes 10 bytes on the wire, while small positive values stay short.
  /// </summary>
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

  private global::ProtoBuf.IExtension extensionObject;
  /// <summary>
  /// Keeps fields with unknown tags read from the input, so they are written back when the object
  /// is serialized again.
  /// </summary>
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }



    /// <summary>
    /// Recursive node type: sub_nodes holds further MonitorNode objects, so one instance can own a
    /// whole branch of the tree.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "MonitorNode")]
    public class MonitorNode : IDisposable, global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// guid and textguid are both required and have no nullable backing.
        /// </summary>
        private uint _guid;
        private uint _textguid;
        private int? _order;
        private uint? _asTable;
        private uint? _icon_guid;
        private readonly List<MonitorLeaf> _leafs = new List<MonitorLeaf>();
        private readonly List<MonitorNode> _sub_nodes = new List<MonitorNode>();
        private readonly List<uint> _deviceIdvisible = new List<uint>();
        private readonly List<uint> _deviceIdInvisible = new List<uint>();
        private readonly List<MonVisibility> _visibility = new List<MonVisibility>();
        /// <summary>
        /// Recurses through sub_nodes, so disposing one node empties every leaf, sub-node and
        /// visibility list beneath it. The call depth grows with the depth of the tree.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // Each list is disposed item by item and then cleared, so the node holds no
                // children afterwards.
                foreach (var leaf in leafs)
                {
                    leaf.Dispose();
                }
                leafs.Clear();

                foreach (var node in sub_nodes)
                {
                    node.Dispose();
                }
                sub_nodes.Clear();

                foreach (var mv in visibility)
                {
                    mv.Dispose();
                }
                visibility.Clear();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The class has no finalizer. SuppressFinalize follows the standard dispose pattern
            // for derived types that add one.
            GC.SuppressFinalize(this);
        }

        public MonitorNode() {}

  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public uint guid
  {
    get { return _guid; }
    set { _guid = value; }
  }

  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"textguid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public uint textguid
  {
    get { return _textguid; }
    set { _textguid = value; }
  }

  /// <summary>
  /// order is a signed int varint, so a negative order costs 10 bytes. It is tag 3 here but tag 2
  /// on MonitorLeaf.
  /// </summary>
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int order
  {
    get { return _order ?? default(int); }
    set { _order = value; }
  }
  [XmlIgnore]
  public bool orderSpecified
  {
    get { return _order != null; }
    set { if (value == (_order == null)) _order = value ? this.order : (int?)null; }
  }
  private bool ShouldSerializeorder() { return orderSpecified; }
  private void Resetorder() { orderSpecified = false; }

  /// <summary>
  /// Tags 4 and 5 hold nested messages, and each element is written as its own length-delimited
  /// entry.
  /// </summary>
  [global::ProtoBuf.ProtoMember(4, Name=@"leafs")]
  public List<MonitorLeaf> leafs
  {
    get { return _leafs; }
  }

  [global::ProtoBuf.ProtoMember(5, Name=@"sub_nodes")]
  public List<MonitorNode> sub_nodes
  {
    get { return _sub_nodes; }
  }

  /// <summary>
  /// Optional uint written as a varint. It reads 0 when absent, so use asTableSpecified to tell an
  /// absent value from 0.
  /// </summary>
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"asTable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint asTable
  {
    get { return _asTable ?? default(uint); }
    set { _asTable = value; }
  }
  [XmlIgnore]
  public bool asTableSpecified
  {
    get { return _asTable != null; }
    set { if (value == (_asTable == null)) _asTable = value ? this.asTable : (uint?)null; }
  }
  private bool ShouldSerializeasTable() { return asTableSpecified; }
  private void ResetasTable() { asTableSpecified = false; }

  /// <summary>
  /// The same tag caution applies here: icon_guid is tag 7 on MonitorNode but tag 3 on MonitorLeaf.
  /// </summary>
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

  [global::ProtoBuf.ProtoMember(8, Name=@"deviceIdvisible", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public List<uint> deviceIdvisible
  {
    get { return _deviceIdvisible; }
  }

  [global::ProtoBuf.ProtoMember(9, Name=@"deviceIdInvisible", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public List<uint> deviceIdInvisible
  {
    get { return _deviceIdInvisible; }
  }

  /// <summary>
  /// Unlike MonitorLeaf, a node has no dependencyIconGuids or dependencyRefParamList. It carries
  /// visibility through this list and the Visible* fields below.
  /// </summary>
  [global::ProtoBuf.ProtoMember(10, Name=@"visibility")]
  public List<MonVisibility> visibility
  {
    get { return _visibility; }
  }

  private uint? _HideIfDeviceNotPresent;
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
  [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"VisibleValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int VisibleValue
  {
    get { return _VisibleValue ?? default(int); }
    // Setting VisibleValue to any int, including 0, marks it present.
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
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
