/*
 * Holds the root message of a menu tree file for protobuf-net: a fixed32 magic value, a major and
 * a minor version written as varints, and the list of per-level menus. All three scalars are
 * required, so they are written even when zero. The menu list is get-only and starts empty, so
 * readers append to it. Undeclared fields are kept in the extension object for a round trip.
 */
using System.Collections.Generic;

namespace jalvetia.x1menutree.v00
{
    /// <summary>
    /// The menu tree file of the system: magic, major/minor version and the menus by level. Laid
    /// out like the monitor tree store (jalvetia.monitortree.MonitorTreeStore).
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "X1MenuTreeStore")]
    public class X1MenuTreeStore : global::ProtoBuf.IExtensible
    {
        private uint _magic;
        private uint _major_version;
        private uint _minor_version;
        /// <summary>
        /// Never null: an empty store serializes with no tag 4 entries at all.
        /// </summary>
        private readonly List<X1LevelMenu> _menues = new List<X1LevelMenu>();
        public X1MenuTreeStore() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"magic", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint magic
        {
            get { return _magic; }
            set { _magic = value; }
        }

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

        [global::ProtoBuf.ProtoMember(4, Name=@"menues")]
        public List<X1LevelMenu> menues
        {
            get { return _menues; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
