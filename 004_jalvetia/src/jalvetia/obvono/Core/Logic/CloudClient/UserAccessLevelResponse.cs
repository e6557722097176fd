using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    /// <summary>
    /// The access-level reply. Deserialized from the same bytes as BaseResponse, after Status has
    /// been checked.
    /// </summary>
    [DataContract]
    public class UserAccessLevelResponse : BaseResponse
    {
        [DataMember(Name = "accessLevel", Order = 2, IsRequired = true)]
        public string AccessLevel { get; set; }

        /// <summary>
        /// A count of seconds, as text.
        /// </summary>
        [DataMember(Name = "grantedAccessPeriod", Order = 3, IsRequired = true)]
        public string GrantedAccessPeriod { get; set; }

        /// <summary>
        /// One entry per device slot of the user.
        /// </summary>
        [DataMember(Name = "deviceOSList", Order = 4, IsRequired = true)]
        public List<string> DeviceOsList { get; set; }

        [DataMember(Name = "listOfRegisteredDevice", Order = 5, IsRequired = true)]
        public List<RegisteredDevice> ListOfRegisteredDevice { get; set; }

        [DataMember(Name = "userName", Order = 6, IsRequired = true)]
        public string UserName { get; set; }

        [DataMember(Name = "userId", Order = 7, IsRequired = true)]
        public string UserId { get; set; }

        [DataMember(Name = "lastLogin", Order = 8, IsRequired = true)]
        public string LastLogin { get; set; }
    }
}
