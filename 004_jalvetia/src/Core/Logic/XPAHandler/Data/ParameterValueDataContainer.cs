/*
 * Holds a system's parameter or monitor values for a parameter file as a protobuf message: a
 * required magic at field 1 and one optional list per value type at fields 2 to 5. New instances
 * start with empty lists, so entries can be added at once. The copy constructor gives a container
 * whose lists can grow or shrink without touching the other's.
 */
using System.Collections.Generic;

namespace Core.Logic.XPAHandler.Data
{
    /// <summary>
    /// The values of all parameters (or monitors) of a system as a parameter file holds them: the
    /// magic and one list per value type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ParameterValueDataContainer")]
    public class ParameterValueDataContainer
    {
        /// <summary>
        /// Declared because the copy constructor would otherwise take away the implicit
        /// parameterless one.
        /// </summary>
        public ParameterValueDataContainer()
        {
        }

        /// <summary>
        /// A copy with lists of its own holding the same entries.
        /// </summary>
        public ParameterValueDataContainer(ParameterValueDataContainer other)
        {
            Magic = other.Magic;
            // Only the lists are new: the entries are the same objects, so changing an entry's
            // ActualValue through the copy also changes it in the original. A null list stays
            // null.
            DataBlockEnumContainer = other.DataBlockEnumContainer == null ? null : new List<DataBlockEnum>(other.DataBlockEnumContainer);
            DataBlockInt32Container = other.DataBlockInt32Container == null ? null : new List<DataBlockInt32>(other.DataBlockInt32Container);
            DataBlockFloatContainer = other.DataBlockFloatContainer == null ? null : new List<DataBlockFloat>(other.DataBlockFloatContainer);
            DataBlockStringContainer = other.DataBlockStringContainer == null ? null : new List<DataBlockString>(other.DataBlockStringContainer);
        }

        /// <summary>
        /// Field 1 is required, so the magic is written even when every list is empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Magic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ParameterMagic Magic { get; set; }

        /// <summary>
        /// Optional, and an empty list adds no bytes to the message.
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
