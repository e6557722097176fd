/*
 * Months in calendar order, from January as 0 to December as 11.
 */
namespace Jalvetia.Obvono.Core.Logic
{
    public enum MonthItem
    {
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }
}
