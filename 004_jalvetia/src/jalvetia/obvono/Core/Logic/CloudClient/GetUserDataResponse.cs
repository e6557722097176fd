/*
 * Success reply of GetUserData. The listOfUsers key fills UserData and is read after the
 * BaseResponse members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    [DataContract]
    public class GetUserDataResponse : BaseResponse
    {
        [DataMember(Name = "listOfUsers", Order = 2, IsRequired = true)]
        public List<UserDetailInfo> UserData
        {
            get; set;
        }
    }
}
