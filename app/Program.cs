using System;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Obvono.App
{
    public static class Program
    {
        /// <summary>
        /// Starts the tool; with arguments it runs them as one command, else it reads commands from
        /// standard input until exit or end of input.
        /// </summary>
        public static int Main(string[] args)
        {
            Settings settings = Settings.Load();
            Startup.Initialize(settings, Console.Out);
            var shell = new Shell(settings, Console.Out);
            if (args.Length > 0)
            {
                shell.Execute(string.Join(" ", args));
            }
            else
            {
                shell.Run(Console.In);
            }
            ObvonoLogger.Shutdown();
            return 0;
        }
    }
}
