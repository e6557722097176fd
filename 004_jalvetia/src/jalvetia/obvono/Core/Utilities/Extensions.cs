using System.Collections.Generic;
using System.Linq;

namespace Jalvetia.Obvono.Core.Utilities
{
    /// <summary>
    /// Extension helpers over collections.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// A copy of the sequence, so the source can change without touching the copy.
        /// </summary>
        public static IEnumerable<T> Clone<T>(this IEnumerable<T> source)
        {
            return source.ToList();
        }
    }
}
