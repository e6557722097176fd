// Stand-in for the maker's cloud servers (sign-in, cloud API, legacy web service, update downloads):
// starts them as one local HTTP server and serves until the process is ended.
using System;
using System.Threading;

namespace CloudServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("Usage: CloudServer.exe <port> <users.json> [<download folder>]");
                return 2;
            }

            var server = new StandInCloud(port, args[1], args.Length > 2 ? args[2] : null);
            server.Start();
            Console.WriteLine("Cloud stand-in on {0}/ (users: {1}, downloads: {2})", server.Authority, args[1], args.Length > 2 ? args[2] : "none");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
