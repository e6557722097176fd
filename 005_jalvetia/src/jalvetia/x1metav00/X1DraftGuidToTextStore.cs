/*
 * A protobuf-net message for one language's text file. It holds a header of a fixed-size magic and
 * two varint version numbers, then the language, then a repeated list of GUID-to-text entries.
 * Because the list property has no setter, deserializing adds the entries to the list that already
 * exists.
 */
using System.Collections.Generic;

namespace jalvetia.x1metav00
{
    /// <summary>
    /// A text file of the system: the texts of one language by text GUID. Laid out like the meta
    /// store: magic, major and minor version first.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"X1DraftGuidToTextStore")]
    public class X1DraftGuidToTextStore : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"magic", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint magic { get; set; }

        /// <summary>
        /// TwosComplement writes the version numbers as plain varints, so small versions take one
        /// byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint major_version { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint minor_version { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string language { get; set; }

        /// <summary>
        /// The list is created once and never replaced, so g2t is never null. An empty list writes
        /// no field-5 entries, since the member is not required.
        /// </summary>
        private readonly List<X1DraftGuidToText> _g2t = new List<X1DraftGuidToText>();
        [global::ProtoBuf.ProtoMember(5, Name = @"g2t", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<X1DraftGuidToText> g2t
        {
            get { return _g2t; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
