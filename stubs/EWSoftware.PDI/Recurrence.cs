// Stand-in for EWSoftware.PDI.Recurrence: the start times of an iCalendar recurrence rule
// (FREQ, INTERVAL, COUNT, UNTIL, BYDAY with ordinals, BYMONTHDAY, BYMONTH, BYSETPOS, WKST), from
// StartDateTime on, in order. Enumeration is lazy, so rules without an end can be walked up to
// a limit the caller chooses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace EWSoftware.PDI
{
    public class Recurrence : IEnumerable<DateTime>
    {
        static readonly string[] dayNames = { "SU", "MO", "TU", "WE", "TH", "FR", "SA" };

        string frequency;
        int interval = 1;
        int count;
        DateTime until = DateTime.MaxValue;
        readonly List<KeyValuePair<int, DayOfWeek>> byDay = new List<KeyValuePair<int, DayOfWeek>>();
        readonly List<int> byMonthDay = new List<int>();
        readonly List<int> byMonth = new List<int>();
        readonly List<int> bySetPos = new List<int>();
        DayOfWeek weekStart = DayOfWeek.Monday;

        public DateTime StartDateTime { get; set; }

        public void Reset()
        {
            frequency = null;
            interval = 1;
            count = 0;
            until = DateTime.MaxValue;
            byDay.Clear();
            byMonthDay.Clear();
            byMonth.Clear();
            bySetPos.Clear();
            weekStart = DayOfWeek.Monday;
        }

        /// <summary>
        /// Reads a rule such as "FREQ=WEEKLY;INTERVAL=2;BYDAY=MO,TH;COUNT=10" (a leading "RRULE:" is
        /// allowed).
        /// </summary>
        public void Parse(string rule)
        {
            Reset();
            rule = (rule ?? "").Trim();
            if (rule.StartsWith("RRULE:", StringComparison.OrdinalIgnoreCase))
                rule = rule.Substring(6);
            foreach (string part in rule.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0)
                    continue;
                string name = part.Substring(0, eq).Trim().ToUpperInvariant();
                string value = part.Substring(eq + 1).Trim().ToUpperInvariant();
                // Parts not listed here, such as BYHOUR, BYMINUTE, BYWEEKNO or BYYEARDAY, are
                // skipped without effect in this stub, while the library applies them when it
                // expands the rule.
                switch (name)
                {
                    case "FREQ": frequency = value; break;
                    case "INTERVAL": interval = Math.Max(1, int.Parse(value, CultureInfo.InvariantCulture)); break;
                    case "COUNT": count = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "UNTIL": until = ContentLine.ParseDate(value); break;
                    case "WKST": weekStart = (DayOfWeek)Array.IndexOf(dayNames, value); break;
                    case "BYMONTHDAY": byMonthDay.AddRange(Ints(value)); break;
                    case "BYMONTH": byMonth.AddRange(Ints(value)); break;
                    case "BYSETPOS": bySetPos.AddRange(Ints(value)); break;
                    case "BYDAY":
                        foreach (string d in value.Split(','))
                        {
                            string day = d.Substring(d.Length - 2);
                            int ordinal = d.Length > 2 ? int.Parse(d.Substring(0, d.Length - 2), CultureInfo.InvariantCulture) : 0;
                            byDay.Add(new KeyValuePair<int, DayOfWeek>(ordinal, (DayOfWeek)Array.IndexOf(dayNames, day)));
                        }
                        break;
                }
            }
        }

        static IEnumerable<int> Ints(string value)
        {
            return value.Split(',').Select(s => int.Parse(s, CultureInfo.InvariantCulture));
        }

        public IEnumerator<DateTime> GetEnumerator()
        {
            if (frequency == null)
                yield break;
            DateTime start = StartDateTime;
            int emitted = 0;
            for (int period = 0; period < 100000; period++)
            {
                List<DateTime> days = DaysOfPeriod(start, period);
                if (days == null)
                    yield break;
                foreach (DateTime day in days)
                {
                    DateTime occurrence = day.Date + start.TimeOfDay;
                    if (occurrence < start)
                        continue;
                    if (occurrence > until || (count > 0 && emitted >= count))
                        yield break;
                    emitted++;
                    yield return occurrence;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The matching days of the period-th period after the start's, in order; null past the calendar.
        /// </summary>
        List<DateTime> DaysOfPeriod(DateTime start, int period)
        {
            DateTime first, last;
            try
            {
                switch (frequency)
                {
                    case "DAILY":
                        first = last = start.Date.AddDays((double)period * interval);
                        break;
                    case "WEEKLY":
                        first = start.Date.AddDays(-(((int)start.DayOfWeek - (int)weekStart + 7) % 7)).AddDays(7.0 * period * interval);
                        last = first.AddDays(6);
                        break;
                    case "MONTHLY":
                        first = new DateTime(start.Year, start.Month, 1).AddMonths(period * interval);
                        last = first.AddMonths(1).AddDays(-1);
                        break;
                    case "YEARLY":
                        first = new DateTime(start.Year + period * interval, 1, 1);
                        last = first.AddYears(1).AddDays(-1);
                        break;
                    default:
                        // Any frequency other than these four gives null here, so a rule with
                        // FREQ=HOURLY, MINUTELY or SECONDLY yields no occurrences in this stub,
                        // unlike the library, which expands those frequencies as well.
                        return null;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
            List<DateTime> days = new List<DateTime>();
            for (DateTime d = first; d <= last; d = d.AddDays(1))
                if (Matches(d, start))
                    days.Add(d);
            if (bySetPos.Count > 0)
                days = bySetPos.Select(p => p > 0 ? (p <= days.Count ? days[p - 1] : DateTime.MinValue) : (-p <= days.Count ? days[days.Count + p] : DateTime.MinValue))
                    .Where(d => d != DateTime.MinValue).Distinct().OrderBy(d => d).ToList();
            return days;
        }

        bool Matches(DateTime d, DateTime start)
        {
            if (byMonth.Count > 0 && !byMonth.Contains(d.Month))
                return false;
            int daysInMonth = DateTime.DaysInMonth(d.Year, d.Month);
            if (byMonthDay.Count > 0 && !byMonthDay.Any(m => m > 0 ? m == d.Day : daysInMonth + m + 1 == d.Day))
                return false;
            if (byDay.Count > 0)
            {
                bool inYear = frequency == "YEARLY" && byMonth.Count == 0;
                return byDay.Any(b =>
                {
                    if (b.Value != d.DayOfWeek) return false;
                    if (b.Key == 0 || frequency == "DAILY" || frequency == "WEEKLY") return true;
                    int fromStart = inYear ? (d.DayOfYear - 1) / 7 + 1 : (d.Day - 1) / 7 + 1;
                    int toEnd = inYear ? ((new DateTime(d.Year, 12, 31).DayOfYear - d.DayOfYear) / 7 + 1) : ((daysInMonth - d.Day) / 7 + 1);
                    return b.Key > 0 ? b.Key == fromStart : -b.Key == toEnd;
                });
            }
            if (byMonthDay.Count > 0)
                return true;
            switch (frequency)
            {
                case "WEEKLY": return d.DayOfWeek == start.DayOfWeek;
                case "MONTHLY": return d.Day == start.Day;
                case "YEARLY": return (byMonth.Count > 0 || d.Month == start.Month) && d.Day == start.Day;
                default: return true;
            }
        }
    }
}
