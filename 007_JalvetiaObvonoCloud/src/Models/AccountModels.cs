using System.Collections.Generic;
using System.ComponentModel;
using Jalvetia.Obvono.Cloud.Converter;
using Jalvetia.Obvono.Cloud.DataTypes;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Edes.Output;
using Newtonsoft.Json;

namespace Jalvetia.Obvono.Cloud.Models
{
    /// <summary>
    /// Serializes as an object with a single userId field, not a bare number.
    /// </summary>
    public class UserIdentifier
    {
        /// <summary>
        /// The user ID according to the client.
        /// </summary>
        [JsonProperty("userId")]
        public int Id { get; set; }
    }

    /// <summary>
    /// Device limit and current registrations as sent by the service.
    /// </summary>
    public class ProgrammingDevice
    {
        /// <summary>
        /// Deserializes to 0 when the service omits the field.
        /// </summary>
        [JsonProperty("maxNrDevices")]
        public int MaxNrDevices { get; set; }

        /// <summary>
        /// Stays null, not empty, when registeredDevices is absent from the JSON, so callers must
        /// check before iterating.
        /// </summary>
        [JsonProperty("registeredDevices")]
        public List<RegisteredDevice> RegisteredDevices { get; set; }
    }

    /// <summary>
    /// This specifies the features accessible to the user and the level
    /// of access to those features.
    /// </summary>
    public class FeatureAccess
    {
        /// <summary>
        /// Features are locked behind program types and accounts
        /// The feature here is the access the user wants.
        /// </summary>
        [JsonProperty("feature")]
        [JsonConverter(typeof(SafeStringEnumConverter))]
        public Jalvetia.Obvono.Core.DataModel.FeatureVisibility.FeatureType Feature { get; set; }


        /// <summary>
        /// Read access to the feature
        /// </summary>
        [JsonProperty("read")]
        [DefaultValue(EAccessLevel.NoAccess)]
        [JsonConverter(typeof(StringAccessLevelConverter))]
        public EAccessLevel ReadAccessLevel { get; set; }


        /// <summary>
        /// Write access to the feature
        /// </summary>
        [JsonProperty("write")]
        [DefaultValue(EAccessLevel.NoAccess)]
        [JsonConverter(typeof(StringAccessLevelConverter))]
        public EAccessLevel WriteAccessLevel { get; set; }
    }
}
