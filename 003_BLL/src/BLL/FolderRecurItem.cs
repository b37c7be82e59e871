/*
 * Extends the categorised item with a time range, recurrence pattern, all-day flag, location, busy
 * status and appointment type. Setting RecurPattern also sets IsRecurrening, so the flag follows
 * whether a pattern is present, including when it is set through the four-argument constructor.
 * Duration is derived from Start and End, and StatusString maps the stored Status against Outlook
 * busy-status values to localized text.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;
using System.Xml.Serialization;
using System.Drawing;
using Microsoft.Office.Interop.Outlook;

namespace BLL
{
    public class FolderRecurItem : FolderItem
    {
        public FolderRecurItem(Session session) : base(session) { }

        public FolderRecurItem(DateTime start, DateTime end, string recurPattern, Session session)
            : base(session)
        {
            this.Start = start;
            this.End = end;
            this.RecurPattern = recurPattern;
        }

        [Size(SizeAttribute.Unlimited)]
        public string RecurPattern
        {
            get
            {
                return recurPattern;
            }
            set
            {
                SetPropertyValue("RecurPattern", ref recurPattern, value);
                // A null pattern clears the flag; any non-null pattern, even an empty string, sets
                // it.
                IsRecurrening = value != null;
            }
        }

        public bool IsRecurrening
        {
            get { return isRecurring; }
            set { SetPropertyValue<bool>("IsRecurrening", ref isRecurring, value); }
        }

        public DateTime Start
        {
            get
            {
                return start;
            }
            set
            {
                SetPropertyValue("Start", ref start, value);
            }
        }

        public DateTime End
        {
            get
            {
                return end;
            }
            set
            {
                SetPropertyValue("End", ref end, value);
            }
        }

        /// <summary>
        /// Computed on each read and not stored; 09:00 to 10:30 gives 1:30, and an End before Start
        /// gives a negative span.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                return End - Start;
            }
        }

        public bool AllDay
        {
            get
            {
                return allDay;
            }
            set
            {
                SetPropertyValue<bool>("AllDay", ref allDay, value);
            }
        }

        [Size(300)]
        public string Location
        {
            get
            {
                return location;
            }
            set
            {
                // The value passes through Truncate400 before it is stored.
                SetPropertyValue<string>("Location", ref location, Truncate400(value));
            }
        }

        public int Status
        {
            get { return status; }
            set
            {
                SetPropertyValue<int>("Status", ref status, value);
            }
        }

        /// <summary>
        /// Status is compared against the Outlook free, busy, tentative and out-of-office values;
        /// any other value, including 0 if that is not one of them, falls back to the FREE text.
        /// </summary>
        [NonPersistent]
        [XmlIgnore]
        public string StatusString
        {
            get
            {
                if (Status == (int)OlBusyStatus.olFree)
                    return Resources.Strings.FREE;
                if (Status == (int)OlBusyStatus.olBusy)
                    return Resources.Strings.BUSY;
                if (Status == (int)OlBusyStatus.olTentative)
                    return Resources.Strings.TENTATIVE;
                if (Status == (int)OlBusyStatus.olOutOfOffice)
                    return Resources.Strings.OUT_OF_OFFICE;

                return Resources.Strings.FREE;
            }
        }

        public int AppointmentType
        {
            get { return appointmentType; }
            set
            {
                SetPropertyValue<int>("AppointmentType", ref appointmentType, value);
            }
        }

        private bool isRecurring;

        private DateTime start;
        private DateTime end;
        private string recurPattern;
        private bool allDay;
        private string location;
        private int status;
        private int appointmentType;
    }
}
