using System;
using System.Globalization;

namespace Common.Base.Helper
{
    public static class DateHelper
    {
        private const string GpsDateFormat = "yyyy-MM-dd HH:mm:ss";

        public static DateTime ConvertFromUnixMilliSecondsTimestamp(long milliseconds)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).UtcDateTime;
        }

        public static DateTime ConvertFromUnixSecondsTimestamp(long seconds)
        {
            return DateTimeOffset.FromUnixTimeSeconds(seconds).UtcDateTime;
        }

        public static long ConvertMillisecondsToSeconds(long milliseconds)
        {
            return milliseconds / 1000;
        }

        /// <summary>
        /// Reads a date sent by the services, as dd/MM/yyyy or ISO (yyyy-MM-dd...).
        /// </summary>
        public static DateTime ConvertStringDateToDateTime(string date)
        {
            return DateTime.Parse(date, CultureInfo.GetCultureInfo("es-CO"));
        }

        /// <summary>
        /// Start and end of the GPS window of a trip: the day before and the day after now.
        /// </summary>
        public static string CurrentDateTimeDifferentDay()
        {
            return DateTime.Now.AddDays(-1).ToString(GpsDateFormat, CultureInfo.InvariantCulture);
        }

        public static string FinalDateTimeDifferentDay()
        {
            return DateTime.Now.AddDays(1).ToString(GpsDateFormat, CultureInfo.InvariantCulture);
        }
    }
}
