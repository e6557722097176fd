using System.Collections.Generic;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Symbols of the units that parameter and monitor types name by unit id.
    /// </summary>
    public static class JalvetiaUnits
    {
        /// <summary>
        /// The first commit names no unit ids with their symbols, so no id is known here yet.
        /// </summary>
        private static readonly Dictionary<uint, string> ScientificSymbols = new Dictionary<uint, string>();

        /// <summary>
        /// The symbol of the unit, null for an unknown unit id.
        /// </summary>
        public static string LookupUnitScientificSymbol(uint unit)
        {
            ScientificSymbols.TryGetValue(unit, out string symbol);
            return symbol;
        }
    }
}
