/*
 * Holds an immutable pair of ints, a time in milliseconds and a count of days, fixed at
 * construction; the parameterless constructor leaves both at zero.
 */
namespace Jalvetia.Obvono.Core.Logic
{
    public class ClockSettingData
    {
        private readonly int _timeInMillisecond;
        private readonly int _noOfDays;

        public int TimeInMillisecond => _timeInMillisecond;

        public int NoOfDays => _noOfDays;

        public ClockSettingData()
        {
            _timeInMillisecond = 0;
            _noOfDays = 0;
        }
        public ClockSettingData(int timeInMillisecond, int noOfDays) : this()
        {
            _timeInMillisecond = timeInMillisecond;
            _noOfDays = noOfDays;
        }
    }
}
