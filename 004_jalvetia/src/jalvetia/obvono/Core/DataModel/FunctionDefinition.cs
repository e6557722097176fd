using System;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// A MIO function of the meta file: its GUID and whether the ESM may map it (1).
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"FunctionDefinition")]
    public class FunctionDefinition : IDisposable
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint Guid { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"EsmEnabled", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint EsmEnabled { get; set; }

        /// <summary>
        /// Holds nothing to release; the model disposes its definitions as a whole.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
