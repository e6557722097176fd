/*
 * Contract for reading many Gobex values at once, keyed by uint, and writing uint values in bulk.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalvetia.Obvono.Core.Comm
{
    /// <summary>
    ///     Output parameter access.
    /// </summary>
    public interface IBulkInterface
    {
        /// <summary>
        /// Returns raw bytes for each requested key and leaves decoding to the caller.
        /// </summary>
        Dictionary<uint, byte[]> GetGobexValues(List<uint> values, ProgressChangedEventHandler progress);

        void WriteGobexValues(Dictionary<uint, uint> values, ProgressChangedEventHandler progress, RunWorkerCompletedEventHandler completed);
    }
}
