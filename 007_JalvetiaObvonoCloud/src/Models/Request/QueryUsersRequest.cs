/*
 * Request body with login credentials plus user identifiers under listOfUsers. As an ICloudLogin
 * it serves wherever a login is expected, while Id and Pin stay out of the JSON.
 */
using Newtonsoft.Json;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Cloud.DataTypes;
using Jalvetia.Obvono.Core.Utilities;

namespace Jalvetia.Obvono.Cloud.Models.Request
{
    public class QueryUsersRequest : ICloudLogin
    {
        [JsonProperty("username")]
        public string Username { get; set; }
        [JsonProperty("password")]
        public string Password { get; set; }
        [JsonProperty("listOfUsers")]
        public UserIdentifierList UserIdentifiers { get; set; }

        [JsonIgnore]
        public int Id { get; set; }

        [JsonIgnore]
        public string Pin { get; set; }
    }
}
