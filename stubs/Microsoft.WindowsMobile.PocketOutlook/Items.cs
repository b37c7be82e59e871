// Stand-in for the Windows Mobile Pocket Outlook library: the items (appointment, task, contact)
// with the members that 009 MobileSync calls. They live in the store of OutlookSession.cs.
using System;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    /// <summary>
    /// Items keep their fields in memory, and OutlookSession writes them to its store file; a new
    /// item keeps id 0 until its first Update.
    /// </summary>
    public abstract class PimItem
    {
        internal OutlookSession session;

        /// <summary>0 until the first Update() stores a new item.</summary>
        public int ItemId { get; internal set; }
        public string Body { get; set; } = "";
        public string Categories { get; set; } = "";

        /// <summary>Stores the item (a new one gets its id) in the device's store file.</summary>
        public void Update()
        {
            if (ItemId == 0)
                ItemId = session.NextItemId();
            // This rewrites every stored item of the session to the file, not only this one.
            session.Save();
        }
    }

    public class Appointment : PimItem
    {
        private RecurrencePattern pattern;

        public string Subject { get; set; } = "";
        public string Location { get; set; } = "";
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool AllDayEvent { get; set; }

        /// <summary>Setting the pattern's RecurrenceType makes the appointment recurring.</summary>
        public bool IsRecurring { get { return pattern != null && pattern.TypeSet; } }

        public RecurrencePattern RecurrencePattern
        {
            get { return pattern ?? (pattern = new RecurrencePattern(this)); }
        }
    }

    public class RecurrencePattern
    {
        // The device writes "no date" as 01.01.4501 and a bare time of day on 30.12.1899.
        private static readonly DateTime NoDate = new DateTime(4501, 1, 1);
        private static readonly DateTime TimeBase = new DateTime(1899, 12, 30);
        private readonly Appointment appt;
        private RecurrenceType type;
        private int occurrences;
        private DateTime startDate, endDate = NoDate;

        internal RecurrencePattern(Appointment appt) { this.appt = appt; Interval = 1; NoEndDate = true; }

        internal bool TypeSet { get; set; }

        public RecurrenceType RecurrenceType
        {
            get { return type; }
            set { type = value; TypeSet = true; }
        }
        public int Interval { get; set; }
        public DaysOfWeek DaysOfWeekMask { get; set; }
        public int DayOfMonth { get; set; }
        public Month MonthOfYear { get; set; }
        public WeekOfMonth Instance { get; set; }
        public bool NoEndDate { get; set; }

        /// <summary>A count ends the series after that many occurrences.</summary>
        public int Occurrences
        {
            get { return occurrences; }
            set { occurrences = value; if (value > 0) NoEndDate = false; }
        }

        /// <summary>The series' first day; the appointment's start day until set.</summary>
        public DateTime PatternStartDate
        {
            get { return startDate == DateTime.MinValue ? appt.Start.Date : startDate; }
            set { startDate = value.Date; }
        }

        /// <summary>The series' last day, 01.01.4501 for none.</summary>
        public DateTime PatternEndDate
        {
            get { return endDate; }
            set { endDate = value.Date; NoEndDate = false; }
        }

        public DateTime PatternStartTime { get { return TimeBase + appt.Start.TimeOfDay; } }
        public DateTime PatternEndTime { get { return TimeBase + appt.End.TimeOfDay; } }
    }

    public class Task : PimItem
    {
        private static readonly DateTime NoDate = new DateTime(4501, 1, 1);

        public string Subject { get; set; } = "";
        public DateTime StartDate { get; set; } = NoDate;
        public DateTime DueDate { get; set; } = NoDate;
        public Importance Importance { get; set; } = Importance.Normal;
        public bool Complete { get; set; }
        public Sensitivity Sensitivity { get; set; }
        /// <summary>
        /// This is always false in this stub, whereas the library reports true for a task that has
        /// a recurrence pattern.
        /// </summary>
        public bool IsRecurring { get { return false; } }
    }

    public class Contact : PimItem
    {
        public DateTime Anniversary { get; set; }
        public DateTime Birthday { get; set; }
        public Uri WebPage { get; set; }
        public string AccountName { get; set; } = "";
        public string AssistantName { get; set; } = "";
        public string AssistantTelephoneNumber { get; set; } = "";
        public string Business2TelephoneNumber { get; set; } = "";
        public string BusinessAddressCity { get; set; } = "";
        public string BusinessAddressCountry { get; set; } = "";
        public string BusinessAddressPostalCode { get; set; } = "";
        public string BusinessAddressState { get; set; } = "";
        public string BusinessAddressStreet { get; set; } = "";
        public string BusinessFaxNumber { get; set; } = "";
        public string BusinessTelephoneNumber { get; set; } = "";
        public string CarTelephoneNumber { get; set; } = "";
        public string Children { get; set; } = "";
        public string CompanyName { get; set; } = "";
        public string CompanyTelephoneNumber { get; set; } = "";
        public string Department { get; set; } = "";
        public string Email1Address { get; set; } = "";
        public string Email2Address { get; set; } = "";
        public string Email3Address { get; set; } = "";
        public string FirstName { get; set; } = "";
        public string Home2TelephoneNumber { get; set; } = "";
        public string HomeAddressCity { get; set; } = "";
        public string HomeAddressCountry { get; set; } = "";
        public string HomeAddressPostalCode { get; set; } = "";
        public string HomeAddressState { get; set; } = "";
        public string HomeAddressStreet { get; set; } = "";
        public string HomeFaxNumber { get; set; } = "";
        public string HomeTelephoneNumber { get; set; } = "";
        public string IM1Address { get; set; } = "";
        public string IM2Address { get; set; } = "";
        public string IM3Address { get; set; } = "";
        public string JobTitle { get; set; } = "";
        public string LastName { get; set; } = "";
        public string Manager { get; set; } = "";
        public string MiddleName { get; set; } = "";
        public string MobileTelephoneNumber { get; set; } = "";
        public string Nickname { get; set; } = "";
        public string OfficeLocation { get; set; } = "";
        public string OtherAddressCity { get; set; } = "";
        public string OtherAddressCountry { get; set; } = "";
        public string OtherAddressPostalCode { get; set; } = "";
        public string OtherAddressState { get; set; } = "";
        public string OtherAddressStreet { get; set; } = "";
        public string PagerNumber { get; set; } = "";
        public string Spouse { get; set; } = "";
        public string Title { get; set; } = "";
    }
}
