using System;
using System.Text;

namespace LowLevelTools
{
    /// <summary>
    /// Small helpers the model uses for its transfer strings and dates.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Base64 of the UTF-8 bytes of a string.
        /// </summary>
        public static string EncodeTo64(string toEncode)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(toEncode ?? ""));
        }

        /// <summary>
        /// Reverses EncodeTo64.
        /// </summary>
        public static string DecodeFrom64(string encodedData)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(encodedData ?? ""));
        }

        /// <summary>
        /// Midnight at the end of the Sunday that closes the week of the given date (weeks run
        /// Monday to Sunday).
        /// </summary>
        public static DateTime GetWeekEndAfterDate(DateTime date)
        {
            int daysToSunday = (7 - (int)date.DayOfWeek) % 7;
            return date.Date.AddDays(daysToSunday + 1);
        }
    }
}
