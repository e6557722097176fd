namespace Core.Logic.XPAHandler.Data
{
    /// <summary>
    /// A byte-array value of the system as stored in a parameter file block: its magic, the bytes
    /// and whether they were changed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ByteArrayDataContainer")]
    public class ByteArrayDataContainer
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Magic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ByteArrayMagic Magic { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Buffer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] Buffer { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"HasChanged", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool HasChanged { get; set; }
    }
}
