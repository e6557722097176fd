using System;
using System.Net.Security;
using System.Net.Sockets;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.Utilities.Security
{
    /// <summary>
    /// Checks of server certificates.
    /// </summary>
    public static class CertificateTools
    {
        /// <summary>
        /// True when the message broker can be trusted: a broker reached without TLS (amqp) shows
        /// no certificate; one reached over TLS (amqps) must show a certificate that is valid for its
        /// host. The update server is not contacted.
        /// </summary>
        public static bool CheckMessageBrokerCertificate(string updateServerUrl, Uri brokerUri)
        {
            if (!string.Equals(brokerUri.Scheme, "amqps", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            var errors = SslPolicyErrors.None;
            try
            {
                using (var client = new TcpClient(brokerUri.Host, brokerUri.IsDefaultPort ? 5671 : brokerUri.Port))
                using (var ssl = new SslStream(client.GetStream(), false, (sender, certificate, chain, policyErrors) =>
                {
                    errors = policyErrors;
                    return true;
                }))
                {
                    ssl.AuthenticateAsClient(brokerUri.Host);
                }
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e, "Broker certificate could not be read");
                return false;
            }

            if (errors != SslPolicyErrors.None)
            {
                ObvonoLogger.Log.Error($"Broker certificate of {brokerUri.Host}: {errors}");
            }
            return errors == SslPolicyErrors.None;
        }
    }
}
