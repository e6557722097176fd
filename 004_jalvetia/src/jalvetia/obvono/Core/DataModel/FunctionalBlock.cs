using System.Collections.Generic;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// represents the element FUNCTIONAL_BLOCK of a given meta model definition.
    /// </summary>
    /// <seealso cref="EntityBase" />
    public class FunctionalBlock : EntityBase
    {
        /// <summary>
        /// Gets or sets the selection marker, represents if a functionalblock is part of a node selection during parsing.
        /// </summary>
        internal bool SelectionMarker { get; set; }

        /// <summary>
        /// Gets or sets a reference to the functional block type definition.
        /// </summary>
        public FunctionalBlockType FbtRef { get; set; }
        /// <summary>
        /// Gets or sets the collection of parameter adapters.
        /// </summary>
        public Dictionary<uint, BaseParameter> ParamsByGuid { get; set; }

        public FunctionalBlock()
        {
        }

        /// <summary>
        /// Each parameter is cloned, but FbtRef is not copied and stays null. Throws if the
        /// source's ParamsByGuid is null.
        /// </summary>
        public FunctionalBlock(FunctionalBlock oldFunctionalBlock) : base(oldFunctionalBlock)
        {
            ParamsByGuid = new Dictionary<uint, BaseParameter>();
            foreach (var pair in oldFunctionalBlock.ParamsByGuid)
            {
                ParamsByGuid.Add(pair.Key, pair.Value.Clone());
            }
            SelectionMarker = oldFunctionalBlock.SelectionMarker;
        }

        /// <summary>
        /// Throws when disposing if ParamsByGuid is null. FbtRef is cleared even when disposing is
        /// false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                foreach (var paramAdapter in ParamsByGuid.Values)
                {
                    paramAdapter.Dispose();
                }
                ParamsByGuid.Clear();
            }
            FbtRef = null;
        }
    }
}
