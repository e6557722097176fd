namespace Core.Logic.XPAHandler.Data
{
    /// <summary>
    /// The value of one float parameter in a parameter file: its GUID, the value and
    /// whether it was changed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"DataBlockFloat")]
    public class DataBlockFloat
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Guid { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ActualValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float ActualValue { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"HasChanged", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool HasChanged { get; set; }
    }
}
