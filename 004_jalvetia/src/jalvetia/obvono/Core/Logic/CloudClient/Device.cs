/*
 * Extends the user credentials with the device name, hash and platform that TryRegisterNewDevice
 * sends. Each setter enforces its StringLength limit itself by truncating and maps null to an
 * empty string, so a property never returns null once it has been set. The attributes alone would
 * only be checked by a validator. The serializer writes base-class members before these, which use
 * Order 2 to 4.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    [DataContract]
    public class Device : UserDetails
    {
        private string _deviceName;

        /// <summary>
        /// Getting device name
        /// </summary>
        [DataMember(Name = "deviceName", Order = 2, IsRequired = true)]
        [StringLength(40, ErrorMessage = "The string length cannot exceed 40 characters. ")]
        public string Devicename
        {
            get
            {
                return _deviceName;
            }
            set
            {
                if (value != null)
                {
                    // Each run of characters outside letters, digits, underscore, period, comma
                    // and space becomes one underscore, and the result is then cut to 40
                    // characters. For example, "Lab #1 (test)" becomes "Lab _1 _test_".
                    value = Regex.Replace(value, "[^a-zA-Z0-9_., ]+", "_");
                    _deviceName = (value.Length > 40) ? value.Remove(40) : value;
                }
                else
                    _deviceName = string.Empty;
            }
        }
        private string _deviceHash;
        /// <summary>
        /// Getting device hash
        /// </summary>
        [DataMember(Name = "deviceHash", Order = 3, IsRequired = true)]
        [StringLength(32, ErrorMessage = "The string length cannot exceed 32 characters. ")]
        public string DeviceHash
        {
            get
            {
                return _deviceHash;
            }

            set
            {
                if (value != null)
                {
                    // Unlike the name, the hash is only cut to 32 characters, with no character
                    // filtering.
                    _deviceHash = (value.Length > 32) ? value.Remove(32) : value;
                }
                else
                    _deviceHash = string.Empty;
            }
        }

        private string _platform;
        /// <summary>
        /// Getting platform
        /// </summary>
        [DataMember(Name = "platform", Order = 4, IsRequired = true)]
        [StringLength(10, ErrorMessage = "The string length cannot exceed 10 characters. ")]
        public string Platform
        {
            get
            {
                return _platform;
            }

            set
            {
                if (value != null)
                {
                    // The platform is cut to 10 characters, so "Windows 10 Pro" is sent as
                    // "Windows 10".
                    _platform = (value.Length > 10) ? value.Remove(10) : value;
                }
                else
                    _platform = string.Empty;
            }
        }

    }
}
