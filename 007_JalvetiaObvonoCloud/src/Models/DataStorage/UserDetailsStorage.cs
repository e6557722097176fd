/*
 * One user's stored login data and last fetched cloud details, serialized under the JsonProperty
 * names. SetLoginData copies credentials from a login and keeps the password only as a hash.
 * IsPasswordOrPinValid checks a later login against the stored values: cloud logins by hashed
 * password, offline logins by PIN.
 */
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using Jalvetia.Obvono.Core.Utilities;
using Jalvetia.Obvono.Core.Utilities.Security;
using Jalvetia.Obvono.Core.Utilities.IO;
using RestSharp.Extensions;
using Jalvetia.Obvono.Cloud.DataTypes;
using Jalvetia.Obvono.Cloud.Models.Response;

namespace Jalvetia.Obvono.Cloud.Models.DataStorage
{
    public class UserDetailsStorage : IOfflineLogin
    {
        [JsonProperty("isActive")]
        public bool IsActive { get; set; }
        [JsonProperty("userName")]
        public string Username { get; set; }
        [JsonProperty("password")]
        public string Password { get; set; }
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("pin")]
        public string Pin { get; set; }
        [JsonProperty("onlineTime")]
        public DateTime OnlineTime { get; set; }
        [JsonProperty("offlineTime")]
        public DateTime OfflineTime { get; set; }
        [JsonProperty("details")]
        public UserDetailsResponse Details { get; set; }

        public UserDetailsStorage()
        {
        }

        /// <summary>
        /// Shallow copy: Details refers to the same UserDetailsResponse object as the source, so
        /// changes to it show through both records.
        /// </summary>
        public UserDetailsStorage(UserDetailsStorage instanceToCopy)
        {
            IsActive = instanceToCopy.IsActive;
            Username = instanceToCopy.Username;
            Password = instanceToCopy.Password;
            OnlineTime = instanceToCopy.OnlineTime;
            OfflineTime = instanceToCopy.OfflineTime;
            Details = instanceToCopy.Details;
            Id = instanceToCopy.Id;
            Pin = instanceToCopy.Pin;
        }

        public virtual UserDetailsStorage Clone()
        {
            return new UserDetailsStorage(this);
        }

        public virtual void SetLoginData(ILoginBase login)
        {
            if (login is ICloudLogin cloudLogin)
            {
                Username = cloudLogin.Username;
                // Only the ToHash result is kept. IsPasswordOrPinValid hashes the incoming
                // password the same way before comparing.
                Password = cloudLogin.Password.ToHash();
                // Only a PIN with a value replaces the stored one, so a cloud login without a PIN
                // keeps the earlier PIN.
                if (cloudLogin.Pin.HasValue())
                {
                    Pin = cloudLogin.Pin;
                }
            }
            // Independent of the cloud branch: an offline login sets only the PIN and leaves
            // Username and Password as they were.
            if (login is IOfflineLogin offlineLogin && offlineLogin.Pin.HasValue())
            {
                Pin = offlineLogin.Pin;
            }
        }
        public virtual bool IsPasswordOrPinValid(ILoginBase login)
        {
            if (login is ICloudLogin cloudLogin)
            {
                // A cloud login is judged by an ordinal comparison of password hashes only, never
                // by PIN.
                return string.CompareOrdinal(Password, cloudLogin.Password.ToHash()) == 0;
            }
            if (login is IOfflineLogin offlineLogin)
            {
                //if pin is not defined return true
                if (string.IsNullOrEmpty(Pin))
                {
                    // With no stored PIN, any offline login is accepted, even one that supplies no
                    // PIN.
                    return true;
                }
                if (string.IsNullOrEmpty(offlineLogin.Pin))
                {
                    return false;
                }
                return string.CompareOrdinal(Pin, offlineLogin.Pin) == 0;
            }
            // Login types that are neither cloud nor offline are rejected.
            return false;
        }
    }
}
