using System.Collections.Generic;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Core.Logic.XPAHandler
{
    /// <summary>
    /// Collects why CloningHelper skipped or changed a parameter, one line per event, so the user
    /// can read the log of a cloning run; Clear starts a new log.
    /// </summary>
    public static class CloningLogger
    {
        private static readonly List<string> _logEntries = new List<string>();

        public static IReadOnlyList<string> LogEntries
        {
            get { return _logEntries; }
        }

        public static void Clear()
        {
            _logEntries.Clear();
        }

        /// <summary>
        /// A parameter skipped or found faulty; the parameter may be null when it does not exist.
        /// </summary>
        public static void AddLogEntry(BaseParameter parameter, string reason)
        {
            Add($"{Describe(parameter)}: {reason}");
        }

        /// <summary>
        /// A parameter whose value was changed to fit its range, step or dependencies.
        /// </summary>
        public static void AddDependencyLogEntry(BaseParameter parameter, string reason, object originalValue)
        {
            Add($"{Describe(parameter)}: {reason}; {originalValue} -> {parameter?.ActualValue}");
        }

        private static string Describe(BaseParameter parameter)
        {
            return parameter == null ? "(unknown parameter)" : $"0x{parameter.Guid:X8} {parameter.ActLangDisplayName}";
        }

        private static void Add(string entry)
        {
            _logEntries.Add(entry);
            ObvonoLogger.Log.Info("Cloning: " + entry);
        }
    }
}
