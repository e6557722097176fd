/*
 * Turns a cloud date text into a local DateTime. TextToDateTime strips a leading weekday and one
 * known zone abbreviation, then tries the exact pattern "MMM dd HH:mm:ss yyyy" in the caller's
 * culture, a general parse in that culture, and finally the exact pattern in the invariant
 * culture. TryMapZone turns the abbreviation into a TimeZoneInfo, picking Windows or IANA ids by
 * platform, so the parsed clock time can be converted into the local zone. Empty input and any
 * failure both give DateTime.Now, and failures are logged.
 */
using Jalvetia.Obvono.Core.Utilities.Logging;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Jalvetia.Obvono.Cloud.Models
{
    public static class CloudClientTools
    {
        public static DateTime TextToDateTime(string dateText, CultureInfo parseCultureInfo)
        {
            // Missing text gives the current time instead of throwing, so callers always get a
            // usable value.
            if (string.IsNullOrWhiteSpace(dateText))
                return DateTime.Now;

            try
            {
                // Only the first abbreviation found is kept. "IST" is matched and stripped, but
                // TryMapZone has no zone for it, so the time stays as written.
                var tzMatch = Regex.Match(dateText, @"\b(UTC|GMT|EST|EDT|BST|IST)\b", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                string tzAbbrev = tzMatch.Success ? tzMatch.Value.ToUpperInvariant() : null;

                // Example: "Wed, MMM dd HH:mm:ss GMT yyyy" loses "Wed, " here, loses "GMT" below,
                // and ends up as "MMM dd HH:mm:ss yyyy" once the double space is collapsed.
                string datePart = Regex.Replace(dateText, @"^(Mon|Tue|Wed|Thu|Fri|Sat|Sun)\s*,?\s+", string.Empty, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

                if (tzAbbrev != null)
                {
                    // The match is word-bounded and ignores case, so "gmt" is stripped as well. A
                    // double space is left behind for the next step to close.
                    datePart = Regex.Replace(datePart, @"\b" + Regex.Escape(tzAbbrev) + @"\b", string.Empty, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                }

                // The exact pattern expects single spaces, so the gap left by the removals has to
                // be closed before parsing.
                datePart = datePart.Replace("  ", " ").Trim();

                // Each fallback runs only if the step before fails. The last ParseExact throws on
                // failure, and the catch below then returns DateTime.Now.
                if (!DateTime.TryParseExact(datePart, "MMM dd HH:mm:ss yyyy", parseCultureInfo, DateTimeStyles.None, out DateTime dt))
                {
                    if (!DateTime.TryParse(datePart, parseCultureInfo, DateTimeStyles.None, out dt))
                    {
                        // The invariant culture still accepts English month abbreviations when the
                        // caller's culture names months differently.
                        dt = DateTime.ParseExact(datePart, "MMM dd HH:mm:ss yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None);
                    }
                }
                // If there is no abbreviation or it has no mapping, the parsed clock time is
                // returned unchanged, with no zone conversion.
                TimeZoneInfo sourceZone = TryMapZone(tzAbbrev);
                if (sourceZone != null)
                {
                    return TimeZoneInfo.ConvertTime(dt, sourceZone, TimeZoneInfo.Local);
                }
                return dt;
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log?.Error(ex);
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Maps a zone abbreviation to a system zone, or returns null. EDT maps to the same zone as
        /// EST, and BST to the London zone, so daylight saving comes from that zone's rules and not
        /// from the abbreviation. GMT is treated as UTC.
        /// </summary>
        private static TimeZoneInfo TryMapZone(string token)
        {
            if (string.IsNullOrEmpty(token))
                return null;
            bool windows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
            string candidateId = token switch
            {
                "UTC" => windows ? "UTC" : "Etc/UTC",
                "GMT" => windows ? "UTC" : "Etc/UTC", 
                "EST" => windows ? "Eastern Standard Time" : "America/New_York",
                "EDT" => windows ? "Eastern Standard Time" : "America/New_York",
                "BST" => windows ? "GMT Standard Time" : "Europe/London",
                "IST" => null, 
                _ => null
            };
            if (candidateId == null)
                return null;
            try
            {
                // Zone ids differ by platform, and this lookup throws if the chosen id is not
                // installed.
                return TimeZoneInfo.FindSystemTimeZoneById(candidateId);
            }
            catch
            {
                // UTC falls back to the built-in TimeZoneInfo.Utc. The other zones retry with the
                // opposite naming scheme, and null is returned if that also fails.
                if (candidateId == "UTC" || candidateId == "Etc/UTC")
                    return TimeZoneInfo.Utc;
                try
                {
                    if (candidateId == "Eastern Standard Time")
                        return TimeZoneInfo.FindSystemTimeZoneById("America/New_York");
                    if (candidateId == "America/New_York")
                        return TimeZoneInfo.FindSystemTimeZoneById("Eastern Standard Time");
                    if (candidateId == "GMT Standard Time")
                        return TimeZoneInfo.FindSystemTimeZoneById("Europe/London");
                    if (candidateId == "Europe/London")
                        return TimeZoneInfo.FindSystemTimeZoneById("GMT Standard Time");
                }
                catch { }
                return null;
            }
        }
    }
}
