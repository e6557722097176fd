/*
 * Login body that serializes only username and password. Id and Pin travel in memory for local
 * storage and are left out of the JSON.
 */
using Newtonsoft.Json;
using Jalvetia.Obvono.Cloud.DataTypes;

namespace Jalvetia.Obvono.Cloud.Models.Request.Body
{
    public class CloudUserLogin : ICloudLogin
    {
        [JsonProperty("username")]
        public string Username { get; set; }
        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonIgnore]
        public int Id { get; set; }

        [JsonIgnore]
        public string Pin { get; set; }
    }
}
