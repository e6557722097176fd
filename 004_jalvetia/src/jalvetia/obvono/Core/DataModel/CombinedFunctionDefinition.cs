using System;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Two MIO functions on one button: the file names them by GUID, the meta import links the
    /// definitions.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CombinedFunctionDefinition")]
    public class CombinedFunctionDefinition : IDisposable
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"GuidFunctionOne", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint GuidFunctionOne { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"GuidFunctionTwo", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint GuidFunctionTwo { get; set; }

        public FunctionDefinition FunctionOne { get; set; }

        public FunctionDefinition FunctionTwo { get; set; }

        /// <summary>
        /// Drops the links; the function definitions belong to the model's list.
        /// </summary>
        public void Dispose()
        {
            FunctionOne = null;
            FunctionTwo = null;
        }
    }
}
