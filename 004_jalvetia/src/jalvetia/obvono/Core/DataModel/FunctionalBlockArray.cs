using System.Collections.Generic;
using System.Linq;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Contains functional block instances and is the base for functional block arrays.
    /// </summary>
    /// <seealso cref="EntityBase" />
    public class FunctionalBlockArray : EntityBase
    {
        /// <summary>
        /// Gets or sets the reference type of the current functional block array.
        /// </summary>
        public FunctionalBlockType BaseFbtRef { get; set; }

        /// <summary>
        /// Gets or sets a collection of functional blocks.
        /// </summary>
        public Dictionary<uint, FunctionalBlock> FnBlocksByGuid { get; set; }

        public FunctionalBlockArray()
        {
        }

        public FunctionalBlockArray(FunctionalBlockArray oldFunctionalBlockArray) : base(oldFunctionalBlockArray)
        {
            // Each block is copied deeply. BaseFbtRef is not copied.
            FnBlocksByGuid =
                new Dictionary<uint, FunctionalBlock>(oldFunctionalBlockArray.FnBlocksByGuid.ToDictionary(pair => pair.Key, pair => new FunctionalBlock(pair.Value)));
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                if (FnBlocksByGuid != null)
                {
                    foreach (var block in FnBlocksByGuid.Values)
                    {
                        block.Dispose();
                    }
                    FnBlocksByGuid.Clear();
                }
                // Releases the reference to the shared block type; other arrays may still use it.
                BaseFbtRef = null;
            }
        }
    }
}
