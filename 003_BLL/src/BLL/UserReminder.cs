using System;
using System.Xml.Serialization;
using DevExpress.Xpo;

namespace BLL
{
    /// <summary>
    /// One user's reminder of an appointment or task: the reminder text (an XML fragment with the
    /// alert time, or "[ticks]"), and whether and when it was pushed to the user's phone.
    /// </summary>
    public class UserReminder : XPCustomObject
    {
        [Persistent, Key(true)]
        public Guid OID;

        private Guid userId;
        public Guid UserId
        {
            get { return userId; }
            set { SetPropertyValue("UserId", ref userId, value); }
        }

        private string reminder;
        [Size(SizeAttribute.Unlimited)]
        public string Reminder
        {
            get { return reminder; }
            set { SetPropertyValue("Reminder", ref reminder, value); }
        }

        private bool pushReminder;
        public bool PushReminder
        {
            get { return pushReminder; }
            set { SetPropertyValue("PushReminder", ref pushReminder, value); }
        }

        private DateTime pushReminderSent;
        public DateTime PushReminderSent
        {
            get { return pushReminderSent; }
            set { SetPropertyValue("PushReminderSent", ref pushReminderSent, value); }
        }

        public UserReminder(Session session) : base(session) { }

        /// <summary>
        /// "user id|push flag|reminder" — the form in which an item's reminders travel together.
        /// </summary>
        public string ToSerializableString()
        {
            return UserId + "|" + (PushReminder ? "1" : "0") + "|" + Reminder;
        }

        /// <summary>
        /// Reads the fields written by ToSerializableString; false if the text has not that form.
        /// </summary>
        protected bool ReadSerializableString(string text)
        {
            string[] parts = (text ?? "").Split(new char[] { '|' }, 3);
            Guid id;
            if (parts.Length != 3 || !Guid.TryParse(parts[0], out id))
                return false;
            UserId = id;
            PushReminder = parts[1] == "1";
            Reminder = parts[2];
            return true;
        }
    }

    /// <summary>A user's reminder of an appointment.</summary>
    public class UserApptReminder : UserReminder
    {
        private FolderApptItem appt;
        [XmlIgnore]
        [Association("Appt-UserReminders")]
        public FolderApptItem Appt
        {
            get { return appt; }
            set { SetPropertyValue("Appt", ref appt, value); }
        }

        public UserApptReminder(Session session) : base(session) { }

        public static UserApptReminder FromSerializableString(Session session, string text)
        {
            UserApptReminder reminder = new UserApptReminder(session);
            if (reminder.ReadSerializableString(text))
                return reminder;
            reminder.Delete();
            return null;
        }
    }

    /// <summary>A user's reminder of a task.</summary>
    public class UserTaskReminder : UserReminder
    {
        private FolderTaskItem task;
        [XmlIgnore]
        [Association("Task-UserReminders")]
        public FolderTaskItem Task
        {
            get { return task; }
            set { SetPropertyValue("Task", ref task, value); }
        }

        public UserTaskReminder(Session session) : base(session) { }

        public static UserTaskReminder FromSerializableString(Session session, string text)
        {
            UserTaskReminder reminder = new UserTaskReminder(session);
            if (reminder.ReadSerializableString(text))
                return reminder;
            reminder.Delete();
            return null;
        }
    }
}
