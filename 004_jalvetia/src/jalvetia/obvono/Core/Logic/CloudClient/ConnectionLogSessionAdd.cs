/*
 * Carries one parameter change within a connection-log session and is posted by
 * AddToConnectionLogSessionAsync. Every field is a required string, keyed in JSON by its
 * DataMember name in Order 0 to 9.
 */
using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    [DataContract]
    public class ConnectionLogSessionAdd
    {
        [DataMember(Name = "userEmail", Order = 0, IsRequired = true)]
        public string UserEmail { get; set; }
        [DataMember(Name = "password", Order = 1, IsRequired = true)]
        public string Password { get; set; }
        [DataMember(Name = "sessionID", Order = 2, IsRequired = true)]
        public string SessionID { get; set; }
        /// <summary>
        /// The change type, parameter name, tree node, connection-time value and new value are all
        /// sent as text, so the caller formats any numbers beforehand.
        /// </summary>
        [DataMember(Name = "changeType", Order = 3, IsRequired = true)]
        public string ChangeType { get; set; }
        [DataMember(Name = "changedParameterName", Order = 4, IsRequired = true)]
        public string ChangedParameterName { get; set; }
        [DataMember(Name = "changedParameterTreeNode", Order = 5, IsRequired = true)]
        public string ChangedParameterTreeNode { get; set; }
        [DataMember(Name = "changedParameterConnectionValue", Order = 6, IsRequired = true)]
        public string ChangedParameterConnectionValue { get; set; }
        [DataMember(Name = "changedParameterNewValue", Order = 7, IsRequired = true)]
        public string ChangedParameterNewValue { get; set; }
        [DataMember(Name = "changedConfiguration", Order = 8, IsRequired = true)]
        public string ChangedConfiguration { get; set; }
        [DataMember(Name = "loadedSeatPreset", Order = 9, IsRequired = true)]
        public string LoadedSeatPreset { get; set; }
    }
}
