using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    /// <summary>
    /// The reply that opens a connection-log session; SessionID goes into the add and end requests.
    /// </summary>
    [DataContract]
    public class SessionCreateResponse : SessionBaseResponse
    {
        [DataMember(Name = "sessionID", Order = 2, IsRequired = true)]
        public string SessionID { get; set; }
    }
}
