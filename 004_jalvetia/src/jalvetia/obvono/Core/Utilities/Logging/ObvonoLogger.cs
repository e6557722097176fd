/*
 * Provides one NLog logger, named after this class, that every helper here writes to; Shutdown
 * flushes and closes NLog's targets.
 */
using NLog;
using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Core.Utilities.Logging
{
    [ExcludeFromCodeCoverage]
    public static class ObvonoLogger
    {
        public static Logger Log { get; }

        static ObvonoLogger()
        {
            LogManager.ReconfigExistingLoggers();
            Log = LogManager.GetCurrentClassLogger();
        }

        public static void Shutdown()
        {
            LogManager.Shutdown();
        }
    }
}
