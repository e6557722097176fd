/*
 * Common part of cloud responses: a status code read and written as its enum name by
 * StringEnumConverter, plus a message.
 */
using Newtonsoft.Json;
using Jalvetia.Obvono.Cloud.DataTypes.Enums;
using Newtonsoft.Json.Converters;

namespace Jalvetia.Obvono.Cloud.Models.Response
{
    public class BaseResponse : BaseJson
    {
        [JsonProperty("statusCode")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ResponseStatusCode StatusCode { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
