/*
 * Defines a persistent XPO task item that can belong to several task folders and holds priority,
 * progress, deadline, effort and per-user reminder data. Instancy derives an urgency class from
 * Finished and Deadline. The paint methods render that class, and the folder list, into small
 * bitmaps for lists. Reminders live in the aggregated UserReminders collection with one
 * UserTaskReminder per user id. CurrentUserReminder reads or writes the acting user's entry, or
 * rebuilds one entry per folder owner when UpdateAllUserReminders is set. For transfer,
 * ToMimeString records folder ids in DesiredFolderIds and serializes the item as Base64 XML.
 * FromMimeString reverses this, and SetDesiredReferences must be called afterwards to relink
 * folders in a session.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using LowLevelTools;

namespace BLL
{
    public class FolderTaskItem: FolderRecurItem
    {
        /// <summary>
        /// Values are computed on demand by Instancy and mapped to display text by InstancyName and
        /// to square colors by DrawInstancyImageAndText.
        /// </summary>
        public enum Instancies { Finished, Normal, ThisWeek, Overdue };

        /// <summary>
        /// Supplies operands for building XPO criteria against this type. Each property access
        /// returns a new OperandProperty, and the private constructor keeps the class from being
        /// instantiated.
        /// </summary>
        public class Fields
        {
            public static OperandProperty OID
            {
                get { return new OperandProperty("OID"); }
            }

            public static OperandProperty CurrentUserReminderSet
            {
                get { return new OperandProperty("CurrentUserReminderSet"); }
            }

            private Fields() { }
        }

        /// <summary>
        /// With testForUserRights set, the method returns silently, deleting nothing and reporting
        /// nothing, as soon as one folder refuses content removal. A task with no folders, or a
        /// call with false, is deleted unconditionally.
        /// </summary>
        public void Delete(bool testForUserRights)
        {
            if (testForUserRights)
            {
                foreach (Folder folder in Folders)
                {
                    if (!folder.CanRemoveContent)
                    {
                       return;
                    } //if cannot write
                } //foreach
            } //if test

            base.Delete();
        }

        public override FolderTypes FolderType
        {
            get { return FolderTypes.TaskFolder; }
        }

        /// <summary>
        /// Joins folder OIDs with commas; for example, folders g1 and g2 give "g1,g2", and no
        /// folders give "". This separator differs from the semicolons that DesiredFolderIds uses.
        /// </summary>
        public string FolderIdStrings
        {
            get
            {

                System.Text.StringBuilder folderIdsSeperated = new System.Text.StringBuilder();
                if (Folders != null)
                {
                    foreach (Folder folder in Folders)
                    {
                        folderIdsSeperated.Append(folder.OID.ToString());
                        folderIdsSeperated.Append(",");
                    }
                }
                if (folderIdsSeperated.Length > 1) //remove the remaining comma
                    folderIdsSeperated.Remove(folderIdsSeperated.Length - 1, 1);

                return folderIdsSeperated.ToString();
            }
        }

        #region Persisted properties

        /// <summary>
        /// Backing fields for the persisted effort and cancel properties below; they start at zero
        /// and false for a new task.
        /// </summary>
        private int effortPlanned = 0;
        private int effortReal = 0;
        private bool cancelled = false;

        #endregion Persisted properties

        #region Non persisted properties

        /// <summary>
        /// A public field that XPO does not store and XML does not serialize. It switches the
        /// CurrentUserReminder setter between updating only the acting user and rebuilding entries
        /// for every folder owner, so callers set it before assigning the reminder.
        /// </summary>
        [NonPersistent]
        [XmlIgnore]
        public bool UpdateAllUserReminders;

        #endregion Non persisted properties

        /// <summary>
        /// Shared by all instances. It is created on the first ToXMLString call from the runtime
        /// type of that instance and then reused.
        /// </summary>
        private static System.Xml.Serialization.XmlSerializer xmlSerializer;

        /// <summary>
        /// Out-of-range values are clamped before storing rather than rejected: 15 becomes 10 and
        /// -3 becomes 0.
        /// </summary>
        public int Priority
        {
            get
            {
                return priority;
            }
            set
            {
                if (value < 0)
                    value = 0;
                if (value > 10)
                    value = 10;

                SetPropertyValue("Priority", ref priority, value);
            }
        }

        private int priority;

        /// <summary>
        /// Clamped to 0..100 before storing, so 120 is stored as 100.
        /// </summary>
        public int Progress
        {
            get
            {
                return progress;
            }
            set
            {
                if (value < 0)
                    value = 0;
                if (value > 100)
                    value = 100;

                SetPropertyValue("Progress", ref progress, value);
            }
        }

        private int progress;

        public bool Finished
        {
            get
            {
                return finished;
            }
            set
            {
                SetPropertyValue("Finished", ref finished, value);
            }
        }

        private bool finished;

        /// <summary>
        /// DateTime.MinValue means no deadline: Instancy then reports Normal, and GetAlertTime
        /// returns MaxValue for minute-offset reminders.
        /// </summary>
        public DateTime Deadline
        {
            get
            {
                return deadline;
            }
            set
            {
                SetPropertyValue("Deadline", ref deadline, value);
            }
        }

        private DateTime deadline;

        /// <summary>
        /// The checks run in priority order, so a finished task is Finished even when its deadline
        /// has passed. The result depends on DateTime.Now at each read and can change without any
        /// property changing; for example, an unfinished task whose deadline was yesterday is
        /// Overdue.
        /// </summary>
        public Instancies Instancy
        {
            get
            {
                if (Finished)
                    return Instancies.Finished;

                if (Deadline == DateTime.MinValue)
                    return Instancies.Normal;
                if (Deadline < DateTime.Now)
                    return Instancies.Overdue;

                // A deadline strictly before the date returned for now counts as ThisWeek; a
                // deadline at or after it falls back to Normal.
                DateTime we = LowLevelTools.Tools.GetWeekEndAfterDate(DateTime.Now);
                if (Deadline < we)
                    return Instancies.ThisWeek;
                return Instancies.Normal;
            }
        }

        /// <summary>
        /// Maps the computed instancy to localized resource text; the default branch also yields
        /// the normal text.
        /// </summary>
        public string InstancyName
        {
            get
            {
                switch (Instancy)
                {
                    case Instancies.Finished:
                        return BLL.Resources.Strings.INSTANCY_FINISHED;
                    case Instancies.Normal:
                        return BLL.Resources.Strings.INSTANCY_NORMAL;
                    case Instancies.ThisWeek:
                        return BLL.Resources.Strings.INSTANCY_THISWEEK;
                    case Instancies.Overdue:
                        return BLL.Resources.Strings.INSTANCY_OVERDUE;
                    default:
                        return BLL.Resources.Strings.INSTANCY_NORMAL;
                }
            }
        }

        /// <summary>
        /// Unlike Priority and Progress, the effort values are not clamped, so negative numbers are
        /// stored as given.
        /// </summary>
        public int EffortPlanned
        {
            get
            {
                return effortPlanned;
            }
            set
            {
                SetPropertyValue("EffortPlanned", ref effortPlanned, value);
            }
        }

        public int EffortReal
        {
            get
            {
                return effortReal;
            }
            set
            {
                SetPropertyValue("EffortReal", ref effortReal, value);
            }
        }

        public bool Cancelled
        {
            get
            {
                return cancelled;
            }
            set
            {
                SetPropertyValue("Cancelled", ref cancelled, value);
            }
        }

        #region associations

        /// <summary>
        /// Many-to-many link to task folders. SetDesiredReferences keeps this side and each
        /// folder's Items in step. The collection is excluded from XML, so folder links travel
        /// through DesiredFolderIds instead.
        /// </summary>
        [Association("Folder-TaskItems", typeof(TaskFolder))]
        [XmlIgnore]
        public XPCollection<TaskFolder> Folders
        {
            get
            {
                return GetCollection<TaskFolder>("Folders");
            }
        }

        /// <summary>
        /// Gets a value indicating whether all folders can be written by the active user.
        /// </summary>
        public bool CanWriteContent
        {
            // A task with no folders reports true, because the loop finds nothing to refuse.
            get
            {
                foreach (TaskFolder folder in Folders)
                {
                    if (!folder.CanWriteContent)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether all folders can be removed by the active user.
        /// </summary>
        public bool CanRemoveContent
        {
            // As with CanWriteContent, an empty folder collection yields true.
            get
            {
                foreach (TaskFolder folder in Folders)
                {
                    if (!folder.CanRemoveContent)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Aggregated, so XPO treats the reminders as parts of the task and deletes them together
        /// with it.
        /// </summary>
        [Association("Task-UserReminders", typeof(UserTaskReminder))]
        [XmlIgnore]
        [Aggregated]
        public XPCollection<UserTaskReminder> UserReminders
        {
            get
            {
                return GetCollection<UserTaskReminder>("UserReminders");
            }
        }
        #endregion associations


        #region additionals

        #region user reminders
        //not persisted, because of XPIncremental (no SetPropertyValue, but NotifyPropertyChanged)
        [NonPersistent]
        public string UserRemindersSerializable
        {
            // Joins each reminder's serializable text with the "§$§" separator, so two reminders a
            // and b give "a§$§b". The trailing separator is cut off, and no reminders give "".
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (UserTaskReminder usr in UserReminders)
                {
                    sb.Append(usr.ToSerializableString()).Append("§$§");
                }
                if (sb.Length >= 3)  //remove last separator
                    sb.Remove(sb.Length - 3, 3);

                return sb.ToString();
            }

            // An unchanged value returns early so that existing reminder objects are not deleted
            // and recreated.
            set
            {
                if (value == UserRemindersSerializable)
                    return;

                //remove all user reminders:
                for (int i = UserReminders.Count - 1; i >= 0; i--)
                {
                    // Walks backwards so that indexes stay valid if deleting an entry removes it
                    // from the collection.
                    UserReminders[i].Delete();
                }

                // A null value leaves the task with no reminders at all.
                if (value == null)
                    return;

                // Empty segments are dropped by RemoveEmptyEntries, and segments that
                // FromSerializableString cannot turn into a reminder are skipped.
                string[] strArr = value.Split(new string[] { "§$§" }, StringSplitOptions.RemoveEmptyEntries);

                UserTaskReminder usr;
                foreach (string s in strArr)
                {
                    usr = UserTaskReminder.FromSerializableString(Session, s);
                    if (usr != null)
                    {
                        UserReminders.Add(usr);
                    }
                }
            }
        }

        [XmlIgnore]
        [NonPersistent]
        public string CurrentUserReminder
        {
            // Returns null both when there is no acting user and when that user has no reminder
            // entry.
            get
            {
                User user = App.Instance.GetActingUser(Session);
                if (user == null)
                    return null;
                UserTaskReminder usr = GetUserReminder(user.OID);
                if (usr != null)
                    return usr.Reminder;
                else
                    return null;
            }
            set
            {
                // Assigning the value the acting user already has does nothing, even in the
                // all-users mode.
                if (value == CurrentUserReminder)
                    return;

                // Every existing entry is deleted, then one entry per folder owner is recreated
                // and saved immediately. Folders without an owner are skipped. When two folders
                // share an owner, the second pass finds the entry just added and reuses it, so
                // each owner ends with one entry. An acting user who owns none of the folders gets
                // no entry.
                if (UpdateAllUserReminders)
                {
                    //set for all folders:
                    //because task may be loaded by several different users:

                    //remove all user reminders:
                    for (int i = UserReminders.Count - 1; i >= 0; i--)
                    {
                        UserReminders[i].Delete();
                    }

                    //and recreate:
                    foreach (TaskFolder tf in Folders)
                    {
                        if (tf.Owner == null)
                            continue;

                        UserTaskReminder usr = GetUserReminder(tf.Owner.OID);

                        if (usr == null)
                        {
                            usr = new UserTaskReminder(Session);
                            usr.Task = this;
                            usr.UserId = tf.Owner.OID;
                            UserReminders.Add(usr);
                        }
                        usr.Reminder = value;
                        usr.Save();
                    }
                } //if set for all users
                else
                {
                    //set for current user only
                    User user = App.Instance.GetActingUser(Session);
                    if (user == null)
                        return;

                    UserTaskReminder usr = GetUserReminder(user.OID);
                    if (usr == null)
                    {
                        usr = new UserTaskReminder(Session);
                        usr.Task = this;
                        usr.UserId = user.OID;
                        UserReminders.Add(usr);
                    }
                    usr.Reminder = value;
                    usr.Save();
                }
            }
        }

        public bool CurrentUserReminderSet
        {
            // True only when the acting user has an entry whose reminder text is non-empty;
            // GetAlertTime uses this as its gate.
            get
            {
                User user = App.Instance.GetActingUser(Session);
                if (user == null)
                    return false;
                UserTaskReminder usr = GetUserReminder(user.OID);
                return (usr != null && !string.IsNullOrEmpty(usr.Reminder));
            }
        }

        /// <summary>
        /// Returns the first entry that matches the user id and also points back to this task by
        /// OID, or null when there is none.
        /// </summary>
        private UserTaskReminder GetUserReminder(Guid userId)
        {
            foreach (UserTaskReminder usr in UserReminders)
            {
                if (usr.UserId == userId && usr.Task != null && usr.Task.OID == this.OID)
                    return usr;
            }
            return null;
        }


        #endregion user reminders

        public DateTime DaysToDeadlineName
        {
            // Returns now when DaysToDeadline is 0 and now plus that many days otherwise. For
            // example, 3 gives three days from now, and the default of -1 gives one day ago.
            get
            {
                if (daysToDeadline == 0)
                    return DateTime.Now;
                return DateTime.Now.AddDays(DaysToDeadline);
            }
        }

        /// <summary>
        /// Starts at -1; it is neither persisted nor serialized, so it holds only what the caller
        /// sets during the object's lifetime.
        /// </summary>
        int daysToDeadline = -1;

        [NonPersistent]
        [XmlIgnore]
        public int DaysToDeadline
        {
            get
            {
                return daysToDeadline;
            }
            set
            {
                daysToDeadline = value;
            }
        }

        public DateTime AlertTime
        {
            get
            {
                // Uses the acting user's reminder, so the result depends on who is acting in the
                // session.
                return GetAlertTime(CurrentUserReminder);
            }
        }

        /// <summary>
        /// Returns DateTime.MaxValue whenever no alert applies. The gate checks the acting user's
        /// reminder, not the argument, so a passed reminder is ignored when the acting user has
        /// none set.
        /// </summary>
        public DateTime GetAlertTime(string reminder)
        {
            if (!CurrentUserReminderSet)
                return DateTime.MaxValue;

            // The bracketed form "[t]" holds an absolute tick count. The ticks build a DateTime of
            // unspecified kind, which ToLocalTime treats as UTC. Text between the brackets that is
            // not a number makes long.Parse throw.
            if (reminder.StartsWith("[") && reminder.EndsWith("]"))
            {
                //compare to status page: reminder text is a DateTime.Ticks != deadline
                string strTicks = reminder.Substring(1, reminder.Length - 2);
                long ticksLong = long.Parse(strTicks);
                return new DateTime(ticksLong).ToLocalTime();
            }

            if (Deadline == DateTime.MinValue)
                return DateTime.MaxValue;

            // An integer reminder is a minute offset from the deadline; for example, "-15" alerts
            // 15 minutes before the deadline. Any other text gives MaxValue.
            int resultValue = 0;
            if (int.TryParse(reminder, out resultValue))
            {
                //okay this is the version 2.0 logic
                return Deadline.AddMinutes(resultValue);
            }
            else
            {
                return DateTime.MaxValue;
            }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor, and this one binds the new
        /// object to the application's default deserialization session.
        /// </summary>
        public FolderTaskItem()
            : base(App.Instance.DefaultDesirializationSession)
        {
        }

        public FolderTaskItem(Session session)
            : base(session)
        { }

        #region DesiredFolderIds

        /// <summary>
        /// Size(-1) gives an unlimited-length column. The value holds semicolon-separated folder
        /// OIDs, which ToMimeString writes and SetDesiredReferences reads.
        /// </summary>
        [Size(-1)]
        public string DesiredFolderIds
        {
            get
            {
                return desiredFolderIds;
            }
            set
            {
                desiredFolderIds = value;
            }
        }

        private string desiredFolderIds;

        #endregion DesiredFolderIds

        /// <summary>
        /// Stored as unlimited-length text in the same way as DesiredFolderIds.
        /// </summary>
        [Size(-1)]
        public string DesiredCatIds
        {
            get
            {
                return desiredCatIds;
            }
            set
            {
                desiredCatIds = value;
            }
        }

        private string desiredCatIds;

        /// <summary>
        /// Overwrites DesiredFolderIds before serializing so the XML carries the folder links; for
        /// example, folders g1 and g2 give "g1;g2". Any type other than "text/xml" throws, but
        /// DesiredFolderIds has already been changed by then.
        /// </summary>
        public override string ToMimeString(string mimeType)
        {
            System.Text.StringBuilder folderIdsSeperated = new System.Text.StringBuilder();
            foreach (Folder folder in Folders)
            {
                folderIdsSeperated.Append(folder.OID.ToString()).Append(";");
            }

            if (folderIdsSeperated.Length >= 1) //remove the last semicolon
                folderIdsSeperated.Remove(folderIdsSeperated.Length - 1, 1);

            DesiredFolderIds = folderIdsSeperated.ToString();

            switch (mimeType)
            {
                case "text/xml":
                    return ToXMLString();

                default:
                    throw new System.NotImplementedException("ToMimeString not implemented for specified ContentType.");
            }
        }


        /// <summary>
        /// Serializes the item to XML text and then Base64-encodes it. Any exception is traced and
        /// null is returned, so callers must handle null.
        /// </summary>
        public string ToXMLString()
        {
            try
            {
                if (xmlSerializer == null)
                    xmlSerializer = new System.Xml.Serialization.XmlSerializer(this.GetType());

                System.IO.TextWriter writer = new System.IO.StringWriter();
                xmlSerializer.Serialize(writer, this);

                string result = writer.ToString();

                result = Tools.EncodeTo64(result);
                return result;
            }
            catch (Exception x)
            {
                Trace.Tracer.WriteLine(x.ToString(), Trace.Tracer.MessageTypes.Error);
                return null;
            }
        }

        /// <summary>
        /// Only "text/xml" is accepted; other types throw NotImplementedException.
        /// </summary>
        public static FolderTaskItem FromMimeString(Session session, string data, string mimeType)
        {
            string strForSwitch = mimeType;
            switch (strForSwitch)   //mime
            {
                case "text/xml":
                    return FromXMLString(session, data);

                default:
                    throw new System.NotImplementedException("FromMimeString not implemented for specified ContentType.");
            }
        }

        /// <summary>
        /// Reverses ToXMLString by decoding the Base64 text and then deserializing it. The
        /// XmlSerializer builds the object through the parameterless constructor, so the result
        /// belongs to the default deserialization session. Any failure is traced and null is
        /// returned.
        /// </summary>
        private static FolderTaskItem FromXMLString(Session session, string base64String)
        {
            try
            {
                string s = Tools.DecodeFrom64(base64String);

                System.Xml.Serialization.XmlSerializer mySerializer = new System.Xml.Serialization.XmlSerializer(typeof(FolderTaskItem));
                System.IO.TextReader textReader = new System.IO.StringReader(s);
                System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
                // DTD processing is prohibited and no resolver is set, so input containing a DTD
                // fails to read, and the method returns null through the catch.
                readerSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(textReader, readerSettings);
                FolderTaskItem ft = (FolderTaskItem)mySerializer.Deserialize(xmlReader);
                return ft;
            }
            catch (Exception x)
            {
                Trace.Tracer.WriteLine(x.ToString(), Trace.Tracer.MessageTypes.Error);
                return null;
            }
        }

        /// <summary>
        /// Brings the Folders association in line with DesiredFolderIds. For example, current
        /// folders {A, B} with "B;C" keep B, link C and unlink A. A null value changes nothing,
        /// while an empty string unlinks every folder. An id that is not a valid Guid throws inside
        /// the loop; the error is traced, and the changes made before that id remain.
        /// </summary>
        public override void SetDesiredReferences(Session session)
        {
            try
            {
                if (DesiredFolderIds == null)
                    return;

                // The current folders are copied into a list first so that the unlinking loop does
                // not modify Folders while enumerating it.
                List<TaskFolder> tfToRemove = new List<TaskFolder>();
                foreach (TaskFolder tf in Folders)
                {
                    tfToRemove.Add(tf);
                }

                string[] folderIdsStringArr = DesiredFolderIds.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string folderId in folderIdsStringArr)
                {
                    //FindObject() works
                    TaskFolder tf = session.FindObject<TaskFolder>(PersistentCriteriaEvaluationBehavior.InTransaction, Folder.Fields.OID == new OperandValue(new Guid(folderId)));

                    // Removing before the null check is harmless: a null or unlisted folder simply
                    // isn't in the list.
                    tfToRemove.Remove(tf);
                    // Both sides of the association are updated separately, and each side only
                    // when the link is missing, so repeated calls add no duplicates.
                    if (tf != null && Folders.Lookup(new Guid(folderId)) == null)
                        Folders.Add(tf);
                    if (tf != null && tf.Items.Lookup(this.OID) == null)
                        tf.Items.Add(this);
                }

                foreach (TaskFolder tf in tfToRemove)
                {
                    Folders.Remove(tf);
                    if (tf != null)
                        tf.Items.Remove(this);
                }
            }
            catch (System.Exception x)
            {
                Trace.Tracer.WriteLine(x.ToString(), Trace.Tracer.MessageTypes.Error, "Error while setting references in FolderTaskItem.");
            }
        }

        #endregion additionals

        /// <summary>
        /// Prefixes the base description so that tasks can be told apart in traces and lists.
        /// </summary>
        public override string ToString()
        {
            return "Task: " + base.ToString();
        }

        #region paint
        /// <summary>
        /// Returns an Image with a colored rounded square for the instancy followed by its name
        /// </summary>
        public System.Drawing.Image GetInstancyImageAndText(int width, int height, System.Drawing.Font font, System.Drawing.Color backColor)
        {
            // Returns the bitmap even when drawing fails, so callers may receive a blank image.
            // The Tag lets the consumer map the image back to this task.
            System.Drawing.Image result = new System.Drawing.Bitmap(width, height);
            result.Tag = this;   //not possible to update the image synchronously inside ListDesigner:Paint_ColorRoundedSquares
            //-> might deadlock

            try
            {
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(result);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                DrawInstancyImageAndText(g, width, height, font, backColor);
            }
            catch (Exception x)
            {
                Trace.Tracer.WriteLine(x.ToString(), Trace.Tracer.MessageTypes.Error);
            }
            return result;
        } //GetInstancyImageAndText

        /// <summary>
        /// The example width 100 and height 20 give innerWidthX 88, innerWidthY 8 and innerWidth 8.
        /// The text then starts at x = 13 in a rectangle 75 wide and 20 high.
        /// </summary>
        public void DrawInstancyImageAndText(System.Drawing.Graphics g, int width, int height, System.Drawing.Font font, System.Drawing.Color backColor)
        {
            using (System.Drawing.SolidBrush bkgBrush = new System.Drawing.SolidBrush(backColor))
            {
                g.FillRectangle(bkgBrush, new System.Drawing.Rectangle(0, 0, width, height));

                int innerWidthX = width - 2 * 6;
                int innerWidthY = height - 2 * 6;
                int innerWidth = Math.Min(innerWidthX, innerWidthY);

                // Finished tasks get no square, only text. The colors are dark green for Normal,
                // gold for ThisWeek and firebrick for Overdue.
                if (Instancy == Instancies.Normal)
                    PaintUtils.PaintRoundFilledSquare(g, System.Drawing.Color.DarkGreen, 2, height / 2 - 5);
                else if (Instancy == Instancies.ThisWeek)
                    PaintUtils.PaintRoundFilledSquare(g, System.Drawing.Color.Gold, 2, height / 2 - 5);
                else if (Instancy == Instancies.Overdue)
                    PaintUtils.PaintRoundFilledSquare(g, System.Drawing.Color.Firebrick, 2, height / 2 - 5);

                float x = innerWidth + 2 + 3;

                g.DrawString(InstancyName, font, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(x, 0, innerWidthX - x, height), leftMiddleTrunc);
            }
        }


        /// <summary>
        /// Returns an Image with colored rounded squares from left to right for the folders, followed by their names
        /// </summary>
        public override System.Drawing.Image GetFolderImagesAndTexts(int width, int height, System.Drawing.Font font, System.Drawing.Color backColor)
        {
            // With no folders, the method returns an untouched bitmap without filling the
            // background.
            System.Drawing.Image result = new System.Drawing.Bitmap(width, height);
            result.Tag = this;   //not possible to update the image synchronously inside ListDesigner:Paint_ColorRoundedSquares
            //-> might deadlock

            try
            {
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(result);

                if (Folders == null || Folders.Count == 0)
                {
                    return result;
                }

                DrawFolderImagesAndTexts(g, width, height, font, backColor);
            }
            catch (Exception x)
            {
                Trace.Tracer.WriteLine(x.ToString(), Trace.Tracer.MessageTypes.Error);
            }
            return result;
        } //GetFolderImagesAndTexts

        /// <summary>
        /// Draws in two passes. All squares go first, left to right every 12 pixels: a 10-pixel
        /// width plus a 2-pixel gap. The names then follow after the last square, each advancing by
        /// its measured width. For example, three folders put squares at x 0, 12 and 24, and the
        /// text starts at 36.
        /// </summary>
        public override void DrawFolderImagesAndTexts(System.Drawing.Graphics g, int width, int height, System.Drawing.Font font, System.Drawing.Color backColor)
        {
            if (Folders == null || Folders.Count == 0)
            {
                return;
            }

            using (System.Drawing.SolidBrush bkgBrush = new System.Drawing.SolidBrush(backColor))
            {

                g.FillRectangle(bkgBrush, new System.Drawing.Rectangle(0, 0, width, height));

                int innerHeight = 10;
                int innerGap = 2;
                int innerWidthHeight = 10;

                // Adds another sort property to the shared collection on every call, which also
                // changes the order in which Folders enumerates elsewhere.
                Folders.Sorting.Add(new SortProperty("ResourceDisplayName", DevExpress.Xpo.DB.SortingDirection.Ascending));

                int leftX = 0;
                foreach (Folder folder in Folders)
                {
                    // Centers the 10-pixel square vertically; a height of 20 places it at y = 5.
                    int penaltyUp = (height - innerHeight) / 2;
                    System.Drawing.Color fcolor = folder.Color;
                    PaintUtils.PaintRoundFilledSquare(g, fcolor, leftX, penaltyUp);
                    leftX += innerWidthHeight + innerGap;
                }

                foreach (Folder folder in Folders)
                {
                    int penaltyUp = height / 2 - font.Height / 2;
                    g.DrawString(folder.ResourceDisplayName,
                        font,
                        System.Drawing.Brushes.Black,
                        leftX,
                        penaltyUp);
                    leftX += (int)g.MeasureString(folder.ResourceDisplayName, font).Width;
                }
            }
        }

        /// <summary>
        /// Joins folder display names with the separator and strips the last one by the separator's
        /// length. For example, "A" and "B" with ", " give "A, B", and no folders give "".
        /// </summary>
        public override string GetFoldersCSV(string seperator)
        {
            System.Text.StringBuilder foldersCSV = new System.Text.StringBuilder();
            foreach (Folder folder in Folders)
            {
                foldersCSV.Append(folder.ResourceDisplayName).Append(seperator);
            }
            if (foldersCSV.Length > 0)
                foldersCSV.Remove(foldersCSV.Length - seperator.Length, seperator.Length);

            return foldersCSV.ToString() ?? "";
        }

        #endregion paint
    } //class
} //namespace
