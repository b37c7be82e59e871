/*
 * Stores an appointment as an XPO object and converts it to and from two text formats:
 * base64-wrapped XML and vCalendar. Its links to appointment folders, contacts and per-user
 * reminders live in XPO collections marked XmlIgnore. Before export, ToMimeString copies those
 * links into the Desired* strings, which are serialized. After import, SetDesiredReferences turns
 * the strings back into real links in a chosen session. Folder links travel as a small ResourceIds
 * XML fragment, contacts as a semicolon list, and reminders as one string joined by a
 * three-character separator; reminder reads and writes depend on the acting user that App.Instance
 * reports for the object's session.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using DevExpress.Utils.Serializing.Helpers;
using DevExpress.Xpo;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.VCalendar;
using DevExpress.XtraScheduler.Xml;
using EWSoftware.PDI;
using EWSoftware.PDI.Objects;
using EWSoftware.PDI.Parser;
using EWSoftware.PDI.Properties;
using System.IO;
using System.Xml;
using BLL.Trace;
using DevExpress.Data.Filtering;

namespace BLL
{
    public class FolderApptItem : FolderRecurItem
    {

        #region XML-Serialization

        #region Fields to be Serialized

        private BusyStatuses busyStatus;

        #endregion //Fields to be Serialized

        #region Special fields for deserialization


        /// <summary>
        /// If this field is set to true, ALL user reminders will be
        /// updated when the CurrentUserReminder property is changed.
        /// If this field is set to false, only the reminders of
        /// the acting user will be updated when the CurrentUserReminder 
        /// property is changed.
        /// </summary>
        [XmlIgnore]
        [NonPersistent]
        public bool UpdateAllUserReminders = false;

        #endregion //Special fields for deserialization

        #region Serializer

        /// <summary>
        /// Created on first use by ToXMLString and then shared by every instance. It is built for
        /// the runtime type of the first instance that exports.
        /// </summary>
        private static XmlSerializer xmlSerializer;

        #endregion //Serializer




        #region Not to be serialized

        #region Folder

        [XmlIgnore]
        [Association("Folder-ApptItems", typeof(ApptFolder))]
        public XPCollection<ApptFolder> Folders
        {
            get { return GetCollection<ApptFolder>("Folders"); }
        }

        public override FolderTypes FolderType
        {
            get { return FolderTypes.AppointmentFolder; }
        }

        /// <summary>
        /// True only if every linked folder grants write access. An item in no folder yields true,
        /// and the first folder that refuses ends the scan.
        /// </summary>
        public bool CanWriteContent
        {
            get
            {
                foreach (ApptFolder f in Folders)
                {
                    if (!f.CanWriteContent) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Same all-folders rule as CanWriteContent, applied to removal rights: no folders gives
        /// true, and one refusing folder gives false.
        /// </summary>
        public bool CanRemoveContent
        {
            get
            {
                foreach (ApptFolder f in Folders)
                {
                    if (!f.CanRemoveContent) return false;
                }
                return true;
            }
        }

        #endregion //Folder

        #region Contact

        [Association("Appointments-Contacts", typeof(FolderContactItem))]
        [XmlIgnore]
        public XPCollection<FolderContactItem> Contacts
        {
            get { return GetCollection<FolderContactItem>("Contacts"); }
        }

        /// <summary>
        /// Joins the contact OIDs, each followed by a semicolon. Two contacts give "guidA;guidB;"
        /// with a trailing separator, and no contacts give an empty string.
        /// </summary>
        [NonPersistent]
        public string ContactIDsCSV
        {
            get
            {
                StringBuilder result = new StringBuilder();
                foreach (FolderContactItem c in Contacts)
                {
                    result.Append(c.OID).Append(";");
                }
                return result.ToString();
            }

            set
            {
                if (ContactIDsCSV == value) return;
                string[] oldContactIds = ContactIDsCSV.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                List<string> oldContactIdList = new List<string>(oldContactIds.Length);
                foreach (string oid in oldContactIds)
                {
                    oldContactIdList.Add(oid);
                }
                // oldSurvivers starts as a copy of the old ids, and every id that also appears in
                // the new value is struck out below, leaving only the ids to unlink. Example: old
                // "A;B;" and new "B;C" keep B, add C and remove A.
                List<string> oldSurvivers = oldContactIdList.GetRange(0, oldContactIdList.Count);
                // A null value is treated as empty, so every current contact stays in oldSurvivers
                // and is removed.
                if (value == null) value = "";
                string[] newContactIds = value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                List<string> newContactIdList = new List<string>(newContactIds.Length);
                foreach (string oid in newContactIds)
                {
                    newContactIdList.Add(oid);
                }
                foreach (string newContactId in newContactIdList)
                {
                    oldSurvivers.Remove(newContactId);
                    if (oldContactIdList.Contains(newContactId)) continue;
                    // A new id is looked up in three places in turn: App.Instance's lookup, then
                    // the default deserialization session, then this object's own session, with
                    // both searches including uncommitted objects. An id found nowhere is skipped
                    // without error, and new Guid throws FormatException for an id that is not a
                    // GUID.
                    FolderContactItem contact = App.Instance.GetContactById(Session, new Guid(newContactId));
                    if (contact == null)
                    {
                        contact = App.Instance.DefaultDesirializationSession.FindObject<FolderContactItem>(PersistentCriteriaEvaluationBehavior.InTransaction, new BinaryOperator(FolderItem.Fields.OID, new OperandValue(new Guid(newContactId)), BinaryOperatorType.Equal));
                    }
                    if (contact == null)
                    {
                        contact = Session.FindObject<FolderContactItem>(PersistentCriteriaEvaluationBehavior.InTransaction, new BinaryOperator(FolderItem.Fields.OID, new OperandValue(new Guid(newContactId)), BinaryOperatorType.Equal));
                    }
                    if (contact != null)
                    {
                        Contacts.Add(contact);
                    }
                }
                foreach (string toBeRemoved in oldSurvivers)
                {
                    // Removal relies only on App.Instance's lookup, so a contact that lookup
                    // returns null for stays linked.
                    FolderContactItem contact = App.Instance.GetContactById(Session, new Guid(toBeRemoved));
                    if (contact != null)
                    {
                        this.Contacts.Remove(contact);
                    }
                }
            }
        }



        /// <summary>
        /// Appends each contact's ToString followed by the separator, then cuts off the last
        /// separator. Contacts X and Y with ", " give "X, Y", and no contacts give an empty string.
        /// </summary>
        public string GetContactsCSV(string seperator)
        {
            StringBuilder sb = new StringBuilder();
            foreach (FolderContactItem item in this.Contacts)
            {
                sb.Append(item.ToString()).Append(seperator);
            }
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - seperator.Length, seperator.Length);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Resolves a semicolon list of contact GUIDs in the given session. Null or empty input
        /// gives an empty list, and ids the lookup cannot resolve are dropped while the rest keep
        /// their order.
        /// </summary>
        public static List<FolderContactItem> GetContacts(Session session, string contactIdsCsv)
        {
            List<FolderContactItem> result = new List<FolderContactItem>();
            if (string.IsNullOrEmpty(contactIdsCsv)) return result;
            string[] contactIds = contactIdsCsv.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string id in contactIds)
            {

                FolderContactItem c = App.Instance.GetContactById(session, new Guid(id));
                if (c != null)
                {
                    result.Add(c);
                }
            }
            return result;
        }

        #endregion //Contact

        #region UserReminder

        /// <summary>
        /// Aggregated makes the reminders part of the appointment in XPO, so they are deleted
        /// together with it.
        /// </summary>
        [XmlIgnore]
        [Association("Appt-UserReminders", typeof(UserApptReminder))]
        [Aggregated]
        public XPCollection<UserApptReminder> UserReminders
        {
            get { return GetCollection<UserApptReminder>("UserReminders"); }
        }


        [NonPersistent]
        public string UserRemindersSerializable
        {
            // Joins each reminder's serializable form with the three-character separator and trims
            // the final one, so reminders a and b give "a§$§b".
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (UserApptReminder ur in UserReminders)
                {
                    sb.Append(ur.ToSerializableString()).Append("§$§");
                }
                if (sb.Length >= 3) sb.Remove(sb.Length - 3, 3);
                return sb.ToString();
            }

            set
            {
                // Any change first deletes every existing reminder, walking from the last index
                // down, so a null value leaves the appointment with no reminders. Pieces for which
                // FromSerializableString returns null are skipped.
                if (value == UserRemindersSerializable) return;
                for (int i = UserReminders.Count - 1; i >= 0; i--)
                {
                    UserReminders[i].Delete();
                }
                if (value == null) return;
                string[] remiSerializables = value.Split(new string[] { "§$§" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string remiSerializable in remiSerializables)
                {
                    UserApptReminder ur = UserApptReminder.FromSerializableString(this.Session, remiSerializable);
                    if (ur != null)
                    {
                        UserReminders.Add(ur);
                    }
                }
            }
        }


        [NonPersistent]
        [XmlIgnore]
        public string CurrentUserReminder
        {
            // Returns the reminder text stored for the acting user on this appointment. It returns
            // null when there is no acting user or that user has no reminder here.
            get
            {
                User actingUser = App.Instance.GetActingUser(this.Session);
                if (actingUser == null) return null;
                UserApptReminder ur = GetUserReminder(actingUser.OID);
                if (ur != null) return ur.Reminder;
                return null;
            }

            set
            {
                // With UpdateAllUserReminders set, every reminder is deleted and each folder owner
                // then gets a reminder carrying the new value; folders without an owner are
                // skipped. Otherwise only the acting user's reminder is created or updated. Each
                // reminder written is saved at once.
                if (value == CurrentUserReminder) return;
                if (this.UpdateAllUserReminders)
                {
                    for (int i = UserReminders.Count - 1; i >= 0; i--)
                    {
                        UserReminders[i].Delete();
                    }
                    foreach (ApptFolder af in Folders)
                    {
                        if (af.Owner != null)
                        {
                            UserApptReminder ur = GetUserReminder(af.Owner.OID);
                            if (ur == null)
                            {
                                ur = new UserApptReminder(this.Session);
                                ur.Appt = this;
                                ur.UserId = af.Owner.OID;
                                UserReminders.Add(ur);
                            }
                            ur.Reminder = value;
                            ur.Save();
                        }
                    }
                }
                else
                {
                    User actingUser = App.Instance.GetActingUser(this.Session);
                    // Without an acting user nothing is written and Touch is not reached.
                    if (actingUser == null) return;
                    UserApptReminder ur = GetUserReminder(actingUser.OID);
                    if (ur == null)
                    {
                        ur = new UserApptReminder(this.Session);
                        ur.Appt = this;
                        ur.UserId = actingUser.OID;
                        UserReminders.Add(ur);
                    }
                    ur.Reminder = value;
                    ur.Save();
                }

                Touch("CurrentUserReminder");
            }
        }

        /// <summary>
        /// True only for an acting user whose reminder exists with non-empty text. A reminder
        /// stored with empty text counts as not set.
        /// </summary>
        public bool CurrentUserReminderSet
        {
            get
            {
                User actingUser = App.Instance.GetActingUser(this.Session);
                if (actingUser == null) return false;
                UserApptReminder ur = GetUserReminder(actingUser.OID);
                if (ur != null && !string.IsNullOrEmpty(ur.Reminder)) return true;
                return false;
            }
        }


        /// <summary>
        /// Does a linear search for the reminder belonging to userId whose Appt is this object,
        /// compared by OID. Any exception during enumeration is traced and treated as not found, so
        /// callers get null instead of an exception.
        /// </summary>
        public UserApptReminder GetUserReminder(Guid userId)
        {
            try
            {
                foreach (UserApptReminder ur in UserReminders)
                {
                    if (ur.UserId == userId &&
                        ur.Appt != null &&
                        ur.Appt.OID == this.OID)
                    {
                        return ur;
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
            return null;
        }

        #endregion //UserReminder

        #region Conversion

        public override string ToString()
        {
            return "Appointment: " + base.ToString();
        }

        /// <summary>
        /// Builds a vCalendar 1.0 document holding one event. The item's OID, plus its Created and
        /// LastModified values as tick counts, are added as custom properties so
        /// FromVCalendarString can restore them. The event UID is new on every call, and the
        /// event's created and modified stamps are the export time, not the item's own. Any failure
        /// is traced and yields null.
        /// </summary>
        public string ToVCalendarString()
        {
            try
            {
                VCalendar vout = new VCalendar();
                vout.Version = SpecificationVersions.vCalendar10;
                vout.CustomProperties.Add("OID", OID.ToString() ?? "");
                vout.CustomProperties.Add("Created", this.Created.Ticks.ToString());
                vout.CustomProperties.Add("LastModified", this.LastModified.Ticks.ToString());

                VEvent evt = new VEvent();

                evt.UniqueId.AssignNewId(true);
                evt.DateCreated.TimeZoneDateTime = DateTime.Now;
                evt.LastModified.TimeZoneDateTime = evt.DateCreated.TimeZoneDateTime;

                SetValues(evt);

                vout.Events.Add(evt);
                string result = vout.ToString();

                return result;
            }
            catch (Exception exc)
            {
                Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error, "Cannot create VCalendar Format.");
                return null;
            }
        }

        /// <summary>
        /// Copies times, duration, text fields, status and recurrence into the calendar object,
        /// which must be a VEvent or the cast throws. Status 0 maps to None and 1 to Tentative. Any
        /// other value also becomes None, so it reads back as 0.
        /// </summary>
        public void SetValues(CalendarObject oCal)
        {
            VEvent cal = (VEvent)oCal;
            cal.LastModified.TimeZoneDateTime = DateTime.Now;
            cal.StartDateTime.TimeZoneDateTime = this.Start;
            cal.EndDateTime.TimeZoneDateTime = this.End;
            cal.Duration.DurationValue = new Duration(this.Duration);

            cal.Summary.Value = this.Subject;
            cal.Location.Value = this.Location;
            cal.Description.Value = this.Description;

            switch (this.Status)
            {
                case 0: cal.Status.StatusValue = StatusValue.None; break;
                case 1: cal.Status.StatusValue = StatusValue.Tentative; break;
                default: cal.Status.StatusValue = EWSoftware.PDI.Properties.StatusValue.None; break;
            }

            // RecurPattern holds DevExpress recurrence XML. When it yields a RecurrenceInfo, that
            // is converted to a vCalendar rule string and added as an RRULE property; otherwise no
            // rule is added.
            string oldRecurPattern = this.RecurPattern;
            RecurrenceInfo recInfo = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(oldRecurPattern, DateSavingType.SaveAsLocal);
            if (recInfo != null)
            {
                VRecurrenceConvert converter = new VRecurrenceConvert();
                VRecurrenceRule rule = converter.FromRecurrenceInfo(recInfo);
                string ruleString = converter.ConvertToString(rule);
                EWSoftware.PDI.Properties.RRuleProperty ruleProp = new RRuleProperty();
                ruleProp.Value = ruleString;
                cal.RecurrenceRules.Add(ruleProp);
            }



        }


        #region ResourceIds (Manual XML Serialising!!)

        /// <summary>
        /// Parses the fragment produced by GenerateResourceIdsString(): each child of the first
        /// ResourceIds element becomes one key object. Null or empty input returns an empty
        /// collection without parsing, and malformed XML makes LoadXml throw.
        /// </summary>
        private ResourceIdCollection GenerateResourceIdsString(string xml)
        {
            ResourceIdCollection resourceIds = new ResourceIdCollection();
            if (string.IsNullOrEmpty(xml)) return resourceIds;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            XmlNodeList innerResourceNodes = xmlDoc.GetElementsByTagName("ResourceIds");
            if (innerResourceNodes.Count > 0)
            {
                foreach (XmlNode node in innerResourceNodes[0].ChildNodes)
                {
                    object resourceId = LoadResourceId(node);
                    if (resourceId != null)
                        resourceIds.Add(resourceId);
                }
            }

            return resourceIds;
        }

        /// <summary>
        /// Expects Type and Value attributes on the node. The type name is resolved with
        /// Type.GetType and the value text converted to that type, so "System.Guid" plus a GUID
        /// text yields a Guid.
        /// </summary>
        private object LoadResourceId(XmlNode xml)
        {
            XmlNode nodeType = xml.Attributes.GetNamedItem("Type");
            XmlNode nodeValue = xml.Attributes.GetNamedItem("Value");
            string typeName = Convert.ToString(nodeType.Value);
            Type type = Type.GetType(typeName);

            string resourceIdString = Convert.ToString(nodeValue.Value);
            return ObjectConverter.StringToObject(resourceIdString, type);
        }

        [NonPersistent]
        [XmlIgnore]
        public string ResourceIds
        {
            get
            {
                return GenerateResourceIdsString();
            }

            set
            {
                // Replaces the folder links with the folders named in the XML. The first folder is
                // removed as many times as there were folders, then each key is loaded from this
                // session and keys with no folder are skipped. Change events stay suspended
                // throughout and are resumed in finally even if a lookup throws.
                ResourceIdCollection resourceIds = GenerateResourceIdsString(value);
                Folders.SuspendChangedEvents();
                try
                {
                    for (int i = this.Folders.Count; i > 0; i--)
                    {
                        Folders.Remove(Folders[0]);
                    }
                    int count = resourceIds.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ApptFolder af = Session.GetObjectByKey<ApptFolder>(resourceIds[i]);
                        if (af != null)
                        {
                            Folders.Add(af);
                        }
                    }
                }
                finally
                {
                    Folders.ResumeChangedEvents();
                }
            }
        }

        private string GenerateResourceIdsString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<ResourceIds>");
            if (this.Folders != null)
            {
                // The first Format inserts the key type name and turns {{0}} into {0}, leaving a
                // template that the second Format fills once per folder. With Guid keys, each
                // folder gives <ResourceId Type="System.Guid" Value="…" />.
                string nodeValue = string.Format("<ResourceId Type=\"{0}\" Value=\"{{0}}\" />", Folders.GetObjectClassInfo().KeyProperty.MemberType.ToString());
                for (int i = this.Folders.Count, j = 0; j < i; j++)
                {
                    sb.Append(string.Format(nodeValue, Folders[j].OID));
                }
            }
            sb.Append("</ResourceIds>");
            return sb.ToString();
        }


        #endregion //ResourceIds

        #endregion //Conversion

        #endregion //Not to be serialized

        #endregion //XML-Serialization





        #region XPO and ctor



        /// <summary>
        /// Binds to App.Instance's default deserialization session. XmlSerializer creates items
        /// through this parameterless constructor, so deserialized items start in that session.
        /// </summary>
        public FolderApptItem()
            : base(App.Instance.DefaultDesirializationSession)
        {
        }



        public FolderApptItem(Session session)
            : base(session)
        {
        }


        protected override void OnSaved()
        {
            base.OnSaved();
        }


        #region ctor

        /// <summary>
        /// The folder ids, this item may be placed into
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string DesiredFolderIds
        {
            get { return desiredFolderIds; }
            set { desiredFolderIds = value; }
        }

        /// <summary>
        /// The category ids, this item may be placed into
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string DesiredCatIds
        {
            get { return desiredCatIds; }
            set { desiredCatIds = value; }
        }

        /// <summary>
        /// The contact ids, this item may be placed into
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string DesiredContactIds
        {
            get { return desiredContactIds; }
            set { desiredContactIds = value; }
        }

        #endregion //ctor

        #endregion //XPO and ctor

        #region Methods




        /// <summary>
        /// A non-private item is visible to anyone. A private one is visible only if some linked
        /// folder has no owner or is owned by actingUser. A private item in no folder, or any
        /// exception, gives false.
        /// </summary>
        public bool UserCanSeeDetails(User actingUser)
        {
            try
            {
                if (!this.IsPrivate) return true;
                foreach (Folder f in Folders)
                {
                    if (f.Owner == null || f.Owner.OID == actingUser.OID) return true;
                }
                return false;
            }
            catch (Exception exc)
            {
                Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error);
                return false;
            }
        }


        #region Conversion

        /// <summary>
        /// The XmlIgnore collections are first copied into DesiredFolderIds, DesiredCatIds and
        /// DesiredContactIds so the links survive the XML export. Two spellings of the vCalendar
        /// type are accepted, and any other type throws NotImplementedException.
        /// </summary>
        public override string ToMimeString(string mimeType)
        {
            this.DesiredFolderIds = this.ResourceIds;
            this.DesiredCatIds = this.CategoryIDsCSV;
            this.DesiredContactIds = this.ContactIDsCSV;
            switch (mimeType)
            {
                case "text/xml": return ToXMLString();
                case "text/x-vcalendar": return ToVCalendarString();
                case "text/x-vCalendar": return ToVCalendarString();
                default: throw new NotImplementedException("ToMimeString not implemented for specified ContentType.");
            }

        }

        #region XML

        /// <summary>
        /// The serialized XML is base64-encoded with LowLevelTools before it is returned. Errors
        /// are traced and yield null.
        /// </summary>
        public string ToXMLString()
        {
            try
            {
                if (xmlSerializer == null)
                {
                    xmlSerializer = new XmlSerializer(this.GetType());
                }
                TextWriter writer = new StringWriter();
                xmlSerializer.Serialize(writer, this);
                string tempString = writer.ToString();
                string base64String = LowLevelTools.Tools.EncodeTo64(tempString);
                return base64String;
            }
            catch (Exception exc)
            {
                Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error, null);
                return null;
            }
        }

        #endregion //XML

        #endregion //Conversion




        #region Conversion

        #region Mime

        /// <summary>
        /// Dispatches on the same three MIME strings as ToMimeString and throws
        /// NotImplementedException for any other.
        /// </summary>
        public static FolderApptItem FromMimeString(Session session, string dataString, string mimeType)
        {
            switch (mimeType)
            {
                case "text/xml": return FromXMLString(session, dataString);
                case "text/x-vcalendar": return FromVCalendarString(session, dataString);
                case "text/x-vCalendar": return FromVCalendarString(session, dataString);
                default: throw new NotImplementedException("FromMimeString not implemented for specified ContentType.");
            }

        }

        #endregion //Mime



        #region XML

        /// <summary>
        /// Reverses ToXMLString: base64-decodes, then deserializes. The new item comes from the
        /// parameterless constructor in the default deserialization session, and its links stay in
        /// the Desired* strings until SetDesiredReferences runs. Errors yield null.
        /// </summary>
        private static FolderApptItem FromXMLString(Session session, string base64String)
        {
            try
            {
                string xmlDocString = LowLevelTools.Tools.DecodeFrom64(base64String);
                XmlSerializer s = new XmlSerializer(typeof(FolderApptItem));
                TextReader r = new StringReader(xmlDocString);
                FolderApptItem result = (FolderApptItem)s.Deserialize(r);
                return result;
            }
            catch (Exception exc)
            {
                Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error, null);
                return null;
            }
        }

        #endregion //XML

        #region VCalendar

        /// <summary>
        /// Converts a VCalendar string to an appointment item.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="vcalString"></param>
        /// <returns></returns>
        public static FolderApptItem FromVCalendarString(Session session, string vcalString)
        {
            try
            {
                VCalendar vin = new VCalendar();

                VCalendarParser.ParseFromString(vcalString, vin);

                string tmpString = vin.ToString();

                // Only the first event is read. A document without events throws here, and the
                // catch returns null.
                CalendarObject tmpCal = vin.Events[0];
                VEvent roExt = (VEvent)tmpCal;

                FolderApptItem calExtOut = new FolderApptItem(session);

                CustomProperty cp = vin.CustomProperties["OID"];
                if (cp != null)
                {
                    // new Guid throws on a malformed OID property, which also ends in the catch
                    // and a null result.
                    calExtOut.OID = new Guid(cp.Value);
                }
                else
                {
                    calExtOut.OID = Guid.NewGuid();
                }

                cp = vin.CustomProperties["Created"];
                if (cp != null)
                {
                    // Tick counts written by ToVCalendarString restore the exact DateTime. Text
                    // that is not a valid long leaves the property unchanged.
                    string longString = cp.Value;
                    long longValue;
                    if (long.TryParse(longString, out longValue))
                    {
                        calExtOut.Created = new DateTime(longValue);
                    }
                }

                cp = vin.CustomProperties["LastModified"];
                if (cp != null)
                {
                    string longString = cp.Value;
                    long longValue;
                    if (long.TryParse(longString, out longValue))
                    {
                        calExtOut.LastModified = new DateTime(longValue);
                    }
                }

                calExtOut.Start = roExt.StartDateTime.DateTimeValue;
                calExtOut.End = roExt.EndDateTime.DateTimeValue;

                // An empty summary, description or location leaves the current value in place.
                if (!string.IsNullOrEmpty(roExt.Summary.Value))
                {
                    calExtOut.Subject = roExt.Summary.Value;
                }
                if (!string.IsNullOrEmpty(roExt.Description.Value))
                {
                    calExtOut.Description = roExt.Description.Value;
                }
                if (!string.IsNullOrEmpty(roExt.Location.Value))
                {
                    calExtOut.Location = roExt.Location.Value;
                }
                // Tentative maps to 1 and every other listed status to 0, matching SetValues. A
                // status not listed leaves Status unchanged.
                switch (roExt.Status.StatusValue)
                {
                    case StatusValue.Accepted: calExtOut.Status = 0; break;
                    case StatusValue.Cancelled: calExtOut.Status = 0; break;
                    case StatusValue.Completed: calExtOut.Status = 0; break;
                    case StatusValue.Confirmed: calExtOut.Status = 0; break;
                    case StatusValue.Declined: calExtOut.Status = 0; break;
                    case StatusValue.Delegated: calExtOut.Status = 0; break;
                    case StatusValue.Draft: calExtOut.Status = 0; break;
                    case StatusValue.Final: calExtOut.Status = 0; break;
                    case StatusValue.InProcess: calExtOut.Status = 0; break;
                    case StatusValue.NeedsAction: calExtOut.Status = 0; break;
                    case StatusValue.None: calExtOut.Status = 0; break;
                    case StatusValue.Sent: calExtOut.Status = 0; break;

                    case StatusValue.Tentative: calExtOut.Status = 1; break;

                    default: break;
                }
                // The imported item goes into the acting user's first appointment folder, linked
                // from both sides. DesiredFolderIds is filled from that link, so a later
                // SetDesiredReferences keeps the folder.
                ApptFolder af = (ApptFolder)App.Instance.GetActingUser(session).GetFirstFolderOfType(FolderTypes.AppointmentFolder);
                if (af != null)
                {
                    calExtOut.Folders.Add(af);
                    af.Items.Add(calExtOut);
                    calExtOut.DesiredFolderIds = calExtOut.ResourceIds;
                }

                return calExtOut;
            }
            catch (Exception exc)
            {
                Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error, "Cannot convert from vCard.");
                return null;
            }
        }
        #endregion //VCalendar








        #endregion //Conversion

        /// <summary>
        /// Rebuilds real links from the Desired* strings inside the given session. All folder links
        /// are dropped, then each folder GUID is looked up, including uncommitted objects, and only
        /// appointment folders are linked, through the folder's Items side. Categories and contacts
        /// then go through their CSV setters. An exception is traced and skips the remaining steps.
        /// </summary>
        public override void SetDesiredReferences(Session session)
        {

            try
            {
                //Remove old references
                for (int i = Folders.Count; i > 0; i--)
                {
                    this.Folders.Remove(Folders[0]);
                }


                ResourceIdCollection newFolderIds = GenerateResourceIdsString(this.DesiredFolderIds);
                // Each key is unboxed as a Guid, so the XML must name a Guid key type.
                foreach (Guid folderId in newFolderIds)
                {
                    Folder folder = session.FindObject<Folder>(PersistentCriteriaEvaluationBehavior.InTransaction, new BinaryOperator(Folder.Fields.OID, new OperandValue(folderId), BinaryOperatorType.Equal));
                    if (folder != null && folder is ApptFolder)
                    {
                        ((ApptFolder)folder).Items.Add(this);
                    }
                }
                this.CategoryIDsCSV = this.DesiredCatIds;
                this.ContactIDsCSV = this.DesiredContactIds;
            }
            catch (Exception exc)
            {
                Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error, "Cannot set appointment folder.");
            }
        }

        #endregion //Methods


        #region Fields

        private string desiredFolderIds;
        private string desiredCatIds;
        private string desiredContactIds;

        #endregion //Fields


    }
}
