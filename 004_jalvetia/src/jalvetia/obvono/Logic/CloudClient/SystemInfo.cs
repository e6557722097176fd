/*
 * Data contract holding six required strings that describe a system: name, OEM info, model,
 * software version, hardware version and serial number, written in that order under camelCase
 * keys.
 */
using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Logic.CloudClient
{
    [DataContract]
    public class SystemInfo
    {
        /// <summary>
        /// Every member is IsRequired, so DataContractSerializer rejects input that lacks any of
        /// these keys.
        /// </summary>
        [DataMember(Name = "systemName", Order = 0, IsRequired = true)]
        public string SystemName { get; set; }

        [DataMember(Name = "oemInfo", Order = 1, IsRequired = true)]
        public string OemInfo { get; set; }

        [DataMember(Name = "model", Order = 2, IsRequired = true)]
        public string Model { get; set; }

        [DataMember(Name = "swVersion", Order = 3, IsRequired = true)]
        public string SwVersion { get; set; }

        [DataMember(Name = "hwVersion", Order = 4, IsRequired = true)]
        public string HwVersion { get; set; }

        [DataMember(Name = "serialNumber", Order = 5, IsRequired = true)]
        public string SerialNumber { get; set; }
    }
}
