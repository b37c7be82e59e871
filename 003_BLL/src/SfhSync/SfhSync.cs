/*
 * Runs a file-based exchange with a device program. Each public sync method builds an XML command
 * string through Command, Item and Escape. Run writes that string to command.xml in \Temp, starts
 * MobileSync.exe under mono, waits for response.xml and returns its root element. The Read*
 * methods then clear and refill the matching public Collection from the response's item elements.
 * Connect must succeed before any command, because Run checks the connected flag that only Connect
 * sets.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Microsoft.VisualBasic;
using DevExpress.XtraScheduler;
using PocketOutlook = Microsoft.WindowsMobile.PocketOutlook;

namespace SfhSync
{
    /// <summary>
    /// The desktop side of the mobile device sync. Each call writes one command.xml, has the device
    /// program (009 MobileSync.exe) work it on the device, and reads its response.xml back into the
    /// item collections. Copies of the last command and response stay in localStorage. The device is
    /// reached through its \Temp folder; Connect puts the device programs there.
    /// </summary>
    public class SfhSync
    {
        /// <summary>
        /// ReadPattern fills every field from the device's pattern text. PatternString writes only
        /// the fields that the recurrence type uses and puts zero or empty text in the others.
        /// </summary>
        public struct recurrencePatternStructure
        {
            /// <summary>
            /// Taken from the pattern's minutes field, or from the appointment's end minus start
            /// when that field is "0". For example, a start of 10:00 and an end of 11:30 give 90
            /// minutes.
            /// </summary>
            public TimeSpan duration;
            public int interval;
            public bool NoEndDate;
            public int Occurrences;
            public DateTime PatternStartDate;
            public DateTime PatternStartTime;
            public DateTime PatternEndDate;
            public DateTime PatternEndTime;
            public PocketOutlook.RecurrenceType ReccurrenceType;
            /// <summary>
            /// A flag set: ReadPattern combines days into it with |, and PatternString tests each
            /// day with &amp;.
            /// </summary>
            public WeekDays DayOfWeek;
            public int DayOfMonth;
            public PocketOutlook.Month MonthOfYeah;
            /// <summary>Week of the month, "1" to "5" (last).</summary>
            public string Instance;
        }

        /// <summary>Dates are "dd.MM.yyyy HH:mm:ss" text, as the device writes them.</summary>
        public struct Appointment
        {
            public string ItemId;
            public string PimeroId;
            public string InternalID;
            public string Subject;
            /// <summary>
            /// AStart and AEnd are parsed with ParseDate only for a recurring item whose pattern
            /// minutes are "0". In that case any text not in DateFormat makes ReadPattern throw.
            /// </summary>
            public string AStart;
            public string AEnd;
            public string Body;
            public string Location;
            public string Categories;
            /// <summary>
            /// AllDayEvent and IsRecurring are sent as "true" or "false". When read back, anything
            /// other than exactly "true" becomes false.
            /// </summary>
            public bool AllDayEvent;
            public bool IsRecurring;
            /// <summary>
            /// Filled only when IsRecurring is set; otherwise it keeps its default value, and
            /// UpdateAllAppointments sends an empty pattern.
            /// </summary>
            public recurrencePatternStructure ARecurrence;
            /// <summary>The occurrence an exception replaces, and its start.</summary>
            public string OriginalDate;
            public string AFrom;
        }

        /// <summary>
        /// Tasks keep their dates as text that is passed through and never parsed.
        /// </summary>
        public struct Task
        {
            public string ItemId;
            public string PimeroId;
            public string Subject;
            public string AStart;
            public string AEnd;
            public string Body;
            /// <summary>"low", "normal" or "high".</summary>
            public string Priority;
            /// <summary>Complete.</summary>
            public bool Status;
            public string Categories;
        }

        /// <summary>
        /// Every field except ItemId and PimeroId must appear with this exact spelling in
        /// contactAttributes, because ReadContacts and UpdateAllContacts find the fields by name
        /// through reflection. If a name is missing there, GetField returns null and the call
        /// throws.
        /// </summary>
        public struct Contact
        {
            public string ItemId, PimeroId, AccountName, Anniversary, Birthday, AssistantName, Body,
                Business2TelephoneNumber, BusinessAddressCity, BusinessAddressCountry, BusinessAddressPostalCode,
                BusinessAddressState, BusinessAddressStreet, BusinessFaxNumber, BusinessTelephoneNumber,
                CarTelephoneNumber, Categories, Children, CompanyName, Department, Email1Address, Email2Address,
                Email3Address, FirstName, Home2TelephoneNumber, HomeAddressCity, HomeAddressCountry,
                HomeAddressPostalCode, HomeAddressState, HomeAddressStreet, HomeFaxNumber, HomeTelephoneNumber,
                IM1Address, JobTitle, LastName, MiddleName, MobileTelephoneNumber, OfficeLocation, OtherAddressCity,
                OtherAddressCountry, OtherAddressPostalCode, OtherAddressState, OtherAddressStreet, PagerNumber,
                Spouse, Title, WebPage;
        }

        /// <summary>A recurrence exception deleted on the device.</summary>
        public struct DelAppointment
        {
            public string ItemId;
            public string PimeroId;
            /// <summary>
            /// Holds the text form that addExceptionToBeRemoved writes in DateFormat.
            /// </summary>
            public string originalDate;
        }

        // The device's attribute names of the contact fields.
        private static readonly string[,] contactAttributes = {
            { "name", "AccountName" }, { "anniversary", "Anniversary" }, { "birthday", "Birthday" },
            { "assistant", "AssistantName" }, { "body", "Body" }, { "business2phone", "Business2TelephoneNumber" },
            { "businesscity", "BusinessAddressCity" }, { "businesscountry", "BusinessAddressCountry" },
            { "businesszipcode", "BusinessAddressPostalCode" }, { "businessstate", "BusinessAddressState" },
            { "businessstreet", "BusinessAddressStreet" }, { "businessfax", "BusinessFaxNumber" },
            { "businessphone", "BusinessTelephoneNumber" }, { "carphone", "CarTelephoneNumber" },
            { "categories", "Categories" }, { "children", "Children" }, { "company", "CompanyName" },
            { "department", "Department" }, { "email1", "Email1Address" }, { "email2", "Email2Address" },
            { "email3", "Email3Address" }, { "firstname", "FirstName" }, { "homephone2", "Home2TelephoneNumber" },
            { "homecity", "HomeAddressCity" }, { "homecountry", "HomeAddressCountry" },
            { "homezipcode", "HomeAddressPostalCode" }, { "homestate", "HomeAddressState" },
            { "homestreet", "HomeAddressStreet" }, { "homefax", "HomeFaxNumber" }, { "homephone", "HomeTelephoneNumber" },
            { "im1", "IM1Address" }, { "jobtitle", "JobTitle" }, { "lastname", "LastName" }, { "middlename", "MiddleName" },
            { "mobilephone", "MobileTelephoneNumber" }, { "officelocation", "OfficeLocation" },
            { "othercity", "OtherAddressCity" }, { "othercountry", "OtherAddressCountry" },
            { "otherzipcode", "OtherAddressPostalCode" }, { "otherstate", "OtherAddressState" },
            { "otherstreet", "OtherAddressStreet" }, { "pagernumber", "PagerNumber" }, { "spouse", "Spouse" },
            { "title", "Title" }, { "webpage", "WebPage" } };

        /// <summary>
        /// Used for both writing and parsing, always with the invariant culture. Day and month
        /// always take two digits, and the hour is on the 24-hour clock.
        /// </summary>
        private const string DateFormat = "dd.MM.yyyy HH:mm:ss";
        /// <summary>
        /// Every device file path is this folder plus a backslash and a file name. Run turns it
        /// into a full path for the process's argument and working directory.
        /// </summary>
        private const string DeviceTemp = "\\Temp";
        // The device programs that Connect puts into the device's \Temp.
        private static readonly string[] deviceFiles = { "MobileSync.exe", "Microsoft.WindowsMobile.PocketOutlook.dll", "libcoredll.so", "DalravikSyncRec.exe" };

        public string version = "1.0";
        /// <summary>The program's folder, where the device programs are looked for first.</summary>
        public string applic;
        /// <summary>Where the copies of the last command.xml and response.xml are kept.</summary>
        public string localStorage;
        public bool bdebug;
        public bool newUpdate;
        /// <summary>The appointments' time scope on the device.</summary>
        public DateTime startAppointmentsInterval = DateTime.MinValue;
        /// <summary>
        /// Both bounds default to the widest DateTime range, and Command writes them into every
        /// appointment command. Set them before calling the appointment methods, because they are
        /// read at the moment each command is built.
        /// </summary>
        public DateTime endAppointmentsInterval = DateTime.MaxValue;

        /// <summary>
        /// Holds boxed Appointment structs. UpdateAllAppointments sends the contents and then
        /// replaces them with the device's answer, so edits must be made before that call.
        /// </summary>
        public Collection Appointments = new Collection();
        public Collection RecurrenceAppointments = new Collection();
        public Collection Tasks = new Collection();
        public Collection Contacts = new Collection();
        /// <summary>Device ids (strings) of the appointments outside the time scope.</summary>
        public Collection AppointmentsOutOfScope = new Collection();
        public Collection DeletedExceptions = new Collection();
        /// <summary>
        /// Filled by addExceptionToBeRemoved and emptied by RemoveRecAppointmentsExceptions.
        /// </summary>
        private readonly Collection exceptionsToBeRemoved = new Collection();
        /// <summary>
        /// Set only by Connect after all copies succeed, and cleared by Disconnect. Run refuses to
        /// send a command while it is false.
        /// </summary>
        private bool connected;

        /// <summary>Finds the device and puts the device programs into its \Temp.</summary>
        public void Connect()
        {
            // The device counts as present when its \Temp folder exists.
            if (!Directory.Exists(DeviceTemp))
                throw new IOException("No mobile device found (its \\Temp folder is missing).");
            string source = null;
            // Folders are tried in order, applic first and then the folder of this assembly; a
            // null applic is skipped. The first folder holding MobileSync.exe supplies all the
            // device files.
            foreach (string dir in new string[] { applic, Path.GetDirectoryName(typeof(SfhSync).Assembly.Location) })
                if (dir != null && File.Exists(Path.Combine(dir, "MobileSync.exe")))
                {
                    source = dir;
                    break;
                }
            if (source == null)
                throw new FileNotFoundException("The device program MobileSync.exe was not found.");
            // A copy over another user's file fails under Mono (it sets the copy's mode), so the old one goes first.
            foreach (string file in deviceFiles)
                if (File.Exists(Path.Combine(source, file)))
                {
                    // File.Delete does not throw when the target is missing, so a first copy works
                    // too. Files absent from the source folder are skipped; only MobileSync.exe is
                    // required.
                    File.Delete(DeviceTemp + "\\" + file);
                    File.Copy(Path.Combine(source, file), DeviceTemp + "\\" + file);
                }
            // If any copy throws, this line is never reached and the object stays unconnected.
            connected = true;
        }

        public void Disconnect()
        {
            // Clears only the flag; the copied device programs stay in \Temp.
            connected = false;
        }

        public string GetDeviceID()
        {
            // This command carries no date interval. If the response lacks an id attribute,
            // GetAttribute returns an empty string rather than null.
            return Run("<xml command=\"deviceid\" />").GetAttribute("id");
        }

        public void DownloadAllAppointments()
        {
            // With close set to true, the command is a self-closing element with no items. The
            // response replaces the contents of Appointments.
            ReadAppointments(Run(Command("downloadallappointments", true)), Appointments);
        }

        public void DownloadAllAppointmentsOutOfScope()
        {
            // Cleared first, so ids from an earlier call do not remain alongside the new ones.
            AppointmentsOutOfScope.Clear();
            foreach (XmlElement item in Run(Command("downloadallappointmentsoutofscope", true)).SelectNodes("item"))
                AppointmentsOutOfScope.Add(item.GetAttribute("id"));
        }

        /// <summary>Sends Appointments to the device and reads back its appointments in scope.</summary>
        public void UpdateAllAppointments()
        {
            // With close set to false, the element stays open so items can follow; the "</xml>"
            // appended below closes it.
            StringBuilder cmd = new StringBuilder(Command("updateallappointments", false));
            foreach (Appointment a in Appointments)
                cmd.Append(Item(new string[] { "id", a.ItemId, "pimeroid", a.PimeroId, "subject", a.Subject, "start", a.AStart,
                    "end", a.AEnd, "body", a.Body, "location", a.Location, "alldayevent", Bool(a.AllDayEvent),
                    "categories", a.Categories, "isrecurring", Bool(a.IsRecurring), "pattern", a.IsRecurring ? PatternString(a.ARecurrence) : "" }));
            // What the device returns replaces everything that was just sent, so each item now
            // carries the device's ids.
            ReadAppointments(Run(cmd.Append("</xml>").ToString()), Appointments);
        }

        // 009 has no command for recurrence exceptions: the device sends none, and the ones the
        // desktop sends stay as they are, so none of them count as deleted on the device.
        public void DownloadAllRecurrenceExceptions()
        {
            // Only emptied here; nothing is read from the device.
            RecurrenceAppointments.Clear();
        }

        public void UpdateAllRecAppointments()
        {
        }

        public void addExceptionToBeRemoved(string itemId, DateTime originalDate)
        {
            // The date is stored as invariant DateFormat text, the same form the device uses.
            exceptionsToBeRemoved.Add(new DelAppointment { ItemId = itemId, originalDate = originalDate.ToString(DateFormat, CultureInfo.InvariantCulture) });
        }

        public void RemoveRecAppointmentsExceptions()
        {
            exceptionsToBeRemoved.Clear();
            // Both collections are emptied together; no command is sent to the device.
            DeletedExceptions.Clear();
        }

        public void DownloadAllTasks()
        {
            // Task commands, unlike appointment commands, carry no start or end interval.
            ReadTasks(Run("<xml command=\"downloadalltasks\" />"));
        }

        public void UpdateAllTasks()
        {
            // This open element is closed by the "</xml>" appended before Run is called.
            StringBuilder cmd = new StringBuilder("<xml command=\"updatealltasks\">\r\n");
            // Every task is sent with isrecurring set to "false".
            foreach (Task t in Tasks)
                cmd.Append(Item(new string[] { "id", t.ItemId, "pimeroid", t.PimeroId, "subject", t.Subject, "start", t.AStart,
                    "end", t.AEnd, "body", t.Body, "priority", t.Priority, "status", Bool(t.Status), "categories", t.Categories,
                    "isrecurring", "false" }));
            ReadTasks(Run(cmd.Append("</xml>").ToString()));
        }

        public void DownloadAllContacts()
        {
            ReadContacts(Run("<xml command=\"downloadallcontacts\" />"));
        }

        public void UpdateAllContacts()
        {
            StringBuilder cmd = new StringBuilder("<xml command=\"updateallcontacts\">\r\n");
            foreach (object c in Contacts)
            {
                // The array has four slots for the id and pimeroid pairs plus two per contact
                // field. With 45 rows in contactAttributes, that comes to 94 entries.
                string[] attributes = new string[4 + 2 * contactAttributes.GetLength(0)];
                attributes[0] = "id";
                attributes[1] = ((Contact)c).ItemId;
                attributes[2] = "pimeroid";
                attributes[3] = ((Contact)c).PimeroId;
                for (int i = 0; i < contactAttributes.GetLength(0); i++)
                {
                    // Row i fills slots 4+2i (the device's name) and 5+2i (the value). For
                    // example, row 0 ("name") fills slots 4 and 5.
                    attributes[4 + 2 * i] = contactAttributes[i, 0];
                    // The field is read by name from the boxed contact. A null value is written as
                    // an empty attribute, because Escape turns null into "".
                    attributes[5 + 2 * i] = (string)typeof(Contact).GetField(contactAttributes[i, 1]).GetValue(c);
                }
                cmd.Append(Item(attributes));
            }
            ReadContacts(Run(cmd.Append("</xml>").ToString()));
        }

        private string Command(string command, bool close)
        {
            // With close set to true, the result has the form <xml command="x" start="..."
            // end="..." />. With the default bounds, start is "01.01.0001 00:00:00" and end is
            // "31.12.9999 23:59:59".
            return string.Format("<xml command=\"{0}\" start=\"{1}\" end=\"{2}\"{3}>\r\n", command,
                startAppointmentsInterval.ToString(DateFormat, CultureInfo.InvariantCulture),
                endAppointmentsInterval.ToString(DateFormat, CultureInfo.InvariantCulture), close ? " /" : "");
        }

        private static string Item(string[] nameValues)
        {
            StringBuilder item = new StringBuilder("<item");
            // Even indexes hold attribute names, written as they are; odd indexes hold values,
            // which go through Escape.
            for (int i = 0; i < nameValues.Length; i += 2)
                item.Append(' ').Append(nameValues[i]).Append("=\"").Append(Escape(nameValues[i + 1])).Append('"');
            return item.Append(" />\r\n").ToString();
        }

        private static string Escape(string value)
        {
            // "&" is replaced first so the entities added afterwards are not escaped again. For
            // example, "a<b" becomes "a&lt;b"; if "&" came last, it would become "a&amp;lt;b".
            // Carriage returns and line feeds become character references so that line breaks
            // survive inside attribute values.
            return (value ?? "").Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;")
                .Replace("\r", "&#13;").Replace("\n", "&#10;");
        }

        private static string Bool(bool value)
        {
            // The read side matches exactly this lower-case "true".
            return value ? "true" : "false";
        }

        /// <summary>
        /// Writes the command, runs the device program on it and returns the root of its response.
        /// </summary>
        private XmlElement Run(string command)
        {
            if (!connected)
                throw new InvalidOperationException("Not connected to a mobile device.");
            string response = DeviceTemp + "\\response.xml";
            // The copy of the command is kept only when localStorage is set.
            if (localStorage != null)
                File.WriteAllText(Path.Combine(localStorage, "command.xml"), command, Encoding.UTF8);
            File.WriteAllText(DeviceTemp + "\\command.xml", command, Encoding.UTF8);
            // The old response is deleted so that a file left from an earlier run cannot be read
            // as this command's answer.
            if (File.Exists(response))
                File.Delete(response);

            // The program path is quoted so that spaces survive. The working directory is the
            // \Temp folder where command.xml was just written.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.GetFullPath(DeviceTemp + "\\MobileSync.exe") + "\"");
            start.UseShellExecute = false;
            start.WorkingDirectory = Path.GetFullPath(DeviceTemp);
            // Waits at most 120000 ms, which is two minutes. On timeout the process is killed and
            // the call throws, leaving the collections unchanged.
            using (Process device = Process.Start(start))
                if (!device.WaitForExit(120000))
                {
                    device.Kill();
                    throw new TimeoutException("The mobile device did not answer in time.");
                }
            if (!File.Exists(response))
                throw new IOException("The mobile device gave no response to: " + command.Split('\n')[0]);
            if (localStorage != null)
                File.Copy(response, Path.Combine(localStorage, "response.xml"), true);
            XmlDocument doc = new XmlDocument();
            // A response that is not well-formed XML makes Load throw, and no collection is
            // changed.
            doc.Load(response);
            return doc.DocumentElement;
        }

        private static void ReadAppointments(XmlElement root, Collection appointments)
        {
            // Cleared before reading. If the response has no items, the collection ends up empty.
            appointments.Clear();
            foreach (XmlElement item in root.SelectNodes("item"))
            {
                Appointment a = new Appointment();
                a.ItemId = item.GetAttribute("id");
                a.PimeroId = item.GetAttribute("pimeroid");
                a.Subject = item.GetAttribute("subject");
                a.AStart = item.GetAttribute("start");
                a.AEnd = item.GetAttribute("end");
                a.Body = item.GetAttribute("body");
                a.Location = item.GetAttribute("location");
                a.Categories = item.GetAttribute("categories");
                a.AllDayEvent = item.GetAttribute("alldayevent") == "true";
                a.IsRecurring = item.GetAttribute("isrecurring") == "true";
                if (a.IsRecurring)
                    a.ARecurrence = ReadPattern(item.GetAttribute("pattern"), a);
                appointments.Add(a);
            }
        }

        private void ReadTasks(XmlElement root)
        {
            Tasks.Clear();
            foreach (XmlElement item in root.SelectNodes("item"))
                Tasks.Add(new Task
                {
                    ItemId = item.GetAttribute("id"),
                    PimeroId = item.GetAttribute("pimeroid"),
                    Subject = item.GetAttribute("subject"),
                    AStart = item.GetAttribute("start"),
                    AEnd = item.GetAttribute("end"),
                    Body = item.GetAttribute("body"),
                    Priority = item.GetAttribute("priority"),
                    Status = item.GetAttribute("status") == "true",
                    Categories = item.GetAttribute("categories")
                });
        }

        private void ReadContacts(XmlElement root)
        {
            Contacts.Clear();
            foreach (XmlElement item in root.SelectNodes("item"))
            {
                // The contact is held as a boxed object so that SetValue changes that same box. On
                // a plain struct variable, SetValue would change a boxed copy and the fields would
                // stay empty.
                object c = new Contact { ItemId = item.GetAttribute("id"), PimeroId = item.GetAttribute("pimeroid") };
                for (int i = 0; i < contactAttributes.GetLength(0); i++)
                    typeof(Contact).GetField(contactAttributes[i, 1]).SetValue(c, item.GetAttribute(contactAttributes[i, 0]));
                Contacts.Add(c);
            }
        }

        // The device's pattern text: 13 fields joined by '~' (see 009's buildPatternString):
        // minutes, interval, no end date, occurrences, end date, end time, start date, start time,
        // type, week days, day of month, month, week of month. Fields a type does not use are
        // written as the device writes them.
        private static string PatternString(recurrencePatternStructure p)
        {
            PocketOutlook.RecurrenceType t = p.ReccurrenceType;
            // These flags choose which fields carry values. Interval is used for all types except
            // Yearly and YearByNumber; week days for Weekly, MonthByNumber and YearByNumber; day
            // of month for Monthly and Yearly; and week of month for MonthByNumber and
            // YearByNumber.
            bool interval = t != PocketOutlook.RecurrenceType.Yearly && t != PocketOutlook.RecurrenceType.YearByNumber;
            bool days = t == PocketOutlook.RecurrenceType.Weekly || t == PocketOutlook.RecurrenceType.MonthByNumber || t == PocketOutlook.RecurrenceType.YearByNumber;
            bool dayOfMonth = t == PocketOutlook.RecurrenceType.Monthly || t == PocketOutlook.RecurrenceType.Yearly;
            bool week = t == PocketOutlook.RecurrenceType.MonthByNumber || t == PocketOutlook.RecurrenceType.YearByNumber;
            StringBuilder dayNames = new StringBuilder();
            // Walks the System.DayOfWeek names, Sunday first, and tests the WeekDays flag of the
            // same name. For example, Monday and Friday set give "monday, friday".
            foreach (string day in Enum.GetNames(typeof(DayOfWeek)))
                if (days && ((int)p.DayOfWeek & (int)Enum.Parse(typeof(WeekDays), day)) != 0)
                    dayNames.Append(dayNames.Length > 0 ? ", " : "").Append(day.ToLower());
            // The minutes field is always written as "0", so when the device echoes it back,
            // ReadPattern takes the duration from end minus start. The month is written in lower
            // case, and only for Yearly with a month set.
            return string.Join("~", new string[] { "0", interval ? p.interval.ToString() : "0", p.NoEndDate ? "True" : "False",
                p.Occurrences.ToString(), Date(p.PatternEndDate), Date(p.PatternEndTime), Date(p.PatternStartDate), Date(p.PatternStartTime),
                t.ToString(), dayNames.ToString(), dayOfMonth ? p.DayOfMonth.ToString() : "0",
                t == PocketOutlook.RecurrenceType.Yearly && p.MonthOfYeah != 0 ? p.MonthOfYeah.ToString().ToLower() : "",
                week ? p.Instance ?? "" : "" });
        }

        private static recurrencePatternStructure ReadPattern(string pattern, Appointment a)
        {
            // At least 13 fields are needed; fewer make the indexing below throw.
            string[] f = pattern.Split('~');
            recurrencePatternStructure p = new recurrencePatternStructure();
            // For example, a minutes field of "45" gives 45 minutes. A field of "0", with a start
            // of 10:00 and an end of 11:30, gives 90 minutes.
            p.duration = f[0] != "0" ? TimeSpan.FromMinutes(double.Parse(f[0], CultureInfo.InvariantCulture)) : ParseDate(a.AEnd) - ParseDate(a.AStart);
            p.interval = int.Parse(f[1]);
            // The comparison ignores case, so both "True" and "true" count.
            p.NoEndDate = f[2].ToLower() == "true";
            p.Occurrences = int.Parse(f[3]);
            p.PatternEndDate = ParseDate(f[4]);
            p.PatternEndTime = ParseDate(f[5]);
            p.PatternStartDate = ParseDate(f[6]);
            p.PatternStartTime = ParseDate(f[7]);
            // The type name is parsed ignoring case, so the text written by PatternString's
            // t.ToString() parses back.
            p.ReccurrenceType = (PocketOutlook.RecurrenceType)Enum.Parse(typeof(PocketOutlook.RecurrenceType), f[8], true);
            foreach (string day in Enum.GetNames(typeof(DayOfWeek)))
                if (f[9].Contains(day.ToLower()))
                    p.DayOfWeek |= (WeekDays)Enum.Parse(typeof(WeekDays), day);
            p.DayOfMonth = int.Parse(f[10]);
            // An empty month field leaves MonthOfYeah at its default value.
            if (f[11] != "")
                p.MonthOfYeah = (PocketOutlook.Month)Enum.Parse(typeof(PocketOutlook.Month), f[11], true);
            p.Instance = f[12];
            return p;
        }

        private static string Date(DateTime value)
        {
            return value.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        private static DateTime ParseDate(string value)
        {
            // ParseExact throws FormatException for any text that is not in DateFormat.
            return DateTime.ParseExact(value, DateFormat, CultureInfo.InvariantCulture);
        }
    }
}
