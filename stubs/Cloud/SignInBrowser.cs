// Stands in for the web browser that the OIDC sign-in opens: it opens the sign-in page at the
// authorize address, submits the user name and password a user would type there, and hands the
// address the page redirects to back to the program.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using IdentityModel.OidcClient.Browser;

namespace Obvono.Stubs.Cloud
{
    public class SignInBrowser : IBrowser
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
        {
            using (var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            {
                HttpResponseMessage page = await client.GetAsync(options.StartUrl, cancellationToken);
                if (!page.IsSuccessStatusCode)
                {
                    return new BrowserResult { ResultType = BrowserResultType.HttpError, Error = "Sign-in page: " + (int)page.StatusCode + " " + page.ReasonPhrase };
                }

                var form = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "username", Username ?? string.Empty },
                    { "password", Password ?? string.Empty }
                });
                HttpResponseMessage answer = await client.PostAsync(options.StartUrl, form, cancellationToken);
                string location = answer.Headers.Location?.OriginalString;
                if (location == null || !location.StartsWith(options.EndUrl))
                {
                    return new BrowserResult { ResultType = BrowserResultType.UnknownError, Error = "The sign-in page did not lead back to the program." };
                }

                return new BrowserResult { ResultType = BrowserResultType.Success, Response = location };
            }
        }
    }
}
