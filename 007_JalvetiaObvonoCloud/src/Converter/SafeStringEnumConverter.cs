using Jalvetia.Obvono.Core.Utilities.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Jalvetia.Obvono.Cloud.Converter
{
    /// <summary>
    /// Wrapper for StringEnumConverter Class to catch the JsonSerializationException.
    /// </summary>
    public class SafeStringEnumConverter : StringEnumConverter
    {
        /// <summary>
        /// Converts JSON value to a C# Enum.
        /// </summary>
        /// <param name="reader">The JSON Reader.</param>
        /// <param name="objectType">Type of Object.</param>
        /// <param name="existingValue">Existing Value in C# Domain to change.</param>
        /// <param name="serializer">The JSON Serializer.</param>
        /// <returns>The object with the the read JSON Enum.</returns>
        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            // Only JsonSerializationException is caught. Any other exception from the base reader
            // still reaches the caller.
            try
            {
                return base.ReadJson(reader, objectType, existingValue, serializer);
            }
            catch (JsonSerializationException e)
            {
                ObvonoLogger.Log.Error(e);
                // On failure the value already held by the target is returned, so an unknown enum
                // text leaves that value unchanged instead of aborting the whole object.
                return existingValue;
            }
        }
    }
}
