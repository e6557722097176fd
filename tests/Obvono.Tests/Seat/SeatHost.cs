using Jalvetia.Obvono.Core.Logic;
using Obvono.Tests.Model;
using Obvono.SampleSystemBuilder;

namespace Obvono.Tests.Seat
{
    /// <summary>
    /// The program with the sample system's model as if connected: its values and files reached
    /// through a TestGobexHandler, its system functions and seat presets files preloaded; over CAN when asked (the
    /// functions set system states on the simulated logical master).
    /// </summary>
    internal static class SeatHost
    {
        public static TestHost Start(out TestGobexHandler gobex, bool overCan = false)
        {
            var host = new TestHost();
            if (overCan) host.Run("connect can");
            var sample = new SampleModel();
            FilePreloadContentProvider.GetPreloadContentByKey(FilePreloadContentProvider.SYSFNCT_KEY).Content = SampleSeatSystem.SystemFunctionsFile();
            FilePreloadContentProvider.GetPreloadContentByKey(FilePreloadContentProvider.SEAT_PRESET_KEY).Content = SampleSeatSystem.SeatPresetsFile();
            gobex = new TestGobexHandler();
            host.Shell.Gobex = gobex;
            host.Shell.System = sample.Model;
            return host;
        }
    }
}
