/*
 * Turns date text that carries a weekday and a zone abbreviation into a local DateTime. The method
 * picks a source zone from the abbreviation and strips the weekday and zone tokens. It then parses
 * what remains with up to three attempts and converts the result from the chosen zone to local
 * time. Parse and conversion failures are logged and rethrown.
 */
using System;
using System.IO.Compression;

using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.Utilities
{
    public static class CloudClientTools
    {
        #region Datetime Methods

        /// <summary>
        /// Takes a string and returns a DateTime, handles time zone conversion
        /// TZ to local time
        /// DST is considered
        /// </summary>
        public static DateTime TextToDateTime(string dateText, System.Globalization.CultureInfo parseCultureInfo)
        {
            // Null or empty input takes the else branch and yields the current local time instead
            // of throwing.
            if (!string.IsNullOrEmpty(dateText))
            {
                // An empty zone id means no conversion, so IST, BST and text with no recognized
                // abbreviation are returned exactly as parsed.
                var targetTimeZone = string.Empty;
                var daylightSavtimeSet = false;
                // The checks run in order, so text containing both UTC and EST is treated as UTC.
                if (dateText.Contains("UTC"))
                    targetTimeZone = "UTC";
                else if (dateText.Contains("EST"))
                    targetTimeZone = "Eastern Standard Time";
                else if (dateText.Contains("EDT"))
                {
                    targetTimeZone = "Eastern Standard Time";
                    daylightSavtimeSet = true;
                }
                else if (dateText.Contains("GMT"))
                {
                    targetTimeZone = "UTC";
                    daylightSavtimeSet = false;
                }
                // For example, "Tue Mar 05 14:30:00 EST 2024" becomes "Mar 05 14:30:00 2024",
                // which matches the exact format below. Each token is removed together with its
                // trailing space, except UTC, which is removed with its leading space.
                var parseText = dateText.Replace(" UTC", "")
                    .Replace("Mon ", "")
                    .Replace("Tue ", "")
                    .Replace("Wed ", "")
                    .Replace("Thu ", "")
                    .Replace("Fri ", "")
                    .Replace("Sun ", "")
                    .Replace("Sat ", "")
                    .Replace("EST ", "")
                    .Replace("EDT ", "")
                    .Replace("IST ", "")
                    .Replace("GMT ", "")
                    .Replace("BST ", "");
                try
                {
                    var resultTime = new DateTime();
                    // If the exact format fails, a culture-default TryParse is tried, and the
                    // final ParseExact throws a FormatException for text that neither attempt
                    // accepted.
                    if (!DateTime.TryParseExact(parseText, "MMM dd HH:mm:ss yyyy", parseCultureInfo, System.Globalization.DateTimeStyles.None, out resultTime))
                    {
                        if (!DateTime.TryParse(parseText, out resultTime))
                        {
                            resultTime = DateTime.ParseExact(parseText, "MMM dd HH:mm:ss yyyy", parseCultureInfo);
                        }
                    }
                    if (!string.IsNullOrEmpty(targetTimeZone))
                    {
                        var sourceZone = TimeZoneInfo.FindSystemTimeZoneById(targetTimeZone);
                        daylightSavtimeSet = daylightSavtimeSet && !sourceZone.IsDaylightSavingTime(resultTime);
                        resultTime = TimeZoneInfo.ConvertTime(resultTime,
                            sourceZone,
                            TimeZoneInfo.Local);
                    }
                    // EDT uses the same zone id as EST; the conversion applies daylight time for
                    // summer dates, so an hour is taken off only when the zone was not in daylight time.
                    resultTime = daylightSavtimeSet ? resultTime.AddHours(-1) : resultTime;

                    return resultTime;
                }
                catch (FormatException ex)
                {
                    // Both handlers log the exception and rethrow it unchanged, so callers still
                    // see the failure.
                    ObvonoLogger.Log.Error(ex);
                    throw;
                }
                catch (Exception ex)
                {
                    ObvonoLogger.Log.Error(ex);
                    throw;
                }
            }
            else
            {
                return DateTime.Now;
            }
        }

        #endregion
    }
}
