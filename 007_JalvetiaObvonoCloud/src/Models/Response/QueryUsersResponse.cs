/*
 * Response holding the users returned under listOfUsers. It has no status fields.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Jalvetia.Obvono.Cloud.Models.Response
{
    public class QueryUsersResponse
    {
        [JsonProperty("listOfUsers")]
        public List<CloudUser> Users { get; set; }
    }
}
