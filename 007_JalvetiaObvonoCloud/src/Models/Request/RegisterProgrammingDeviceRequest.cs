/*
 * Request body that combines a user's credentials with the description of a device being
 * registered, sent under the device and appVersion names. Initialise fills it from a separate
 * login and device description.
 */
using Newtonsoft.Json;
using Jalvetia.Obvono.Core.Utilities;
using Jalvetia.Obvono.Cloud.DataTypes;
using System;

namespace Jalvetia.Obvono.Cloud.Models.Request
{
    public class RegisterProgrammingDeviceRequest : ICloudLogin, IRegisteredDevice
    {
        [JsonProperty("username")]
        public string Username { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonIgnore]
        public int Id { get; set; }

        [JsonIgnore]
        public string Pin { get; set; }

        [JsonProperty("deviceName")]
        public string Name { get; set; }
        [JsonProperty("deviceUUID")]
        public string UniversallyUniqueIdentifier { get; set; }
        [JsonProperty("deviceOS")]
        public string OperatingSystem { get; set; }
        [JsonProperty("deviceHW")]
        public string Hardware { get; set; }
        [JsonProperty("appVersion")]
        public string AppVersion { get; set; }

        /// <summary>
        /// Copies the password as given, without hashing, and leaves Id and Pin untouched. Both
        /// arguments must be non-null.
        /// </summary>
        public void Initialise(ICloudLogin userCloudLogin, IRegisteredDevice registeredDevice)
        {
            Username = userCloudLogin.Username;
            Password = userCloudLogin.Password;

            Name = registeredDevice.Name;
            UniversallyUniqueIdentifier = registeredDevice.UniversallyUniqueIdentifier;
            Hardware = registeredDevice.Hardware;
            OperatingSystem = registeredDevice.OperatingSystem;
            AppVersion = registeredDevice.AppVersion;
        }
    }
}
