/*
 * Describes one connection-log record as a JSON data contract, sent by AddConnectionLogEntryAsync.
 * Each DataMember name sets a JSON key, and Order fixes the key sequence from 0 to 13. IsRequired
 * makes deserialization fail when a key is missing.
 */
using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    /// <summary>
    /// User ID, IP address and access level appear twice, once with the W suffix and once with the
    /// R suffix. They are followed by the wheelchair, logical master and powerbase identifiers and
    /// the session ID, all as strings.
    /// </summary>
    [DataContract]
    public class ConnectionLogEntry
    {
        /// <summary>
        /// AddConnectionLogEntryAsync sets these credentials to a single space when they are null
        /// or empty, before this object is serialized.
        /// </summary>
        [DataMember(Name = "userEmail", IsRequired = true, Order = 0)]
        public string UserEmail { get; set; }

        [DataMember(Name = "password", IsRequired = true, Order = 1)]
        public string Password { get; set; }

        [DataMember(Name = "userIdObvonoW", Order = 2, IsRequired = true)]
        public string UserIdObvonoW { get; set; }

        [DataMember(Name = "ipAddressObvonoW", Order = 3, IsRequired = true)]
        public string IpAddressObvonoW { get; set; }

        [DataMember(Name = "accessLevelObvonoW", Order = 4, IsRequired = true)]
        public string AccessLevelObvonoW { get; set; }

        [DataMember(Name = "userIdObvonoR", Order = 5, IsRequired = true)]
        public string UserIdObvonoR { get; set; }

        [DataMember(Name = "ipAddressObvonoR", Order = 6, IsRequired = true)]
        public string IpAddressObvonoR { get; set; }

        [DataMember(Name = "accessLevelObvonoR", Order = 7, IsRequired = true)]
        public string AccessLevelObvonoR { get; set; }

        [DataMember(Name = "wheelchairSN", Order = 8, IsRequired = true)]
        public string WheelchairSn { get; set; }

        [DataMember(Name = "logicalMasterSN", Order = 9, IsRequired = true)]
        public string LogicalMasterSn { get; set; }

        [DataMember(Name = "logicalMasterModel", Order = 10, IsRequired = true)]
        public string LogicalMasterModel { get; set; }

        [DataMember(Name = "powerbaseSN", Order = 11, IsRequired = true)]
        public string PowerbaseSn { get; set; }

        [DataMember(Name = "powerbaseModel", Order = 12, IsRequired = true)]
        public string PowerbaseModel { get; set; }

        [DataMember(Name = "sessionID", Order = 13, IsRequired = true)]
        public string SessionID { get; set; }
    }
}
