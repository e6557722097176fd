using System;
using System.Threading;
using System.Threading.Tasks;
using IdentityModel.OidcClient;
using Jalvetia.Obvono.Cloud.Utilities.OidcClientEnvironment;

namespace Jalvetia.Obvono.Cloud.Services.OidcClientService
{
    /// <summary>
    /// Signs in through the OIDC client of the environment's options: the browser of those options
    /// shows the sign-in page, and the authorization code it returns is redeemed for the tokens.
    /// </summary>
    public class OidcAuthorizationService
    {
        private readonly OidcClient _oidcClient;
        private CancellationTokenSource _cancellation;

        public OidcAuthorizationService(IOidcClientEnvironment oidcClientEnvironment)
        {
            _oidcClient = new OidcClient(oidcClientEnvironment.GetOidcClientOptions());
        }

        /// <summary>
        /// Occurs when the browser sign-in starts.
        /// </summary>
        public event EventHandler BrowserLoginStarted;

        /// <summary>
        /// Occurs when the browser sign-in has ended, with or without success.
        /// </summary>
        public event EventHandler BrowserLoginFinished;

        /// <summary>
        /// Runs the sign-in; errors of the flow come back in the result, not as exceptions.
        /// </summary>
        public async Task<LoginResult> GetAuthorization()
        {
            _cancellation = new CancellationTokenSource();
            BrowserLoginStarted?.Invoke(this, EventArgs.Empty);
            try
            {
                return await _oidcClient.LoginAsync(new LoginRequest(), _cancellation.Token);
            }
            finally
            {
                BrowserLoginFinished?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Cancels a sign-in that is still running.
        /// </summary>
        public void StopOidcAuthorizationService()
        {
            _cancellation?.Cancel();
        }
    }
}
