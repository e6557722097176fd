/*
 * Holds a session's access, refresh and identity tokens with the access token's expiry.
 */
using System;

namespace Jalvetia.Obvono.Cloud.Models
{
    public class TokenInformation
    {
        public string AccessToken { get; set; }
        public DateTimeOffset TokenExpiration { get; set; }
        public string RefreshToken { get; set; }
        public string IdentityToken { get; set; }

        public bool HasTokenExpired()
        {
            // Counts as expired at the expiry moment itself. DateTimeOffset compares instants, so
            // differing offsets do not change the result.
            if (TokenExpiration <= DateTimeOffset.Now)
            {
                return true;
            }
            return false;
        }
    }
}
