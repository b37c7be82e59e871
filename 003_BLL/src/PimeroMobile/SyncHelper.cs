/*
 * Converts appointments, contacts and tasks between the device-side SfhSync objects and the
 * XPO-persisted folder items, in both directions. Each Create/Update method for a local item
 * copies the fields, resolves category names against the session's Category records, creating any
 * that are missing, and calls SetDeviceId so the device's MobileItems map the local OID to the
 * device's ItemId; the CreateMobile methods record the same mapping. Recurrence travels as
 * DevExpress RecurrenceInfo XML on the local side and as a recurrencePatternStructure on the
 * device side. A series exception is stored locally as a short RecurrenceInfo element holding the
 * master's Id and an occurrence index. Dates cross as fixed "dd.MM.yyyy HH:mm:ss" strings, and the
 * Update methods report change by comparing snapshot strings taken before and after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SfhSync;
using BLL;
using Microsoft.VisualBasic;
using DevExpress.Xpo;
using DevExpress.XtraScheduler.Xml;
using DevExpress.XtraScheduler;

namespace PimeroMobile
{
    /// <summary>
    /// Holds no state of its own; every method works only on the Session, MobileDevice, items and
    /// collections passed in.
    /// </summary>
    public class SyncHelper
    {
        /// <summary>
        /// Builds a new local appointment from a device appointment. Type 1 gets a full pattern;
        /// types 3 and 4 get an exception pattern tied to a series master; any other type gets no
        /// pattern. Throws when no series id can be found for an exception, and returns null when
        /// that id has no stored master.
        /// </summary>
        internal static FolderApptItem CreatePimeroAppt(DevExpress.Xpo.Session session, SfhSync.SfhSync.Appointment mAppt,
            Guid pimeroId, string deviceId, MobileDevice device, int appointmentType, List<SfhSync.SfhSync.Appointment> mobileAppts)
        {
            FolderApptItem appt = new FolderApptItem(session);
            // A series master's pattern is built from the device recurrence, and the pattern's Id
            // is replaced by pimeroId, which also becomes this item's OID below, so later
            // exceptions can point at it.
            if (appointmentType == 1)
                appt.RecurPattern = CreateDevExpressPattern(pimeroId, mAppt);
            else if (appointmentType == 3 || appointmentType == 4)
            {
                // Guid.Empty marks "not found yet"; the check after the loop depends on it.
                Guid seriesId = Guid.Empty;
                // Scans every device appointment with the same ItemId as this exception. There is
                // no break, so when several entries match, the last one that yields an id wins. An
                // entry's own PimeroId is preferred over the stored device mapping.
                foreach (SfhSync.SfhSync.Appointment serieEx in mobileAppts)
                {
                    if (mAppt.ItemId == serieEx.ItemId)
                    {
                        if (!String.IsNullOrEmpty(serieEx.PimeroId))
                            seriesId = new Guid(serieEx.PimeroId);
                        else
                        {
                            // Looks the device ItemId up with type 1, which is the mapping that
                            // SetDeviceId writes for a series master.
                            MobileItem item = GetDeviceItem(device, serieEx.ItemId, 1);
                            if (item != null && item.PimeroId != Guid.Empty)
                                seriesId = item.PimeroId;
                        }
                    }   
                }
                // This is a plain Exception, so callers must catch it themselves when one
                // exception's series cannot be resolved.
                if (seriesId == Guid.Empty)
                    throw new Exception("SyncHelper::CreatePimeroAppt() - SeriesId not found");
                
                //Find Series Master Appt to create full pattern
                FolderApptItem master = null;
                // Loads every FolderApptItem in the session and scans it in memory for the
                // master's OID, so the cost grows with the number of stored appointments.
                XPCollection<FolderApptItem> apptItems = new XPCollection<FolderApptItem>(session);
                foreach (FolderApptItem item in apptItems)
                {
                    if (item.OID == seriesId)
                    {
                        master = item;
                        break;
                    }
                }
                // A null return means the master id is known but has no local record; the caller
                // has to handle null.
                if (master == null)
                    return null;

                //Calculate SeriesIndex
                RecurrenceInfo r1 = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(master.RecurPattern,
                    DateSavingType.Original);

                // A pattern Appointment carrying the master's start and end is what
                // FindOccurrenceIndex needs to match occurrences against the parsed
                // RecurrenceInfo.
                Appointment apt = new Appointment(AppointmentType.Pattern);
                apt.Start = master.Start;
                apt.End = master.End;

                OccurrenceCalculator calc0 = OccurrenceCalculator.CreateInstance(r1);
                // The occurrence index is found by taking the original date the device reports for this
                // exception and adding the master's time of day. For example, a master at 09:00
                // and an exception dated 12.05 search for 12.05 09:00, so a moved time on the
                // exception does not break the lookup.
                int seriesIndex = calc0.FindOccurrenceIndex(ToDateTime(mAppt.OriginalDate).Date + apt.Start.TimeOfDay, apt);
                // The exception XML is first built with seriesId, then its Id text is swapped for
                // the exact Id text read from the master's XML. This way the exception refers to
                // the Id string as the master stores it, even if its formatting differs from
                // seriesId.ToString(). When the two texts are the same, the Replace changes
                // nothing.
                appt.RecurPattern = CreateDevExpressPatternException(seriesId, seriesIndex);
                string recurId0 = GetRecurrenceIdFromXml(appt.RecurPattern);
                string recurId1 = GetRecurrenceIdFromXml(master.RecurPattern);
                appt.RecurPattern = appt.RecurPattern.Replace(recurId0, recurId1);
            }
            // Stored as given, and SetDeviceId below copies this value into the MobileItem's
            // AppointmentType.
            appt.AppointmentType = appointmentType;

            // All of the following field copies run for every type, so exceptions and masters also
            // take their subject, times and body from the device entry.
            appt.AllDay = mAppt.AllDayEvent;
            // Names may be separated by commas or semicolons, and empty pieces are dropped; each
            // name is trimmed later. For example, "Work; Home," splits to "Work" and " Home" and
            // matches or creates "Work" and "Home".
            string[] catNames = (mAppt.Categories ?? "").Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
            // Loaded once and reused for every name in the loop below.
            XPCollection<Category> categories = new XPCollection<Category>(session);

            foreach (string mCatName in catNames)
            {
                // Matches names case-insensitively by lowercasing both sides, and only among
                // categories flagged as appointment categories. A contact category with the same
                // name is not reused.
                IEnumerable<Category> query = from c in categories where (c.Name.ToLower() == mCatName.Trim().ToLower() && c.IsAppointmentCategory) select c;
                // Both sides of the link are set: the category's FolderItems and the appointment's
                // Categories.
                if (query.Count<Category>() > 0)
                {
                    query.First<Category>().FolderItems.Add(appt);
                    appt.Categories.Add(query.First<Category>());
                }
                else
                {
                    // An unknown name creates a new appointment-folder category with a transparent
                    // colour in the same session, so it is saved together with the appointment.
                    Category newCat = new Category(session);
                    newCat.FolderType = FolderTypes.AppointmentFolder;
                    newCat.Name = mCatName.Trim();
                    newCat.Color = System.Drawing.Color.Transparent;
                    newCat.FolderItems.Add(appt);
                    appt.Categories.Add(newCat);
                }
            }
            appt.Description = mAppt.Body;
            // ToDateTime throws FormatException when the device sends a string shorter than 19
            // characters, which aborts the whole creation.
            appt.End = ToDateTime(mAppt.AEnd);
            appt.Location = mAppt.Location;
            appt.Start = ToDateTime(mAppt.AStart);
            appt.Subject = mAppt.Subject;
            // Every appointment created from the device gets status 2.
            appt.Status = 2;
            // The OID must be assigned before SetDeviceId, because SetDeviceId finds or creates
            // the MobileItem by matching PimeroId against this OID.
            appt.OID = pimeroId;
            SetDeviceId(device, deviceId, appt);
            return appt;
        }

        /// <summary>
        /// Builds the short exception form used for types 3 and 4. For index 3 the result is
        /// &lt;RecurrenceInfo Id="…" Index="3" /&gt; with the Guid in its default hyphenated form
        /// without braces. GetRecurrenceIdFromXml and GetRecurrenceIndexFromXml read back exactly
        /// this attribute layout.
        /// </summary>
        internal static string CreateDevExpressPatternException(Guid pimeroId, int index)
        {
            return String.Format(
            "<RecurrenceInfo Id=\"{0}\" Index=\"{1}\" />", pimeroId, index);
        }

        /// <summary>
        /// Translates the device's recurrence into a DevExpress RecurrenceInfo, serializes it to
        /// XML, and replaces the freshly generated Id with seriesId so the stored pattern names the
        /// local series.
        /// </summary>
        private static string CreateDevExpressPattern(Guid seriesId, SfhSync.SfhSync.Appointment mAppt)
        {

            RecurrenceInfo info = new RecurrenceInfo();
            info.AllDay = mAppt.AllDayEvent;

            // Only the date of PatternStartDate and only the time of PatternStartTime are
            // combined. A start date of day D and a start time of 09:30 give day D at 09:30.
            info.Start = mAppt.ARecurrence.PatternStartDate.Add(mAppt.ARecurrence.PatternStartTime.TimeOfDay);
            // The duration sets the initial end. For an end-by-date range, the range code below
            // overwrites End.
            info.End = info.Start.Add(mAppt.ARecurrence.duration);

            // Daily means every day at the device's interval. CreateMobilePattern sends only
            // EveryDay back as Daily.
            if (mAppt.ARecurrence.ReccurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Daily)
            {
                info.Type = RecurrenceType.Daily;
                info.WeekDays = WeekDays.EveryDay;
                info.Periodicity = mAppt.ARecurrence.interval;
            }
            else if (mAppt.ARecurrence.ReccurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly)
            {

                // The device's DayOfWeek mask is assigned directly to WeekDays, with no
                // conversion.
                info.Type = RecurrenceType.Weekly;
                info.WeekDays = mAppt.ARecurrence.DayOfWeek;
                info.Periodicity = mAppt.ARecurrence.interval;
            }
            else if (mAppt.ARecurrence.ReccurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber)
            {
                // MonthByNumber is a weekday-in-month pattern, for example the second Tuesday.
                // Instance "1" to "4" pick the first to fourth week and "5" picks the last. Any
                // other text leaves WeekOfMonth at whatever RecurrenceInfo already holds.
                info.Type = RecurrenceType.Monthly;
                info.WeekDays = mAppt.ARecurrence.DayOfWeek;

                if (mAppt.ARecurrence.Instance.ToLower() == "1")
                    info.WeekOfMonth = WeekOfMonth.First;

                else if (mAppt.ARecurrence.Instance.ToLower() == "2")
                    info.WeekOfMonth = WeekOfMonth.Second;

                else if (mAppt.ARecurrence.Instance.ToLower() == "3")
                    info.WeekOfMonth = WeekOfMonth.Third;

                else if (mAppt.ARecurrence.Instance.ToLower() == "4")
                    info.WeekOfMonth = WeekOfMonth.Fourth;

                else if (mAppt.ARecurrence.Instance.ToLower() == "5")
                    info.WeekOfMonth = WeekOfMonth.Last;

                info.Periodicity = mAppt.ARecurrence.interval;
            }
            else if (mAppt.ARecurrence.ReccurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly)
            {
                // Day-of-month form. WeekOfMonth None is what CreateMobilePattern uses to tell
                // this apart from the weekday-in-month form.
                info.Type = RecurrenceType.Monthly;
                info.DayNumber = mAppt.ARecurrence.DayOfMonth;
                info.WeekDays = WeekDays.EveryDay;
                info.WeekOfMonth = WeekOfMonth.None;
                info.Periodicity = mAppt.ARecurrence.interval;
            }
            else if (mAppt.ARecurrence.ReccurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber)
            {
                // Weekday-in-month of a given month, with the month taken from the pattern's start
                // date. No Periodicity is set in this branch.
                info.Type = RecurrenceType.Yearly;

                if (mAppt.ARecurrence.Instance.ToLower() == "1")
                    info.WeekOfMonth = WeekOfMonth.First;

                else if (mAppt.ARecurrence.Instance.ToLower() == "2")
                    info.WeekOfMonth = WeekOfMonth.Second;

                else if (mAppt.ARecurrence.Instance.ToLower() == "3")
                    info.WeekOfMonth = WeekOfMonth.Third;

                else if (mAppt.ARecurrence.Instance.ToLower() == "4")
                    info.WeekOfMonth = WeekOfMonth.Fourth;

                else if (mAppt.ARecurrence.Instance.ToLower() == "5")
                    info.WeekOfMonth = WeekOfMonth.Last;

                info.WeekDays = mAppt.ARecurrence.DayOfWeek;
                info.Month = mAppt.ARecurrence.PatternStartDate.Month;
            }
            else if (mAppt.ARecurrence.ReccurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly)
            {
                // A fixed day of a fixed month, with MonthOfYeah converted to its integer value
                // for Month.
                info.Type = RecurrenceType.Yearly;
                info.DayNumber = mAppt.ARecurrence.DayOfMonth;
                info.Month = (int)mAppt.ARecurrence.MonthOfYeah;
                info.WeekOfMonth = WeekOfMonth.None;
            }

            // The range is chosen in this order: open-ended first, then an end date that lies
            // after the start date, then an occurrence count. An end date equal to the start date
            // therefore falls through to OccurrenceCount.
            if (mAppt.ARecurrence.NoEndDate)
            {
                info.Range = RecurrenceRange.NoEndDate;
            }
            else if (mAppt.ARecurrence.PatternEndDate > mAppt.ARecurrence.PatternStartDate)
            {
                info.Range = RecurrenceRange.EndByDate;
                // The end date is combined with the time of day of PatternEndTime, the same way
                // Start was built.
                info.End = mAppt.ARecurrence.PatternEndDate.Add(mAppt.ARecurrence.PatternEndTime.TimeOfDay);

            }
            else
            {
                info.Range = RecurrenceRange.OccurrenceCount;
                info.OccurrenceCount = mAppt.ARecurrence.Occurrences;

            }
            // DateSavingType.Original is also used by every ObjectFromXml call in this class, so
            // patterns written here are read back in the same mode.
            RecurrenceInfoXmlPersistenceHelper persistenceHelper = new RecurrenceInfoXmlPersistenceHelper(info, DateSavingType.Original);
            string recurrenceinfo = persistenceHelper.ToXml();

            // Braces are stripped from both Guid texts so that the new Id text can be found inside
            // the XML and swapped for seriesId. Replace acts on every occurrence of the generated
            // Id in the string.
            string newId = info.Id.ToString().Replace("{", "").Replace("}", "");
            string oldId = seriesId.ToString().Replace("{", "").Replace("}", "");

            recurrenceinfo = recurrenceinfo.Replace(newId, oldId);
            return recurrenceinfo;

        }
        /// <summary>
        /// Performs the reverse of CreateDevExpressPattern. It parses the local pattern XML and
        /// fills a device recurrence structure, taking start and end times from the appointment
        /// itself.
        /// </summary>
        private static SfhSync.SfhSync.recurrencePatternStructure CreateMobilePattern(FolderRecurItem appt)
        {
            SfhSync.SfhSync.recurrencePatternStructure pattern = new SfhSync.SfhSync.recurrencePatternStructure();

            RecurrenceInfo info = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(appt.RecurPattern, DateSavingType.Original); ;
            // The start date comes from the pattern, but the start and end times come from the
            // appointment's Start and End placed on DateTime.MinValue, so only their time of day
            // carries meaning.
            pattern.PatternStartDate = info.Start.Date;

            pattern.PatternStartTime = DateTime.MinValue.Add(appt.Start.TimeOfDay);
            pattern.PatternEndTime = DateTime.MinValue.Add(appt.End.TimeOfDay);

            switch (info.Type)
            {
                // A daily pattern covering every day is sent as Daily. A daily pattern on a subset
                // of days, such as working days only, is sent as Weekly with that day mask.
                case RecurrenceType.Daily:
                    if (info.WeekDays == WeekDays.EveryDay)
                        pattern.ReccurrenceType = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Daily;
                    else
                    {
                        pattern.ReccurrenceType = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly;
                        pattern.DayOfWeek = info.WeekDays;
                    }
                    pattern.interval = info.Periodicity;
                    break;
                case RecurrenceType.Weekly:
                    pattern.ReccurrenceType = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly;
                    pattern.DayOfWeek = info.WeekDays;
                    pattern.interval = info.Periodicity;

                    break;
                // WeekOfMonth None means day-of-month, so it is sent as Monthly with DayNumber.
                // Otherwise it is sent as MonthByNumber with Instance set to the WeekOfMonth
                // enum's integer value as text. CreateDevExpressPattern maps back only the texts
                // "1" to "5".
                case RecurrenceType.Monthly:
                    if (info.WeekOfMonth == WeekOfMonth.None)
                    {
                        pattern.ReccurrenceType = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly;
                        pattern.Instance = "";
                        pattern.DayOfWeek = 0;
                        pattern.DayOfMonth = info.DayNumber;
                    }
                    else
                    {
                        pattern.ReccurrenceType = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber;
                        pattern.Instance = ((int)info.WeekOfMonth).ToString().ToLower();
                        pattern.DayOfWeek = info.WeekDays;
                        pattern.MonthOfYeah = (Microsoft.WindowsMobile.PocketOutlook.Month)info.Month;
                    }
                    // The interval is shared by both monthly forms and is set once after the
                    // if/else.
                    pattern.interval = info.Periodicity;
                    break;
                // The yearly forms mirror the monthly ones but also carry the month. No interval
                // is set for yearly patterns.
                case RecurrenceType.Yearly:
                    if (info.WeekOfMonth == WeekOfMonth.None)
                    {
                        pattern.ReccurrenceType = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly;
                        pattern.Instance = "";
                        pattern.DayOfMonth = info.DayNumber;
                        pattern.MonthOfYeah = (Microsoft.WindowsMobile.PocketOutlook.Month)info.Month;
                    }
                    else
                    {
                        pattern.ReccurrenceType = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber;
                        pattern.Instance = ((int)info.WeekOfMonth).ToString().ToLower();
                        pattern.DayOfWeek = info.WeekDays;
                        pattern.MonthOfYeah = (Microsoft.WindowsMobile.PocketOutlook.Month)info.Month;
                    }
                    break;
            }
            // PatternEndDate keeps only the date of info.End; the end time already came from the
            // appointment above. A count range leaves PatternEndDate untouched.
            switch (info.Range)
            {
                case RecurrenceRange.NoEndDate:
                    pattern.NoEndDate = true;
                    break;
                case RecurrenceRange.EndByDate:
                    pattern.NoEndDate = false;
                    pattern.PatternEndDate = info.End.Date;
                    break;
                case RecurrenceRange.OccurrenceCount:
                    pattern.NoEndDate = false;
                    pattern.Occurrences = info.OccurrenceCount;
                    break;
            }
            return pattern;
        }

        /// <summary>
        /// Builds a device appointment from a local one and records the device mapping first. For
        /// types 3 and 4 seriesMasterAppt must be the series master, because its RecurPattern is
        /// parsed. For the other types it is not read.
        /// </summary>
        internal static SfhSync.SfhSync.Appointment CreateMobileAppt(FolderApptItem appt, string deviceId, MobileDevice device, FolderApptItem seriesMasterAppt)
        {
            SfhSync.SfhSync.Appointment mAppt = new SfhSync.SfhSync.Appointment();
            // The PimeroId sent to the device is the OID in default Guid text form. The
            // GetMobile…ByPimeroId lookups compare against this same form.
            mAppt.PimeroId = appt.OID.ToString();
            mAppt.ItemId = deviceId;
            SetDeviceId(device, mAppt.ItemId, appt);
            mAppt.AEnd = ToMobileDateTime(appt.End);
            mAppt.AllDayEvent = appt.AllDay;
            mAppt.AStart = ToMobileDateTime( appt.Start );
            mAppt.Body = appt.Description;
            // Category names are joined with ", " and the trailing separator is cut off. For
            // example, Work and Home become "Work, Home, " and then "Work, Home". No categories
            // give "".
            StringBuilder sb = new StringBuilder();
            foreach (Category cat in appt.Categories)
            {
                sb.Append(cat.Name).Append( ", ");
            }
            if (sb.Length > 2)
                sb.Remove(sb.Length - 2, 2);
            mAppt.Categories = sb.ToString();
            mAppt.Location = appt.Location;
            mAppt.Subject = appt.Subject;
            // Only a series master is flagged recurring and carries a pattern. Exceptions instead
            // carry the date of the occurrence they replace.
            if (appt.AppointmentType == 1)
            {
                mAppt.IsRecurring = true;
                mAppt.ARecurrence = CreateMobilePattern(appt);
            }
            else if (appt.AppointmentType == 3 ||
                appt.AppointmentType == 4)
            {
                // The master's pattern and the exception's stored Index give back the original
                // occurrence start. This inverts the FindOccurrenceIndex lookup done in
                // CreatePimeroAppt and UpdatePimeroAppt.
                RecurrenceInfo r1 = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(seriesMasterAppt.RecurPattern,
                    DateSavingType.Original);

                OccurrenceCalculator calc0 = OccurrenceCalculator.CreateInstance(r1);
                // A pattern without an Index attribute yields index 0, which is the first
                // occurrence.
                int index = GetRecurrenceIndexFromXml(appt.RecurPattern);
                mAppt.OriginalDate = ToMobileDateTime(calc0.CalcOccurrenceStartTime(index));
                mAppt.AFrom = ToMobileDateTime(calc0.CalcOccurrenceStartTime(index));
            }
            return mAppt;
        }

        /// <summary>
        /// Reads the Index attribute value from the short exception XML. Skipping 7 characters
        /// passes over Index=" including the quote. For &lt;… Index="12" /&gt;, the text between
        /// that point and the next quote is "12", which gives 12. Returns 0 when there is no Index
        /// attribute, and Convert throws on non-numeric text.
        /// </summary>
        private static int GetRecurrenceIndexFromXml(string xml)
        {
            int start = xml.IndexOf("Index=");
            if (start < 0)
                return 0;
            int last = xml.IndexOf("\"", start + 7);
            return Convert.ToInt32(xml.Substring(start + 7, last - start -7));
        }

        /// <summary>
        /// Returns the text between the first Id=" and the next quote. For &lt;RecurrenceInfo
        /// Id="abc" Index="1" /&gt; this is "abc". The 4 skipped characters are Id=" including the
        /// quote, and the first match in the string is the one used.
        /// </summary>
        internal static string GetRecurrenceIdFromXml(string xml)
        {
            int start = xml.IndexOf("Id=");
            int last = xml.IndexOf("\"", start + 4);
            return xml.Substring(start + 4, last - start - 4);
        }

        /// <summary>
        /// Overwrites a local appointment with the device's data and returns true when the before
        /// and after snapshots differ. Type 1 rebuilds the pattern under its existing Id, and type
        /// 3 rebuilds the exception pattern against its master. Other types, including 4, keep
        /// their current RecurPattern. Returns false without copying anything when the master for a
        /// type 3 entry is not stored locally.
        /// </summary>
        internal static bool UpdatePimeroAppt(DevExpress.Xpo.Session session, FolderApptItem appt, 
            SfhSync.SfhSync.Appointment mAppt, MobileDevice device, int appointmentType, List<SfhSync.SfhSync.Appointment> mobileAppts)
        {
            // The snapshot concatenates the pattern, times, text fields and category names. It is
            // compared with an identically built string at the end, so both must list the same
            // properties in the same order.
            string checkString = appt.RecurPattern + appt.Start.ToString() + appt.End.ToString() +
                appt.Subject + appt.AllDay.ToString() + appt.Description + appt.Location +
                appt.Subject + appt.CategoryNamesCSV;

            // The Id is read from the current pattern and passed to new Guid, so the existing
            // RecurPattern must already contain a Guid-formatted Id, or the Guid constructor
            // throws.
            if (appointmentType == 1)
                appt.RecurPattern = CreateDevExpressPattern(new Guid(
                    GetRecurrenceIdFromXml(appt.RecurPattern)), mAppt);
            else if (appointmentType == 3)
            {
                // Resolves the series the same way as CreatePimeroAppt: the last matching device
                // entry wins, and its PimeroId is preferred over the stored type-1 mapping.
                Guid seriesId = Guid.Empty;
                foreach (SfhSync.SfhSync.Appointment serieEx in mobileAppts)
                {
                    if (mAppt.ItemId == serieEx.ItemId)
                    {
                        if (!String.IsNullOrEmpty(serieEx.PimeroId))
                            seriesId = new Guid(serieEx.PimeroId);
                        else
                        {
                            MobileItem item = GetDeviceItem(device, serieEx.ItemId, 1);
                            if (item != null && item.PimeroId != Guid.Empty)
                                seriesId = item.PimeroId;
                        }
                    }
                }
                if (seriesId == Guid.Empty)
                    throw new Exception("SyncHelper::CreatePimeroAppt() - SeriesId not found");


                //Find Series Master Appt to create full pattern
                FolderApptItem master = null;
                XPCollection<FolderApptItem> apptItems = new XPCollection<FolderApptItem>(session);
                foreach (FolderApptItem item in apptItems)
                {
                    if (item.OID == seriesId)
                    {
                        master = item;
                        break;
                    }
                }
                // False here is indistinguishable from "nothing changed" for the caller, and none
                // of the fields below are applied.
                if (master == null)
                    return false;

                //Calculate SeriesIndex
                RecurrenceInfo r1 = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(master.RecurPattern,
                    DateSavingType.Original);

                Appointment apt = new Appointment(AppointmentType.Pattern);
                apt.Start = master.Start;
                apt.End = master.End;

                OccurrenceCalculator calc0 = OccurrenceCalculator.CreateInstance(r1);
                // The occurrence is located by the device's original date plus the master's time
                // of day, so an exception moved to another time still finds its slot.
                int seriesIndex = calc0.FindOccurrenceIndex(ToDateTime(mAppt.OriginalDate).Date + apt.Start.TimeOfDay, apt);
                appt.RecurPattern = CreateDevExpressPatternException(seriesId, seriesIndex);
                string recurId0 = GetRecurrenceIdFromXml(appt.RecurPattern);
                string recurId1 = GetRecurrenceIdFromXml(master.RecurPattern);
                appt.RecurPattern = appt.RecurPattern.Replace(recurId0, recurId1);
            
            }           

            // Times are parsed from the device strings; ToDateTime throws on strings shorter than
            // 19 characters.
            appt.Start = ToDateTime( mAppt.AStart );
            appt.End = ToDateTime(mAppt.AEnd);
            appt.Subject = mAppt.Subject;
            appt.AllDay = mAppt.AllDayEvent;
            appt.Description = mAppt.Body;
            appt.Location = mAppt.Location;
            appt.Subject = mAppt.Subject;

            // Brings the local category text into the device's ", " form before comparing. If
            // CategoryNamesCSV gives "Work;Home;", the text becomes "Work, Home".
            string currentCategories = appt.CategoryNamesCSV.Replace(";", ", ");
            if (currentCategories.EndsWith(", "))
                currentCategories = currentCategories.Substring(0, currentCategories.Length - 2);
            //replace categories
            if (currentCategories.Length != (mAppt.Categories ?? "").Length)
            {

                // Splits on commas and semicolons and drops empty pieces, as in CreatePimeroAppt.
                string[] catNames = (mAppt.Categories ?? "").Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                //remove all before add
                int count = appt.Categories.Count;
                // Removing from the end keeps the indexes of the items not yet removed valid while
                // the collection shrinks.
                for (int i = count - 1; i >= 0; i--)
                {
                    appt.Categories.Remove(appt.Categories[i]);
                }
                // Uses the appointment's own session so that found and newly created categories
                // live in the same session as the item.
                XPCollection<Category> categories = new XPCollection<Category>(appt.Session);

                foreach (string mCatName in catNames)
                {
                    // Matches are case-insensitive and limited to appointment categories, the same
                    // as on creation.
                    IEnumerable<Category> query = from c in categories where (c.Name.ToLower() == mCatName.Trim().ToLower() && c.IsAppointmentCategory) select c;
                    if (query.Count<Category>() > 0)
                    {
                        query.First<Category>().FolderItems.Add(appt);
                        appt.Categories.Add(query.First<Category>());
                    }
                    else
                    {
                        Category newCat = new Category(appt.Session);
                        newCat.FolderType = FolderTypes.AppointmentFolder;
                        newCat.Name = mCatName.Trim();
                        newCat.Color = System.Drawing.Color.Transparent;
                        newCat.FolderItems.Add(appt);
                        appt.Categories.Add(newCat);
                    }
                }
            }

            // Refreshes the device mapping with the current ItemId and AppointmentType. This is
            // not part of either snapshot, so it never affects the return value.
            SetDeviceId(device, mAppt.ItemId, appt);
            
            // The second snapshot is built in the same order as the first, and any difference
            // means something changed.
            string newCheckstring = appt.RecurPattern + appt.Start.ToString() + appt.End.ToString() +
                appt.Subject + appt.AllDay.ToString() + appt.Description + appt.Location +
                appt.Subject + appt.CategoryNamesCSV;
            if (checkString != newCheckstring)
                return true;
            return false;
        }

        /// <summary>
        /// Copies the VB Collection into a typed list, pre-sized to its count. The foreach cast
        /// throws InvalidCastException if the collection holds anything other than an appointment.
        /// </summary>
        internal static List<SfhSync.SfhSync.Appointment> GetVBApptCollectionCopy(Collection collection)
        {
            List<SfhSync.SfhSync.Appointment> appts = new List<SfhSync.SfhSync.Appointment>(collection.Count);
            foreach (SfhSync.SfhSync.Appointment appt in collection)
            {
                appts.Add(appt);
            }
            return appts;
        }

        /// <summary>
        /// Appends each entry with no key or position, after whatever the collection already holds.
        /// </summary>
        internal static void CopyListToVBApptCollection(List<SfhSync.SfhSync.Appointment> mobileAppts, Collection collection)
        {
            foreach (SfhSync.SfhSync.Appointment appt in mobileAppts)
            {
                collection.Add(appt, null, null, null);
            }
        }

        /// <summary>
        /// Compares against the default Guid text with an exact, case-sensitive string comparison.
        /// When nothing matches, it returns a new appointment with ItemId "000" and a null PimeroId
        /// instead of null, so callers test those fields and not for null.
        /// </summary>
        internal static SfhSync.SfhSync.Appointment GetMobileApptByPimeroId(Collection collection, Guid guid)
        {
            string g = guid.ToString();
            foreach (SfhSync.SfhSync.Appointment mAppt in collection)
            {
                if (mAppt.PimeroId == g)
                    return mAppt;
            }
            return new SfhSync.SfhSync.Appointment() { ItemId = "000", PimeroId = null };
        }

        /// <summary>
        /// Unlike the Collection overload, this one also matches on InternalID. The no-match result
        /// is the same new appointment with ItemId "000" and a null PimeroId.
        /// </summary>
        internal static SfhSync.SfhSync.Appointment GetMobileApptByPimeroId(List<SfhSync.SfhSync.Appointment> collection, Guid guid)
        {
            string g = guid.ToString();
            foreach (SfhSync.SfhSync.Appointment mAppt in collection)
            {
                if (mAppt.PimeroId == g || mAppt.InternalID == g)
                    return mAppt;
            }
            return new SfhSync.SfhSync.Appointment() { ItemId = "000", PimeroId = null };
        }

        //OVERLOAD FUNCS
        public static MobileItem GetDeviceItem(MobileDevice device, string deviceId, int appointmentType)
        {
            // Returns the first mapping with this device ItemId and appointment type, or null. The
            // type takes part in the match, so the same ItemId can map separately for different
            // types.
            IEnumerable<MobileItem> query = from item in device.MobileItems where item.DeviceId == deviceId && item.AppointmentType == appointmentType select item;
            if (query.Count<MobileItem>() > 0)
                return query.First<MobileItem>();
            return null;
        }

        public static MobileItem GetDeviceItem(MobileDevice device, FolderItem folderItem)
        {
            // Matches only on the local OID, whatever the type, and returns the first match or
            // null.
            IEnumerable<MobileItem> query = from item in device.MobileItems where item.PimeroId == folderItem.OID select item;
            if (query != null && query.Count<MobileItem>() > 0)
                return query.First<MobileItem>();
            return null;
        }

        /// <summary>
        /// Returns the device ItemId mapped to this local item, or null when the device has no
        /// mapping for it.
        /// </summary>
        public static string GetDeviceId(MobileDevice device, FolderItem folderItem)
        {
            MobileItem item = GetDeviceItem(device, folderItem);
            if (item != null)
                return item.DeviceId;
            return null;
        }  

        /// <summary>
        /// Inserts or updates the device mapping for a local item. Items that are not appointments,
        /// such as contacts and tasks, are stored with type -1. When mappings already exist, only
        /// the first one found by OID is updated; otherwise a new MobileItem is created in the
        /// device's session and linked to the device from both sides.
        /// </summary>
        public static void SetDeviceId(MobileDevice device, string deviceId, FolderItem folderItem)
        {
            IEnumerable<MobileItem> query = from item in device.MobileItems where item.PimeroId == folderItem.OID select item;
            int appType = -1;
            if (folderItem is FolderApptItem)
                appType = (folderItem as FolderApptItem).AppointmentType;

            if (query.Count<MobileItem>() > 0)
            {
                // Each First call re-runs the query and returns the same first mapping, which then
                // gets the new ItemId and type.
                query.First<MobileItem>().DeviceId = deviceId;
                query.First<MobileItem>().AppointmentType = appType;
            }
            else
            {
                MobileItem item = new MobileItem(device.Session);
                item.DeviceId = deviceId;
                item.PimeroId = folderItem.OID;
                item.AppointmentType = appType;
                item.MobileDevice = device;
                device.MobileItems.Add(item);
            }
        }

        //END OVERLOAD FUNCS


        internal static SfhSync.SfhSync.Contact CreateMobileContact(FolderContactItem contact, string deviceId, MobileDevice device)
        {
            // Copies a local contact to a new device contact field by field and records the device
            // mapping. Some names differ between the sides: FullnameWithoutTitle goes to
            // AccountName, Skype to IM1Address, HomeMobilePhone to MobileTelephoneNumber and
            // Description to Body.
            SfhSync.SfhSync.Contact mContact = new SfhSync.SfhSync.Contact();
            mContact.PimeroId = contact.OID.ToString();
            mContact.ItemId = deviceId;
            SetDeviceId(device, mContact.ItemId, contact);
            mContact.AccountName = contact.FullnameWithoutTitle;
            // An unset date of DateTime.MinValue goes out as "01.01.0001 00:00:00". ToDateTime
            // maps that back to DateTime.MinValue because its year is below 1800.
            mContact.Anniversary = ToMobileDateTime(contact.Anniversary);
            mContact.AssistantName = contact.AssistantName;
            mContact.Birthday = ToMobileDateTime(contact.Birthday);
            mContact.Body = contact.Description;
            mContact.Business2TelephoneNumber = contact.BusinessPhone2;
            mContact.BusinessAddressCity = contact.BusinessAddressCity;
            mContact.BusinessAddressCountry = contact.BusinessAddressCountry;
            mContact.BusinessAddressPostalCode = contact.BusinessAddressPostalCode;
            mContact.BusinessAddressState = contact.BusinessAddressState;
            mContact.BusinessAddressStreet = contact.BusinessAddressStreet;
            mContact.BusinessFaxNumber = contact.BusinessFax;
            mContact.BusinessTelephoneNumber = contact.BusinessPhone;
            mContact.CarTelephoneNumber = contact.CarPhone;
            mContact.Children = contact.Children;
            mContact.CompanyName = contact.CompanyName;
            mContact.Department = contact.Department;
            mContact.Email1Address = contact.Email1Address;
            mContact.Email2Address = contact.Email2Address;
            mContact.Email3Address = contact.Email3Address;
            mContact.FirstName = contact.Firstname;
            mContact.Home2TelephoneNumber = contact.HomePhone2;
            mContact.HomeAddressCity = contact.HomeAddressCity;
            mContact.HomeAddressCountry = contact.HomeAddressCountry;
            mContact.HomeAddressPostalCode = contact.HomeAddressPostalCode;
            mContact.HomeAddressState = contact.HomeAddressState;
            mContact.HomeAddressStreet = contact.HomeAddressStreet;
            mContact.HomeFaxNumber = contact.HomeFax;
            mContact.HomeTelephoneNumber = contact.HomePhone;
            mContact.IM1Address = contact.Skype;
            mContact.JobTitle = contact.JobTitle;
            mContact.LastName = contact.Lastname;
            mContact.MiddleName = contact.Middlename;
            mContact.MobileTelephoneNumber = contact.HomeMobilePhone;
            mContact.OfficeLocation = contact.OfficeLocation;
            mContact.OtherAddressCity = contact.OtherAddressCity;
            mContact.OtherAddressCountry = contact.OtherAddressCountry;
            mContact.OtherAddressPostalCode = contact.OtherAddressPostalCode;
            mContact.OtherAddressState = contact.OtherAddressState;
            mContact.OtherAddressStreet = contact.OtherAddressStreet;
            mContact.PagerNumber = contact.Pager;
            mContact.Spouse = contact.Spouse;
            mContact.Title = contact.Title;
            // The web page is normalized by GetWebSiteUrl, whereas CreatePimeroContact and
            // UpdatePimeroContact store the device value as it arrives.
            mContact.WebPage = GetWebSiteUrl(contact.WebPage);
            // Joined with ", " and the trailing separator trimmed, as for appointments.
            StringBuilder sb = new StringBuilder();
            foreach (Category cat in contact.Categories)
                sb.Append(cat.Name).Append(", ");
            if (sb.Length > 2)
                sb.Remove(sb.Length - 2, 2);
            mContact.Categories = sb.ToString();
            
            return mContact;        
        }
        private static string GetWebSiteUrl(string p)
        {
            if (String.IsNullOrEmpty(p))
                return null;

            if (!p.Contains("://"))
                return String.Format("http://{0}", p);
            else
            {
                try
                {
                    Uri tryUri = new Uri(p);
                }
                catch (Exception)
                {
                    BLL.Trace.Tracer.WriteLine("SyncHelper::GetWebSiteUrl(" + 
                        p + ") can not be converted to URI. Sending empty URL.", 
                        BLL.Trace.Tracer.MessageTypes.FailureAudit);
                    return "";
                }
            }
            return p;
        }

        /// <summary>
        /// Mirrors CreateMobileContact in reverse. It creates the contact with the given OID,
        /// records the device mapping, and copies every field back. Categories are matched only
        /// among non-appointment categories, and new ones are created as contact-folder categories.
        /// </summary>
        internal static FolderContactItem CreatePimeroContact(DevExpress.Xpo.Session session, 
            SfhSync.SfhSync.Contact mContact, Guid pimeroId, string deviceId, MobileDevice device)
        {
            FolderContactItem contact = new FolderContactItem(session);
            // The OID must be set before SetDeviceId, which looks the mapping up by this OID.
            contact.OID = pimeroId;
            SetDeviceId(device, deviceId, contact);
            // Both dates go through ToDateTime, so the device must send full 19-character strings
            // even for unset dates, or FormatException aborts the creation.
            contact.Anniversary = ToDateTime(mContact.Anniversary);
            contact.AssistantName = mContact.AssistantName;
            contact.Birthday = ToDateTime( mContact.Birthday);
            contact.Description = mContact.Body;
            contact.BusinessPhone2 = mContact.Business2TelephoneNumber;
            contact.BusinessAddressCity = mContact.BusinessAddressCity;
            contact.BusinessAddressCountry = mContact.BusinessAddressCountry;
            contact.BusinessAddressPostalCode = mContact.BusinessAddressPostalCode;
            contact.BusinessAddressState = mContact.BusinessAddressState;
            contact.BusinessAddressStreet = mContact.BusinessAddressStreet;
            contact.BusinessFax = mContact.BusinessFaxNumber;
            contact.BusinessPhone = mContact.BusinessTelephoneNumber;
            contact.CarPhone = mContact.CarTelephoneNumber;
            contact.Children = mContact.Children;
            contact.CompanyName = mContact.CompanyName;
            contact.Department = mContact.Department;
            contact.Email1Address = mContact.Email1Address;
            contact.Email2Address = mContact.Email2Address;
            contact.Email3Address = mContact.Email3Address;
            contact.Firstname = mContact.FirstName;
            contact.HomePhone2 = mContact.Home2TelephoneNumber;
            contact.HomeAddressCity = mContact.HomeAddressCity;
            contact.HomeAddressCountry = mContact.HomeAddressCountry;
            contact.HomeAddressPostalCode = mContact.HomeAddressPostalCode;
            contact.HomeAddressState = mContact.HomeAddressState;
            contact.HomeAddressStreet = mContact.HomeAddressStreet;
            contact.HomeFax = mContact.HomeFaxNumber;
            contact.HomePhone = mContact.HomeTelephoneNumber;
            contact.Skype = mContact.IM1Address;
            contact.JobTitle = mContact.JobTitle;
            contact.Lastname = mContact.LastName;
            contact.Middlename = mContact.MiddleName;
            contact.HomeMobilePhone = mContact.MobileTelephoneNumber;
            contact.OfficeLocation = mContact.OfficeLocation;
            contact.OtherAddressCity = mContact.OtherAddressCity;
            contact.OtherAddressCountry = mContact.OtherAddressCountry;
            contact.OtherAddressPostalCode = mContact.OtherAddressPostalCode;
            contact.OtherAddressState = mContact.OtherAddressState;
            contact.OtherAddressStreet = mContact.OtherAddressStreet;
            contact.Pager = mContact.PagerNumber;
            contact.Spouse = mContact.Spouse;
            contact.Title = mContact.Title;
            contact.WebPage = mContact.WebPage;
            // Comma and semicolon both separate names, and empty pieces are dropped.
            string[] catNames = (mContact.Categories ?? "").Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
            XPCollection<Category> categories = new XPCollection<Category>(session);

            foreach (string mCatName in catNames)
            {
                // Only categories that are not appointment categories are considered, so a
                // same-named appointment category is never reused for a contact.
                IEnumerable<Category> query = from c in categories where (c.Name.ToLower() == mCatName.Trim().ToLower() && !c.IsAppointmentCategory) select c;
                if (query.Count<Category>() > 0)
                {
                    query.First<Category>().FolderItems.Add(contact);
                    contact.Categories.Add(query.First<Category>());
                }
                else
                {
                    Category newCat = new Category(session);
                    newCat.FolderType = FolderTypes.ContactFolder;
                    newCat.Name = mCatName.Trim();
                    newCat.Color = System.Drawing.Color.Transparent;
                    newCat.FolderItems.Add(contact);
                    contact.Categories.Add(newCat);
                }
            }
            return contact;
        }

        /// <summary>
        /// Overwrites a local contact with device data and returns true when the concatenated field
        /// snapshot differs afterwards. Dates are appended through their current-culture text and
        /// null strings append nothing.
        /// </summary>
        internal static bool UpdatePimeroContact(FolderContactItem contact, SfhSync.SfhSync.Contact mContact, MobileDevice device)
        {
            StringBuilder checkString = new StringBuilder();
            checkString.Append(contact.Anniversary);
            checkString.Append( contact.AssistantName);
            checkString.Append( contact.Birthday);
            checkString.Append( contact.Description );
            checkString.Append( contact.BusinessPhone2 );
            checkString.Append( contact.BusinessAddressCity );
            checkString.Append( contact.BusinessAddressCountry );
            checkString.Append( contact.BusinessAddressPostalCode );
            checkString.Append( contact.BusinessAddressState );
            checkString.Append( contact.BusinessAddressStreet );
            checkString.Append( contact.BusinessFax );
            checkString.Append( contact.BusinessPhone );
            checkString.Append( contact.CarPhone );
            checkString.Append( contact.Children );
            checkString.Append( contact.CompanyName );
            checkString.Append( contact.Department );
            checkString.Append( contact.Email1Address );
            checkString.Append( contact.Email2Address );
            checkString.Append( contact.Email3Address );
            checkString.Append( contact.Firstname );
            checkString.Append( contact.HomePhone2 );
            checkString.Append( contact.HomeAddressCity );
            checkString.Append( contact.HomeAddressCountry );
            checkString.Append( contact.HomeAddressPostalCode );
            checkString.Append( contact.HomeAddressState );
            checkString.Append( contact.HomeAddressStreet );
            checkString.Append( contact.HomeFax );
            checkString.Append( contact.HomePhone );
            checkString.Append( contact.Skype );
            checkString.Append( contact.JobTitle );
            checkString.Append( contact.Lastname );
            checkString.Append( contact.Middlename );
            checkString.Append( contact.HomeMobilePhone );
            checkString.Append( contact.OfficeLocation );
            checkString.Append( contact.OtherAddressCity );
            checkString.Append( contact.OtherAddressCountry );
            checkString.Append( contact.OtherAddressPostalCode );
            checkString.Append( contact.OtherAddressState );
            checkString.Append( contact.OtherAddressStreet );
            checkString.Append( contact.Pager );
            checkString.Append( contact.Spouse );
            checkString.Append( contact.Title );
            checkString.Append( contact.WebPage );
            checkString.Append( contact.CategoryNamesCSV );
            // The mapping update happens between the two snapshots but is not part of them, so it
            // never changes the result.
            SetDeviceId(device, mContact.ItemId, contact);
            // The whole field set is copied unconditionally; change detection relies only on the
            // snapshot comparison at the end.
            contact.Anniversary = ToDateTime( mContact.Anniversary ); ;
            contact.AssistantName = mContact.AssistantName;
            contact.Birthday = ToDateTime( mContact.Birthday );
            contact.Description = mContact.Body;
            contact.BusinessPhone2 = mContact.Business2TelephoneNumber;
            contact.BusinessAddressCity = mContact.BusinessAddressCity;
            contact.BusinessAddressCountry = mContact.BusinessAddressCountry;
            contact.BusinessAddressPostalCode = mContact.BusinessAddressPostalCode;
            contact.BusinessAddressState = mContact.BusinessAddressState;
            contact.BusinessAddressStreet = mContact.BusinessAddressStreet;
            contact.BusinessFax = mContact.BusinessFaxNumber;
            contact.BusinessPhone = mContact.BusinessTelephoneNumber;
            contact.CarPhone = mContact.CarTelephoneNumber;
            contact.Children = mContact.Children;
            contact.CompanyName = mContact.CompanyName;
            contact.Department = mContact.Department;
            contact.Email1Address = mContact.Email1Address;
            contact.Email2Address = mContact.Email2Address;
            contact.Email3Address = mContact.Email3Address;
            contact.Firstname = mContact.FirstName;
            contact.HomePhone2 = mContact.Home2TelephoneNumber;
            contact.HomeAddressCity = mContact.HomeAddressCity;
            contact.HomeAddressCountry = mContact.HomeAddressCountry;
            contact.HomeAddressPostalCode = mContact.HomeAddressPostalCode;
            contact.HomeAddressState = mContact.HomeAddressState;
            contact.HomeAddressStreet = mContact.HomeAddressStreet;
            contact.HomeFax = mContact.HomeFaxNumber;
            contact.HomePhone = mContact.HomeTelephoneNumber;
            contact.Skype = mContact.IM1Address;
            contact.JobTitle = mContact.JobTitle;
            contact.Lastname = mContact.LastName;
            contact.Middlename = mContact.MiddleName;
            contact.HomeMobilePhone = mContact.MobileTelephoneNumber;
            contact.OfficeLocation = mContact.OfficeLocation;
            contact.OtherAddressCity = mContact.OtherAddressCity;
            contact.OtherAddressCountry = mContact.OtherAddressCountry;
            contact.OtherAddressPostalCode = mContact.OtherAddressPostalCode;
            contact.OtherAddressState = mContact.OtherAddressState;
            contact.OtherAddressStreet = mContact.OtherAddressStreet;
            contact.Pager = mContact.PagerNumber;
            contact.Spouse = mContact.Spouse;
            contact.Title = mContact.Title;
            contact.WebPage = mContact.WebPage;

            // Uses the same length-only comparison as UpdatePimeroAppt, after turning ";" into ",
            // " and removing a trailing separator.
            string currentCategories = contact.CategoryNamesCSV.Replace(";", ", ");
            if (currentCategories.EndsWith(", "))
                currentCategories = currentCategories.Substring(0, currentCategories.Length - 2);
            //replace categories
            if (currentCategories.Length != (mContact.Categories ?? "").Length)
            {
                string[] catNames = (mContact.Categories ?? "").Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                //remove all before add
                int count = contact.Categories.Count;
                // Removing from back to front keeps the remaining indexes valid.
                for (int i = count - 1; i >= 0; i--)
                {
                    contact.Categories.Remove(contact.Categories[i]);
                }
                // The contact's own session is used so that reused and new categories share it
                // with the contact.
                XPCollection<Category> categories = new XPCollection<Category>(contact.Session);

                foreach (string mCatName in catNames)
                {
                    IEnumerable<Category> query = from c in categories where (c.Name.ToLower() == mCatName.Trim().ToLower() && !c.IsAppointmentCategory) select c;
                    if (query.Count<Category>() > 0)
                    {
                        query.First<Category>().FolderItems.Add(contact);
                        contact.Categories.Add(query.First<Category>());
                    }
                    else
                    {
                        Category newCat = new Category(contact.Session);
                        newCat.FolderType = FolderTypes.ContactFolder;
                        newCat.Name = mCatName.Trim();
                        newCat.Color = System.Drawing.Color.Transparent;
                        newCat.FolderItems.Add(contact);
                        contact.Categories.Add(newCat);
                    }
                }
            }

            // This must list exactly the same properties in the same order as the first snapshot.
            // A property added to only one of the two lists would make every call report a change.
            StringBuilder checkString2 = new StringBuilder();
            checkString2.Append(contact.Anniversary);
            checkString2.Append(contact.AssistantName);
            checkString2.Append(contact.Birthday);
            checkString2.Append(contact.Description);
            checkString2.Append(contact.BusinessPhone2);
            checkString2.Append(contact.BusinessAddressCity);
            checkString2.Append(contact.BusinessAddressCountry);
            checkString2.Append(contact.BusinessAddressPostalCode);
            checkString2.Append(contact.BusinessAddressState);
            checkString2.Append(contact.BusinessAddressStreet);
            checkString2.Append(contact.BusinessFax);
            checkString2.Append(contact.BusinessPhone);
            checkString2.Append(contact.CarPhone);
            checkString2.Append(contact.Children);
            checkString2.Append(contact.CompanyName);
            checkString2.Append(contact.Department);
            checkString2.Append(contact.Email1Address);
            checkString2.Append(contact.Email2Address);
            checkString2.Append(contact.Email3Address);
            checkString2.Append(contact.Firstname);
            checkString2.Append(contact.HomePhone2);
            checkString2.Append(contact.HomeAddressCity);
            checkString2.Append(contact.HomeAddressCountry);
            checkString2.Append(contact.HomeAddressPostalCode);
            checkString2.Append(contact.HomeAddressState);
            checkString2.Append(contact.HomeAddressStreet);
            checkString2.Append(contact.HomeFax);
            checkString2.Append(contact.HomePhone);
            checkString2.Append(contact.Skype);
            checkString2.Append(contact.JobTitle);
            checkString2.Append(contact.Lastname);
            checkString2.Append(contact.Middlename);
            checkString2.Append(contact.HomeMobilePhone);
            checkString2.Append(contact.OfficeLocation);
            checkString2.Append(contact.OtherAddressCity);
            checkString2.Append(contact.OtherAddressCountry);
            checkString2.Append(contact.OtherAddressPostalCode);
            checkString2.Append(contact.OtherAddressState);
            checkString2.Append(contact.OtherAddressStreet);
            checkString2.Append(contact.Pager);
            checkString2.Append(contact.Spouse);
            checkString2.Append(contact.Title);
            checkString2.Append(contact.WebPage);
            checkString2.Append(contact.CategoryNamesCSV);

            if (checkString.ToString() != checkString2.ToString())
                return true;
            return false;       
        }

        /// <summary>
        /// Matches only on PimeroId. When nothing matches it returns a new contact with ItemId
        /// "000" and a null PimeroId, never null.
        /// </summary>
        internal static SfhSync.SfhSync.Contact GetMobileContactByPimeroId(List<SfhSync.SfhSync.Contact> collection, Guid guid)
        {
            string g = guid.ToString();
            foreach (SfhSync.SfhSync.Contact contact in collection)
            {
                if (contact.PimeroId == g)
                    return contact;
            }
            return new SfhSync.SfhSync.Contact() { ItemId = "000", PimeroId = null };
        }

        /// <summary>
        /// Same lookup over a VB Collection; the foreach cast throws if an element is not a
        /// Contact.
        /// </summary>
        internal static SfhSync.SfhSync.Contact GetMobileContactByPimeroId(Collection collection, Guid guid)
        {
            string g = guid.ToString();
            foreach (SfhSync.SfhSync.Contact contact in collection)
            {
                if (contact.PimeroId == g)
                    return contact;
            }
            return new SfhSync.SfhSync.Contact() { ItemId = "000", PimeroId = null };
        }

        /// <summary>
        /// Pre-sized typed copy of the VB Collection; each element is cast to Contact as it is
        /// read.
        /// </summary>
        internal static List<SfhSync.SfhSync.Contact> GetVBContactCollectionCopy(Collection collection)
        {
            List<SfhSync.SfhSync.Contact> contacts = new List<SfhSync.SfhSync.Contact>(collection.Count);
            foreach (SfhSync.SfhSync.Contact contact in collection)
            {
                contacts.Add(contact);
            }
            return contacts;
        }

        /// <summary>
        /// Appends after any entries the collection already holds.
        /// </summary>
        internal static void CopyListToVBContactCollection(List<SfhSync.SfhSync.Contact> mobileContacts, Collection collection)
        {
            foreach (SfhSync.SfhSync.Contact contact in mobileContacts)
            {
                collection.Add(contact, null, null, null);
            }
        }

        /// <summary>
        /// Builds a device task from a local one and records the device mapping first.
        /// </summary>
        internal static SfhSync.SfhSync.Task CreateMobileTask(FolderTaskItem task, string deviceId, MobileDevice device)
        {
            SfhSync.SfhSync.Task mTask = new SfhSync.SfhSync.Task();
            mTask.PimeroId = task.OID.ToString();
            mTask.ItemId = deviceId;
            SetDeviceId(device, mTask.ItemId, task);
            mTask.AStart = ToMobileDateTime(task.Start);
            // When a start is set but there is no deadline, the device end is the start. A task
            // starting at 09:00 on day D with no deadline therefore goes out with AEnd equal to
            // AStart. When both are unset, AEnd is "01.01.0001 00:00:00".
            if (task.Start != DateTime.MinValue && task.Deadline == DateTime.MinValue )
                mTask.AEnd = ToMobileDateTime(task.Start);
            else
                mTask.AEnd = ToMobileDateTime(task.Deadline);
            mTask.Body = task.Description;
            // Priorities 3 or below, including negatives, become "low", 4 to 7 become "normal",
            // and 8 or above become "high".
            mTask.Priority = ToMobilePriority(task.Priority);
            mTask.Status = task.Finished;
            mTask.Subject = task.Subject;
            // Category names are joined with ", " and the trailing separator trimmed.
            StringBuilder sb = new StringBuilder();
            foreach (Category cat in task.Categories)
            {
                sb.Append(cat.Name).Append( ", ");
            }
            if (sb.Length > 2)
                sb.Remove(sb.Length - 2, 2);
            mTask.Categories = sb.ToString();
            return mTask;
        }

        /// <summary>
        /// Typed copy of the VB Collection; an element that is not a Task throws on the cast.
        /// </summary>
        internal static List<SfhSync.SfhSync.Task> GetVBTaskCollectionCopy(Collection collection)
        {
            List<SfhSync.SfhSync.Task> tasks = new List<SfhSync.SfhSync.Task>(collection.Count);
            foreach (SfhSync.SfhSync.Task task in collection)
            {
                tasks.Add(task);
            }
            return tasks;

        }

        /// <summary>
        /// Creates a local task from a device task with the given OID and records the device
        /// mapping. Categories are matched among appointment categories, and new ones are created
        /// as appointment-folder categories.
        /// </summary>
        internal static FolderTaskItem CreatePimeroTask(DevExpress.Xpo.Session session, 
            SfhSync.SfhSync.Task mTask, Guid pimeroId, string deviceId, MobileDevice device)
        {
            FolderTaskItem task = new FolderTaskItem(session);
            task.OID = pimeroId;
            SetDeviceId(device, deviceId, task);
            task.Start = ToDateTime(mTask.AStart);
            // AEnd always becomes the deadline, so a task sent with AEnd copied from its start
            // comes back with a deadline equal to its start.
            task.Deadline = ToDateTime(mTask.AEnd);
            task.Description = mTask.Body;
            // Round trip through ToMobilePriority and ToPriority keeps only 0, 5 and 10. For
            // example, 6 goes out as "normal" and returns as 5, and 2 goes out as "low" and
            // returns as 0.
            task.Priority = ToPriority(mTask.Priority);
            task.Finished = mTask.Status;
            task.Subject = mTask.Subject;

            string[] catNames = (mTask.Categories ?? "").Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
            XPCollection<Category> categories = new XPCollection<Category>(session);

            foreach (string mCatName in catNames)
            {
                IEnumerable<Category> query = from c in categories where (c.Name.ToLower() == mCatName.Trim().ToLower() && c.IsAppointmentCategory) select c;
                if (query.Count<Category>() > 0)
                {
                    query.First<Category>().FolderItems.Add(task);
                    task.Categories.Add(query.First<Category>());
                }
                else
                {
                    Category newCat = new Category(session);
                    newCat.FolderType = FolderTypes.AppointmentFolder; // yes AppointmentFolder - cause its shared with tasks
                    newCat.Name = mCatName.Trim();
                    newCat.Color = System.Drawing.Color.Transparent;
                    newCat.FolderItems.Add(task);
                    task.Categories.Add(newCat);
                }
            }
            return task;
        }

        /// <summary>
        /// Overwrites a local task with device data and returns true when the seven-field snapshot
        /// differs afterwards. Categories are rebuilt only when the text lengths differ, as for
        /// appointments and contacts.
        /// </summary>
        internal static bool UpdatePimeroTask(FolderTaskItem task, SfhSync.SfhSync.Task mTask, MobileDevice device)
        {
            StringBuilder checkString = new StringBuilder();
            checkString.Append(task.Start);
            checkString.Append(task.Deadline);
            checkString.Append(task.Description);
            checkString.Append(task.Priority);
            checkString.Append(task.Finished);
            checkString.Append(task.Subject);
            checkString.Append(task.CategoryNamesCSV);
            // The mapping update is not part of either snapshot.
            SetDeviceId(device, mTask.ItemId, task);
            task.Start = ToDateTime(mTask.AStart);
            task.Deadline = ToDateTime(mTask.AEnd);
            task.Description = mTask.Body;
            task.Priority = ToPriority(mTask.Priority);
            task.Finished = mTask.Status;
            task.Subject = mTask.Subject;
            
            // Brings the local category text into the device's ", " form for the length comparison
            // below.
            string currentCategories = task.CategoryNamesCSV.Replace(";", ", ");
            if (currentCategories.EndsWith(", "))
                currentCategories = currentCategories.Substring(0, currentCategories.Length - 2);
            //replace categories
            if (currentCategories.Length != (mTask.Categories ?? "").Length)
            {
                string[] catNames = (mTask.Categories ?? "").Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                //remove all before add
                int count = task.Categories.Count;
                // Back-to-front removal keeps the indexes of the items still to be removed valid.
                for (int i = count - 1; i >= 0; i--)
                {
                    task.Categories.Remove(task.Categories[i]);
                }
                XPCollection<Category> categories = new XPCollection<Category>(task.Session);

                foreach (string mCatName in catNames)
                {
                    // Tasks match appointment categories, the same as in CreatePimeroTask.
                    IEnumerable<Category> query = from c in categories where (c.Name.ToLower() == mCatName.Trim().ToLower() && c.IsAppointmentCategory) select c;
                    if (query.Count<Category>() > 0)
                    {
                        query.First<Category>().FolderItems.Add(task);
                        task.Categories.Add(query.First<Category>());
                    }
                    else
                    {
                        Category newCat = new Category(task.Session);
                        newCat.FolderType = FolderTypes.AppointmentFolder;
                        newCat.Name = mCatName.Trim();
                        newCat.Color = System.Drawing.Color.Transparent;
                        newCat.FolderItems.Add(task);
                        task.Categories.Add(newCat);
                    }
                }
            }

            // Must append the same properties in the same order as the first snapshot for the
            // comparison to mean anything.
            StringBuilder checkString2 = new StringBuilder();
            checkString2.Append(task.Start);
            checkString2.Append(task.Deadline);
            checkString2.Append(task.Description);
            checkString2.Append(task.Priority);
            checkString2.Append(task.Finished);
            checkString2.Append(task.Subject);
            checkString2.Append(task.CategoryNamesCSV);

            if (checkString.ToString() != checkString2.ToString())
                return true;
            return false;            
        }

        /// <summary>
        /// Appends after any existing entries; nothing is removed first.
        /// </summary>
        internal static void CopyListToVBTaskCollection(List<SfhSync.SfhSync.Task> mobileTasks, Collection collection)
        {
            foreach (SfhSync.SfhSync.Task mTask in mobileTasks)
            {
                collection.Add(mTask, null, null, null);
            }
        }

        /// <summary>
        /// Matches only on PimeroId. When nothing matches it returns a new task with ItemId "000"
        /// and a null PimeroId, never null.
        /// </summary>
        internal static SfhSync.SfhSync.Task GetMobileTaskByPimeroId(List<SfhSync.SfhSync.Task> collection, Guid guid)
        {
            string g = guid.ToString();
            foreach (SfhSync.SfhSync.Task mTask in collection)
            {
                if (mTask.PimeroId == g)
                    return mTask;
            }
            return new SfhSync.SfhSync.Task() { ItemId = "000", PimeroId = null };
        }


        /*
         * Helper methods
         */
        public static DateTime ToDateTime(string timeStr)
        {
            // Parses the fixed layout "dd.MM.yyyy HH:mm:ss" by character position: day at 0–1,
            // month at 3–4, year at 6–9, hour at 11–12, minute at 14–15 and second at 17–18. The
            // separators are not checked and anything after character 19 is ignored. Strings
            // shorter than 19 characters throw FormatException, and so do non-digits through
            // int.Parse.
            if( timeStr.Length < 19)
                throw new FormatException( String.Format( "Unknown date format from mobile device: {0}", timeStr) );
            int day = int.Parse(timeStr.Substring( 0, 2 ));
            int month = int.Parse(timeStr.Substring( 3, 2 ));
            int year = int.Parse(timeStr.Substring( 6, 4 ));
            int hour = int.Parse(timeStr.Substring( 11, 2 ));
            int min = int.Parse(timeStr.Substring( 14, 2 ));
            int sec = int.Parse(timeStr.Substring(17, 2));
            // The DateTime constructor throws ArgumentOutOfRangeException for an impossible value
            // such as day 31 in month 02.
            DateTime dt = new DateTime(year, month, day, hour, min, sec);
            // Any year before 1800 is mapped to DateTime.MinValue. This is how "01.01.0001
            // 00:00:00", which ToMobileDateTime produces for an unset date, comes back as unset.
            if ( dt.Year < 1800)
                return DateTime.MinValue;
            return dt;
        }

        public static string ToMobileDateTime(DateTime dateTime)
        {
            // Invariant culture and a four-digit, 24-hour format keep the output at exactly 19
            // characters, matching the positions that ToDateTime reads.
            return dateTime.ToString("dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture );
        }

        private static string ToMobilePriority(int prio)
        {
            // Boundaries are inclusive: 3 gives "low" and 7 gives "normal".
            if (prio <= 3)
                return "low";
            else if (prio <= 7)
                return "normal";
            return "high";
        }

        private static int ToPriority(string prio)
        {
            // The comparison ignores case. "low" and any unrecognised text give 0.
            if (prio.ToLower() == "high")
                return 10;
            else if (prio.ToLower() == "normal")
                return 5;
            return 0;
        }

        /// <summary>
        /// Returns true as soon as any appointment, recurrence appointment, contact or task on the
        /// device carries a non-empty PimeroId, checking the lists in that order. Returns false
        /// when every entry lacks one or all lists are empty.
        /// </summary>
        internal static bool HasPimeroIds(SfhSync.SfhSync mobileSyncer)
        {
            foreach (SfhSync.SfhSync.Appointment appt in mobileSyncer.Appointments)
            {
                if (!String.IsNullOrEmpty(appt.PimeroId))
                    return true;
            }
            foreach (SfhSync.SfhSync.Appointment appt in mobileSyncer.RecurrenceAppointments)
            {
                if (!String.IsNullOrEmpty(appt.PimeroId))
                    return true;
            }
            foreach (SfhSync.SfhSync.Contact contact in mobileSyncer.Contacts)
            {
                if (!String.IsNullOrEmpty(contact.PimeroId))
                    return true;
            }
            foreach (SfhSync.SfhSync.Task task in mobileSyncer.Tasks)
            {
                if (!String.IsNullOrEmpty(task.PimeroId))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Looks a task up in a VB Collection by exact PimeroId text. When nothing matches it
        /// returns a new task with ItemId "000" and a null PimeroId, never null.
        /// </summary>
        internal static SfhSync.SfhSync.Task GetMobileTaskByPimeroId(Collection collection, Guid guid)
        {
            string g = guid.ToString();
            foreach (SfhSync.SfhSync.Task mTask in collection)
            {
                if (mTask.PimeroId == g)
                    return mTask;
            }
            return new SfhSync.SfhSync.Task() { ItemId = "000", PimeroId = null };

        }
    }
}
