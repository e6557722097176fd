/*
 * Describes an error record with four required string members: an ID, a date kept as text, and the
 * type and serial number of the device.
 */
using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    [DataContract]
    public class Error
    {
        [DataMember(Name = "errorId", Order = 0, IsRequired = true)]
        public string ErrorId { get; set; }

        [DataMember(Name = "date", Order = 1, IsRequired = true)]
        public string Date { get; set; }

        [DataMember(Name = "deviceType", Order = 2, IsRequired = true)]
        public string DeviceType { get; set; }

        [DataMember(Name = "deviceSerialNumber", Order = 3, IsRequired = true)]
        public string DeviceSerialNumber { get; set; }
    }
}
