using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CloudServer;

namespace Obvono.Tests.Cloud
{
    /// <summary>
    /// The program with its cloud settings pointing at the stand-in cloud server, started in-process on
    /// a free loopback port with the sample users file and a download folder of its own.
    /// </summary>
    public sealed class CloudHost : IDisposable
    {
        public CloudHost()
        {
            int port = FreePort();
            Downloads = Path.Combine(Path.GetTempPath(), "obvono-downloads-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Downloads);
            Server = new StandInCloud(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cloud", "users.sample.json"), Downloads);
            Server.Start();
            Host = new TestHost(settings: new NameValueCollection
            {
                { "CloudBaseUrl", Server.Authority + "/" },
                { "SignInAuthority", Server.Authority },
                { "LegacyCloudUrl", Server.Authority + "/legacy" },
                { "UpdateServerUrl", Server.Authority + "/" },
            });
        }

        public StandInCloud Server { get; }
        public TestHost Host { get; }
        public string Downloads { get; }

        public string Run(string line) => Host.Run(line);

        /// <summary>
        /// A loopback port nothing listens on.
        /// </summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            Host.Dispose();
            Server.Dispose();
            Directory.Delete(Downloads, true);
        }
    }
}
