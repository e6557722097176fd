// Stand-in for the cloud's user accounts: the users file the stand-in cloud server answers from.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    public class UsersFile
    {
        [JsonProperty("users")]
        public List<User> Users { get; set; } = new List<User>();
    }

    public class User
    {
        [JsonProperty("userId")]
        public int UserId { get; set; }

        /// <summary>
        /// The sign-in name (the e-mail address of the legacy service).
        /// </summary>
        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("enrolledBU")]
        public string EnrolledBU { get; set; }

        [JsonProperty("active")]
        public bool Active { get; set; } = true;

        [JsonProperty("passwordExpires")]
        public DateTime? PasswordExpires { get; set; }

        /// <summary>
        /// The access entries as the cloud sends them, except that featureAccess is a JSON array
        /// here; the cloud sends it as the text of that array.
        /// </summary>
        [JsonProperty("access")]
        public List<JObject> Access { get; set; } = new List<JObject>();

        [JsonProperty("maxNrDevices")]
        public int MaxNrDevices { get; set; }

        [JsonProperty("devices")]
        public List<Device> Devices { get; set; } = new List<Device>();

        [JsonIgnore]
        public DateTime? LastLogin { get; set; }

        /// <summary>
        /// Why a sign-in with this password is refused, or null when it is not.
        /// </summary>
        public string Refusal(string password)
        {
            if (Password != password)
            {
                return "Invalid user or password";
            }

            if (!Active)
            {
                return "User inactive";
            }

            return PasswordExpires <= DateTime.Now ? "Login failed: password expired" : null;
        }

        /// <summary>
        /// Adds the device or updates the one with its ID; a new device needs a free slot.
        /// </summary>
        public bool Register(Device device, out bool known)
        {
            Device registered = Devices.FirstOrDefault(d => d.Uuid == device.Uuid);
            known = registered != null;
            if (known)
            {
                Devices[Devices.IndexOf(registered)] = device;
                return true;
            }

            if (Devices.Count >= MaxNrDevices)
            {
                return false;
            }

            Devices.Add(device);
            return true;
        }
    }

    public class Device
    {
        [JsonProperty("deviceName")]
        public string Name { get; set; }

        [JsonProperty("deviceUUID")]
        public string Uuid { get; set; }

        [JsonProperty("deviceOS")]
        public string OperatingSystem { get; set; }

        [JsonProperty("deviceHW")]
        public string Hardware { get; set; }

        [JsonProperty("appVersion")]
        public string AppVersion { get; set; }
    }
}
