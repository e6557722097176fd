using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    /// <summary>
    /// One user of the GetUserData reply. The user ID is text, as in GetUserDataUserId.
    /// </summary>
    [DataContract]
    public class UserDetailInfo
    {
        [DataMember(Name = "userId", Order = 0, IsRequired = true)]
        public string UserId { get; set; }

        [DataMember(Name = "userName", Order = 1, IsRequired = true)]
        public string UserName { get; set; }

        [DataMember(Name = "userFirstName", Order = 2, IsRequired = true)]
        public string UserFirstName { get; set; }

        [DataMember(Name = "userLastName", Order = 3, IsRequired = true)]
        public string UserLastName { get; set; }
    }
}
