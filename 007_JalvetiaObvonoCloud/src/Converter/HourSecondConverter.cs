using Newtonsoft.Json;
using System;
using Jalvetia.Obvono.Core.DataModel.Branding;
using Jalvetia.Obvono.Branding;

namespace Jalvetia.Obvono.Cloud.Converter
{
    /// <summary>
    /// Reads and writes an int JSON value. It scales between hours and seconds only when the
    /// branding type is GALRITEC; other brandings pass the number through unchanged.
    /// </summary>
    public class HourSecondConverter : JsonConverter<int>
    {
        public override int ReadJson(JsonReader reader, Type objectType, int existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader == null)
            {
                throw new Exception("JSON reader is NULL");
            }

            // Only integer tokens are accepted; a float, string or null token throws.
            if (reader.TokenType != JsonToken.Integer)
            {
                throw new Exception($"Unexpected token or value when parsing JSON. Token: {reader.TokenType}, Value: {reader.Value}");
            }

            var result = Convert.ToInt32(reader.Value);
            
            // server is sending data in hours so we need to convert to seconds for processing 
            if (BrandingFactory.Type == BrandingType.GALRITEC)
            {
                result = result * 60 * 60;
            }
            
            return result;
        }

        public override void WriteJson(JsonWriter writer, int value, JsonSerializer serializer)
        {
            var result = value;
            
            //  revert changes after conversion as we have to send seconds and not hours to server
            if (BrandingFactory.Type == BrandingType.GALRITEC)
            {
                // Integer division drops the remainder, so 5400 seconds are written as 1.
                result = result / 3600;
            }
            writer.WriteValue(result);
        }
    }
}
