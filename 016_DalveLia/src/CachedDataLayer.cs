using System;
using System.Collections.Generic;
using System.Text;
using DAL;
using BLL;
using BLL.Trace;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Collections;
using DevExpress.Xpo;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.iCalendar;
using EWSoftware.PDI.Parser;
using EWSoftware.PDI;


namespace DalveLia
{
    /// <summary>
    /// Wraps the Firebird data layer and returns display-ready tables; every query method logs
    /// failures and returns null or 0 instead of throwing.
    /// </summary>
    class CachedDataLayer
    {
        FirebirdServerDataLayer firebirdDataLayer;

        /// <summary>
        /// Reads the session file and points XPO at the user's database; on any failure the error
        /// is only traced and the data layer may stay unusable.
        /// </summary>
        public CachedDataLayer()
        {
            try
            {
                // Get credentials data from the session file.
                // Initialize the firebird data layer.
                firebirdDataLayer = new FirebirdServerDataLayer();
                // Set root credentials for access via connection string.
                firebirdDataLayer.SetRootCredentials("SYSDBA", "MASTERKEY");
                // Set database file name and current user credentials.
                BLL.Config.LoginSession session = BLL.Config.LoginSession.ReadSessionFromFile(System.IO.Path.Combine(BLL.App.DataDir, "session"));

                firebirdDataLayer.SetUserCredentials(session.DbName, session.DbUserLogin, session.DbUserPassword);
                // Generate connection string.
                string connectionString = firebirdDataLayer.GetUserConnectionString_UTF8();

                // Set connection string.
                DevExpress.Xpo.XpoDefault.DataLayer = null;
                DevExpress.Xpo.XpoDefault.ConnectionString = connectionString;



            }
            catch (Exception e)
            {
                Tracer.WriteLine(e.ToString(), Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Builds one chronological table of appointments from now through now plus days, with
        /// recurrences expanded, exceptions removed and multi-day entries split into one row per
        /// day.
        /// </summary>
        public DataTable GetApptDataTable(int days)
        {
            try
            {
                //Get data from DB.
                DataTable singleAppt = firebirdDataLayer.GetSingleApptData(days);
                DataTable recAppt = firebirdDataLayer.GetRecApptData(days);

                //Get the appts recurrences and exceptions.
                SchedulerStorage schedulerStorage = new SchedulerStorage();
                // Column names are upper-cased to match the database columns the storage binds to.
                schedulerStorage.Appointments.ResourceSharing = true;

                schedulerStorage.Appointments.Mappings.AllDay = "ALLDAY".ToUpper();
                schedulerStorage.Appointments.Mappings.Type = "APPOINTMENTTYPE".ToUpper();
                schedulerStorage.Appointments.Mappings.Description = "Description".ToUpper();
                schedulerStorage.Appointments.Mappings.End = "End".ToUpper();
                schedulerStorage.Appointments.Mappings.Label = "Label".ToUpper();
                schedulerStorage.Appointments.Mappings.Location = "Location".ToUpper();
                schedulerStorage.Appointments.Mappings.RecurrenceInfo = "RecurPattern".ToUpper();
                schedulerStorage.Appointments.Mappings.Start = "Start".ToUpper();
                schedulerStorage.Appointments.Mappings.Status = "Status".ToUpper();
                schedulerStorage.Appointments.Mappings.Subject = "Subject".ToUpper();

                //Create new mapping for the column "CategoryIDsCSV" into the storage.
                AppointmentCustomFieldMapping categoryCustomFieldMapping = new AppointmentCustomFieldMapping("CategoryIDsCSV", "CategoryIDsCSV");
                schedulerStorage.Appointments.CustomFieldMappings.Add(categoryCustomFieldMapping);

                //Create new mapping for the column "ContactIDsCSV" into the storage.
                AppointmentCustomFieldMapping contactCustomFieldMapping = new AppointmentCustomFieldMapping("ContactIDsCSV", "ContactIDsCSV");
                schedulerStorage.Appointments.CustomFieldMappings.Add(contactCustomFieldMapping);

                //Create new mapping for the column "OID" into the storage.
                AppointmentCustomFieldMapping oidCustomFieldMapping = new AppointmentCustomFieldMapping("Apptid", "OidString");
                schedulerStorage.Appointments.CustomFieldMappings.Add(oidCustomFieldMapping);

                //Set the data gathered before.
                schedulerStorage.Appointments.DataSource = recAppt;

                //Export to iCalendar format.
                iCalendarExporter iCalendarFile = new iCalendarExporter(schedulerStorage);
                MemoryStream stream = new MemoryStream();
                iCalendarFile.Export(stream);
                // The export is UTF-8, so subjects and descriptions keep their umlauts.
                UTF8Encoding enc = new UTF8Encoding();
                string temp = enc.GetString(stream.ToArray());

                //Parse all the ical info in memory.
                VCalendarParser VCParser = new VCalendarParser();
                VCParser.ParseString(temp);
                EWSoftware.PDI.Recurrence recParser = new EWSoftware.PDI.Recurrence();

                //Get all the expections data in a list.
                List<DateTime> listExceptions = new List<DateTime>();
                // Status and OID of pattern rows (type 1) are pushed in table order and popped as
                // events are walked in reverse, which assumes the exported events follow the same
                // order as the type-1 rows.
                Stack<int> statusStack = new Stack<int>();
                Stack<string> oidStack = new Stack<string>();
                for (int i = 0; i < recAppt.Rows.Count; i++)
                {
                    // Any row that is not a pattern marks an occurrence start that must not be
                    // generated again from the pattern.
                    if (recAppt.Rows[i]["AppointmentType"].ToString() != "1")
                    {
                        listExceptions.Add(DateTime.Parse(recAppt.Rows[i]["Start"].ToString()));
                    }
                    if (recAppt.Rows[i]["AppointmentType"].ToString() == "1")
                    {
                        statusStack.Push((Int32)recAppt.Rows[i]["Status"]);
                        oidStack.Push((string)recAppt.Rows[i]["OID"]);
                    }
                }



                //If there is recpatterns annd exceptions:
                //need to exclude the apps cause of exceptions.
                //iterate over the recpatterns.
                //Catch the expceptions

                if (VCParser.VCalendar != null)
                {
                    // Every changed occurrence's original start is excluded before any series is
                    // expanded, whichever order the events come in.
                    for (int i = 0; i < VCParser.VCalendar.Events.Count; i++)
                        if (VCParser.VCalendar.Events[i].RecurrenceRules.Count == 0)
                            listExceptions.Add(VCParser.VCalendar.Events[i].RecurrenceId.TimeZoneDateTime);
                    // Walks events backwards so the stacks' last pushed entries pair with the
                    // current event.
                    for (int i = VCParser.VCalendar.Events.Count - 1; i >= 0; i--)
                    {
                        // Reset the recurrence parser
                        recParser.Reset();

                        // If there is a recur pattern
                        if (VCParser.VCalendar.Events[i].RecurrenceRules.Count > 0)
                        {
                            // The recurrence parser can only handle one recurrence pattern
                            recParser.Parse(VCParser.VCalendar.Events[i].RecurrenceRules[0].ToString());
                            recParser.StartDateTime = VCParser.VCalendar.Events[i].StartDateTime.TimeZoneDateTime;

                            string oid = VCParser.VCalendar.Events[i].UniqueId.Value;

                        }
                        else
                        {
                            // A non-pattern event contributes only its recurrence id to the
                            // exclusion list.
                            listExceptions.Add(VCParser.VCalendar.Events[i].RecurrenceId.TimeZoneDateTime);
                        }
                        // Step through the recurrences and add the data to the table
                        int index = 0;
                        foreach (DateTime startDateTime in recParser)
                        {
                            // Only occurrences from today up to now plus days are kept; the loop
                            // stops at the first one past that window.
                            if (startDateTime.Date.CompareTo(DateTime.Now.Date) >= 0)
                            {
                                if (startDateTime.CompareTo(DateTime.Now.AddDays(days)) <= 0)
                                {
                                    DataRow newRow = singleAppt.NewRow();

                                    //if there are no exceptions, add it to the table
                                    if (!listExceptions.Contains(startDateTime))
                                    {

                                        newRow["Description"] = VCParser.VCalendar.Events[i].Description.Value;
                                        if (VCParser.VCalendar.Events[i].Summary.Value != null)
                                        {
                                            string tempString = VCParser.VCalendar.Events[i].Summary.Value;
                                            // "[n]" in a subject becomes the zero-based occurrence
                                            // index, counted from the pattern start, not from
                                            // today.
                                            tempString = tempString.Replace("[n]", index.ToString());
                                            newRow["Subject"] = tempString;
                                        }
                                        newRow["Location"] = VCParser.VCalendar.Events[i].Location.Value;
                                        newRow["Start"] = startDateTime;

                                        // End keeps the original event's duration, e.g. a
                                        // 10:00-11:30 event on a later date ends at 11:30 that
                                        // day.
                                        newRow["End"] = startDateTime.Add(VCParser.VCalendar.Events[i].EndDateTime.TimeZoneDateTime.Subtract(VCParser.VCalendar.Events[i].StartDateTime.TimeZoneDateTime));
                                        Console.WriteLine(newRow["End"]);
                                        // An end at midnight is moved back one second so the
                                        // occurrence stays on its own day instead of touching the
                                        // next.
                                        if (newRow["End"].ToString().Contains("00:00:00"))
                                        {
                                            newRow["End"] = startDateTime.Add(VCParser.VCalendar.Events[i].EndDateTime.TimeZoneDateTime.Subtract(VCParser.VCalendar.Events[i].StartDateTime.TimeZoneDateTime)).Subtract(new TimeSpan(0, 0, 1));
                                        }
                                        newRow["Created"] = VCParser.VCalendar.Events[i].DateCreated.TimeZoneDateTime;
                                        newRow["LastModified"] = VCParser.VCalendar.Events[i].LastModified.TimeZoneDateTime;
                                        newRow["Status"] = statusStack.Peek();
                                        newRow["OID"] = oidStack.Peek();

                                        singleAppt.Rows.Add(newRow);
                                    }
                                }
                            }
                            if (startDateTime.CompareTo(DateTime.Now.AddDays(days)) > 0)
                            {
                                break;
                            }
                            index++;

                        }
                        if (VCParser.VCalendar.Events[i].RecurrenceRules.Count > 0)
                        {
                            statusStack.Pop();
                            oidStack.Pop();
                        }
                    }
                }

                //Process the single apps.
                for (int i = 0; i < recAppt.Rows.Count; i++)
                {
                    // Types 3 and, when GCRecord is set, 4 from the recurring table are copied as
                    // plain entries.
                    if (recAppt.Rows[i]["AppointmentType"].ToString() == "3" || (recAppt.Rows[i]["AppointmentType"].ToString()=="4" && recAppt.Rows[i]["GCRecord"].ToString()!=""))
                    {
                        singleAppt.ImportRow(recAppt.Rows[i]);
                    }
                }

                //Process apps that have more than one day of duration.
                //Change the datatype of start and end to datetime.
                singleAppt.Columns["Start"].DataType = typeof(DateTime);
                singleAppt.Columns["End"].DataType = typeof(DateTime);
                
                // Only the original rows are scanned; the per-day rows added below sit past this
                // count and are never split again.
                int count = singleAppt.Rows.Count; //initial number of rows in the table, will grow when we add rows in the divisin process.
                int tempCount = 0;
                

                for (int i = 0; i < count; i++)
                {
                    if (((DateTime)singleAppt.Rows[i]["Start"]).Date.CompareTo(((DateTime)singleAppt.Rows[i]["End"]).Date) != 0)
                    {
                        // An entry ending exactly 24 hours after its start is left as one row.
                        if (((DateTime)singleAppt.Rows[i]["Start"]).CompareTo(((DateTime)singleAppt.Rows[i]["End"]).Subtract(new TimeSpan(1,0,0,0)))!=0)
                        {
                            DateTime dtStart = ((DateTime)singleAppt.Rows[i]["Start"]).Date;
                            DateTime dtEnd = ((DateTime)singleAppt.Rows[i]["End"]).Date;

                            tempCount = singleAppt.Rows.Count;

                            // Adds one row per calendar day from start date through end date, each
                            // covering 00:00:00 to 23:59:59.
                            do
                            {
                                //Add them rows.
                                singleAppt.ImportRow(singleAppt.Rows[i]);

                                //Change the start datetime of the new row to the counter date.
                                singleAppt.Rows[singleAppt.Rows.Count - 1]["Start"] = dtStart;

                                //Change the end datetime of the new row to the counter datetime minus 1 second.
                                singleAppt.Rows[singleAppt.Rows.Count - 1]["End"] = dtStart.AddDays(1).Subtract(new TimeSpan(0, 0, 1));

                                //counter to control the iteration.
                                dtStart = dtStart.AddDays(1);
                            } while (dtStart.CompareTo(dtEnd) <= 0);
                            //Change the first row.

                            //Change the start of the first row to the original start datetime.
                            if (((DateTime)singleAppt.Rows[i]["Start"]).ToShortTimeString().CompareTo("00:00")!=0)
                            {
                                singleAppt.Rows[tempCount]["Start"] = (DateTime)singleAppt.Rows[i]["Start"];
                            }

                            //Change the end of the last added row to the origianl end datetime.
                            if (((DateTime)singleAppt.Rows[i]["End"]).ToShortTimeString().CompareTo("00:00") != 0)
                            {
                                singleAppt.Rows[singleAppt.Rows.Count - 1]["End"] = (DateTime)singleAppt.Rows[i]["End"];
                            }

                            //Delete current row to have no duplicates.
                            singleAppt.Rows[i].Delete();

                        }
                    }

                }

                //Show the data chronologically.
                singleAppt.DefaultView.Sort = "Start";
                // ToTable copies only rows visible in the view, which drops the split originals
                // and applies the Start order.
                singleAppt = singleAppt.DefaultView.ToTable();
                return singleAppt;

            }
            catch (Exception e)
            {
                Tracer.WriteLine(e.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
        }

        public DataTable GetContactDataTable(int start, int end)
        {
            try
            {
                //Get data from the data layer.
                return firebirdDataLayer.GetContactsByRange(start, end);

            }
            catch (Exception e)
            {
                Tracer.WriteLine(e.ToString(), Tracer.MessageTypes.Warning);
                return null;
            }
        }

        /// <summary>
        /// Tasks come ordered by deadline, all unfinished ones first, then finished ones.
        /// </summary>
        public DataTable GetTaskDataTable(int start, int end)
        {
            try
            {
                //Get data from the data layer.
                DataTable temp = firebirdDataLayer.GetTasksByRange(start, end);

                for (int i = 0; i < temp.Rows.Count; i++)
                {
                    if (string.IsNullOrEmpty(temp.Rows[i]["Deadline"].ToString()))
                    {
                        // A missing deadline becomes the largest date so those tasks sort last.
                        temp.Rows[i]["Deadline"] = DateTime.MaxValue;
                    }

                }

                temp.DefaultView.Sort = "Deadline";
                temp = temp.DefaultView.ToTable();

                DataTable res = temp.Clone();

                // Rows whose Finished value is neither "0" nor "1" are left out of the result.
                for (int i = 0; i < temp.Rows.Count; i++)
                {
                    if (temp.Rows[i]["Finished"].ToString().CompareTo("0") == 0)
                    {
                        res.ImportRow(temp.Rows[i]);
                    }
                }
                for (int i = 0; i < temp.Rows.Count; i++)
                {
                    if (temp.Rows[i]["Finished"].ToString().CompareTo("1") == 0)
                    {
                        res.ImportRow(temp.Rows[i]);
                    }
                }

                return res;

            }
            catch (Exception e)
            {
                Tracer.WriteLine(e.ToString(), Tracer.MessageTypes.Warning);
                return null;
            }
        }

        public DataTable GetNoteDataTable(int start, int end)
        {
            try
            {
                //Get data from the data layer.
                return firebirdDataLayer.GetNotesByRange(start, end);

            }
            catch (Exception e)
            {
                Tracer.WriteLine(e.ToString(), Tracer.MessageTypes.Warning);
                return null;
            }
        }

        public int GetContactItemCount()
        {
            try
            {
                //Get data from the data layer.
                return firebirdDataLayer.GetContactItemCount();

            }
            catch (Exception e)
            {
                Tracer.WriteLine(e.ToString(), Tracer.MessageTypes.Warning);
                return 0;
            }
        }

        public int GetContactItemCountLetter(string letter)
        {
            try
            {
                //Get data from the data layer.
                return firebirdDataLayer.GetContactItemCountLetter(letter);

            }
            catch (Exception e)
            {
                Tracer.WriteLine(e.ToString(), Tracer.MessageTypes.Warning);
                return 0;
            }
        }

        public int GetNoteItemCount()
        {
            try
            {
                //Get data from the data layer.
                return firebirdDataLayer.GetNoteItemCount();

            }
            catch (Exception e)
            {
                Tracer.WriteLine(e.ToString(), Tracer.MessageTypes.Warning);
                return 0;
            }
        }

        public DataTable GetContactsByRangeAndLetters(int start, int end, string letter)
        {
            try
            {
                //Get filtered data from data layer.
                return firebirdDataLayer.GetContactsByRangeAndLetter(start, end, letter);

            }
            catch (Exception e)
            {
                Tracer.WriteLine(e.ToString(), Tracer.MessageTypes.Warning);
                return null;
            }
        }
    }

}
