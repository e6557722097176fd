using System;
using System.Net.Http;
using System.Threading.Tasks;
using IdentityModel.Client;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;

namespace Jalvetia.Obvono.Cloud.Utilities.OidcClientEnvironment
{
    /// <summary>
    ///     The sign-in environment of the cloud: the identity server (authority), the cloud API and the
    ///     client registered there, with the browser that shows the sign-in page.
    /// </summary>
    public class MyEvvodorOidcClientEnvironment : IOidcClientEnvironment
    {
        private readonly string _clientId;
        private readonly string _redirectUri;
        private readonly IBrowser _browser;

        public MyEvvodorOidcClientEnvironment(string authority, string cloudBaseUrl, string clientId, string redirectUri, IBrowser browser)
        {
            Authority = authority;
            CloudBaseUrl = cloudBaseUrl;
            _clientId = clientId;
            _redirectUri = redirectUri;
            _browser = browser;
        }

        public string Authority { get; set; }

        public string CloudBaseUrl { get; set; }

        public string EndSessionEndpointUrl { get; set; }

        /// <summary>
        ///     Reads the identity server's discovery document; throws when the server cannot be reached
        ///     or gives no valid document.
        /// </summary>
        public async Task Initialize()
        {
            using (var httpClient = new HttpClient())
            {
                var discovery = await httpClient.GetDiscoveryDocumentAsync(Authority);
                if (discovery.IsError)
                {
                    throw new InvalidOperationException(discovery.Error);
                }

                EndSessionEndpointUrl = discovery.EndSessionEndpoint;
            }
        }

        public OidcClientOptions GetOidcClientOptions()
        {
            return new OidcClientOptions
            {
                Authority = Authority,
                ClientId = _clientId,
                RedirectUri = _redirectUri,
                Scope = "openid profile",
                Browser = _browser
            };
        }
    }
}
