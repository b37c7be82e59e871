using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.Data.Filtering;
using BLL.Resources;

namespace BLL {
    /// <summary>Represents all kind of folders</summary>
    public class Folder : SyncronizableItem {
        /// <summary>Db-fields bindings for this class</summary>
        public class Fields {
            /// <summary>GUID key field binding</summary>
            public static OperandProperty OID { get { return new OperandProperty("OID"); } }
            /// <summary>IsPublic field binding</summary>
            public static OperandProperty IsPublic { get { return new OperandProperty("IsPublic"); } }
            /// <summary>Name field binding</summary>
            public static OperandProperty Name { get { return new OperandProperty("Name"); } }
            /// <summary>Owner field binding</summary>
            public static OperandProperty Owner { get { return new OperandProperty("Owner"); } }
            /// <summary>CanCreateContent field binding</summary>
            public static OperandProperty CanCreateContent { get { return new OperandProperty("CanCreateContent"); } }
            /// <summary>CanReadContent field binding</summary>
            public static OperandProperty CanReadContent { get { return new OperandProperty("CanReadContent"); } }
            /// <summary>CanWriteContent field binding</summary>
            public static OperandProperty CanWriteContent { get { return new OperandProperty("CanWriteContent"); } }
            /// <summary>CanRemoveContent field binding</summary>
            public static OperandProperty CanRemoveContent { get { return new OperandProperty("CanRemoveContent"); } }
            /// <summary>FolderType field binding</summary>
            public static OperandProperty FolderType { get { return new OperandProperty("FolderType"); } }

            /// <summary>
            /// Private so this holder of criteria operands is never instantiated.
            /// </summary>
            private Fields() { }
        }

        private bool isDefaultFolder;
        /// <summary>Indicates whether this is named a default folder or not</summary>
        public bool IsDefaultFolder {
            get { return isDefaultFolder; }
            set { SetPropertyValue<bool>("IsDefaultFolder", ref isDefaultFolder, value); }
        }

        private string name;
        /// <summary>Name of the folder</summary>
        [Size(300)]
        public string Name {
            get { return name; }
            // Cut to 400 characters here, though the column is declared with size 300.
            set { SetPropertyValue<string>("Name", ref name, Truncate400(value)); }
        }

        private int ordercol;
        /// <summary>subfolders in one parent will be ordered by depth</summary>
        public int ORDERCOL
        {
            get { return ordercol; }
            set
            {
                // Returns early when unchanged so no change notification fires.
                if (value == ordercol) return;
                SetPropertyValue<int>("ORDERCOL", ref ordercol, value); 
            }
        }

        /// <summary>The owner of this folder; <code>null</code> for public folders</summary>
        [XmlIgnore]
        [Association("Owner_RootFolders", typeof(User))]
        public User Owner;

        /// <summary>Internal use only</summary>
        Dictionary<int, System.Drawing.Image> typedThumbnailImages = new Dictionary<int, System.Drawing.Image>();
        /// <summary>Get a specialized thumbnail image</summary>
        /// <param name="size">Size of the image</param>
        /// <returns>The thumbnail image of the specified size</returns>
        public System.Drawing.Image GetTypedThumbnailImage(int size) {

            // Cached per size for the life of this object; a later Picture change is not reflected
            // for sizes already cached.
            if (typedThumbnailImages.ContainsKey(size)) {
                return typedThumbnailImages[size];
            }

            System.Drawing.Image img = null;
            if (Picture != null) {
                // Square thumbnail of size by size; the picture's aspect ratio is not kept.
                img = Picture.GetThumbnailImage(size, size, null, IntPtr.Zero);
            } else {
                // Without a picture, appointment folders get the calendar icon and every other
                // type the files icon, whatever the requested size.
                if (this is ApptFolder) {
                    img = Resources.Images.CALENDAR31_16;
                } else {
                    img = Resources.Images.FILES_16;
                }
            }

            // Add would throw on a duplicate size, which the check above prevents.
            typedThumbnailImages.Add(size, img);
            return img;
        }

        Dictionary<int, System.Drawing.Image> thumbnailImages = new Dictionary<int, System.Drawing.Image>();
        /// <summary>Returns a thumbnail image of the specified size for this folder.</summary>
        /// <param name="size">Pixel size of the thumbnail image</param>
        /// <returns>The thumbnail image</returns>
        public System.Drawing.Image GetThumbnailImage(int size) {

            // Separate cache from the typed one, so both can hold different images for the same
            // size.
            if (thumbnailImages.ContainsKey(size)) {
                return thumbnailImages[size];
            }

            // Order of choice: the folder picture, then the owner's picture, then a default person
            // image for owned folders, else a group image for public folders.
            System.Drawing.Image img = null;
            if (Picture != null) {
                img = Picture.GetThumbnailImage(size, size, null, IntPtr.Zero);
            } else if (Owner != null) {
                if (Owner.Picture != null) {
                    img = Owner.Picture.GetThumbnailImage(size, size, null, IntPtr.Zero);
                } else {
                    img = Resources.Images.gender_male.GetThumbnailImage(size, size, null, IntPtr.Zero);
                }
            } else {
                img = Resources.Images.GROUP_32s.GetThumbnailImage(size, size, null, IntPtr.Zero);
            }

            thumbnailImages.Add(size, img);
            return img;
        }

        private System.Drawing.Color color = System.Drawing.Color.White;
        /// <summary>The color that a UI may use for this folder.</summary>
        [ValueConverter(typeof(ColorValueConverter))]
        [XmlIgnore]
        public System.Drawing.Color Color {
            get { return color; }
            set { SetPropertyValue<System.Drawing.Color>("Color", ref color, value); }
        }
        /// <summary>The color version of this folder's color that has a OLE-int value</summary>
        public int ColorOle {
            // OLE colour values drop alpha, so a translucent Color does not round-trip through
            // ColorOle.
            get { return System.Drawing.ColorTranslator.ToOle(Color); }
            set { Color = System.Drawing.ColorTranslator.FromOle(value); }
        }

        /// <summary>A picture which can be set for this folder</summary>
        [Delayed]
        [XmlIgnore]
        [ValueConverter(typeof(ImageValueConverter))]
        public System.Drawing.Image Picture {
            // Delayed: the image is loaded from the database on first read, not with the folder.
            get { return GetDelayedPropertyValue<System.Drawing.Image>("Picture"); }
            set { SetDelayedPropertyValue<System.Drawing.Image>("Picture", value); }
        }
        /// <summary>Serializable version of the Picture-property</summary>
        [NonPersistent]
        [XmlElement("PictureByteArray")]
        public byte[] PictureByteArray {
            // Each read encodes the image anew through its type converter; no bytes are cached.
            get {
                if (Picture != null) {
                    System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(Picture.GetType());
                    return (byte[])converter.ConvertTo(Picture, typeof(byte[]));
                }
                return null;
            }
            set {
                // The stream is left open because a Bitmap built from a stream needs it for the
                // bitmap's lifetime.
                if (value != null)
                    Picture = new System.Drawing.Bitmap(new System.IO.MemoryStream(value));
                else Picture = null;
            }
        }

        /// <summary>Wether this folder does not have a parent folder</summary>
        [XmlIgnore]
        public bool IsRoot {
            // Being a root depends only on Parent; an owned folder can be a root too.
            get { return (Parent == null); }
        }

        /// <summary>The OID of the parent (maybe <code>Guid.Empty</code> )</summary>
        public Guid ParentOid {
            get { if (Parent != null) return Parent.OID; return Guid.Empty; }
        }
        /// <summary>The name of the parent folder (maybe <code>null</code> )</summary>
        public string ParentName {
            get { if (Parent != null) return Parent.Name; return null; }
        }

        /// <summary>Wether this folder is a public folder.</summary>
        [XmlIgnore]
        public bool IsPublic {
            // Public means no owner; a null Owner alone makes a folder public.
            get { return (Owner == null); }
        }

        /// <summary>Gets the display name of the owner of this folder, maybe a 'public' string.</summary>
        [XmlIgnore]
        public string OwnerDisplayName {
            get {
                if (Owner == null) return Strings.PUBLIC;
                return Owner.FullName;
            }
        }
        /// <summary>Gets the 'full display name' of this folder, including all necessary other informaion</summary>
        [XmlIgnore]
        public string ResourceDisplayName {
            get {
                // The default calendar folder is shown by owner only: "Public" or the owner's full
                // name, with no folder name.
                if (Name == Strings.DEF_FODER_CAL) {
                    if (IsPublic) return Strings.FOLDER_PUBLIC_PREFIX;
                    else return OwnerDisplayName;
                }

                string s = Name; 
                // Example: folder "Work" of owner "Ann Lee" shows as "Work " + OF + " Ann Lee"; a
                // public one as "Work (" + prefix + ")".
                if (IsPublic) return s + " (" + Strings.FOLDER_PUBLIC_PREFIX + ")";
                else return s + " " + Strings.OF + " " + OwnerDisplayName;

            }
        }

        public string SortName {
            get {
                // The "0 " prefix makes public folders sort before owned ones, which start with
                // their display name.
                if (IsPublic) return "0 " + name;
                else return ResourceDisplayName;
            }
        }

        /// <summary>returns complete path of the folder (with names and seperated by '/' delimiter)</summary>
        [XmlIgnore]
        public string Path {
            get 
            {
                try
                {
                    // Builds root first, e.g. "Root/Sub/Leaf".
                    Folder cur = this;
                    string path = cur.Name;
                    while (cur.Parent != null)
                    {
                        path = cur.Parent.Name + "/" + path;
                        cur = cur.Parent;
                        // Stops when a folder is its own parent, which would otherwise loop
                        // forever.
                        if (cur == cur.Parent) break;
                    }
                    return path;
                }
                catch (Exception)
                {
                    // Any failure while walking the chain gives an empty path instead of an
                    // exception.
                    return "";
                }
            }
        }

        /// <summary>Readable folder type, e.g. "Appointment Folder", etc.</summary>
        [XmlIgnore]
        public virtual string TypeName {
            get { return "General Folder"; }
        }

        /// <summary>Localized representation of the folder type.</summary>
        [XmlIgnore]
        public string LocalizedTypeName {
            get {
                // Driven by FolderType, which subclasses override; TypeName is a separate
                // unlocalized text.
                switch (FolderType) {
                    case FolderTypes.AppointmentFolder:
                        return Strings.APPOINTMENT_FOLDER;
                    case FolderTypes.TaskFolder:
                        return Strings.TASK_FOLDER;
                    case FolderTypes.ContactFolder:
                        return Strings.CONTACT_FOLDER;
                    case FolderTypes.NoteFolder:
                        return Strings.NOTE_FOLDER;
                    default:
                        return Strings.GENERAL_FOLDER;
                }
            }
        }

        public virtual FolderTypes FolderType {
            get { return FolderTypes.General; }
        }

        [Association("ParentChild")]
        [XmlIgnore] 
        public Folder Parent {
            get { return GetPropertyValue("Parent") as Folder; }
            set {
                // The guard keeps an unchanged assignment from recalculating ORDERCOL.
                if (Parent == value) return;
                SetPropertyValue("Parent", value);
                // Must follow SetPropertyValue, since the depth is counted from the new parent
                // chain.
                ORDERCOL=CalcOrderCol();
            }
        }

        /// <summary>
        /// Depth is the number of ancestors: 0 for a root, 2 for a grandchild.
        /// </summary>
        private int CalcOrderCol()
        {
            int depth = 0;
            CalcOderCol(this, ref depth );
            return depth; 
        }


        /// <summary>
        /// Recursion has no cycle check; a parent loop ends only by an exception, which is traced
        /// and leaves depth at the count reached.
        /// </summary>
        private void CalcOderCol( Folder cat, ref int depth )
        {
            try
            {
                if (cat.Parent != null)
                {
                    depth++;

                    CalcOderCol(cat.Parent, ref depth);
                }
            }
            catch(Exception er)
            {
                BLL.Trace.Tracer.WriteLine(er.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Plain field, not persisted through XPO; it carries the parent id through XML until
        /// SetDesiredReferences resolves it.
        /// </summary>
        private Guid desiredParentId;
        public Guid DesiredParentId {
            get { return desiredParentId; }
            set { desiredParentId = value; }
        }

        /// <summary>
        /// Aggregated: deleting a folder deletes its children too.
        /// </summary>
        [Association("ParentChild"), Aggregated]
        [XmlIgnore]
        public XPCollection<Folder> Children {
            get { return GetCollection<Folder>("Children"); }
        }

        /// <summary>Returns a folder collection holding the child-objects of this folder that are readable by the
        /// acting user</summary>
        [XmlIgnore]
        public XPCollection<Folder> ReadableChildren {
            get {
                // The filter uses CanReadContent, a computed property; it is evaluated per child
                // for the acting user.
                XPCollection<Folder> children = new XPCollection<Folder>(Children, Fields.CanReadContent == new OperandValue(true));
                return children;
            }
        }


        /// <summary>
        /// Like DesiredParentId, it carries the owner id through XML while Owner itself is
        /// XmlIgnore.
        /// </summary>
        private Guid desiredOwnerId;
        public Guid DesiredOwnerId {
            get { return desiredOwnerId; }
            set { desiredOwnerId = value; }
        }

        /// <summary>
        /// Aggregated: rights are deleted with their folder.
        /// </summary>
        [XmlIgnore]
        [Association("Folder_FolderRights", typeof(FolderRight)), Aggregated]
        public XPCollection<FolderRight> FolderRights {
            get { return GetCollection<FolderRight>("FolderRights"); }
        }

        private bool allUsersCanCreate;
        /// <summary>Wether this folder allows that all users can create new content in this folder</summary>
        public bool AllUsersCanCreate {
            get { return allUsersCanCreate; }
            set { SetPropertyValue<bool>("AllUsersCanCreate", ref allUsersCanCreate, value); }
        }
        private bool allUsersCanRead;
        /// <summary>Wether this folder allows that all users can read content in this folder</summary>
        public bool AllUsersCanRead {
            get { return allUsersCanRead; }
            set { SetPropertyValue<bool>("AllUsersCanRead", ref allUsersCanRead, value); }
        }
        private bool allUsersCanWrite;
        /// <summary>Wether this folder allows that all users can write content in this folder</summary>
        public bool AllUsersCanWrite {
            get { return allUsersCanWrite; }
            set { SetPropertyValue<bool>("AllUsersCanWrite", ref allUsersCanWrite, value); }
        }
        private bool allUsersCanRemove;
        /// <summary>Wether this folder allows that all users can remove content in this folder</summary>
        public bool AllUsersCanRemove {
            get { return allUsersCanRemove; }
            set { SetPropertyValue<bool>("AllUsersCanRemove", ref allUsersCanRemove, value); }
        }

        /// <summary>Indicates whether the acting user can create content in this folder</summary>
        [XmlIgnore]
        public bool CanCreateContent {
            // Order of checks: public or open to all, then owner, then any group right, then a
            // user right; the first match grants.
            get {
                if (IsPublic || AllUsersCanCreate) return true;

                // Without an acting user only public or all-users folders grant access.
                User user = App.Instance.GetActingUser(Session);
                if (user == null) return false;

                if (user == this.Owner) return true;

                // One query per group the user belongs to, so the cost grows with group count.
                foreach (Group grp in user.Groups) {
                    GroupRight gr = Session.FindObject<GroupRight>(
                        GroupRight.Fields.Folder == new OperandValue(this) &
                        GroupRight.Fields.Group == new OperandValue(grp) &
                        GroupRight.Fields.Create == new OperandValue(true));
                    if (gr != null) return true;
                }

                UserRight ur = Session.FindObject<UserRight>(
                    UserRight.Fields.Folder == new OperandValue(this) &
                    UserRight.Fields.User == new OperandValue(user) &
                    UserRight.Fields.Create == new OperandValue(true));
                if (ur != null) return true;

                return false;
            }
        }

        /// <summary>Indicates whether the acting user can read content in this folder</summary>
        [XmlIgnore]
        public bool CanReadContent {
            get {
                // Same order of checks as CanCreateContent, against the Read flag.
                if (IsPublic || AllUsersCanRead) return true;

                User user = App.Instance.GetActingUser(Session);
                if (user == null) return false;

                if (user == Owner) return true;

                foreach (Group grp in user.Groups) {
                    GroupRight gr = Session.FindObject<GroupRight>(
                        GroupRight.Fields.Folder == new OperandValue(this) &
                        GroupRight.Fields.Group == new OperandValue(grp) &
                        GroupRight.Fields.Read == new OperandValue(true));
                    if (gr != null) return true;
                }

                UserRight ur = Session.FindObject<UserRight>(
                    UserRight.Fields.Folder == new OperandValue(this) &
                    UserRight.Fields.User == new OperandValue(user) &
                    UserRight.Fields.Read == new OperandValue(true));
                if (ur != null) return true;

                return false;
            }
        }

        /// <summary>Indicates whether the acting user can write content in this folder</summary>
        [XmlIgnore]
        public bool CanWriteContent {
            get {
                // Same order of checks as CanCreateContent, against the Write flag.
                if (IsPublic || AllUsersCanWrite) return true;

                User user = App.Instance.GetActingUser(Session);
                if (user == null) return false;

                if (user == Owner) return true;

                foreach (Group grp in user.Groups) {
                    GroupRight gr = Session.FindObject<GroupRight>(
                        GroupRight.Fields.Folder == new OperandValue(this) &
                        GroupRight.Fields.Group == new OperandValue(grp) &
                        GroupRight.Fields.Write == new OperandValue(true));
                    if (gr != null) return true;
                }

                UserRight ur = Session.FindObject<UserRight>(
                    UserRight.Fields.Folder == new OperandValue(this) &
                    UserRight.Fields.User == new OperandValue(user) &
                    UserRight.Fields.Write == new OperandValue(true));
                if (ur != null) return true;

                return false;
            }
        }

        /// <summary>Indicates whether the acting user can remove content in this folder</summary>
        [XmlIgnore]
        public bool CanRemoveContent {
            get {
                // Same order of checks as CanCreateContent, against the Remove flag.
                if (IsPublic || AllUsersCanRemove) return true;

                User user = App.Instance.GetActingUser(Session);
                if (user == null) return false;

                if (user == Owner) return true;

                foreach (Group grp in user.Groups) {
                    GroupRight gr = Session.FindObject<GroupRight>(
                        GroupRight.Fields.Folder == new OperandValue(this) &
                        GroupRight.Fields.Group == new OperandValue(grp) &
                        GroupRight.Fields.Remove == new OperandValue(true));
                    if (gr != null) return true;
                }

                UserRight ur = Session.FindObject<UserRight>(
                    UserRight.Fields.Folder == new OperandValue(this) &
                    UserRight.Fields.User == new OperandValue(user) &
                    UserRight.Fields.Remove == new OperandValue(true));
                if (ur != null) return true;

                return false;
            }
        }

        /// <summary>Default constructor which deserializes the Xpo session context - used only internally.</summary>
        public Folder() : base(App.Instance.DefaultDesirializationSession) { }

        /// <summary>Constructor to be used to initialize a new object w/ a given session context.</summary>
        /// <param name="session">The session context to be used for this object</param>
        public Folder(Session session) : base(session) { }

        /// <summary>Default ToString</summary>
        /// <returns>The local name of the folder (without owner)</returns>
        public override string ToString() {
            return ResourceDisplayName;
        }

        /// <summary>Internal</summary>
        [XmlIgnore]
        private string PathWithoutRoot {
            get {
                Folder cur = this;
                string path = cur.Name;
                // Stops below the root, so the root's name is left out: "Root/Sub/Leaf" gives
                // "Sub/Leaf".
                while (cur.Parent != null && cur.Parent.Parent != null) {
                    path = cur.Parent.Name + "/" + path;
                    cur = cur.Parent;
                }
                return path;
            }
        }

        public override string ToMimeString(string mimeType) {
            // The ids are captured before serializing because Owner and Parent are XmlIgnore and
            // only these ids reach the XML.
            this.DesiredOwnerId = (Owner != null) ? Owner.OID : Guid.Empty;
            this.DesiredParentId = (Parent != null) ? Parent.OID : Guid.Empty;

            switch (mimeType) {
                case "text/xml": return ToXMLString();
                // Only "text/xml" is handled; any other type throws.
                default: throw new NotImplementedException("ToMimeString not implemented for specified ContentType.");
            }
        }
        /// <summary>
        /// Static and rebuilt whenever the caller's type differs from the type it was built for.
        /// </summary>
        private static System.Xml.Serialization.XmlSerializer xmlSerializer;
        private static Type xmlSerializerType;
        public virtual string ToXMLString() {
            try {
                System.Xml.Serialization.XmlSerializer serializer = xmlSerializer;
                if (serializer == null || xmlSerializerType != GetType()) {
                    serializer = new System.Xml.Serialization.XmlSerializer(GetType());
                    xmlSerializer = serializer;
                    xmlSerializerType = GetType();
                }
                System.IO.TextWriter writer = new System.IO.StringWriter();
                serializer.Serialize(writer, this);
                string xml = writer.ToString();
                // The XML is returned encoded, not as plain text.
                return LowLevelTools.Tools.EncodeTo64(xml);
            } catch (Exception ex) {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), Trace.Tracer.MessageTypes.Error);
                // Failures are traced and yield null, so callers must check for null.
                return null;
            }
        }

        public override void SetDesiredReferences(Session session) {
            // InTransaction also finds objects created but not yet committed in this session, so
            // they can be linked in the same sync pass.
            Owner = session.FindObject<User>(PersistentCriteriaEvaluationBehavior.InTransaction,
                User.Fields.OID == new OperandValue(DesiredOwnerId));
            // Setting Parent also recalculates ORDERCOL from the found chain; an empty or unknown
            // id leaves the folder a root.
            Parent = session.FindObject<Folder>(PersistentCriteriaEvaluationBehavior.InTransaction,
                Folder.Fields.OID == new OperandValue(DesiredParentId));
            if (Parent != null) Parent.Children.Add(this);
            // Added as the owner's root folder only when the owner has none yet.
            if (Owner != null && Parent == null && Owner.RootFolders.Count == 0) {
                Owner.RootFolders.Add(this);
            }
        }

        protected override void OnSaving() {
            base.OnSaving();
        }
    }
}
