/*
 * Persistent XPO lookup type for phone number kinds, storing English and German names and
 * aggregating the PhoneNumber objects linked through the "PhoneNumberTypes" association.
 */
using DevExpress.Xpo;

using System.Threading;

namespace BLL
{
    public class PhoneNumberType : XPCustomObject
    {
        /// <summary>
        /// KeyAttribute(true) lets XPO generate the key value when the object is saved.
        /// </summary>
        [PersistentAttribute, KeyAttribute(true)]
        public int OID;

        [SizeAttribute(300)]
        public string TypeName_EN
        {
            get
            {
                return GetPropertyValue<string>("TypeName_EN");
            }
            set
            {
                // The value passes through SyncronizableItem.Truncate400 before storing.
                SetPropertyValue<string>("TypeName_EN", SyncronizableItem.Truncate400(value));
            }
        }

        [SizeAttribute(300)]
        public string TypeName_DE
        {
            get
            {
                return GetPropertyValue<string>("TypeName_DE");
            }
            set
            {
                SetPropertyValue<string>("TypeName_DE", SyncronizableItem.Truncate400(value));
            }
        }

        public string TypeName
        {
            get
            {
                // Only the exact culture name "de-DE" picks German; cultures such as "de-AT" or
                // "de-CH" fall back to English.
                if (Thread.CurrentThread.CurrentCulture.Name == "de-DE")
                    return TypeName_DE;
                else
                    return TypeName_EN;
            }
        }

        /// <summary>
        /// Aggregated, so XPO deletes the linked PhoneNumbers when this type is deleted.
        /// </summary>
        [AggregatedAttribute, AssociationAttribute("PhoneNumberTypes")]
        public XPCollection<PhoneNumber> PhoneNumbers
        {
            get { return GetCollection<PhoneNumber>("PhoneNumbers"); }
        }

        public PhoneNumberType(Session session) : base(session) {}
    }
}
