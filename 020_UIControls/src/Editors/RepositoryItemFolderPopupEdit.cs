/*
 * Provides a DevExpress popup editor for grid cells that shows a tree of folders and lets the user
 * tick which folders a FolderTaskItem belongs to. A static constructor registers the editor under
 * FolderPopupEditName. OnLoaded creates the popup, builds the tree and calls LoadFolders, which
 * obtains a Session (raising SessionRequired when none is set) and binds the folders through the
 * Folders setter. Before each popup opens, QueryPopUp takes the FolderItem from the focused grid
 * row. The display handler derives each tick from that item's Folders, a mouse-up adds or removes
 * the clicked folder, and the check cell is painted in the folder's colour.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

using BLL;
using Trace = BLL.Trace;

using DevExpress.Xpo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Designer;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Popup;

namespace UIControls.Editors
{
    [UserRepositoryItem("RegisterFolderPopupEdit")]
    public partial class RepositoryItemFolderPopupEdit : RepositoryItemPopupContainerEdit
    {
        /// <summary>
        /// Shared key between the registration call and EditorTypeName.
        /// </summary>
        public const string FolderPopupEditName = "FolderPopupEdit";

        private TreeListColumn nameCol = new TreeListColumn();
        private TreeListColumn checkCol = new TreeListColumn();

        private RepositoryItemCheckEdit checkEdit = new RepositoryItemCheckEdit();
        private int oneIndentWidth = -1;


        public RepositoryItemFolderPopupEdit() {
            // Each instance refreshes FolderItem from the focused grid row just before its popup
            // is shown.
            this.QueryPopUp += new System.ComponentModel.CancelEventHandler(RepositoryItemFolderPopupEdit_QueryPopUp);
        }

        private void RepositoryItemFolderPopupEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e) {

            try {

                // Works only when the editor sits directly in a GridControl. A failed cast is
                // traced, and because e.Cancel stays false the popup still opens with the last
                // FolderItem.
                FolderPopupEdit fpe = (FolderPopupEdit)(sender);
                GridControl grid = (GridControl)fpe.Parent;

                GridView gridView = (GridView)(grid).FocusedView;

                // A row that is not a FolderItem yields null, which the display handler shows as
                // indeterminate boxes.
                FolderItem folderItem = (gridView.GetRow(gridView.FocusedRowHandle) as FolderItem);

                FolderItem = folderItem;
            }
            catch (Exception ex) {
                Trace.Tracer.WriteLine(ex.ToString(), Trace.Tracer.MessageTypes.DESIGN_VIOLATION);
            }
        }


        /// <summary>
        /// Registration happens once, when the type is first used.
        /// </summary>
        static RepositoryItemFolderPopupEdit() {
            RegisterFolderPopupEdit();
        }

        public static void RegisterFolderPopupEdit() {
            Image img = null;
            try {
                // Any failure to read the embedded image leaves img null, and the editor is still
                // registered below.
                img = (Bitmap)Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DevExpress.CustomEditors.CustomEdit.bmp"));
            }
            catch {
            }

            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(FolderPopupEditName, typeof(FolderPopupEdit), typeof(RepositoryItemFolderPopupEdit), typeof(FolderPopupEditViewInfo), new FolderPopupEditPainter(), true, img));
        }


        public override string EditorTypeName {
            get {
                return FolderPopupEditName;
            }
        }

        public override void Assign(RepositoryItem item) {
            // Update batching keeps change notifications together while copying; finally closes
            // the update on the early return too.
            BeginUpdate();
            try {
                base.Assign(item);
                RepositoryItemFolderPopupEdit source = item as RepositoryItemFolderPopupEdit;
                if (source == null)
                    return;

                // Only the Session is copied, and through the field, so no separate change
                // notification is raised; FolderItem and the folder list are not carried over.
                this.session = source.Session;


            }
            finally {
                EndUpdate();
            }
        }

        // Initialize the popup control and load the data in it
        protected override void OnLoaded() {
            base.OnLoaded();
            // The container must exist before CreateControls adds the tree to it, and the tree
            // must exist before LoadFolders binds data to it through the Folders setter.
            this.Properties.PopupControl = new PopupContainerControl();
            CreateControls();

            LoadFolders();
        }


        public override string GetDisplayText(FormatInfo format, object editValue) {
            if (editValue != null) {
                if (editValue is Guid) {

                    // A Guid edit value is resolved as a FolderItem key in Session. A missing
                    // object, or any other kind of value, falls back to the base text; otherwise
                    // the cell shows GetFoldersCSV joined with a comma and a space.
                    FolderItem lookupMessage = Session.GetObjectByKey<FolderItem>(editValue);

                    if (lookupMessage == null)
                        return base.GetDisplayText(format, editValue);

                    return format.GetDisplayText(lookupMessage.GetFoldersCSV(", "));
                }
            }

            return base.GetDisplayText(format, editValue);
        }


        public event EventHandler<SessionEventArgs> SessionRequired;


        private DevExpress.Xpo.Session session;
        private FolderItem folderItem;
        private XPCollection<Folder> folders;
        private Dictionary<String, Color> ownerIdColors;
        private TreeList treeList;



        public Session Session {
            get {
                return this.session;
            }

            set {
                if ((this.session == value))
                    return;
                this.session = value;
                this.OnPropertiesChanged();
            }
        }


        public FolderItem FolderItem {
            get {
                return folderItem;
            }

            set {
                if ((this.folderItem == value))
                    return;
                this.folderItem = value;
                this.OnPropertiesChanged();
            }
        }


        public XPCollection<Folder> Folders {
            get {
                return this.folders;
            }
            set {
                // The collection is kept even before the tree exists; once the tree exists,
                // assigning here rebinds it straight away.
                this.folders = value;
                if (treeList != null)
                    treeList.DataSource = value;
            }
        }


        public void LoadFolders() {

            // In the designer no data is loaded, so no session is needed there.
            if (this.DesignMode)
                return;

            if (null == this.Session) {
                if (null == this.SessionRequired)
                    throw new Exception("SessionRequired event not registered. Please register to provide a valid session.");

                // The args start with a null Session, and a handler must fill args.Session, which
                // is then read back and stored through the Session setter. Without a handler, or
                // if the handler leaves the session null, loading stops with an exception.
                SessionEventArgs args = new SessionEventArgs(null);
                this.SessionRequired(this, args);
                this.Session = args.Session;
                if (null == this.Session)
                    throw new Exception("Session must not be null");
            }

            // Assigned through the Folders setter so the tree is bound to the new collection at
            // once.
            this.Folders = App.Instance.GetTaskFoldersWithCreateRight(this.Session);
        }


        private void CreateControls() {
            treeList = new TreeList();

            nameCol.Caption = Resources.Strings.FOLDER;
            // The same property is returned for this column by tree_GetNodeDisplayValue.
            nameCol.FieldName = "ResourceDisplayName";
            nameCol.Visible = true;
            nameCol.VisibleIndex = 0;
            nameCol.Width = 200;
            nameCol.OptionsColumn.AllowEdit = false;

            checkCol.Caption = Resources.Strings.ATTENDANCE;
            checkCol.Visible = true;

            checkCol.VisibleIndex = 1;
            checkCol.ColumnEdit = checkEdit;
            // checkCol has no FieldName. It is unbound Boolean, and its value comes only from
            // tree_GetNodeDisplayValue, which matches it by column reference rather than by name.
            checkCol.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
            checkCol.Width = 10;

            treeList.Columns.AddRange(new TreeListColumn[] { nameCol, checkCol });
            treeList.OptionsView.ShowIndicator = false;
            treeList.OptionsView.ShowHorzLines = false;
            treeList.OptionsView.ShowVertLines = false;

            treeList.TreeLineStyle = LineStyle.Percent50;
            treeList.Name = "treeListRepositoryFolders1";

            // OID and ParentOid of each Folder form the hierarchy shown in the tree.
            treeList.KeyFieldName = "OID";
            treeList.ParentFieldName = "ParentOid";

            treeList.RepositoryItems.AddRange(new RepositoryItem[] { checkEdit });
            treeList.CustomDrawNodeIndent += new CustomDrawNodeIndentEventHandler(tree_CustomDrawNodeIndent);
            treeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(tree_CustomDrawNodeCell);

            treeList.GetNodeDisplayValue += new GetNodeDisplayValueEventHandler(tree_GetNodeDisplayValue);

            // MouseUp is attached to the repository check editor, so the handler receives the
            // in-place CheckEdit as sender.
            checkEdit.MouseUp += new MouseEventHandler(checkEdit_MouseUp);

            treeList.Dock = System.Windows.Forms.DockStyle.Fill;

            this.Properties.PopupControl.Width = 300;
            this.Properties.PopupControl.Height = 300;
            this.Properties.PopupControl.Controls.Add(treeList);
        }


        void checkEdit_MouseUp(object sender, MouseEventArgs e) {
            try {
                CheckEdit ce = (CheckEdit)(sender);
                // Maps the click from editor coordinates to screen coordinates and then to tree
                // coordinates to find the node under the pointer.
                Point pt = ce.PointToScreen(e.Location);
                Point mouse = treeList.PointToClient(pt);
                TreeListHitInfo info = treeList.CalcHitInfo(mouse);

                // The node Id is used as a position in the bound collection, so this relies on the
                // nodes matching the collection order; with no node under the pointer this throws
                // and is traced.
                Folder folder = ((XPCollection<Folder>)treeList.DataSource)[info.Node.Id];
                // Only a FolderTaskItem carries a Folders collection; for any other item, or for
                // null, the click changes nothing in the data.
                if (this.FolderItem is FolderTaskItem) {
                    // Checked is read as the state after the click, as in the category editor:
                    // an unticked box removes the folder and a ticked box adds it.
                    if (!ce.Checked) {
                        ((FolderTaskItem)this.FolderItem).Folders.Remove((TaskFolder)folder);
                        ce.Checked = false;
                    }
                    else {
                        ((FolderTaskItem)this.FolderItem).Folders.Add((TaskFolder)folder);
                        ce.Checked = true;
                    }
                }
            }
            catch (Exception ex) {
                // A folder that cannot be cast to TaskFolder also ends up here and is only traced.
                Trace.Tracer.WriteLine(ex.ToString(), Trace.Tracer.MessageTypes.SILENCE, "Error while retrieving folder in ContactView.");
            }
        }


        void tree_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e) {
            try {
                if (e.Column == checkCol) {   // check column
                    if (FolderItem == null) {
                        e.Value = System.Windows.Forms.CheckState.Indeterminate;
                        return;
                    }

                    // Unlike the click handler, this takes the record from the node itself, so a
                    // node with no Folder record leaves the value unchanged.
                    Folder folder = treeList.GetDataRecordByNode(e.Node) as Folder;
                    if (folder == null)
                        return;

                    // For a FolderItem that is not a FolderTaskItem the value stays as supplied.
                    // Example: for a FolderTaskItem whose Folders holds the folder with OID 7,
                    // that node's box shows ticked and every other node's box shows unticked.
                    if (this.FolderItem is BLL.FolderTaskItem) {
                        if (((FolderTaskItem)this.FolderItem).Folders.Lookup(folder.OID) != null)
                            e.Value = true;
                        else
                            e.Value = false;
                    }

                }
                if (e.Column == nameCol) {
                    Folder folder = treeList.GetDataRecordByNode(e.Node) as Folder;
                    if (folder == null)
                        return;
                    e.Value = folder.ResourceDisplayName;

                }

            }
            catch (Exception ex) {
                Trace.Tracer.WriteLine(ex.ToString(), Trace.Tracer.MessageTypes.SILENCE, "Error while displaying categories in ContactView.");
            }
        }


        void tree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e) {
            try {
                if (e.Column == checkCol) {
                    Folder folder = treeList.GetDataRecordByNode(e.Node) as Folder;
                    if (folder == null)
                        return;

                    // The whole check cell is flooded with the folder's Color, and the appearance
                    // background is set to match. e.Handled stays false, so the default drawing,
                    // including the check box, still follows.
                    SolidBrush brush = new SolidBrush(folder.Color);
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    // A new brush is made for each cell drawn, so it is disposed right after
                    // filling.
                    brush.Dispose();
                    e.Appearance.BackColor = folder.Color;
                }
            }
            catch (Exception ex) {
                Trace.Tracer.WriteLine(ex.ToString(), Trace.Tracer.MessageTypes.SILENCE, "Error while displaying categories in ContactView.");
            }
        }
    }
}
