/*
 * Checks the day-and-millisecond date encoding in two ways: through the output of the program's
 * "clock" command, and directly through DayTimeInfoProvider.
 */
using System;
using Jalvetia.Obvono.Core.Logic;
using Xunit;

namespace Obvono.Tests.Seat
{
    /// <summary>
    /// The system clock's encoding, days since 1984-01-01 and milliseconds of the day.
    /// </summary>
    public class ClockTests
    {
        [Fact]
        public void ClockPrintsTheDaysAndMillisecondsOfADate()
        {
            using (var host = new TestHost())
            {
                // Worked numbers: 12:30:00 is 12.5 hours times 3,600,000 ms, which gives 45000000.
                // The command also converts the pair back to the same date and time.
                Assert.Contains("date 2000-03-01 = 5904 days, time 12:30:00 = 45000000 ms; back: 2000-03-01 12:30:00", host.Run("clock 2000-03-01 12:30:00"));
                foreach (string time in new[] { "24:00:00", "25:00:00", "-01:00:00" })
                {
                    // Hours of 24 or more and negative times are refused, so a day's milliseconds
                    // stay below 86,400,000.
                    Assert.StartsWith("Error: Not a time of the day", host.Run("clock 2000-03-01 " + time));
                }
            }
        }

        [Fact]
        public void CountsLeapDaysByTheGregorianRulesAndNoDaysBefore1984()
        {
            Assert.Equal(0, DayTimeInfoProvider.NoOfDays(new DateTime(1984, 1, 1)));
            // Dates before the epoch clamp to 0 instead of going negative.
            Assert.Equal(0, DayTimeInfoProvider.NoOfDays(new DateTime(1983, 12, 31)));
            // Day 0 is January 1, so February 29, 1984 is day 31 + 28 = 59.
            Assert.Equal(59, DayTimeInfoProvider.NoOfDays(new DateTime(1984, 2, 29)));
            Assert.Equal((new DateTime(2100, 3, 1) - new DateTime(1984, 1, 1)).Days, DayTimeInfoProvider.NoOfDays(new DateTime(2100, 3, 1)));
            // 2100 is divisible by 100 but not by 400, so it is not a leap year. 2000 is divisible
            // by 400, so it is.
            Assert.False(DayTimeInfoProvider.LeapYear(2100));
            Assert.True(DayTimeInfoProvider.LeapYear(2000));
        }
    }
}
