/*
 * Feeds hand-written JSON for a cloud access entry through Newtonsoft.Json into CloudUserAccess
 * and checks how each field is converted. The tests pin down which exact spellings are recognized
 * and what unknown or null text falls back to. They also cover feature rules that arrive as an
 * array encoded inside a string. Finally, they check that a value of the wrong JSON token type
 * throws rather than being coerced.
 */
using System;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Cloud.DataTypes.Enums;
using Jalvetia.Obvono.Cloud.Models;
using Jalvetia.Obvono.Core.DataModel.FeatureVisibility;
using Newtonsoft.Json;
using Xunit;

namespace Obvono.Tests.Cloud
{
    /// <summary>
    /// The JSON converters of an access entry as the cloud sends it.
    /// </summary>
    public class CloudConverterTests
    {
        /// <summary>
        /// Matching is case-sensitive: only "OEM" gives OEM, while "oem", an unknown name and null
        /// all fall back to User.
        /// </summary>
        [Theory]
        [InlineData("\"OEM\"", EAccessLevel.OEM)]
        [InlineData("\"oem\"", EAccessLevel.User)]
        [InlineData("\"Admin\"", EAccessLevel.User)]
        [InlineData("null", EAccessLevel.User)]
        public void AccessLevelNamesAreExactAndOthersReadAsUser(string json, EAccessLevel expected)
        {
            Assert.Equal(expected, Access("{\"accessLevel\":" + json + "}").AccessLevel);
        }

        /// <summary>
        /// Only the lowercase "pro" gives Pro; any other spelling, and null, give None.
        /// </summary>
        [Theory]
        [InlineData("\"pro\"", FeatureAccessResource.Pro)]
        [InlineData("\"Pro\"", FeatureAccessResource.None)]
        [InlineData("null", FeatureAccessResource.None)]
        public void OnlyLowerCaseProIsTheProResource(string json, FeatureAccessResource expected)
        {
            Assert.Equal(expected, Access("{\"featureAccessResource\":" + json + "}").FeatureAccessResource);
        }

        [Fact]
        public void FeatureAccessIsTheTextOfAnArray()
        {
            // featureAccess holds a string whose text is a JSON array. An unknown feature name
            // becomes featureIsNotDefined, and a rule without a write level is still accepted.
            CloudUserAccess access = Access("{\"featureAccess\":\"[{\\\"feature\\\":\\\"cloning\\\",\\\"read\\\":\\\"Dealer\\\",\\\"write\\\":\\\"OEM\\\"},{\\\"feature\\\":\\\"noSuchFeature\\\",\\\"read\\\":\\\"User\\\"}]\"}");

            Assert.Equal(FeatureType.cloning, access.FeatureAccess[0].Feature);
            Assert.Equal(EAccessLevel.OEM, access.FeatureAccess[0].WriteAccessLevel);
            Assert.Equal(FeatureType.featureIsNotDefined, access.FeatureAccess[1].Feature);
            // An empty string or an object's text gives null instead of a list, while a real JSON
            // array that is not inside a string throws.
            Assert.Null(Access("{\"featureAccess\":\"\"}").FeatureAccess);
            Assert.Null(Access("{\"featureAccess\":\"{}\"}").FeatureAccess);
            Assert.ThrowsAny<Exception>(() => Access("{\"featureAccess\":[]}"));
        }

        [Fact]
        public void NumbersWhereTextIsExpectedAndTextWhereSecondsAreExpectedAreRejected()
        {
            // revalidatePeriod accepts only a JSON number, so the same digits as a string throw.
            // The text fields, in turn, throw on numbers.
            Assert.Equal(3600, Access("{\"revalidatePeriod\":3600}").RevalidatePeriod);
            Assert.ThrowsAny<Exception>(() => Access("{\"revalidatePeriod\":\"3600\"}"));
            Assert.ThrowsAny<Exception>(() => Access("{\"accessLevel\":6}"));
            Assert.ThrowsAny<Exception>(() => Access("{\"featureAccessResource\":1}"));
        }

        private static CloudUserAccess Access(string json)
        {
            // No serializer settings are passed, so only what the model type itself declares
            // decides the conversion.
            return JsonConvert.DeserializeObject<CloudUserAccess>(json);
        }
    }
}
