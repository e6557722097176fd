/*
 * Extends the store's protobuf message with five repeated fields numbered 13 to 17, each backed by
 * a list that is created with the object and never replaced. Because protobuf-net adds decoded
 * items to these lists, decoding twice into the same store leaves both sets of items in it. An
 * empty list writes no field at all.
 */
using System.Collections.Generic;
using Jalvetia.Obvono.Core.DataModel;

namespace jalvetia.x1meta
{
    /// <summary>
    /// The lists the x1meta store adds to the draft store (005 X1MetaStoreAndFuncBlocks.cs): string parameter
    /// types, the MIO switch and function definitions and the exception handler definitions. Like
    /// the other lists they are get-only, so decoding appends to them.
    /// </summary>
    public partial class X1MetaStore
    {
        private readonly List<X1MetaParamTypeString> _par_types_string = new List<X1MetaParamTypeString>();
        /// <summary>
        /// Field numbers 13 to 17 must stay unique across both parts of the partial class, or a
        /// decoded value would land in the wrong member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, Name = @"par_types_string", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<X1MetaParamTypeString> par_types_string
        {
            get { return _par_types_string; }
        }

        private readonly List<SwitchDefinition> _MioSwitches = new List<SwitchDefinition>();
        [global::ProtoBuf.ProtoMember(14, Name = @"MioSwitches", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SwitchDefinition> MioSwitches
        {
            get { return _MioSwitches; }
        }

        private readonly List<FunctionDefinition> _MioFunctions = new List<FunctionDefinition>();
        [global::ProtoBuf.ProtoMember(15, Name = @"MioFunctions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FunctionDefinition> MioFunctions
        {
            get { return _MioFunctions; }
        }

        private readonly List<CombinedFunctionDefinition> _CombinedMioFunctions = new List<CombinedFunctionDefinition>();
        [global::ProtoBuf.ProtoMember(16, Name = @"CombinedMioFunctions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CombinedFunctionDefinition> CombinedMioFunctions
        {
            get { return _CombinedMioFunctions; }
        }

        /// <summary>
        /// Each item of these lists is written as its own length-prefixed message under the field's
        /// number, in list order, so the order survives a round trip.
        /// </summary>
        private readonly List<ExceptionHandlerParams> _ExceptionHdlDef = new List<ExceptionHandlerParams>();
        [global::ProtoBuf.ProtoMember(17, Name = @"ExceptionHdlDef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ExceptionHandlerParams> ExceptionHdlDef
        {
            get { return _ExceptionHdlDef; }
        }
    }
}
