/*
 * Wraps user identifiers so they serialize as an object with a userIds array.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Jalvetia.Obvono.Core.DataModel;

namespace Jalvetia.Obvono.Cloud.Models
{
    public class UserIdentifierList
    {
        [JsonProperty("userIds")]
        public List<UserIdentifier> Identifiers { get; set; }
    }
}
