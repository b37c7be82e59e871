/*
 * Persists a phone number as an XPO object tied to one contact and one phone number type, with a
 * flag marking the contact's main number. Every setter goes through SetPropertyValue so the
 * session tracks changes, and the two associations live in the base class's property store rather
 * than in fields.
 */
using System;
using DevExpress.Xpo;
using System.Security;
using System.Security.Cryptography;

namespace BLL
{
    public class PhoneNumber : SyncronizableItem
    {
        private string number;
        private bool isMainNumber;

        [Size(300)]
        public string Number
        {
            get { return number; }
            set { SetPropertyValue("Number", ref number, Truncate400(value)); }
        }

        public bool IsMainNumber
        {
            get { return isMainNumber; }
            set { SetPropertyValue("IsMainNumber", ref isMainNumber, value); }
        }

        [Association("PhoneNumberTypes")]
        public PhoneNumberType PhoneNumberType
        {
            get { return GetPropertyValue("PhoneNumberType") as PhoneNumberType; }
            set { SetPropertyValue("PhoneNumberType", value); }
        }

        [Association("PhoneNumbers")]
        public FolderContactItem Contact
        {
            get
            {
                return GetPropertyValue("Contact") as FolderContactItem;
            }
            set { SetPropertyValue("Contact", value); }
        }

        /// <summary>
        /// With no session given, the object is bound to the application's default deserialization
        /// session.
        /// </summary>
        public PhoneNumber()
            : base(App.Instance.DefaultDesirializationSession) { }

        public PhoneNumber(Session session)
            : base(session) { }

        public override void SetDesiredReferences(Session session)
        {
        }

        public override string ToMimeString(string mimeType)
        {
            // Every MIME type reaches this throw, so callers cannot get a MIME form of a phone
            // number.
            throw new Exception("ToMimeString not implemented for specified ContentType.");
        }
    }
}
