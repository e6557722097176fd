/*
 * Describes, as a protobuf-net message, where one monitor value is found: a fixed32 device id, two
 * enums, several uint fields written as varints and a float factor. Each member is a plain
 * auto-property marked required, so every field is written on each save, zeros included. There is
 * no Specified state to tell an absent field apart from zero.
 */
namespace jalvetia.x1meta
{
    /// <summary>
    /// Where a monitor value lies on the CAN bus: device, object kind and address, the byte
    /// position and size of the value in the object, its data type and the factor that scales the
    /// raw value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "X1MetaMonitorCanDesc")]
    public class X1MetaMonitorCanDesc : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"deviceId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint deviceId { get; set; }

        /// <summary>
        /// The enum is written as a varint of its numeric value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"objecttype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MonitorObjectType objecttype { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"datatype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MonitorDataType datatype { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"dataSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint dataSize { get; set; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"localServiceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint localServiceId { get; set; }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"remoteServiceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint remoteServiceId { get; set; }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint index { get; set; }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"subIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint subIndex { get; set; }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"bytePosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bytePosition { get; set; }

        /// <summary>
        /// A float is always written as four bytes; as the field is required, a factor of 0 is sent
        /// as well.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"conversationFactor", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float conversationFactor { get; set; }

        /// <summary>
        /// Keeps fields not declared here, so a read followed by a rewrite does not drop them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
