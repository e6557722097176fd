/*
 * Carries the values flagged for a patch as a protobuf message. It uses the same field numbers and
 * entry types as ParameterValueDataContainer: a required magic at field 1 and the enum, int32,
 * float and string lists at fields 2 to 5. Each list starts empty, and there is no copy
 * constructor.
 */
using System.Collections.Generic;

namespace Core.Logic.XPAHandler.Data
{
    /// <summary>
    /// The values of the parameters flagged for a patch, in the same form as
    /// ParameterValueDataContainer.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PatchParameterValueDataContainer")]
    public class PatchParameterValueDataContainer
    {
        /// <summary>
        /// Required, so it is written even for a patch with no values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Magic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ParameterMagic Magic { get; set; }

        /// <summary>
        /// A list left empty writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"DataBlockEnumContainer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DataBlockEnum> DataBlockEnumContainer { get; set; } = new List<DataBlockEnum>();

        [global::ProtoBuf.ProtoMember(3, Name = @"DataBlockInt32Container", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DataBlockInt32> DataBlockInt32Container { get; set; } = new List<DataBlockInt32>();

        [global::ProtoBuf.ProtoMember(4, Name = @"DataBlockFloatContainer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DataBlockFloat> DataBlockFloatContainer { get; set; } = new List<DataBlockFloat>();

        [global::ProtoBuf.ProtoMember(5, Name = @"DataBlockStringContainer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DataBlockString> DataBlockStringContainer { get; set; } = new List<DataBlockString>();
    }
}
