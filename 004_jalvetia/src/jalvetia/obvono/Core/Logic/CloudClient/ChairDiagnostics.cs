/*
 * Bundles a chair's diagnostic snapshot for the cloud client: chair information, an array of
 * system details and the error log, on top of the inherited UserDetails members.
 */
using System.Runtime.Serialization;
using Jalvetia.Obvono.Logic.CloudClient;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    [DataContract]
    public class ChairDiagnostics : UserDetails
    {
        [DataMember(Name = "chairInfo", Order = 2, IsRequired = true)]
        public ChairInfo ChairInformations { get; set; }

        [DataMember(Name = "systemDetail", Order = 3, IsRequired = true)]
        public SystemInfo[] SystemDetails { get; set; }

        [DataMember(Name = "errorLog", Order = 4, IsRequired = true)]
        public Error[] ErrorLog { get; set; }
    }
}
