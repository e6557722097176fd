/*
 * One entry of the listOfUsers request array, serialized as an object with a single userId member.
 */
using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    /// <summary>
    /// Summary description for GetUserDataUserId
    /// </summary>
    [DataContract]
    public class GetUserDataUserId
    {
        [DataMember(Name = "userId", IsRequired = true, Order = 0)]
        public string UserID { get; set; }
    }
}
