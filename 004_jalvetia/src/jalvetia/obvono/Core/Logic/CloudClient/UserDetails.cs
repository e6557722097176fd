using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    /// <summary>
    /// The credentials every request to the cloud service carries. Device, ChairConfiguration and
    /// ChairDiagnostics continue its members from Order 2.
    /// </summary>
    [DataContract]
    public class UserDetails
    {
        [DataMember(Name = "userEmail", Order = 0, IsRequired = true)]
        public string UserEmail { get; set; }

        [DataMember(Name = "password", Order = 1, IsRequired = true)]
        public string Password { get; set; }
    }
}
