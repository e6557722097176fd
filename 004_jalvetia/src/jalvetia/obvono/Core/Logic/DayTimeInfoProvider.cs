/*
 * Converts between dates and a zero-based count of days since 1 January 1984, and between TimeSpan
 * values and whole milliseconds held in an int. NoOfDays builds the count from year and month
 * lengths through LeapYear and GetMonthDaysCount. NoOfDaysToDayTime adds a count back onto 1
 * January 1984.
 */
using System;

namespace Jalvetia.Obvono.Core.Logic
{
    public static class DayTimeInfoProvider
    {
        const int RootYear = 1984;

        public static int GetTimeTotalMilliSeconds(TimeSpan time)
        {
            // The cast drops fractional milliseconds, and an int holds at most 2,147,483,647 ms,
            // about 24.8 days.
            return (int)time.TotalMilliseconds;
        }

        public static int NoOfDays(DateTime dateTime)
        {
            var year = dateTime.Year;
            var month = dateTime.Month;
            var day = dateTime.Day;

            var yearDiff = year - RootYear;
            // Every date before 1984 maps to day 0.
            if (yearDiff < 0)
            {
                return 0;
            }

            var daysCount = 0;
            // Adds the lengths of the whole years before the given one: for 1986 this is 366 for
            // 1984 plus 365 for 1985, giving 731.
            for (var startYear = RootYear; startYear < RootYear + yearDiff; startYear++)
            {
                daysCount += LeapYear(startYear) ? 366 : 365;
            }

            for (var i = MonthItem.January; (int)i < month - 1; i++)
            {
                daysCount += GetMonthDaysCount(i, year);
            }

            daysCount += day;

            // Subtracting 1 makes 1 January 1984 day 0, since its day of month 1 is the only
            // amount added.
            return daysCount - 1;
        }

        public static bool LeapYear(int year)
        {
            if (year % 4 != 0)
            {
                return false;
            }
        
            // Century years are leap years only when divisible by 400, so 1900 gives false and
            // 2000 gives true.
            if (year % 100 == 0 && year % 400 > 0)
            {
                return false;
            }

            return true;
        }

        public static int GetMonthDaysCount(MonthItem monthItem, int year)
        {
            switch (monthItem)
            {
                case MonthItem.January:
                case MonthItem.March:
                case MonthItem.May:
                case MonthItem.July:
                case MonthItem.August:
                case MonthItem.October:
                case MonthItem.December:
                    return 31;
                case MonthItem.February:
                    return LeapYear(year) ? 29 : 28;
                default:
                    return 30;
            }       
        }

        public static DateTime NoOfDaysToDayTime(int dateActualValue)
        {
            var startDate = new DateTime(RootYear, 1, 1);
            return startDate.AddDays(dateActualValue);
        }

        public static TimeSpan TotalMillisecondsToTimeSpan(int timeActualValue)
        {
            return TimeSpan.FromMilliseconds(timeActualValue);
        }
    }
}
