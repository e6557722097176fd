using System;
using System.Collections.Generic;
using Jalvetia.Obvono.Cloud.Models;
using Newtonsoft.Json;

namespace Jalvetia.Obvono.Cloud.Converter
{
    /// <summary>
    /// Converter to change the Enum values between JSON format and C# Domain.
    /// </summary>
    public class StringFeatureListConverter : JsonConverter<List<FeatureAccess>>
    {
        /// <summary>
        /// Converts JSON value to a C# Enum.
        /// </summary>
        /// <param name="reader">The JSON Reader.</param>
        /// <param name="objectType">Type of Object.</param>
        /// <param name="existingValue">Existing Value in C# Domain to change.</param>
        /// <param name="hasExistingValue">Check if object contains the existing value.</param>
        /// <param name="serializer">The JSON Serializer.</param>
        /// <returns>The object with the the read JSON Enum.</returns>
        /// <exception cref="Exception">Throws exception if read wrong JSON value in the switch.</exception>
        public override List<FeatureAccess> ReadJson(JsonReader reader, Type objectType,
            List<FeatureAccess> existingValue,
            bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // The list must arrive as a string that itself contains JSON. A real JSON array token
            // throws here.
            if (reader.TokenType != JsonToken.String)
            {
                throw new Exception($"Unexpected token or value when parsing JSON. Token: {reader.TokenType}, Value: {reader.Value}");
            }

            string featureAccessListString = (string)reader.Value;

            // An empty string or "{}" gives null, not an empty list. Callers must handle null as
            // well as an empty list.
            if (string.IsNullOrEmpty(featureAccessListString) || featureAccessListString.Equals("{}"))
            {
                return null;
            }

            // The inner text is parsed with the default JsonConvert settings, not with the
            // settings of the outer serializer.
            return JsonConvert.DeserializeObject<List<FeatureAccess>>(featureAccessListString);
        }

        /// <summary>
        /// Convert the C# Enum to a JSON String and writes value to JSON.
        /// </summary>
        /// <param name="writer">The Writer to write values to JSON.</param>
        /// <param name="value">The list of C# feature access items.</param>
        /// <param name="serializer">The JSON Serializer.</param>
        public override void WriteJson(JsonWriter writer, List<FeatureAccess> value, JsonSerializer serializer)
        {
            // The list is written as a JSON string inside the outer JSON, matching what ReadJson
            // expects. A null list becomes the text "null".
            string stringValue = JsonConvert.SerializeObject(value);
            writer.WriteValue(stringValue);
        }
    }
}
