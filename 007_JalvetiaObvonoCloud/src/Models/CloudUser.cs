/*
 * Extends UserIdentifier with a login name and first and last names, bound to the JSON keys
 * userName, userFirstName and userLastName.
 */
using Newtonsoft.Json;

namespace Jalvetia.Obvono.Cloud.Models
{
    public class CloudUser : UserIdentifier
    {
        [JsonProperty("userName")]
        public string Username { get; set; }
       
        [JsonProperty("userFirstName")]
        public string FirstName { get; set; }

        [JsonProperty("userLastName")]
        public string LastName { get; set; }
    } 
}
