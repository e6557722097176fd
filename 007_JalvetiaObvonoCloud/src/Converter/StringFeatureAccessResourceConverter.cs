using System;
using System.Diagnostics.CodeAnalysis;
using Jalvetia.Obvono.Cloud.DataTypes.Enums;
using Newtonsoft.Json;

namespace Jalvetia.Obvono.Cloud.Converter
{
    /// <summary>
    /// Converter to change the Enum values between JSON format and C# Domain.
    /// </summary>
    public class StringFeatureAccessResourceConverter : JsonConverter<FeatureAccessResource>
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
        [SuppressMessage("ReSharper", "InvertIf")]
        public override FeatureAccessResource ReadJson(JsonReader reader, Type objectType,
            FeatureAccessResource existingValue,
            bool hasExistingValue, JsonSerializer serializer)
        {
            // A JSON null maps to None rather than failing, so a missing resource reads as not
            // accessible.
            if (reader.TokenType == JsonToken.Null)
            {
                return FeatureAccessResource.None;
            }

            // Numbers, booleans and objects are rejected with a plain Exception. Only strings and
            // null are accepted.
            if (reader.TokenType != JsonToken.String)
            {
                throw new Exception($"Unexpected token or value when parsing JSON. Token: {reader.TokenType}, Value: {reader.Value}");
            }

            // The match is exact and case-sensitive, so "Pro" or "PRO" fall through to None.
            if ((string)reader.Value == "pro")
            {
                return FeatureAccessResource.Pro;
            }

            // Any other string, including "none", empty text and unknown values, becomes None.
            return FeatureAccessResource.None;
        }

        /// <summary>
        /// Convert the C# Enum to a JSON String and writes value to JSON.
        /// </summary>
        /// <param name="writer">The Writer to write values to JSON.</param>
        /// <param name="value">The C# Enum value.</param>
        /// <param name="serializer">The JSON Serializer.</param>
        /// <exception cref="ArgumentOutOfRangeException">Throws exception if value not found in C# Enum to convert to JSON String..</exception>
        [SuppressMessage("ReSharper", "RedundantCaseLabel")]
        public override void WriteJson(JsonWriter writer, FeatureAccessResource value, JsonSerializer serializer)
        {
            string stringValue;

            // The written text is lowercase so it reads back through ReadJson. None becomes
            // "none", which maps back to None, and Pro becomes "pro", which maps back to Pro.
            switch (value)
            {
                case FeatureAccessResource.None:
                    stringValue = "none";
                    break;
                case FeatureAccessResource.Pro:
                    stringValue = "pro";
                    break;
                default:
                    // This is reached only for an integer cast to the enum that names no member.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }

            writer.WriteValue(stringValue);
        }
    }
}
