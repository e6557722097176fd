using System;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Restricted to value types so monitor values can be patched without allocation or null
    /// checks.
    /// </summary>
    internal interface IMonitorValueTemplate<T> where T : struct
    {
        /// <summary>
        /// Predicate to compute whether local patching is required. Normally returns false, but
        /// can be patched if some device do not exchange the same data type for specific monitors.
        /// </summary>
        Func<T, uint, T> PatchPredicate { get ; set; }
    }
}
