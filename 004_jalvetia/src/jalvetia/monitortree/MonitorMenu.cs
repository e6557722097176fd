/*
 * Protobuf-net message for one menu: a required level, a required guid and a list of root
 * MonitorNode trees.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace jalvetia.monitortree {
    [global::ProtoBuf.ProtoContract(Name = "MonitorMenu")]
    public class MonitorMenu : global::ProtoBuf.IExtensible
    {
        private uint _menu_level;
        private uint _guid;
        private readonly List<MonitorNode> _root_nodes = new List<MonitorNode>();
        public MonitorMenu() {}

  /// <summary>
  /// Required varint at tag 1, written even when it is 0.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"menu_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint menu_level
  {
    get { return _menu_level; }
    set { _menu_level = value; }
  }

  /// <summary>
  /// MonitorMenu is not IDisposable, so releasing the trees means disposing each node in
  /// root_nodes.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, Name=@"root_nodes")]
  public List<MonitorNode> root_nodes
  {
    get { return _root_nodes; }
  }

  /// <summary>
  /// Required fixed32 at tag 3, so it always takes 4 bytes after its tag.
  /// </summary>
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public uint guid
  {
    get { return _guid; }
    set { _guid = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
