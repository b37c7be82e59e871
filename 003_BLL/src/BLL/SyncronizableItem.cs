using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Reflection;
using System.Xml.Serialization;
using BLL.Trace;

namespace BLL {
    /// <summary>
    /// Base class for all db-objects that require GUID-keys to be synchronized.
    /// </summary>
    public abstract class SyncronizableItem : XPCustomObject, ObjectBase {
        /// <summary>The GUID key of this object</summary>
        [Persistent, Key(true)]
        public Guid OID;

        protected DateTime created;
        /// <summary>A date/time-value that indicates when the object was created</summary>
        public DateTime Created {
            get { return created; }
            set { SetPropertyValue("Created", ref created, value); }
        }


        private DateTime lastModified;
        /// <summary>A date/time-value that indicates when the object was last modified</summary>
        public DateTime LastModified {
            get { return lastModified; }
            set { SetPropertyValue("LastModified", ref lastModified, value); }
        }

        /// <summary>Resolves the references stored as desired ids within the given session</summary>
        /// <param name="session">Session context used to look up the referenced objects</param>
        public abstract void SetDesiredReferences(Session session);

        /// <summary>Returns a string representation of this object in the given content type</summary>
        /// <param name="mimeType">The requested content type</param>
        /// <returns>The string representation</returns>
        public abstract string ToMimeString(string mimeType);

        /// <summary>For internal use only - do not remove</summary>
        public Guid OIDCopy {
            get { return OID; }
        }

        /// <summary>Truncate string to max 4000 characters - use this method for summaries, etc.</summary>
        /// <param name="str">Source string</param>
        /// <returns>Truncated string</returns>
        public static string Truncate4000(string str) {
            if (str != null && str.Length > 4000) return str.Remove(4000);
            return str;
        }

        /// <summary>Truncate string to max 400 characters - use this method for shorter fields</summary>
        /// <param name="str">Source string</param>
        /// <returns>Truncated string</returns>
        public static string Truncate400(string str) {
            if (str != null && str.Length > 400) return str.Remove(400);
            return str;
        }

        /// <summary>Truncate string to specified max length</summary>
        /// <param name="str">Source string</param>
        /// <param name="length">Max length</param>
        /// <returns>Truncated string</returns>
        public static string Truncate(string str, int length) {
            if (str != null && str.Length > length) return str.Remove(length);
            return str;
        }

        /// <summary>For internal use only - do not remove</summary>
        public string OidString {
            get { return OID.ToString(); }
        }

        /// <summary>Constructor</summary>
        /// <param name="session">Session context for this object</param>
        public SyncronizableItem(Session session) : base(session) 
        {}

        /// <summary>Default ToString</summary>
        /// <returns>The OID of this object</returns>
        public override string ToString() {
            return OID.ToString();
        }

        /// <summary>Sets created date and last-modified date automatically on save</summary>
        protected override void OnSaving() {
            base.OnSaving();
            // A zero Created marks a record never saved before; later saves keep both stamps, so a
            // change must call Touch to move LastModified forward.
            if (Created == DateTime.MinValue) {
                // Stored in UTC, so records from devices in different time zones compare directly.
                Created = DateTime.Now.ToUniversalTime();
                // Set from Created so a new record starts with both stamps equal.
                LastModified = Created;
            }
        }

        /// <summary>
        /// The caller text is used only in the trace line; it does not change what is stored.
        /// </summary>
        public void Touch(string caller) {
            Tracer.WriteLine("Touch(" + caller + ")", Tracer.MessageTypes.Information);
            LastModified = DateTime.Now.ToUniversalTime();
        }

        public void CloneData(SyncronizableItem other) {
            // Reads the properties of this object's type on the other object, so other must be
            // this type or a subclass of it, or GetValue throws.
            PropertyInfo[] infos = this.GetType().GetProperties();
            foreach (PropertyInfo info in infos) {
                object[] attrs = info.GetCustomAttributes(typeof(XmlIgnoreAttribute), true);
                // Properties marked XmlIgnore, such as Owner, Parent and Picture on Folder, are
                // skipped; read-only ones like OidString are skipped too.
                if (info.CanWrite && info.CanRead && attrs.Length == 0) {
                    object pv = info.GetValue(other, null);
                    info.SetValue(this, pv, null);
                }
            }
        }

        public void CloneData(SyncronizableItem other, bool cloneNullValues) {
            PropertyInfo[] infos = this.GetType().GetProperties();
            foreach (PropertyInfo info in infos) {
                object[] attrs = info.GetCustomAttributes(typeof(XmlIgnoreAttribute), true);
                if (info.CanWrite && info.CanRead && attrs.Length == 0) {
                    object otherVal = info.GetValue(other, null);
                    // With cloneNullValues false, a null in other leaves this object's value in
                    // place, so a partial record only overwrites what it carries.
                    if (cloneNullValues || otherVal != null)
                        info.SetValue(this, otherVal, null);
                }
            }
        }

        public static string LocalizedName(string objectTypeName) {
            try {
                // Compares full type names including namespace; a short name falls through and
                // comes back unchanged.
                if (objectTypeName == (typeof(User).FullName)) return Resources.Strings.OBJNAME_USER;
                if (objectTypeName == (typeof(Group).FullName)) return Resources.Strings.OBJNAME_GROUP;
                if (objectTypeName == (typeof(Folder).FullName)) return Resources.Strings.OBJNAME_FOLDER;
                if (objectTypeName == (typeof(UserRight).FullName)) return Resources.Strings.OBJNAME_USERRIGHT;
                if (objectTypeName == (typeof(GroupRight).FullName)) return Resources.Strings.OBJNAME_GROUPRIGHT;
                if (objectTypeName == (typeof(Category).FullName)) return Resources.Strings.OBJNAME_CATEGORY;
                if (objectTypeName == (typeof(FolderApptItem).FullName)) return Resources.Strings.OBJNAME_APPT;
                if (objectTypeName == (typeof(FolderTaskItem).FullName)) return Resources.Strings.OBJNAME_TASK;
                if (objectTypeName == (typeof(FolderNoteItem).FullName)) return Resources.Strings.OBJNAME_NOTE;
                if (objectTypeName == (typeof(FolderContactItem).FullName)) return Resources.Strings.OBJNAME_CONTACT;
                if (objectTypeName == (typeof(CustomField).FullName)) return Resources.Strings.OBJNAME_CUSTFIELD;
                if (objectTypeName == (typeof(CustomValue).FullName)) return Resources.Strings.OBJNAME_CUSTVALUE;
                // Unknown type names are returned as given rather than as an error.
                return objectTypeName;
            } catch (Exception ex) {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return objectTypeName;

            }
        }

        /// <summary>
        /// Joins the same property set CloneData copies, with no separators, so "ab"+"c" and
        /// "a"+"bc" give the same hash.
        /// </summary>
        public string GetHashValue() {
            StringBuilder sb = new StringBuilder();
            PropertyInfo[] infos = this.GetType().GetProperties();
            foreach (PropertyInfo info in infos) {
                object[] attrs = info.GetCustomAttributes(typeof(XmlIgnoreAttribute), true);
                if (info.CanWrite && info.CanRead && attrs.Length == 0) {
                    // A null value appends nothing, the same as an empty string.
                    sb.Append(info.GetValue(this, null));
                }
            }
            return getMd5Hash(sb.ToString());
        }

        private static string getMd5Hash(string input) {
            System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create();
            // Encoding.Default is the machine's ANSI code page, so text outside it may hash
            // differently on another device.
            byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));
            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++) {
                // Each byte becomes two lowercase hex digits, giving 32 characters for the 16-byte
                // MD5.
                sBuilder.Append(data[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }

        private void propertyDump() {
            PropertyInfo[] infos = this.GetType().GetProperties();
            foreach (PropertyInfo info in infos) {
                Tracer.WriteLine(GetType() + " => " + 
                    info.Name + ": " + info.GetValue(this, null), Tracer.MessageTypes.Warning, false);
            }
        }
    }
}
