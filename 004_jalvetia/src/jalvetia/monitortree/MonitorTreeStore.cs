/*
 * Protobuf-net root message of the store. It holds a required magic number and required major and
 * minor versions, followed by the list of menus, each of which holds MonitorNode trees.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace jalvetia.monitortree {
    [global::ProtoBuf.ProtoContract(Name="MonitorTreeStore")]
    public class MonitorTreeStore : global::ProtoBuf.IExtensible
    {
        private uint _magic;
        private uint _major_version;
        private uint _minor_version;
        private readonly List<MonitorMenu> _menues = new List<MonitorMenu>();
        public MonitorTreeStore() {}
  
  /// <summary>
  /// FixedSize keeps magic at exactly 4 bytes after its tag, whatever its value.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"magic", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public uint magic
  {
    get { return _magic; }
    set { _magic = value; }
  }

  /// <summary>
  /// Both version numbers are required varints and are written even when they are 0.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint major_version
  {
    get { return _major_version; }
    set { _major_version = value; }
  }

  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint minor_version
  {
    get { return _minor_version; }
    set { _minor_version = value; }
  }

  /// <summary>
  /// Like MonitorMenu, the store is not IDisposable, so disposal has to go through the nodes in
  /// each menu.
  /// </summary>
  [global::ProtoBuf.ProtoMember(4, Name=@"menues")]
  public List<MonitorMenu> menues
  {
    get { return _menues; }
  }

  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
