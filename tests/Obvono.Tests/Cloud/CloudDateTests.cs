/*
 * Checks CloudClientTools.TextToDateTime on cloud date texts, parsed with the British culture. A
 * leading weekday and a zone name are removed before parsing. UTC and EST shift the time from that
 * zone into local time, while IST and a missing zone leave it as written. Empty or unparseable
 * text yields the current time.
 */
using System;
using System.Globalization;
using Jalvetia.Obvono.Cloud.Models;
using Xunit;

namespace Obvono.Tests.Cloud
{
    /// <summary>
    /// The cloud's date texts (CloudClientTools.TextToDateTime of the cloud client).
    /// </summary>
    public class CloudDateTests
    {
        /// <summary>
        /// A fixed culture keeps month names and field order independent of the machine running the
        /// tests.
        /// </summary>
        private static readonly CultureInfo British = new CultureInfo("en-GB");

        [Fact]
        public void ZoneAndWeekdayAreTakenOutAndTheZoneConvertsToLocalTime()
        {
            var noon = new DateTime(2024, 3, 5, 12, 0, 0);

            // A UTC text gives noon converted from UTC to the machine's local zone.
            Assert.Equal(TimeZoneInfo.ConvertTime(noon, TimeZoneInfo.Utc, TimeZoneInfo.Local), CloudClientTools.TextToDateTime("Tue Mar 05 12:00:00 UTC 2024", British));
            // EST reads as five hours behind UTC: converting the result back to UTC gives 17:00.
            Assert.Equal(noon.AddHours(5), TimeZoneInfo.ConvertTime(CloudClientTools.TextToDateTime("Mar 05 12:00:00 EST 2024", British), TimeZoneInfo.Utc));
            // An IST text comes back unshifted, the same as a text with no zone.
            Assert.Equal(noon, CloudClientTools.TextToDateTime("Mar 05 12:00:00 IST 2024", British));
            Assert.Equal(noon, CloudClientTools.TextToDateTime("Mar 05 12:00:00 2024", British));
        }

        [Theory]
        [InlineData("")]
        [InlineData("yesterday at noon")]
        public void EmptyOrGarbageIsNow(string text)
        {
            // The fallback is the time of the call, so it must fall within the last minute. The
            // upper bound, DateTime.Now, is taken after the call.
            Assert.InRange(CloudClientTools.TextToDateTime(text, British), DateTime.Now.AddMinutes(-1), DateTime.Now);
        }
    }
}
