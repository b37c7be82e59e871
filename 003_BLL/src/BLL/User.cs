/*
 * Models a user of the program as a persistent object: login and name data, phone push switches,
 * sync settings text, a picture loaded on demand, and the associations to groups, owned folders
 * and user rights. GetFirstFolderOfType picks one owned folder of a type. GetLocalConfig keeps one
 * settings object per user OID in a static cache shared by all User instances, so each user's
 * settings are loaded at most once per run. No references are restored after a sync, and no MIME
 * form exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.Data.Filtering;
using BLL.Config;

namespace BLL
{
    /// <summary>
    /// A user of the program: login, name, picture, group memberships, own folders and the
    /// phone push settings the server's reminder service reads.
    /// </summary>
    public class User : SyncronizableItem
    {
        /// <summary>
        /// Criteria operands for queries by OID, login or password, such as finding a user by
        /// login.
        /// </summary>
        public class Fields
        {
            public static OperandProperty OID { get { return new OperandProperty("OID"); } }
            public static OperandProperty Login { get { return new OperandProperty("Login"); } }
            public static OperandProperty Password { get { return new OperandProperty("Password"); } }
            private Fields() { }
        }

        private string login;
        [Size(100)]
        public string Login
        {
            get { return login; }
            set { SetPropertyValue("Login", ref login, value); }
        }

        private string password;
        [Size(100)]
        public string Password
        {
            get { return password; }
            set { SetPropertyValue("Password", ref password, value); }
        }

        private string firstName;
        [Size(100)]
        public string FirstName
        {
            get { return firstName; }
            set { SetPropertyValue("FirstName", ref firstName, value); }
        }

        private string lastName;
        [Size(100)]
        public string LastName
        {
            get { return lastName; }
            set { SetPropertyValue("LastName", ref lastName, value); }
        }

        private string email;
        [Size(300)]
        public string Email
        {
            get { return email; }
            set { SetPropertyValue("Email", ref email, value); }
        }

        private string mobilePhone;
        [Size(100)]
        public string MobilePhone
        {
            get { return mobilePhone; }
            set { SetPropertyValue("MobilePhone", ref mobilePhone, value); }
        }

        private string mobileToken;
        [Size(300)]
        public string MobileToken
        {
            get { return mobileToken; }
            set { SetPropertyValue("MobileToken", ref mobileToken, value); }
        }

        private bool iPimeroSupport;
        /// <summary>Whether the user's phone is synced by the iPhone service.</summary>
        public bool IPimeroSupport
        {
            get { return iPimeroSupport; }
            set { SetPropertyValue("IPimeroSupport", ref iPimeroSupport, value); }
        }

        private bool push;
        public bool Push
        {
            get { return push; }
            set { SetPropertyValue("Push", ref push, value); }
        }

        private bool pushApptReminder;
        public bool PushApptReminder
        {
            get { return pushApptReminder; }
            set { SetPropertyValue("PushApptReminder", ref pushApptReminder, value); }
        }

        private bool pushTaskReminder;
        public bool PushTaskReminder
        {
            get { return pushTaskReminder; }
            set { SetPropertyValue("PushTaskReminder", ref pushTaskReminder, value); }
        }

        private bool pushMailReminder;
        public bool PushMailReminder
        {
            get { return pushMailReminder; }
            set { SetPropertyValue("PushMailReminder", ref pushMailReminder, value); }
        }

        private bool pushChatReminder;
        public bool PushChatReminder
        {
            get { return pushChatReminder; }
            set { SetPropertyValue("PushChatReminder", ref pushChatReminder, value); }
        }

        private string pushMethod;
        /// <summary>How reminders reach the phone, e.g. "apple_push".</summary>
        [Size(100)]
        public string PushMethod
        {
            get { return pushMethod; }
            set { SetPropertyValue("PushMethod", ref pushMethod, value); }
        }

        private string xConfigGoogle;
        /// <summary>The user's Google sync settings (XML) that the Google sync service reads.</summary>
        [Size(SizeAttribute.Unlimited)]
        [XmlIgnore]
        public string XConfigGoogle
        {
            get { return xConfigGoogle; }
            set { SetPropertyValue("XConfigGoogle", ref xConfigGoogle, value); }
        }

        /// <summary>First and last name, or the login when both are empty.</summary>
        [NonPersistent]
        public string FullName
        {
            get
            {
                // Example: a first name with a null last name becomes the first name with a
                // trailing space, which Trim removes. Both null give " ", which trims to empty, so
                // the login is returned.
                string name = ((FirstName ?? "") + " " + (LastName ?? "")).Trim();
                return name.Length > 0 ? name : Login;
            }
        }

        /// <summary>
        /// Delayed means XPO loads the picture on first access instead of with the user.
        /// ImageValueConverter turns the Image into a storable value.
        /// </summary>
        [Delayed]
        [XmlIgnore]
        [ValueConverter(typeof(ImageValueConverter))]
        public System.Drawing.Image Picture
        {
            get { return GetDelayedPropertyValue<System.Drawing.Image>("Picture"); }
            set { SetDelayedPropertyValue<System.Drawing.Image>("Picture", value); }
        }

        [XmlIgnore]
        [Association("UserGroups", typeof(Group))]
        public XPCollection<Group> Groups
        {
            get { return GetCollection<Group>("Groups"); }
        }

        /// <summary>The folders this user owns.</summary>
        [XmlIgnore]
        [Association("Owner_RootFolders", typeof(Folder))]
        public XPCollection<Folder> RootFolders
        {
            get { return GetCollection<Folder>("RootFolders"); }
        }

        [XmlIgnore]
        [Association("User_UserRights", typeof(UserRight)), Aggregated]
        public XPCollection<UserRight> UserRights
        {
            get { return GetCollection<UserRight>("UserRights"); }
        }

        /// <summary>
        /// The user's default folder of a type, else the first own folder of that type; null if none.
        /// </summary>
        public Folder GetFirstFolderOfType(FolderTypes type)
        {
            Folder first = null;
            foreach (Folder folder in RootFolders)
            {
                // Deleted folders and folders of another type are never returned.
                if (folder.IsDeleted || folder.FolderType != type)
                    continue;
                // A default folder wins at once, even if a non-default match came earlier.
                if (folder.IsDefaultFolder)
                    return folder;
                // Otherwise the first match in collection order is remembered as the fallback.
                if (first == null)
                    first = folder;
            }
            return first;
        }

        /// <summary>
        /// Static and keyed by OID, so the cache is shared across sessions and User instances.
        /// Entries are never removed, so a settings object loaded once is reused for the rest of
        /// the run.
        /// </summary>
        static readonly Dictionary<Guid, UserLocalConfig> localConfigs = new Dictionary<Guid, UserLocalConfig>();

        /// <summary>
        /// This user's settings on this computer, read once per run from the user's settings folder.
        /// </summary>
        public UserLocalConfig GetLocalConfig(Session session)
        {
            // The lock stops two threads from loading the same user's settings at the same time.
            lock (localConfigs)
            {
                UserLocalConfig config;
                if (!localConfigs.TryGetValue(OID, out config))
                {
                    // Only the first caller's session is passed to Load; later callers get the
                    // cached object whatever session they pass.
                    config = UserLocalConfig.Load(Path.Combine(App.Instance.GetLocalUserSettingsPath(this), "userLocalConfig"), session, this);
                    localConfigs[OID] = config;
                }
                return config;
            }
        }

        public User() : base(App.Instance.DefaultDesirializationSession) { }

        public User(Session session) : base(session) { }

        public override void SetDesiredReferences(Session session) { }

        public override string ToMimeString(string mimeType)
        {
            throw new NotImplementedException("ToMimeString not implemented for specified ContentType.");
        }
    }
}
