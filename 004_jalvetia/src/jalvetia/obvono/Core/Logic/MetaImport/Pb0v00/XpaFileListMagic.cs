/*
 * Protobuf enum whose single member, CURRENT, equals 0x400 or 1024 and marks the current XPA file
 * list version.
 */
using ProtoBuf;

namespace Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00
{
    [ProtoContract(Name = "XpaFileListMagic")]
    public enum XpaFileListMagic
    {
        [ProtoEnum(Name = "CURRENT", Value = 1024)]
        CURRENT                 = 0x00000400, // current XPA file list version
    }
}
