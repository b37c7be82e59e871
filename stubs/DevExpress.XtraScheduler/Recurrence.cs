// Stand-in for DevExpress.XtraScheduler (the recurrence part): RecurrenceInfo, its XML, the
// occurrence calculator and the vCalendar rule converter, as the project calls them. Written from
// the callers; the occurrences are really computed from the pattern.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.XtraScheduler
{
    public enum RecurrenceType { Daily, Weekly, Monthly, Yearly, Minutely, Hourly }

    [Flags]
    public enum WeekDays
    {
        Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64,
        WeekendDays = Sunday | Saturday,
        WorkDays = Monday | Tuesday | Wednesday | Thursday | Friday,
        EveryDay = WeekendDays | WorkDays
    }

    public enum WeekOfMonth { None = 0, First = 1, Second = 2, Third = 3, Fourth = 4, Last = 5 }

    public enum RecurrenceRange { NoEndDate = 0, OccurrenceCount = 1, EndByDate = 2 }

    /// <summary>
    /// How dates are written to and read from the XML; this stand-in keeps them as given.
    /// </summary>
    public enum DateSavingType { Original, SaveAsLocal, System, LocalTime = SaveAsLocal }

    public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }

    public class ResourceIdCollection : List<object> { }

    /// <summary>
    /// A recurrence pattern: every Periodicity days/weeks/months/years from Start, on WeekDays,
    /// DayNumber, WeekOfMonth, Month, ending never, after OccurrenceCount or on End's day.
    /// </summary>
    public class RecurrenceInfo
    {
        public RecurrenceInfo()
        {
            Id = Guid.NewGuid();
            Start = DateTime.Today;
            End = DateTime.Today;
            Periodicity = 1;
            WeekDays = WeekDays.Monday;
            DayNumber = 1;
            Month = 1;
            OccurrenceCount = 1;
        }

        public RecurrenceInfo(DateTime start, DateTime end) : this()
        {
            Start = start;
            End = end;
        }

        public object Id { get; set; }
        public bool AllDay { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public RecurrenceType Type { get; set; }
        public WeekDays WeekDays { get; set; }
        public int Periodicity { get; set; }
        public WeekOfMonth WeekOfMonth { get; set; }
        public int DayNumber { get; set; }
        public int Month { get; set; }
        public RecurrenceRange Range { get; set; }
        public int OccurrenceCount { get; set; }

        public TimeSpan Duration { get { return End - Start; } }

        /// <summary>
        /// The days of the pattern from Start's day on, in order, without the range's end.
        /// </summary>
        internal IEnumerable<DateTime> Days()
        {
            DateTime first = Start.Date;
            int period = Math.Max(1, Periodicity);
            switch (Type)
            {
                case RecurrenceType.Daily:
                    if (WeekDays == WeekDays.WorkDays)
                    {
                        for (DateTime d = first; d.Year < 9999; d = d.AddDays(1))
                            if (Has(WeekDays.WorkDays, d))
                                yield return d;
                    }
                    else
                    {
                        for (DateTime d = first; d.Year < 9999; d = d.AddDays(period))
                            yield return d;
                    }
                    break;
                case RecurrenceType.Weekly:
                    {
                        DayOfWeek firstDay = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                        DateTime weekStart = first.AddDays(-(((int)first.DayOfWeek - (int)firstDay + 7) % 7));
                        for (DateTime w = weekStart; w.Year < 9999; w = w.AddDays(7 * period))
                            for (int i = 0; i < 7; i++)
                            {
                                DateTime d = w.AddDays(i);
                                if (d >= first && Has(WeekDays, d))
                                    yield return d;
                            }
                    }
                    break;
                case RecurrenceType.Monthly:
                    for (DateTime m = new DateTime(first.Year, first.Month, 1); m.Year < 9999; m = m.AddMonths(period))
                    {
                        DateTime d = DayInMonth(m.Year, m.Month);
                        if (d >= first)
                            yield return d;
                    }
                    break;
                case RecurrenceType.Yearly:
                    for (int y = first.Year; y < 9999; y += period)
                    {
                        DateTime d = DayInMonth(y, Math.Max(1, Math.Min(12, Month)));
                        if (d >= first)
                            yield return d;
                    }
                    break;
                // Minutely and Hourly patterns yield only Start's day in this stub, unlike
                // DevExpress, which repeats them every Periodicity minutes or hours.
                default:
                    yield return first;
                    break;
            }
        }

        DateTime DayInMonth(int year, int month)
        {
            int days = DateTime.DaysInMonth(year, month);
            if (WeekOfMonth == WeekOfMonth.None)
                return new DateTime(year, month, Math.Max(1, Math.Min(DayNumber, days)));
            List<DateTime> matching = new List<DateTime>();
            for (int day = 1; day <= days; day++)
            {
                DateTime d = new DateTime(year, month, day);
                if (Has(WeekDays, d))
                    matching.Add(d);
            }
            if (matching.Count == 0)
                return new DateTime(year, month, 1);
            if (WeekOfMonth == WeekOfMonth.Last)
                return matching[matching.Count - 1];
            return matching[Math.Min((int)WeekOfMonth, matching.Count) - 1];
        }

        static bool Has(WeekDays days, DateTime d)
        {
            return (days & (WeekDays)(1 << (int)d.DayOfWeek)) != 0;
        }
    }

    public class Appointment
    {
        public Appointment() : this(AppointmentType.Normal) { }

        public Appointment(AppointmentType type)
        {
            Type = type;
            if (type == AppointmentType.Pattern)
                RecurrenceInfo = new RecurrenceInfo();
        }

        public AppointmentType Type { get; private set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public TimeSpan Duration { get { return End - Start; } set { End = Start + value; } }
        public string Subject { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        public bool AllDay { get; set; }
        public int RecurrenceIndex { get; set; }
        public RecurrenceInfo RecurrenceInfo { get; set; }
        public Appointment RecurrencePattern { get; internal set; }
        public bool IsRecurring { get { return Type != AppointmentType.Normal; } }
    }

    public class AppointmentBaseCollection : List<Appointment> { }

    public class TimeInterval
    {
        public TimeInterval(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }

    /// <summary>
    /// Computes the occurrences of a RecurrenceInfo. Occurrence i starts on the pattern's i-th day
    /// at the time of day of the pattern appointment (or of RecurrenceInfo.Start).
    /// </summary>
    public class OccurrenceCalculator
    {
        const int MaxOccurrences = 100000;
        readonly RecurrenceInfo info;

        OccurrenceCalculator(RecurrenceInfo info)
        {
            this.info = info;
        }

        public static OccurrenceCalculator CreateInstance(RecurrenceInfo info)
        {
            return new OccurrenceCalculator(info);
        }

        /// <summary>
        /// Start times of the occurrences in order, index 0 first, up to the range's end.
        /// </summary>
        IEnumerable<DateTime> Starts(TimeSpan timeOfDay)
        {
            int index = 0;
            foreach (DateTime day in info.Days())
            {
                if (index >= MaxOccurrences)
                    yield break;
                if (info.Range == RecurrenceRange.OccurrenceCount && index >= info.OccurrenceCount)
                    yield break;
                if (info.Range == RecurrenceRange.EndByDate && day > info.End.Date)
                    yield break;
                index++;
                yield return day + timeOfDay;
            }
        }

        public DateTime CalcOccurrenceStartTime(int index)
        {
            int i = 0;
            foreach (DateTime start in Starts(info.Start.TimeOfDay))
            {
                if (i == index)
                    return start;
                i++;
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// The index of the occurrence starting at date (its day, for all-day patterns); -1 if none.
        /// </summary>
        public int FindOccurrenceIndex(DateTime date, Appointment pattern)
        {
            TimeSpan timeOfDay = pattern != null ? pattern.Start.TimeOfDay : info.Start.TimeOfDay;
            int i = 0;
            foreach (DateTime start in Starts(timeOfDay))
            {
                if (start == date || (info.AllDay && start.Date == date.Date))
                    return i;
                if (start.Date > date.Date)
                    break;
                i++;
            }
            return -1;
        }

        /// <summary>
        /// The occurrences of pattern that overlap interval, each with the pattern's duration.
        /// </summary>
        public AppointmentBaseCollection CalcOccurrences(TimeInterval interval, Appointment pattern)
        {
            AppointmentBaseCollection result = new AppointmentBaseCollection();
            TimeSpan timeOfDay = pattern != null ? pattern.Start.TimeOfDay : info.Start.TimeOfDay;
            TimeSpan duration = pattern != null ? pattern.Duration : info.Duration;
            int i = 0;
            foreach (DateTime start in Starts(timeOfDay))
            {
                if (start >= interval.End)
                    break;
                if (start + duration > interval.Start || (duration == TimeSpan.Zero && start >= interval.Start))
                {
                    Appointment occurrence = new Appointment(AppointmentType.Occurrence);
                    occurrence.Start = start;
                    occurrence.End = start + duration;
                    occurrence.RecurrenceIndex = i;
                    occurrence.RecurrencePattern = pattern;
                    if (pattern != null)
                    {
                        occurrence.Subject = pattern.Subject;
                        occurrence.Description = pattern.Description;
                        occurrence.Location = pattern.Location;
                        occurrence.AllDay = pattern.AllDay;
                    }
                    result.Add(occurrence);
                }
                i++;
            }
            return result;
        }
    }
}
