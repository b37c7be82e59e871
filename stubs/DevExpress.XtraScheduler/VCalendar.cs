// Stand-in for DevExpress.XtraScheduler.VCalendar: a RecurrenceInfo as a vCalendar 1.0 rule
// ("W1 MO TH #10", "MP1 2+ TU 20101231T000000", "D2 #0", ...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.XtraScheduler.VCalendar
{
    public class VRecurrenceRule
    {
        public RecurrenceType Type;
        public int Interval = 1;
        public WeekDays WeekDays;
        public WeekOfMonth WeekOfMonth;
        public int DayNumber;
        public int Month;
        public RecurrenceRange Range;
        public int OccurrenceCount;
        public DateTime End;
    }

    public class VRecurrenceConvert
    {
        static readonly string[] dayNames = { "SU", "MO", "TU", "WE", "TH", "FR", "SA" };

        public VRecurrenceRule FromRecurrenceInfo(RecurrenceInfo info)
        {
            VRecurrenceRule rule = new VRecurrenceRule();
            rule.Type = info.Type;
            rule.Interval = Math.Max(1, info.Periodicity);
            rule.WeekDays = info.WeekDays;
            rule.WeekOfMonth = info.WeekOfMonth;
            rule.DayNumber = info.DayNumber;
            rule.Month = info.Month;
            rule.Range = info.Range;
            rule.OccurrenceCount = info.OccurrenceCount;
            rule.End = info.End;
            if (info.Type == RecurrenceType.Daily && info.WeekDays == WeekDays.WorkDays)
            {
                rule.Type = RecurrenceType.Weekly;
                rule.Interval = 1;
            }
            return rule;
        }

        public string ConvertToString(VRecurrenceRule rule)
        {
            StringBuilder sb = new StringBuilder();
            switch (rule.Type)
            {
                case RecurrenceType.Daily:
                    sb.Append("D").Append(rule.Interval);
                    break;
                case RecurrenceType.Weekly:
                    sb.Append("W").Append(rule.Interval).Append(Days(rule.WeekDays));
                    break;
                case RecurrenceType.Monthly:
                    if (rule.WeekOfMonth == WeekOfMonth.None)
                        sb.Append("MD").Append(rule.Interval).Append(' ').Append(rule.DayNumber);
                    else
                        sb.Append("MP").Append(rule.Interval).Append(' ').Append(Position(rule.WeekOfMonth)).Append(Days(rule.WeekDays));
                    break;
                case RecurrenceType.Yearly:
                    sb.Append("YM").Append(rule.Interval).Append(' ').Append(rule.Month);
                    break;
                default:
                    sb.Append("D1");
                    break;
            }
            switch (rule.Range)
            {
                case RecurrenceRange.OccurrenceCount:
                    sb.Append(" #").Append(rule.OccurrenceCount);
                    break;
                case RecurrenceRange.EndByDate:
                    sb.Append(' ').Append(rule.End.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture));
                    break;
                default:
                    sb.Append(" #0");
                    break;
            }
            return sb.ToString();
        }

        static string Position(WeekOfMonth w)
        {
            return w == WeekOfMonth.Last ? "1-" : ((int)w).ToString(CultureInfo.InvariantCulture) + "+";
        }

        static string Days(WeekDays days)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 7; i++)
                if ((days & (WeekDays)(1 << i)) != 0)
                    sb.Append(' ').Append(dayNames[i]);
            return sb.ToString();
        }
    }
}
