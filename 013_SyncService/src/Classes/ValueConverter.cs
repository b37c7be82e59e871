using System;
using System.Globalization;

namespace SyncService.Classes
{
    /// <summary>
    /// Converts values between the phone's form (Unix timestamps in seconds, "\n" line ends, iOS
    /// availabilities), the compare table's sync form and the database's form. Remote and local
    /// values of one item must come out as the same text in the sync form, because the compare
    /// table hashes them: dates are local-time ticks, notes have "\r\n" line ends, availabilities
    /// are the database's busy status (Outlook's OlBusyStatus).
    /// </summary>
    public class ValueConverter
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // iOS EKEventAvailability (index + 0: Busy, Free, Tentative, Unavailable) -> OlBusyStatus
        private static readonly int[] IosToLocalStatus = { 2, 0, 1, 3 };
        // OlBusyStatus (olFree, olTentative, olBusy, olOutOfOffice) -> EKEventAvailability
        private static readonly int[] LocalToIosStatus = { 1, 2, 0, 3 };

        public object ConvertToSyncFormat(object value, string type)
        {
            if (value == null || value == DBNull.Value)
                return DBNull.Value;
            switch (type)
            {
                case "UNIX_TIMESTAMP":
                    if (("" + value).Trim() == "")
                        return DBNull.Value;
                    double seconds = Double.Parse("" + value, CultureInfo.InvariantCulture);
                    return UnixEpoch.AddSeconds(Math.Floor(seconds)).ToLocalTime().Ticks.ToString(CultureInfo.InvariantCulture);
                case "DateTime":
                    return ((DateTime)value).Ticks.ToString(CultureInfo.InvariantCulture);
                case "UNIX_NEWLINE":
                    return ("" + value).Replace("\r\n", "\n").Replace("\n", "\r\n");
                case "IOS_AVAILABILITIES":
                    int av;
                    if (Int32.TryParse("" + value, out av) && av >= 0 && av < IosToLocalStatus.Length)
                        return IosToLocalStatus[av].ToString(CultureInfo.InvariantCulture);
                    return "2";
                default:
                    return value;
            }
        }

        public object ConvertToLocalFormat(object value, string type)
        {
            if (value == null || value == DBNull.Value || ("" + value) == "")
                return DBNull.Value;
            switch (type)
            {
                case "DateTime":
                    return new DateTime(Int64.Parse("" + value, CultureInfo.InvariantCulture));
                default:
                    return value;
            }
        }

        public string ConvertToIOSFormat(object value, string type)
        {
            if (value == null || value == DBNull.Value)
                return (type == "IOS_AVAILABILITIES") ? "0" : "";
            switch (type)
            {
                case "UNIX_TIMESTAMP":
                case "UNIX_TIMESTAMP_ALLDAYEND":
                    if (("" + value) == "")
                        return "";
                    DateTime local = value is DateTime ? (DateTime)value : new DateTime(Int64.Parse("" + value, CultureInfo.InvariantCulture));
                    if (type == "UNIX_TIMESTAMP_ALLDAYEND")
                        local = local.AddSeconds(-1); // the phone's all-day end is the last second of the day
                    DateTime utc = DateTime.SpecifyKind(local, DateTimeKind.Local).ToUniversalTime();
                    return ((long)(utc - UnixEpoch).TotalSeconds).ToString(CultureInfo.InvariantCulture);
                case "NOTNULL_UNIXNEWLINE":
                    return ("" + value).Replace("\r\n", "\n");
                case "IOS_AVAILABILITIES":
                    int status;
                    if (Int32.TryParse("" + value, out status) && status >= 0 && status < LocalToIosStatus.Length)
                        return LocalToIosStatus[status].ToString(CultureInfo.InvariantCulture);
                    return "0";
                default: // NOTNNULL_STRING
                    return "" + value;
            }
        }
    }
}
