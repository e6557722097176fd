/*
 * Declares a one-member protobuf-net enum whose CURRENT value goes on the wire as 1024.
 */
using ProtoBuf;

namespace Projects.ObvonoInfrastructure.DataTypes.ProtoBuf.Obvono.XpaFileList
{
    [ProtoContract(Name = "XpaFileListMagic")]
    public enum XpaFileListMagic
    {
        [ProtoEnum(Name = "CURRENT", Value = 1024)]
        CURRENT = 1024,
    }
}
