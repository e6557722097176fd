/*
 * Checks whether a socket still has a live peer by polling it for readability. A socket that
 * reports readable yet has no bytes waiting is treated as closed, and a socket error is logged and
 * reported as disconnected.
 */
using System.Net.Sockets;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.Utilities
{
    /// <summary>
    /// Socket connection extensions
    /// </summary>
    public static class SocketExtensions
    {
        /// <summary>
        /// Tests if socket is still connected
        /// </summary>
        public static bool IsConnected(this Socket socket)
        {
            try
            {
                // The poll waits up to 500 microseconds, and it also reports readable once the
                // peer has closed, which is why Available is checked as well.
                bool part1 = socket.Poll(500, SelectMode.SelectRead);
                int available = socket.Available;
                if (part1 && available == 0)
                {
                    part1 = socket.Poll(500, SelectMode.SelectRead);
                    available = socket.Available;
                }

                if (part1 == true && available == 0)
                {
                    //disconnected:
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (SocketException ex)
            {
                ObvonoLogger.Log.Error(ex);
                return false;
            }
        }
    }
}
