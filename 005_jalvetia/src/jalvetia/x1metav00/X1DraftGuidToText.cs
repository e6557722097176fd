/*
 * A protobuf-net message that pairs one text with a 32-bit GUID; both fields must be present, and
 * fields it does not know are kept in the extension object.
 */
namespace jalvetia.x1metav00
{
    /// <summary>
    /// One text of a text file and its GUID.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"X1DraftGuidToText")]
    public class X1DraftGuidToText : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// FixedSize writes the GUID as four bytes every time, rather than as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint guid { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string text { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
