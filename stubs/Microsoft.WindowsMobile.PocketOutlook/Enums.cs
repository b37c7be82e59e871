// Stand-in for the Windows Mobile Pocket Outlook library (Microsoft.WindowsMobile.PocketOutlook):
// the enums that 009 MobileSync and 003's mobile sync use. See OutlookSession.cs.
using System;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public enum RecurrenceType { Daily, Weekly, Monthly, MonthByNumber, Yearly, YearByNumber }

    [Flags]
    public enum DaysOfWeek { Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64 }

    public enum Month { January = 1, February, March, April, May, June, July, August, September, October, November, December }

    public enum WeekOfMonth { None, First, Second, Third, Fourth, Last }

    public enum Importance { Low, Normal, High }

    public enum Sensitivity { Normal, Personal, Private, Confidential }
}
