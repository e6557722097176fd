namespace Jalvetia.Obvono.Cloud.Models
{
    /// <summary>
    /// The DateTime Constants.
    /// </summary>
    public static class ObvonoDateTime
    {
        /// <summary>
        /// The cloud count down timer interval.
        /// </summary>
        public const int CloudCountDownTimerInterval = 1000;

        /// <summary>
        /// The original date time format used by all cloud with ADS C# functions.
        /// </summary>
        public const string CloudDateTimeFormat = "MMM dd HH:mm:ss yyyy";

        /// <summary>
        /// The Standard DateTime Default Format.
        /// </summary>
        public const string DefaultDateTimeFormat = "dd.MM.yyyy HH:mm:ss";

        /// <summary>
        /// The Standard Cloud Count Down Timeout.
        /// </summary>
        public const string CloudCountDownTimeout = @"dd\ \-\ hh\:mm";
    }
}
