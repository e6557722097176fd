using System;
using System.Diagnostics.CodeAnalysis;
using Jalvetia.Edes.Output;
using Newtonsoft.Json;

namespace Jalvetia.Obvono.Cloud.Converter
{
    /// <summary>
    /// Converter to change the Enum values between JSON format and C# Domain.
    /// </summary>
    public class StringAccessLevelConverter : JsonConverter<EAccessLevel>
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
        public override EAccessLevel ReadJson(JsonReader reader, Type objectType, EAccessLevel existingValue,
            bool hasExistingValue, JsonSerializer serializer)
        {
            // A JSON null maps to User instead of failing.
            if (reader.TokenType == JsonToken.Null)
            {
                return EAccessLevel.User;
            }

            // Non-string tokens, such as a numeric enum value, throw instead of being mapped.
            if (reader.TokenType != JsonToken.String)
            {
                throw new Exception($"Unexpected token or value when parsing JSON. Token: {reader.TokenType}, Value: {reader.Value}");
            }

            // The names are compared case-sensitively, so "oem" or "user" fall through to the
            // default branch. They must match the texts written in WriteJson.
            switch ((string)reader.Value)
            {
                case "User":
                    return EAccessLevel.User;
                case "Service":
                    return EAccessLevel.Service;
                case "Dealer":
                    return EAccessLevel.Dealer;
                case "Subsidiary":
                    return EAccessLevel.Subsidiary;
                case "OEM":
                    return EAccessLevel.OEM;
                case "Factory":
                    return EAccessLevel.Factory;
                case "Developer":
                    return EAccessLevel.Developer;
                default:
                    // Unknown or new level names read as User, so a level missing from this switch
                    // quietly becomes User.
                    return EAccessLevel.User;
            }
        }

        /// <summary>
        /// Convert the C# Enum to a JSON String and writes value to JSON.
        /// </summary>
        /// <param name="writer">The Writer to write values to JSON.</param>
        /// <param name="value">The C# Enum value.</param>
        /// <param name="serializer">The JSON Serializer.</param>
        /// <exception cref="ArgumentOutOfRangeException">Throws exception if value not found in C# Enum to convert to JSON String..</exception>
        [SuppressMessage("ReSharper", "RedundantCaseLabel")]
        public override void WriteJson(JsonWriter writer, EAccessLevel value, JsonSerializer serializer)
        {
            string stringValue;

            // Each member needs a case here and a matching case in ReadJson. If a name is added in
            // only one switch, that level either throws on write or reads back as User.
            switch (value)
            {
                case EAccessLevel.User:
                    stringValue = "User";
                    break;
                case EAccessLevel.Service:
                    stringValue = "Service";
                    break;
                case EAccessLevel.Dealer:
                    stringValue = "Dealer";
                    break;
                case EAccessLevel.Subsidiary:
                    stringValue = "Subsidiary";
                    break;
                case EAccessLevel.OEM:
                    stringValue = "OEM";
                    break;
                case EAccessLevel.Factory:
                    stringValue = "Factory";
                    break;
                case EAccessLevel.Developer:
                    stringValue = "Developer";
                    break;
                default:
                    // This is reached only for an integer cast to EAccessLevel that names no
                    // member.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }

            writer.WriteValue(stringValue);
        }
    }
}
