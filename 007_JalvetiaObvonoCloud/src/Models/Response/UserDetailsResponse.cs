/*
 * Cloud response describing a user: ID, names, enrolled unit, per-brand access list and
 * programming device.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Jalvetia.Obvono.Cloud.Models.Response
{
    public class UserDetailsResponse : BaseResponse
    {
        [JsonProperty("userId")]
        public int Id { get; set; }
        [JsonProperty("userFirstname")]
        public string FirstName { get; set; }
        [JsonProperty("userLastname")]
        public string LastName { get; set; }
        [JsonProperty("enrolledBU")]
        public string EnrolledBU { get; set; }
        [JsonProperty("access")]
        public List<CloudUserAccess> Access { get; set; }

        [JsonProperty("programmingDevice")]
        public ProgrammingDevice ProgrammingDevice { get; set; }

        /// <summary>
        /// LastLogin is excluded from JSON, so it is never filled from the server response.
        /// </summary>
        [JsonIgnore]
        public string LastLogin { get; set; }

        /// <summary>
        /// Excluded from JSON. UsersStorage copies it into OnlineTime when saving, and
        /// UsersStorageWrapper restores it from OnlineTime after loading.
        /// </summary>
        [JsonIgnore]
        public DateTime LastOnlineLogin { get; set; }
    }
}
