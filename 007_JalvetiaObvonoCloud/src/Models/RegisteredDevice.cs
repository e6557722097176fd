/*
 * Holds one registered device's details as strings, mapped by Newtonsoft attributes to JSON keys
 * that differ from the property names, and inherits BaseJson while implementing IRegisteredDevice.
 */
using System;
using Jalvetia.Obvono.Cloud.DataTypes;
using Newtonsoft.Json;

namespace Jalvetia.Obvono.Cloud.Models
{
    public class RegisteredDevice : BaseJson, IRegisteredDevice
    {
        [JsonProperty("deviceName")]
        public string Name { get; set; }

        /// <summary>
        /// Nothing here checks the UUID's format, so any string in the JSON, or null when absent,
        /// is accepted.
        /// </summary>
        [JsonProperty("deviceUUID")]
        public string UniversallyUniqueIdentifier { get; set; }

        [JsonProperty("deviceOS")]
        public string OperatingSystem { get; set; }

        [JsonProperty("deviceHW")]
        public string Hardware { get; set; }

        [JsonProperty("appVersion")]
        public string AppVersion { get; set; }
    }
}
