/*
 * Request that opens a connection-log session, posted by CreateConnectionLogSessionAsync; the
 * reply supplies the session ID. It carries the same user, address, access-level and hardware
 * fields as ConnectionLogEntry, plus countryOfOriginObvonoW. That member sits at Order 5 and moves
 * every later member one place down. Unlike ConnectionLogEntry, it has no sessionID member.
 */
using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    [DataContract]
    public class ConnectionLogSessionCreate
    {
        /// <summary>
        /// CreateConnectionLogSessionAsync replaces null or empty credentials with a single space
        /// before serialization.
        /// </summary>
        [DataMember(Name = "userEmail", Order = 0, IsRequired = true)]
        public string UserEmail { get; set; }

        [DataMember(Name = "password", Order = 1, IsRequired = true)]
        public string Password { get; set; }

        [DataMember(Name = "userIdObvonoW", Order = 2, IsRequired = true)]
        public string UserIdObvonoW { get; set; }

        [DataMember(Name = "ipAddressObvonoW", Order = 3, IsRequired = true)]
        public string IpAddressObvonoW { get; set; }

        [DataMember(Name = "accessLevelObvonoW", Order = 4, IsRequired = true)]
        public string AccessLevelObvonoW { get; set; }
        
        /// <summary>
        /// The JSON key comes from the attribute, so renaming this property, whose name starts with
        /// a lowercase letter, would not change the wire format.
        /// </summary>
        [DataMember(Name = "countryOfOriginObvonoW", Order = 5, IsRequired = true)]
        public string countryOfOriginObvonoW { get; set; }

        [DataMember(Name = "userIdObvonoR", Order = 6, IsRequired = true)]
        public string UserIdObvonoR { get; set; }

        [DataMember(Name = "ipAddressObvonoR", Order = 7, IsRequired = true)]
        public string IpAddressObvonoR { get; set; }

        [DataMember(Name = "accessLevelObvonoR", Order = 8, IsRequired = true)]
        public string AccessLevelObvonoR { get; set; }

        [DataMember(Name = "wheelchairSN", Order = 9, IsRequired = true)]
        public string WheelchairSn { get; set; }

        [DataMember(Name = "logicalMasterSN", Order = 10, IsRequired = true)]
        public string LogicalMasterSn { get; set; }

        [DataMember(Name = "logicalMasterModel", Order = 11, IsRequired = true)]
        public string LogicalMasterModel { get; set; }

        [DataMember(Name = "powerbaseSN", Order = 12, IsRequired = true)]
        public string PowerbaseSn { get; set; }

        [DataMember(Name = "powerbaseModel", Order = 13, IsRequired = true)]
        public string PowerbaseModel { get; set; }
    }
}
