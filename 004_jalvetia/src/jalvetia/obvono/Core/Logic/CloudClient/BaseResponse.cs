/*
 * Holds the status code and message of a cloud response, both required data contract members
 * serialized in that order.
 */
using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    [DataContract]
    public class BaseResponse
    {
        [DataMember(Name = "statusCode", Order = 0, IsRequired = true)]
        public string Status { get; set; }

        [DataMember(Name = "message", Order = 1, IsRequired = true)]
        public string Message { get; set; }
    }
}
