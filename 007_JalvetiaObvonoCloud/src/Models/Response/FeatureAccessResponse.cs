/*
 * Response holding a list of per-feature access entries on top of the common status and message.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Jalvetia.Obvono.Cloud.Models.Response
{
    public class FeatureAccessResponse : BaseResponse
    {
        [JsonProperty("featureAccess")]
        public List<FeatureAccess> FeatureAccess { get; set; }
    }
}
