using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    /// <summary>
    /// The reply to the connection-log session requests.
    /// </summary>
    [DataContract]
    public class SessionBaseResponse : BaseResponse
    {
    }
}
