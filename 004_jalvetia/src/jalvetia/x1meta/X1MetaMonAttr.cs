/*
 * Holds one monitor-type flag as protobuf field 1, which is marked required, so protobuf-net
 * writes it even when it is false; fields the class does not know go to the extension object and
 * are written back.
 */
namespace jalvetia.x1meta
{
    /// <summary>
    /// Attributes of a monitor type: whether the monitor can always be registered for reading.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "X1MetaMonAttr")]
    public class X1MetaMonAttr : global::ProtoBuf.IExtensible
    {
        private bool _allwaysregistrable;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"allwaysregistrable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool allwaysregistrable
        {
            get { return _allwaysregistrable; }
            set { _allwaysregistrable = value; }
        }

        /// <summary>
        /// Created only when GetExtensionObject is asked with createIfMissing.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
