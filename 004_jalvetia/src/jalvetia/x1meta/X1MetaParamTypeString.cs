/*
 * Pairs a nested binary-type message with an encoding number as a protobuf-net message; both are
 * required, so both tags are written on every save.
 */
namespace jalvetia.x1meta
{
    /// <summary>
    /// String parameter type: the binary type block (lengths, default bytes) and the text
    /// encoding of the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "X1MetaParamTypeString")]
    public class X1MetaParamTypeString : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The setter stores the reference it is given, so changes made through pt_bin reach that
        /// same binary-type object. A new instance starts with it null.
        /// </summary>
        private X1MetaParamTypeBin _pt_bin;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"pt_bin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public X1MetaParamTypeBin pt_bin
        {
            get { return _pt_bin; }
            set { _pt_bin = value; }
        }

        private uint _encoding_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"encoding_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint encoding_type
        {
            get { return _encoding_type; }
            set { _encoding_type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
