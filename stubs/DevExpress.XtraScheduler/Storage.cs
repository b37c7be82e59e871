// Stand-in for DevExpress.XtraScheduler's storage (SchedulerStorage with its appointment mappings)
// and iCalendar export, as the sidebar uses them: the rows of a DataTable written as iCalendar
// 2.0 events, a series with its RRULE, a changed or deleted occurrence with its RECURRENCE-ID.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using DevExpress.XtraScheduler.Xml;

namespace DevExpress.XtraScheduler
{
    public class AppointmentMappingInfo
    {
        public string AllDay { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string End { get; set; }
        public string Label { get; set; }
        public string Location { get; set; }
        public string RecurrenceInfo { get; set; }
        public string Start { get; set; }
        public string Status { get; set; }
        public string Subject { get; set; }
    }

    public class AppointmentCustomFieldMapping
    {
        public AppointmentCustomFieldMapping(string name, string member)
        {
            Name = name;
            Member = member;
        }

        public string Name { get; private set; }
        public string Member { get; private set; }
    }

    public class AppointmentCustomFieldMappingCollection : List<AppointmentCustomFieldMapping> { }

    public class AppointmentStorage
    {
        public bool ResourceSharing { get; set; }
        public AppointmentMappingInfo Mappings { get; } = new AppointmentMappingInfo();
        public AppointmentCustomFieldMappingCollection CustomFieldMappings { get; } = new AppointmentCustomFieldMappingCollection();
        /// <summary>A DataTable (or DataView) of appointment rows read through Mappings.</summary>
        public object DataSource { get; set; }
    }

    public class SchedulerStorage
    {
        public AppointmentStorage Appointments { get; } = new AppointmentStorage();
    }
}

namespace DevExpress.XtraScheduler.iCalendar
{
    public class iCalendarExporter
    {
        static readonly string[] dayNames = { "SU", "MO", "TU", "WE", "TH", "FR", "SA" };
        readonly SchedulerStorage storage;

        public iCalendarExporter(SchedulerStorage storage)
        {
            this.storage = storage;
        }

        public void Export(Stream stream)
        {
            AppointmentStorage appointments = storage.Appointments;
            AppointmentMappingInfo m = appointments.Mappings;
            // Only a DataTable, or the whole Table behind a DataView, is read here, so a view's
            // row filter and sort are not applied, and any other DataSource (a list, a
            // BindingSource) exports a calendar with no events; DevExpress instead exports the
            // storage's loaded appointments, whatever the data source is.
            DataTable table = appointments.DataSource as DataTable ?? (appointments.DataSource is DataView ? ((DataView)appointments.DataSource).Table : null);
            StringBuilder sb = new StringBuilder();
            sb.Append("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//XtraScheduler stand-in//EN\r\n");
            if (table != null)
            {
                Dictionary<string, DataRow> patterns = new Dictionary<string, DataRow>();
                foreach (DataRow row in table.Rows)
                    if (Int(row, m.Type) == (int)AppointmentType.Pattern)
                    {
                        RecurrenceInfo info = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(Text(row, m.RecurrenceInfo), DateSavingType.Original);
                        if (info != null)
                            patterns[Convert.ToString(info.Id)] = row;
                    }
                foreach (DataRow row in table.Rows)
                    WriteEvent(sb, row, m, patterns);
            }
            sb.Append("END:VCALENDAR\r\n");
            byte[] bytes = Encoding.UTF8.GetBytes(sb.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        void WriteEvent(StringBuilder sb, DataRow row, AppointmentMappingInfo m, Dictionary<string, DataRow> patterns)
        {
            int type = Int(row, m.Type);
            string xml = Text(row, m.RecurrenceInfo);
            string uid = Guid.NewGuid().ToString();
            string recurrenceId = null;
            string rule = null;
            if (type == (int)AppointmentType.Pattern)
            {
                RecurrenceInfo info = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(xml, DateSavingType.Original);
                if (info == null)
                    return;
                uid = Convert.ToString(info.Id);
                rule = Rule(info);
            }
            else if (type == (int)AppointmentType.ChangedOccurrence || type == (int)AppointmentType.DeletedOccurrence)
            {
                string id = RecurrenceHelperId(xml, "Id");
                DataRow pattern;
                if (id == null || !patterns.TryGetValue(id, out pattern))
                    return;
                RecurrenceInfo info = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(Text(pattern, m.RecurrenceInfo), DateSavingType.Original);
                int index;
                int.TryParse(RecurrenceHelperId(xml, "Index"), out index);
                Appointment p = new Appointment(AppointmentType.Pattern);
                p.Start = (DateTime)pattern[m.Start];
                info.Start = info.Start.Date + p.Start.TimeOfDay;
                uid = id;
                recurrenceId = Date(OccurrenceCalculator.CreateInstance(info).CalcOccurrenceStartTime(index));
            }
            sb.Append("BEGIN:VEVENT\r\n");
            sb.Append("UID:").Append(uid).Append("\r\n");
            sb.Append("DTSTART:").Append(Date((DateTime)row[m.Start])).Append("\r\n");
            sb.Append("DTEND:").Append(Date((DateTime)row[m.End])).Append("\r\n");
            if (recurrenceId != null)
                sb.Append("RECURRENCE-ID:").Append(recurrenceId).Append("\r\n");
            if (rule != null)
                sb.Append("RRULE:").Append(rule).Append("\r\n");
            Line(sb, "SUMMARY", Text(row, m.Subject));
            Line(sb, "DESCRIPTION", Text(row, m.Description));
            Line(sb, "LOCATION", Text(row, m.Location));
            if (type == (int)AppointmentType.DeletedOccurrence)
                sb.Append("STATUS:CANCELLED\r\n");
            sb.Append("END:VEVENT\r\n");
        }

        /// <summary>The RRULE of a scheduler pattern.</summary>
        public static string Rule(RecurrenceInfo info)
        {
            StringBuilder sb = new StringBuilder();
            int interval = Math.Max(1, info.Periodicity);
            switch (info.Type)
            {
                case RecurrenceType.Daily:
                    if (info.WeekDays == WeekDays.WorkDays)
                        sb.Append("FREQ=WEEKLY;BYDAY=").Append(Days(WeekDays.WorkDays));
                    else
                        sb.Append("FREQ=DAILY;INTERVAL=").Append(interval);
                    break;
                case RecurrenceType.Weekly:
                    sb.Append("FREQ=WEEKLY;INTERVAL=").Append(interval).Append(";BYDAY=").Append(Days(info.WeekDays))
                        .Append(";WKST=").Append(dayNames[(int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek]);
                    break;
                case RecurrenceType.Monthly:
                case RecurrenceType.Yearly:
                    sb.Append(info.Type == RecurrenceType.Monthly ? "FREQ=MONTHLY;INTERVAL=" : "FREQ=YEARLY;INTERVAL=").Append(interval);
                    if (info.Type == RecurrenceType.Yearly)
                        sb.Append(";BYMONTH=").Append(info.Month);
                    if (info.WeekOfMonth == WeekOfMonth.None && info.DayNumber > 28)
                        // a day the month may not have falls on the month's last day
                        for (int day = 28; day <= info.DayNumber; day++)
                            sb.Append(day == 28 ? ";BYMONTHDAY=" : ",").Append(day).Append(day == info.DayNumber ? ";BYSETPOS=-1" : "");
                    else if (info.WeekOfMonth == WeekOfMonth.None)
                        sb.Append(";BYMONTHDAY=").Append(info.DayNumber);
                    else
                        sb.Append(";BYDAY=").Append(Days(info.WeekDays)).Append(";BYSETPOS=").Append(info.WeekOfMonth == WeekOfMonth.Last ? -1 : (int)info.WeekOfMonth);
                    break;
            }
            if (info.Range == RecurrenceRange.OccurrenceCount)
                sb.Append(";COUNT=").Append(info.OccurrenceCount);
            else if (info.Range == RecurrenceRange.EndByDate)
                sb.Append(";UNTIL=").Append(Date(info.End.Date.AddDays(1).AddSeconds(-1)));
            return sb.ToString();
        }

        static string Days(WeekDays days)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < 7; i++)
                if ((days & (WeekDays)(1 << i)) != 0)
                    names.Add(dayNames[i]);
            return string.Join(",", names.ToArray());
        }

        static string RecurrenceHelperId(string xml, string attribute)
        {
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(xml);
                System.Xml.XmlAttribute a = doc.DocumentElement.Attributes[attribute];
                return a != null ? a.Value : null;
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
        }

        static string Date(DateTime d)
        {
            return d.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture);
        }

        static string Text(DataRow row, string column)
        {
            return column != null && row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? Convert.ToString(row[column]) : null;
        }

        static int Int(DataRow row, string column)
        {
            int value;
            return int.TryParse(Text(row, column), out value) ? value : 0;
        }

        static void Line(StringBuilder sb, string name, string value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            sb.Append(name).Append(':').Append(value.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n")).Append("\r\n");
        }
    }
}
