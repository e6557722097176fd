/*
 * Holds the menu of one access level as a protobuf-net message: a required level number, the top
 * menu nodes as nested messages, and a required four-byte identifier.
 */
using System.Collections.Generic;

namespace jalvetia.x1menutree.v00
{
    /// <summary>
    /// The menu of one access level: its top nodes and an id (like jalvetia.monitortree.MonitorMenu).
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "X1LevelMenu")]
    public class X1LevelMenu : global::ProtoBuf.IExtensible
    {
        private uint _menu_level;
        private uint _guid;
        private readonly List<X1MenuNode> _root_nodes = new List<X1MenuNode>();
        public X1LevelMenu() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"menu_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint menu_level
        {
            get { return _menu_level; }
            set { _menu_level = value; }
        }

        /// <summary>
        /// The list has no setter, so deserialization appends nodes to this instance's list, and an
        /// empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"root_nodes")]
        public List<X1MenuNode> root_nodes
        {
            get { return _root_nodes; }
        }

        /// <summary>
        /// Fixed-size encoding always writes four bytes; a varint would need five bytes for values
        /// from 2^28 up, such as 0x12345678.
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
