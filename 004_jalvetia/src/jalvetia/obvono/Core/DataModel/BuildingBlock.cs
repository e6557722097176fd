/*
 * Entity holding functional blocks and parameter arrays keyed by uint id, and disposing them when
 * it is disposed.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace

namespace Jalvetia.Obvono.Core.DataModel
{
    class BuildingBlock : EntityBase
    {
        public BuildingBlock(BuildingBlock oldBuildingBlock) : base(oldBuildingBlock)
        {
            // A new dictionary with the same entry objects: a copy shares its blocks with the
            // source, so disposing either disposes them for both. The source and its dictionary
            // must not be null.
            FnBlocksAndArraysByGuid = new Dictionary<uint, EntityBase>(oldBuildingBlock.FnBlocksAndArraysByGuid);
        }

        /// <summary>
        /// Dictionary containing FunctionalBlocks and ParameterArrays
        /// </summary>
        public Dictionary<uint, EntityBase> FnBlocksAndArraysByGuid { get; set; }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && FnBlocksAndArraysByGuid != null)
            {
                foreach (var fndbl in FnBlocksAndArraysByGuid.Values)
                {
                    fndbl.Dispose();
                }
                FnBlocksAndArraysByGuid.Clear();
            }
        }
    }
}
