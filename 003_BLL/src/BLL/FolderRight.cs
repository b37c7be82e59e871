/*
 * Models access rights on folders. FolderRight holds the folder and the four flags, and UserRight
 * and GroupRight add the user or the group that holds the right. Object references are not written
 * to XML, so each one is mirrored in a Guid: OnSaving copies the referenced object's OID into that
 * Guid. After the item arrives through a sync, SetDesiredReferences finds the object again by that
 * id in the given session. Subclasses call the base methods first, so the folder and the holder
 * are handled together. The nested Fields classes supply criteria operands.
 */
using System;
using System.Xml.Serialization;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace BLL
{
    /// <summary>
    /// What may be done with the content of a folder: create, read, write, remove. Given to a
    /// user (UserRight) or a group (GroupRight).
    /// </summary>
    public class FolderRight : SyncronizableItem
    {
        public class Fields
        {
            public static OperandProperty OID { get { return new OperandProperty("OID"); } }
            public static OperandProperty Folder { get { return new OperandProperty("Folder"); } }
            public static OperandProperty Create { get { return new OperandProperty("Create"); } }
            public static OperandProperty Read { get { return new OperandProperty("Read"); } }
            public static OperandProperty Write { get { return new OperandProperty("Write"); } }
            public static OperandProperty Remove { get { return new OperandProperty("Remove"); } }
            /// <summary>
            /// Protected rather than private so UserRight.Fields and GroupRight.Fields can derive
            /// from this class.
            /// </summary>
            protected Fields() { }
        }

        private Folder folder;
        /// <summary>
        /// Not serialized; DesiredFolderId carries the folder instead.
        /// </summary>
        [XmlIgnore]
        [Association("Folder_FolderRights")]
        public Folder Folder
        {
            get { return folder; }
            set { SetPropertyValue("Folder", ref folder, value); }
        }

        private bool create;
        public bool Create
        {
            get { return create; }
            set { SetPropertyValue("Create", ref create, value); }
        }

        private bool read;
        public bool Read
        {
            get { return read; }
            set { SetPropertyValue("Read", ref read, value); }
        }

        private bool write;
        public bool Write
        {
            get { return write; }
            set { SetPropertyValue("Write", ref write, value); }
        }

        private bool remove;
        public bool Remove
        {
            get { return remove; }
            set { SetPropertyValue("Remove", ref remove, value); }
        }

        private Guid desiredFolderId;
        public Guid DesiredFolderId
        {
            get { return desiredFolderId; }
            set { SetPropertyValue("DesiredFolderId", ref desiredFolderId, value); }
        }

        public FolderRight() : base(App.Instance.DefaultDesirializationSession) { }

        public FolderRight(Session session) : base(session) { }

        protected override void OnSaving()
        {
            // The base saving logic runs before the id is captured.
            base.OnSaving();
            // Guid.Empty stands for "no folder", so the id always matches the reference at the
            // moment of saving.
            DesiredFolderId = Folder != null ? Folder.OID : Guid.Empty;
        }

        public override void SetDesiredReferences(Session session)
        {
            // InTransaction also searches objects that are changed but not yet committed in the
            // session, so a folder received in the same sync is found. If no folder has that id,
            // Folder becomes null.
            Folder = session.FindObject<Folder>(PersistentCriteriaEvaluationBehavior.InTransaction, BLL.Folder.Fields.OID == new OperandValue(DesiredFolderId));
        }

        public override string ToMimeString(string mimeType)
        {
            throw new NotImplementedException("ToMimeString not implemented for specified ContentType.");
        }
    }

    /// <summary>A folder right of one user.</summary>
    public class UserRight : FolderRight
    {
        /// <summary>
        /// Hides FolderRight.Fields with new but inherits its operands, so UserRight.Fields.Folder
        /// and UserRight.Fields.User both work.
        /// </summary>
        public new class Fields : FolderRight.Fields
        {
            public static OperandProperty User { get { return new OperandProperty("User"); } }
            private Fields() { }
        }

        private User user;
        [XmlIgnore]
        [Association("User_UserRights")]
        public User User
        {
            get { return user; }
            set { SetPropertyValue("User", ref user, value); }
        }

        private Guid desiredUserId;
        public Guid DesiredUserId
        {
            get { return desiredUserId; }
            set { SetPropertyValue("DesiredUserId", ref desiredUserId, value); }
        }

        public UserRight() : base(App.Instance.DefaultDesirializationSession) { }

        public UserRight(Session session) : base(session) { }

        protected override void OnSaving()
        {
            base.OnSaving();
            // Same pattern as the folder id: the user's OID, or Guid.Empty when there is no user.
            DesiredUserId = User != null ? User.OID : Guid.Empty;
        }

        public override void SetDesiredReferences(Session session)
        {
            // Restores the folder first, then the user.
            base.SetDesiredReferences(session);
            User = session.FindObject<User>(PersistentCriteriaEvaluationBehavior.InTransaction, BLL.User.Fields.OID == new OperandValue(DesiredUserId));
        }
    }

    /// <summary>A folder right of a group.</summary>
    public class GroupRight : FolderRight
    {
        public new class Fields : FolderRight.Fields
        {
            public static OperandProperty Group { get { return new OperandProperty("Group"); } }
            private Fields() { }
        }

        private Group group;
        [XmlIgnore]
        [Association("Group_GroupRights")]
        public Group Group
        {
            get { return group; }
            set { SetPropertyValue("Group", ref group, value); }
        }

        private Guid desiredGroupId;
        public Guid DesiredGroupId
        {
            get { return desiredGroupId; }
            set { SetPropertyValue("DesiredGroupId", ref desiredGroupId, value); }
        }

        public GroupRight() : base(App.Instance.DefaultDesirializationSession) { }

        public GroupRight(Session session) : base(session) { }

        protected override void OnSaving()
        {
            base.OnSaving();
            DesiredGroupId = Group != null ? Group.OID : Guid.Empty;
        }

        public override void SetDesiredReferences(Session session)
        {
            base.SetDesiredReferences(session);
            // Builds the OID operand by name; it is equal to Fields.OID.
            Group = session.FindObject<Group>(PersistentCriteriaEvaluationBehavior.InTransaction, new OperandProperty("OID") == new OperandValue(DesiredGroupId));
        }
    }
}
