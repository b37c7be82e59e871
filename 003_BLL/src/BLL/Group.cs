/*
 * Models a user group with a many-to-many Users association and an aggregated set of group rights.
 * Membership is not written to XML. OnSaving writes the members' OIDs into DesiredUserIds as one
 * comma-separated string, and SetDesiredReferences rebuilds Users from that string after a sync.
 */
using System;
using System.Xml.Serialization;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace BLL
{
    /// <summary>
    /// A group of users; folder rights can be given to a group.
    /// </summary>
    public class Group : SyncronizableItem
    {
        private string name;
        [Size(300)]
        public string Name
        {
            get { return name; }
            set { SetPropertyValue("Name", ref name, value); }
        }

        [XmlIgnore]
        [Association("UserGroups", typeof(User))]
        public XPCollection<User> Users
        {
            get { return GetCollection<User>("Users"); }
        }

        [XmlIgnore]
        [Association("Group_GroupRights", typeof(GroupRight)), Aggregated]
        public XPCollection<GroupRight> GroupRights
        {
            get { return GetCollection<GroupRight>("GroupRights"); }
        }

        private string desiredUserIds;
        /// <summary>The members' OIDs, comma separated, as they travel in a sync.</summary>
        [Size(SizeAttribute.Unlimited)]
        public string DesiredUserIds
        {
            get { return desiredUserIds; }
            set { SetPropertyValue("DesiredUserIds", ref desiredUserIds, value); }
        }

        public Group() : base(App.Instance.DefaultDesirializationSession) { }

        public Group(Session session) : base(session) { }

        protected override void OnSaving()
        {
            base.OnSaving();
            // Example: members with OIDs a and b give "a,b"; a group with no members gives an
            // empty string.
            string ids = "";
            foreach (User user in Users)
                ids += (ids.Length > 0 ? "," : "") + user.OID;
            DesiredUserIds = ids;
        }

        /// <summary>
        /// Makes the members the users listed in DesiredUserIds.
        /// </summary>
        public override void SetDesiredReferences(Session session)
        {
            // Walks backwards so removing an item does not shift the indexes still to be visited.
            // The collection ends up holding exactly the listed users.
            for (int i = Users.Count - 1; i >= 0; i--)
                Users.Remove(Users[i]);
            // A null string counts as empty, and RemoveEmptyEntries skips blanks, so "a,,b" yields
            // a and b.
            foreach (string id in (DesiredUserIds ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // new Guid throws a FormatException on a malformed id, which stops the rebuild
                // partway through.
                User user = session.FindObject<User>(PersistentCriteriaEvaluationBehavior.InTransaction, User.Fields.OID == new OperandValue(new Guid(id)));
                // Ids without a matching user are skipped, so the group can end up with fewer
                // members than listed.
                if (user != null)
                    Users.Add(user);
            }
        }

        public override string ToMimeString(string mimeType)
        {
            throw new NotImplementedException("ToMimeString not implemented for specified ContentType.");
        }
    }
}
