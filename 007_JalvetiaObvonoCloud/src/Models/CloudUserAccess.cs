/*
 * Holds one domain's access grant for a user as carried in JSON through Newtonsoft. The access
 * level, revalidation period, feature resource and feature list each pass through their own
 * converter. TemporaryAccess is a runtime-only flag and is never serialized. IsValid requires both
 * expirations to lie in the future, and the domain checks compare DomainCode with DomainCode enum
 * values.
 */
using Jalvetia.Obvono.Cloud.Converter;
using Jalvetia.Obvono.Cloud.DataTypes.Enums;
using Jalvetia.Edes.Output;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Jalvetia.Obvono.Cloud.Models
{
    public class CloudUserAccess
    {
        [JsonProperty("domainCode")]
        public uint DomainCode { get; set; }
        [JsonProperty("domainName")]
        public string DomainName { get; set; }
        [JsonProperty("accessLevel")]
        [JsonConverter(typeof(StringAccessLevelConverter))]
        public EAccessLevel AccessLevel { get; set; }
        [JsonProperty("accessLevelExpiration")]
        public DateTime AccessLevelExpiration { get; set; }
        [JsonProperty("revalidatePeriod")]
        [JsonConverter(typeof(HourSecondConverter))]
        public int RevalidatePeriod { get; set; }
        [JsonProperty("licenseType")]
        public string LicenseType { get; set; }
        [JsonProperty("licenseExpiration")]
        public DateTime? LicenseExpiration { get; set; }
        [JsonProperty("featureAccessResource")]
        [JsonConverter(typeof(StringFeatureAccessResourceConverter))]
        public FeatureAccessResource FeatureAccessResource { get; set; }
        [JsonProperty("featureAccess")]
        [JsonConverter(typeof(StringFeatureListConverter))]
        public List<FeatureAccess> FeatureAccess { get; set; }
        [JsonIgnore]
        public bool TemporaryAccess { get; set; }

        [JsonIgnore]
        private const string JalvetiaDomainName = "jalvetia";

        /// <summary>
        /// Copies field by field. FeatureAccess gets a new list holding the same elements, so
        /// adding to or removing from one list leaves the other alone. TemporaryAccess is not
        /// copied, so the copy starts with false.
        /// </summary>
        public CloudUserAccess(CloudUserAccess copyObject)
        {
            DomainCode = copyObject.DomainCode;
            DomainName = copyObject.DomainName;
            AccessLevel = copyObject.AccessLevel;
            AccessLevelExpiration = copyObject.AccessLevelExpiration;
            LicenseExpiration = copyObject.LicenseExpiration;
            RevalidatePeriod = copyObject.RevalidatePeriod;
            LicenseType = copyObject.LicenseType;
            FeatureAccessResource = copyObject.FeatureAccessResource;
            FeatureAccess = copyObject.FeatureAccess != null ? new List<FeatureAccess>(copyObject.FeatureAccess) : null;
        }

        public CloudUserAccess()
        { }

        public bool IsValid()
        {
            // Both expirations must be strictly later than the local current time. An expiry equal
            // to now already fails.
            return (LicenseExpiration > DateTime.Now && AccessLevelExpiration > DateTime.Now);
        }

        public bool IsGenericJalvetiaAccess()
        {
            return DomainCode == (uint)DataTypes.Enums.DomainCode.GenericJalvetia;
        }

        public bool IsPrideDomain()
        {
            // True only when DomainCode equals DomainCode.Quantum.
            return DomainCode == (uint)DataTypes.Enums.DomainCode.Quantum;
        }
    }
}
