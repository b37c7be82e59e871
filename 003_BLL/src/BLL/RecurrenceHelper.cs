using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Xml;

namespace BLL
{
    /// <summary>
    /// Reads the scheduler's recurrence XML and expands recurring appointments into their instances.
    /// </summary>
    public class RecurrenceHelper
    {
        /// <summary>
        /// The attribute name of the root element of xml (e.g. Id of &lt;RecurrenceInfo Id=".." Index="3"/&gt;),
        /// or defaultValue when there is none.
        /// </summary>
        public static string FindValueString(string name, string defaultValue, string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return defaultValue;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlAttribute attribute = doc.DocumentElement.Attributes[name];
                return attribute != null ? attribute.Value : defaultValue;
            }
            catch (XmlException)
            {
                return defaultValue;
            }
        }

        public static int FindValueInt(string name, int defaultValue, string xml)
        {
            int value;
            return int.TryParse(FindValueString(name, null, xml), out value) ? value : defaultValue;
        }

        /// <summary>
        /// The appointments between start and end: every occurrence of the series (rows with
        /// RecurPattern), an occurrence replaced by its exception row (ID = series' recurrence id,
        /// INSTANCE = occurrence index; a deleted one, AppointmentType 4, is left out), and the
        /// non-recurring rows, each appointment once. Columns: OID, Subject, Description, Location, Status, Start, End, AllDay.
        /// </summary>
        public DataTable GetInstanceTable(DataTable series, DataTable exceptions, DataTable nonRecurring, DateTime start, DateTime end)
        {
            DataTable result = new DataTable("Instances");
            result.Columns.Add("OID", typeof(string));
            result.Columns.Add("Subject", typeof(string));
            result.Columns.Add("Description", typeof(string));
            result.Columns.Add("Location", typeof(string));
            result.Columns.Add("Status", typeof(int));
            result.Columns.Add("Start", typeof(DateTime));
            result.Columns.Add("End", typeof(DateTime));
            result.Columns.Add("AllDay", typeof(bool));

            Dictionary<string, DataRow> exceptionRows = new Dictionary<string, DataRow>();
            if (exceptions != null)
                foreach (DataRow row in exceptions.Rows)
                    if (row.RowState != DataRowState.Deleted)
                        exceptionRows[Convert.ToString(row["ID"]) + ":" + Convert.ToString(row["INSTANCE"])] = row;

            // the tables hold an appointment once per folder it is in: each is taken once
            HashSet<string> taken = new HashSet<string>();
            if (series != null)
            {
                foreach (DataRow row in series.Rows)
                {
                    if (!taken.Add(Convert.ToString(row["OID"])))
                        continue;
                    RecurrenceInfo info = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(Convert.ToString(row["RecurPattern"]), DateSavingType.Original);
                    if (info == null)
                        continue;
                    Appointment pattern = new Appointment(AppointmentType.Pattern);
                    pattern.Start = (DateTime)row["Start"];
                    pattern.End = (DateTime)row["End"];
                    pattern.RecurrenceInfo = info;
                    string id = Convert.ToString(info.Id);
                    foreach (Appointment occurrence in OccurrenceCalculator.CreateInstance(info).CalcOccurrences(new TimeInterval(start, end), pattern))
                    {
                        DataRow exception;
                        if (exceptionRows.TryGetValue(id + ":" + occurrence.RecurrenceIndex, out exception))
                        {
                            exceptionRows.Remove(id + ":" + occurrence.RecurrenceIndex);
                            if (Convert.ToInt32(exception["AppointmentType"]) != (int)AppointmentType.DeletedOccurrence)
                                Add(result, exception, (DateTime)exception["Start"], (DateTime)exception["End"]);
                        }
                        else
                            Add(result, row, occurrence.Start, occurrence.End);
                    }
                }
            }
            // exceptions moved into the period from an occurrence outside it
            foreach (DataRow exception in exceptionRows.Values)
            {
                DateTime s = (DateTime)exception["Start"];
                if (Convert.ToInt32(exception["AppointmentType"]) != (int)AppointmentType.DeletedOccurrence && s < end && (DateTime)exception["End"] >= start)
                    Add(result, exception, s, (DateTime)exception["End"]);
            }
            if (nonRecurring != null)
                foreach (DataRow row in nonRecurring.Rows)
                    if (taken.Add(Convert.ToString(row["OID"])))
                        Add(result, row, (DateTime)row["Start"], (DateTime)row["End"]);
            return result;
        }

        static void Add(DataTable result, DataRow source, DateTime start, DateTime end)
        {
            DataRow row = result.NewRow();
            row["OID"] = Convert.ToString(source["OID"]);
            row["Subject"] = source["Subject"];
            row["Description"] = source["Description"];
            row["Location"] = source["Location"];
            row["Status"] = source["Status"] == DBNull.Value ? 0 : Convert.ToInt32(source["Status"]);
            row["Start"] = start;
            row["End"] = end;
            object allDay = source["AllDay"];
            row["AllDay"] = allDay is bool ? (bool)allDay : Convert.ToString(allDay).Trim() == "1";
            result.Rows.Add(row);
        }
    }
}
