/*
 * Closes a connection-log session through EndConnectionLogSessionAsync. It sends credentials, the
 * session ID and a connectionTermination text as four required JSON members.
 */
using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    [DataContract]
    public class ConnectionLogSessionEnd
    {

        [DataMember(Name = "userEmail", Order = 0, IsRequired = true)]
        public string UserEmail { get; set; }
        [DataMember(Name = "password", Order = 1, IsRequired = true)]
        public string Password { get; set; }
        [DataMember(Name = "sessionID", Order = 2, IsRequired = true)]
        public string SessionID { get; set; }
        [DataMember(Name = "connectionTermination", Order = 3, IsRequired = true)]
        public string ConnectionTermination { get; set; }
    }
}
