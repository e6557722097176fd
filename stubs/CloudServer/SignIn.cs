// Stand-in for the identity server the cloud sign-in uses: OpenID Connect discovery and key set,
// the sign-in page at the authorize endpoint (authorization code with PKCE), the token endpoint
// that redeems the code for an access token and an RS256-signed identity token, and userinfo.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    public partial class StandInCloud
    {
        private const int TokenLifetimeSeconds = 3600;

        private readonly RSACryptoServiceProvider _signingKey = new RSACryptoServiceProvider(2048);
        private readonly Dictionary<string, NameValueCollection> _codes = new Dictionary<string, NameValueCollection>();
        private readonly Dictionary<string, (User User, DateTime Expires)> _accessTokens = new Dictionary<string, (User, DateTime)>();

        private void SignIn(HttpListenerRequest request, HttpListenerResponse response, string path)
        {
            switch (path)
            {
                case "/.well-known/openid-configuration":
                    SendJson(response, 200, new JObject
                    {
                        ["issuer"] = Authority,
                        ["authorization_endpoint"] = Authority + "/connect/authorize",
                        ["token_endpoint"] = Authority + "/connect/token",
                        ["userinfo_endpoint"] = Authority + "/connect/userinfo",
                        ["jwks_uri"] = Authority + "/.well-known/jwks",
                        ["scopes_supported"] = new JArray("openid", "profile"),
                        ["response_types_supported"] = new JArray("code"),
                        ["subject_types_supported"] = new JArray("public"),
                        ["id_token_signing_alg_values_supported"] = new JArray("RS256"),
                        ["code_challenge_methods_supported"] = new JArray("S256"),
                        ["token_endpoint_auth_methods_supported"] = new JArray("none")
                    });
                    break;
                case "/.well-known/jwks":
                    RSAParameters key = _signingKey.ExportParameters(false);
                    SendJson(response, 200, new JObject
                    {
                        ["keys"] = new JArray(new JObject
                        {
                            ["kty"] = "RSA", ["use"] = "sig", ["alg"] = "RS256", ["kid"] = KeyId,
                            ["n"] = Base64Url(key.Modulus), ["e"] = Base64Url(key.Exponent)
                        })
                    });
                    break;
                case "/connect/authorize":
                    Authorize(request, response);
                    break;
                case "/connect/token":
                    Token(request, response);
                    break;
                case "/connect/userinfo":
                    User user = BearerUser(request);
                    if (user == null)
                    {
                        SendJson(response, 401, new JObject { ["error"] = "invalid_token" });
                        return;
                    }

                    SendJson(response, 200, new JObject
                    {
                        ["sub"] = user.UserId.ToString(), ["name"] = user.FirstName + " " + user.LastName,
                        ["given_name"] = user.FirstName, ["family_name"] = user.LastName, ["preferred_username"] = user.UserName
                    });
                    break;
                default:
                    Send(response, 404, "text/plain", Encoding.UTF8.GetBytes("Not found: " + path));
                    break;
            }
        }

        private string KeyId => Base64Url(SHA256.Create().ComputeHash(_signingKey.ExportParameters(false).Modulus)).Substring(0, 16);

        /// <summary>
        /// GET shows the sign-in page; the page posts the user name and password back to the same
        /// address, and the answer redirects to the client with a code, or with access_denied.
        /// </summary>
        private void Authorize(HttpListenerRequest request, HttpListenerResponse response)
        {
            NameValueCollection query = request.QueryString;
            if (query["response_type"] != "code" || string.IsNullOrEmpty(query["client_id"]) || string.IsNullOrEmpty(query["redirect_uri"])
                || string.IsNullOrEmpty(query["code_challenge"]) || query["code_challenge_method"] != "S256")
            {
                Send(response, 400, "text/plain", Encoding.UTF8.GetBytes("Invalid authorize request: a code request with client_id, redirect_uri and an S256 code challenge is needed."));
                return;
            }

            if (request.HttpMethod != "POST")
            {
                const string page = "<html><body><h1>Sign in</h1><form method=\"post\"><input name=\"username\"/>"
                    + "<input name=\"password\" type=\"password\"/><button type=\"submit\">Sign in</button></form></body></html>";
                Send(response, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(page));
                return;
            }

            NameValueCollection form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(ReadBody(request)));
            User user = Users.FirstOrDefault(u => u.UserName == form["username"]);
            string refusal = user == null ? "Invalid user or password" : user.Refusal(form["password"]);
            var back = new StringBuilder(query["redirect_uri"]).Append(query["redirect_uri"].Contains("?") ? "&" : "?");
            if (refusal != null)
            {
                back.Append("error=access_denied&error_description=").Append(Uri.EscapeDataString(refusal));
            }
            else
            {
                string code = NewSecret();
                var grant = new NameValueCollection(query) { ["user"] = user.UserId.ToString(), ["expires"] = DateTime.UtcNow.AddMinutes(5).Ticks.ToString() };
                _codes[code] = grant;
                back.Append("code=").Append(code);
                user.LastLogin = DateTime.Now;
            }

            back.Append("&state=").Append(Uri.EscapeDataString(query["state"] ?? string.Empty));
            response.StatusCode = 302;
            response.RedirectLocation = back.ToString();
            response.Close();
        }

        /// <summary>
        /// Redeems a code once, for the client and redirect address it was given to and the code
        /// verifier that matches its challenge.
        /// </summary>
        private void Token(HttpListenerRequest request, HttpListenerResponse response)
        {
            NameValueCollection form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(ReadBody(request)));
            string code = form["code"] ?? string.Empty;
            _codes.TryGetValue(code, out NameValueCollection grant);
            _codes.Remove(code);
            string verifier = form["code_verifier"] ?? string.Empty;
            if (form["grant_type"] != "authorization_code" || grant == null || new DateTime(long.Parse(grant["expires"])) < DateTime.UtcNow
                || grant["client_id"] != form["client_id"] || grant["redirect_uri"] != form["redirect_uri"]
                || Base64Url(SHA256.Create().ComputeHash(Encoding.ASCII.GetBytes(verifier))) != grant["code_challenge"])
            {
                SendJson(response, 400, new JObject { ["error"] = "invalid_grant", ["error_description"] = "Unknown, used or mismatched authorization code." });
                return;
            }

            User user = Users.First(u => u.UserId.ToString() == grant["user"]);
            string accessToken = NewSecret();
            _accessTokens[accessToken] = (user, DateTime.UtcNow.AddSeconds(TokenLifetimeSeconds));
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var claims = new JObject
            {
                ["iss"] = Authority, ["aud"] = grant["client_id"], ["sub"] = user.UserId.ToString(),
                ["iat"] = now, ["nbf"] = now, ["exp"] = now + TokenLifetimeSeconds, ["auth_time"] = now,
                ["name"] = user.FirstName + " " + user.LastName
            };
            if (grant["nonce"] != null)
            {
                claims["nonce"] = grant["nonce"];
            }

            SendJson(response, 200, new JObject
            {
                ["access_token"] = accessToken, ["token_type"] = "Bearer", ["expires_in"] = TokenLifetimeSeconds,
                ["id_token"] = Jwt(claims), ["scope"] = grant["scope"]
            });
        }

        /// <summary>
        /// The user of the request's bearer token while the token is valid, else null.
        /// </summary>
        private User BearerUser(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"] ?? string.Empty;
            if (!header.StartsWith("Bearer ") || !_accessTokens.TryGetValue(header.Substring(7).Trim(), out var token) || token.Expires < DateTime.UtcNow)
            {
                return null;
            }

            return token.User;
        }

        private string Jwt(JObject claims)
        {
            var header = new JObject { ["alg"] = "RS256", ["typ"] = "JWT", ["kid"] = KeyId };
            string signed = Base64Url(Encoding.UTF8.GetBytes(header.ToString(Formatting.None))) + "."
                + Base64Url(Encoding.UTF8.GetBytes(claims.ToString(Formatting.None)));
            byte[] signature = _signingKey.SignData(Encoding.ASCII.GetBytes(signed), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            return signed + "." + Base64Url(signature);
        }

        private static string NewSecret()
        {
            var bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }

            return Base64Url(bytes);
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}
