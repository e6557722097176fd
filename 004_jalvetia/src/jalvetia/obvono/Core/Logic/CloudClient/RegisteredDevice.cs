/*
 * Describes one registered device by hash, name and operating system. These are three required
 * JSON members, keyed deviceHash, deviceName and deviceOS in that order.
 */
using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    /// <summary>
    /// Summary description for RegisteredDevice
    /// </summary>
    [DataContract]
    public class RegisteredDevice
    {
        [DataMember(Name = "deviceHash", Order = 0, IsRequired = true)]
        public string DeviceHash { get; set; }

        [DataMember(Name = "deviceName", Order = 1, IsRequired = true)]
        public string DeviceName { get; set; }

        [DataMember(Name = "deviceOS", Order = 2, IsRequired = true)]
        public string DeviceOs { get; set; }
    }
}
