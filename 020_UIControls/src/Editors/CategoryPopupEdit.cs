/*
 * Provides a DevExpress popup editor for grid cells that lets the user tick which Category objects
 * belong to the FolderItem in the focused grid row. A static constructor registers the editor,
 * view info and painter under one name, and OnLoaded builds a popup holding a two-column TreeList
 * and then loads the categories. Before each popup opens, QueryPopUp reads the focused row's
 * FolderItem. The tree's display handler then derives each tick from that item's Categories, and a
 * mouse-up on a check box adds the category to the item or removes it. The cell text comes from
 * GetDisplayText, which resolves a Guid edit value through Session.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using BLL;
using Trace = BLL.Trace;

using DevExpress.Xpo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Designer;
using DevExpress.XtraEditors.Popup;

namespace UIControls.Editors
{
    [UserRepositoryItem("RegisterCategoryPopupEdit")]
    public partial class RepositoryItemCategoryPopupEdit : RepositoryItemPopupContainerEdit
    {
        /// <summary>
        /// Key under which the editor is registered; EditorTypeName returns the same string, so the
        /// repository item and the registered editor classes are matched through it.
        /// </summary>
        public const string CategoryPopupEditName = "CategoryPopupEdit";


        /// <summary>
        /// Runs once, before the type is first used, so the editor is registered before any
        /// instance of this repository item exists.
        /// </summary>
        static RepositoryItemCategoryPopupEdit()
        {
            RegisterCategoryPopupEdit();
        }



        public RepositoryItemCategoryPopupEdit()
        {
            // Every instance hooks this, so FolderItem is refreshed from the grid just before its
            // popup is shown.
            this.QueryPopUp += new System.ComponentModel.CancelEventHandler(RepositoryItemCategoryPopupEdit_QueryPopUp);
        }

        private void RepositoryItemCategoryPopupEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Assumes the editor is hosted directly inside a GridControl as an in-place cell
                // editor. With any other host a cast fails and the exception is traced. The popup
                // still opens with the previous FolderItem, since e.Cancel is never set.
                CategoryPopupEdit cpe = (CategoryPopupEdit)(sender);
                GridControl grid = (GridControl)cpe.Parent;

                GridView gridView = (GridView)(grid).FocusedView;
                // The as cast yields null when the focused row is not a FolderItem; the tree then
                // draws every box as indeterminate.
                FolderItem folderItem = (gridView.GetRow(gridView.FocusedRowHandle) as FolderItem);
                this.FolderItem = folderItem;
                // Expanding after FolderItem is set shows the whole category hierarchy each time
                // the popup opens.
                this.treeList.ExpandAll();
            }
            catch (Exception ex)
            {
                Trace.Tracer.WriteLine(ex.ToString(), Trace.Tracer.MessageTypes.DESIGN_VIOLATION);
            }
        }


        public static void RegisterCategoryPopupEdit()
        {
            Image img = null;
            try
            {
                // A missing resource or an unreadable image throws inside the try, and the empty
                // catch swallows it, so registration below still runs with a null image.
                img = (Bitmap)Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DevExpress.CustomEditors.CustomEdit.bmp"));
            }
            catch
            {
            }

            // Ties the editor name to the editor, repository item, view-info and painter types;
            // the true flag and the image are passed straight to EditorClassInfo.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CategoryPopupEditName, typeof(CategoryPopupEdit), typeof(RepositoryItemCategoryPopupEdit), typeof(CategoryPopupEditViewInfo), new CategoryPopupEditPainter(), true, img));
        }


        public override string EditorTypeName
        {
            get
            {
                return CategoryPopupEditName;
            }
        }

        public override void Assign(RepositoryItem item)
        {
            // BeginUpdate and EndUpdate batch the change notifications raised while copying; the
            // finally block closes the update even when the early return below is taken.
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepositoryItemCategoryPopupEdit source = item as RepositoryItemCategoryPopupEdit;
                if (source == null)
                    return;

                // Writes the fields directly rather than through the setters, so no extra
                // OnPropertiesChanged is raised; FolderItem is not copied and is refilled by
                // QueryPopUp.
                this.session = source.Session;
                this.useContactCats = source.UseContactCats;
            }
            finally
            {
                EndUpdate();
            }
        }

        // Initialize the popup control and load the data in it
        protected override void OnLoaded()
        {
            base.OnLoaded();
            // The popup container must exist before CreateControls runs, because CreateControls
            // sizes it and adds the tree to it.
            this.Properties.PopupControl = new PopupContainerControl();
            CreateControls();

            // Runs after the tree exists so that the loaded data can be bound to it.
            LoadCategories();
        }


        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            if (editValue != null)
            {
                if (editValue is Guid)
                {

                    // The Guid edit value is treated as a FolderItem key in Session, so Session
                    // must already be set when a cell is drawn.
                    FolderItem lookupMessage = this.Session.GetObjectByKey<FolderItem>(editValue);

                    if (lookupMessage == null)
                        return base.GetDisplayText(format, editValue);

                    // The cell shows the string GetCategoriesCSV builds with a comma and a space
                    // as separator. A Guid with no matching object, or any non-Guid value, falls
                    // back to the base text.
                    return format.GetDisplayText(lookupMessage.GetCategoriesCSV(", "));
                }
            }

            return base.GetDisplayText(format, editValue);
        }


        public event EventHandler<SessionEventArgs> SessionRequired;


        private DevExpress.Xpo.Session session;
        private FolderItem folderItem;
        private bool useContactCats;
        private XPCollection<Category> allCategories;
        private Dictionary<string, int> categoryIndices;

        private TreeList treeList;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;

        


        public Session Session
        {
            get
            {
                return this.session;
            }

            set
            {
                // Reference comparison; assigning the same Session again skips the refresh that
                // OnPropertiesChanged triggers.
                if ((this.session == value))
                {
                    return;
                }
                this.session = value;
                this.OnPropertiesChanged();
            }
        }

        public FolderItem FolderItem
        {
            get
            {
                return folderItem;
            }

            set
            {
                if ((this.folderItem == value))
                {
                    return;
                }
                // A different FolderItem raises OnPropertiesChanged so the editor redraws with
                // that item's assignments.
                this.folderItem = value;
                this.OnPropertiesChanged();
            }
        }

        public bool UseContactCats
        {
            get
            {
                return useContactCats;
            }
            set
            {
                if ((useContactCats == value))
                {
                    return;
                }
                this.useContactCats = value;
                this.OnPropertiesChanged();
            }
        }



        
        /// <summary>
        /// Create the controls
        /// </summary>
        private void CreateControls()
        {
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.repositoryItemCheckEdit1_MouseUp);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 1;
            // Only the check column is editable, so a click on a name does not start an editor.
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.Width = 80;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.ColumnEdit = this.repositoryItemCheckEdit1;
            // Assigned is an unbound Boolean column; its values never come from the data source
            // but only from treeList_GetNodeDisplayValue.
            this.treeListColumn2.FieldName = "Assigned";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 2;
            this.treeListColumn2.OptionsColumn.AllowSort = false;
            this.treeListColumn2.Width = 20;

            this.treeList.Columns.AddRange(new TreeListColumn[] { this.treeListColumn1, this.treeListColumn2 });

            // OID and ParentOid of each Category build the hierarchy: a node whose ParentOid
            // equals another node's OID is shown beneath it.
            this.treeList.KeyFieldName = "OID";
            this.treeList.Name = "treeListCategories";
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.ParentFieldName = "ParentOid";
            this.treeList.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemCheckEdit1 });
            this.treeList.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(treeList_GetStateImage);
            this.treeList.GetNodeDisplayValue += new GetNodeDisplayValueEventHandler(treeList_GetNodeDisplayValue);
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;

            // The tree fills this fixed 300 by 300 pixel popup because of the Fill docking set
            // above.
            this.Properties.PopupControl.Width = 300;
            this.Properties.PopupControl.Height = 300;
            this.Properties.PopupControl.Controls.Add(treeList);
        }



        void treeList_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
            try
            {
                if (e.Column.FieldName == "Assigned") // check column
                {
                    if (FolderItem == null)
                    {
                        // With no FolderItem every box is drawn indeterminate rather than
                        // unticked.
                        e.Value = System.Windows.Forms.CheckState.Indeterminate;
                        return;
                    }

                    // Uses the node Id as a position in the bound XPCollection, so this lookup
                    // relies on the nodes keeping the same order as the collection. A Category
                    // found in FolderItem.Categories by its OID is shown ticked, and any other is
                    // shown unticked.
                    Category cat = ((XPCollection<Category>)treeList.DataSource)[e.Node.Id];
                    if (this.FolderItem.Categories.Lookup(cat.OID) != null)
                        e.Value = true;
                    else
                        e.Value = false;

                }
                else if (e.Column.FieldName == "Name")
                {
                    Category cat1 = ((XPCollection<Category>)treeList.DataSource)[e.Node.Id];
                    e.Value = cat1.Name;
                }


            }
            catch (Exception ex)
            {
                // An error in one cell is traced silently, so painting carries on for the
                // remaining cells.
                Trace.Tracer.WriteLine(ex.ToString(), Trace.Tracer.MessageTypes.SILENCE, "Error while displaying categories in ContactView.");
            }
        }

        void repositoryItemCheckEdit1_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                CheckEdit ce = (CheckEdit)(sender);
                // The click position is relative to the check editor, so it is mapped to screen
                // coordinates and then to tree coordinates to find the node that was clicked.
                Point pt = ce.PointToScreen(e.Location);
                Point mouse = this.treeList.PointToClient(pt);
                TreeListHitInfo info = this.treeList.CalcHitInfo(mouse);

                Category category = ((XPCollection<Category>)this.treeList.DataSource)[info.Node.Id];
                // Checked is read as the state after the click. An unticked box removes the
                // category and a ticked box adds it.
                if (!ce.Checked)
                {
                    this.FolderItem.Categories.Remove(category);
                    ce.Checked = false;
                }
                else
                {
                    this.FolderItem.Categories.Add(category);
                    ce.Checked = true;
                }


            }
            catch (Exception ex)
            {
                // A click with no node under it, or with FolderItem null, throws above and is only
                // traced.
                Trace.Tracer.WriteLine(ex.ToString(), Trace.Tracer.MessageTypes.SILENCE, "Error while retrieving category in ContactView.");
            }
        }
    }



    public class SessionEventArgs : EventArgs
    {
        /// <summary>
        /// A public field, so a SessionRequired handler can write the session back into the args
        /// the caller passed; LoadFolders in the folder editor reads it back this way.
        /// </summary>
        public DevExpress.Xpo.Session Session;

        public SessionEventArgs(DevExpress.Xpo.Session session)
        {
            this.Session = session;
        }
    }
}
