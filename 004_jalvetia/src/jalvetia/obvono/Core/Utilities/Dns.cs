using System;
using System.Linq;
using System.Net;
using DnsClient;

namespace Jalvetia.Obvono.Core.Utilities
{
    /// <summary>
    /// Resolves a server's DNS alias to the final host name.
    /// </summary>
    public static class Dns
    {
        /// <summary>
        /// When set (by the program, from its settings), these servers are asked in place of the
        /// servers a caller names.
        /// </summary>
        public static IPAddress[] Servers { get; set; }

        /// <summary>
        /// The final host name of the URI's host through the system's DNS; an address is returned
        /// as it is. Throws when the name is not found.
        /// </summary>
        public static string GetAlias(Uri uri)
        {
            if (IPAddress.TryParse(uri.Host, out _))
            {
                return uri.Host;
            }

            return System.Net.Dns.GetHostEntry(uri.Host).HostName;
        }

        /// <summary>
        /// The final host name of the URI's host, asking the given DNS servers (or those of
        /// <see cref="Servers"/> when set). Throws when the name is not found.
        /// </summary>
        public static string GetAlias(Uri uri, IPAddress[] dnsServers)
        {
            if (IPAddress.TryParse(uri.Host, out _))
            {
                return uri.Host;
            }

            var lookup = new LookupClient((Servers ?? dnsServers).Where(server => server != null).ToArray());
            return lookup.GetHostEntry(uri.Host).HostName;
        }
    }
}
