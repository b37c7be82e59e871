using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using BLL.Trace;
using DevExpress.Xpo;
using BLL;
using UIControls.Resources;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace UIControls
{
    public partial class CyraTorResourceEdit : TreeList
    {
        /// <summary>
        /// Occurs when check state of folder is changed.
        /// </summary>
        public event EventHandler<FolderCheckEventArgs> FolderChecked;

        /// <summary>
        /// Imitates a checkbox in treelist.
        /// </summary>
        RepositoryItemCheckEdit checkEdit = new RepositoryItemCheckEdit();

        /// <summary>
        /// Name column
        /// </summary>
        TreeListColumn nameCol = new TreeListColumn();

        /// <summary>
        /// Check state column.
        /// </summary>
        TreeListColumn checkCol = new TreeListColumn();

        int oneIndentWidth = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="CyraTorResourceEdit"/> class.
        /// </summary>
        public CyraTorResourceEdit()
        {
            // Data column
            nameCol.Caption = Strings.FOLDER;
            nameCol.FieldName = "ResourceDisplayName";
            nameCol.Visible = true;
            nameCol.VisibleIndex = 0;
            nameCol.Width = 200;
            // Names are read-only, so a click on the name cell never opens an editor.
            nameCol.OptionsColumn.AllowEdit = false;

            // Check state column.
            checkCol.Caption = Strings.ATTENDANCE;
            checkCol.Visible = true;
            checkCol.VisibleIndex = 1;
            checkCol.ColumnEdit = checkEdit;
            // Unbound: the tick state is not read from the folder records but supplied per node by
            // tree_GetNodeDisplayValue from checkedFolders.
            checkCol.UnboundType = UnboundColumnType.Boolean;
            checkCol.Width = 10;

            Columns.AddRange(new TreeListColumn[] { nameCol, checkCol });

            OptionsView.ShowIndicator = false;
            OptionsView.ShowHorzLines = false;
            OptionsView.ShowVertLines = false;

            TreeLineStyle = LineStyle.None;
            // Nodes are built from the folder records: each folder nests under the folder whose
            // OID equals its ParentOid.
            KeyFieldName = "OID";
            ParentFieldName = "ParentOid";

            CustomDrawNodeIndent += new CustomDrawNodeIndentEventHandler(tree_CustomDrawNodeIndent);
            CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(tree_CustomDrawNodeCell);
            GetNodeDisplayValue += new GetNodeDisplayValueEventHandler(tree_GetNodeDisplayValue);
            checkEdit.MouseUp += new System.Windows.Forms.MouseEventHandler(checkEdit_MouseUp);
        }

        #region Properties

        /// <summary>
        /// Dictionary of folders ids and their's color.
        /// </summary>
        private Dictionary<string, Color> ownerIdColors;

        XPCollection<Folder> folders;

        /// <summary>
        /// Gets or sets the folders.
        /// </summary>
        /// <value>The folders.</value>
        public XPCollection<Folder> Folders
        {
            get { return folders; }
            set { folders = value; DataSource = value; }
        }

        /// <summary>
        /// Tick state lives only in this list; the folder records hold no field for it.
        /// </summary>
        List<Folder> checkedFolders = new List<Folder>();

        /// <summary>
        /// Gets the checked folders.
        /// </summary>
        /// <value>The checked folders.</value>
        public List<Folder> CheckedFolders
        {
            // Returns the live list, not a copy; changes made through it show after
            // UpdateCheckState.
            get { return checkedFolders; }
        }
        
        #endregion

        #region Events processing

        /// <summary>
        /// Handles the MouseUp event of the checkEdit control. We process it manually.
        /// The thing is that we want to check and uncheck folders via clicking at check box.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void checkEdit_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Sender is the in-place check editor, so its coordinates are mapped through the
                // screen to this tree to find the clicked node.
                CheckEdit check = (CheckEdit)sender;

                // Retrieve screen coordinates
                Point point = check.PointToScreen(e.Location);

                // Translate the point needed to the controls coordinate...
                Point cursor = PointToClient(point);
                TreeListHitInfo info = CalcHitInfo(cursor);
                // hit node 
                Folder r = GetDataRecordByNode(info.Node) as Folder;

                // A click that lands on no folder node changes nothing and raises no event.
                if (r == null) return;

                // Если чекбокс на поп-апе
                if (check.Parent.Parent is PopupContainerControl)
                {
                    // Inside the pop-up, Checked is taken as the state after the click and applied
                    // as is; on a plain form (below) it is taken as the state before the click and
                    // toggled.
                    if (check.Checked == false)
                    {
                        checkedFolders.Remove(r);
                        check.Checked = false;
                        // The list is updated before the event, so handlers already see the new
                        // CheckedFolders.
                        if (FolderChecked != null) FolderChecked(this, new FolderCheckEventArgs(false, r));
                    }
                    else
                    {
                        checkedFolders.Add(r);
                        check.Checked = true;
                        if (FolderChecked != null) FolderChecked(this, new FolderCheckEventArgs(true, r));
                    }
                }
                else
                {
                    // Если просто на форме
                    if (check.Checked == true)
                    {
                        checkedFolders.Remove(r);
                        check.Checked = false;
                        if (FolderChecked != null) FolderChecked(this, new FolderCheckEventArgs(false, r));
                    }
                    else
                    {
                        checkedFolders.Add(r);
                        check.Checked = true;
                        if (FolderChecked != null) FolderChecked(this, new FolderCheckEventArgs(true, r));
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error while retrieving category in ContactView.");
            }
        }

        /// <summary>
        /// Handles the GetNodeDisplayValue event of the tree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTreeList.GetNodeDisplayValueEventArgs"/> instance containing the event data.</param>
        private void tree_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
            try
            {
                // Both columns take their values here: the tick from checkedFolders and the name
                // from ResourceDisplayName.
                if (e.Column == checkCol)
                {
                    Folder r = GetDataRecordByNode(e.Node) as Folder;

                    if (r == null) return;

                    // Check current checking state of r folder.
                    e.Value = checkedFolders.Contains(r);
                }
                else if(e.Column == nameCol)
                {
                    Folder r = GetDataRecordByNode(e.Node) as Folder;

                    if (r == null) return;

                    e.Value = r.ResourceDisplayName;
                }

            }
            catch(Exception ex)
            {
                // Errors are logged and swallowed, leaving the cell's value unset.
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error while displaying resources in resource editor.");
            }
        }

        /// <summary>
        /// Handles the CustomDrawNodeCell event of the tree control. Imitates a checkbox.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs"/> instance containing the event data.</param>
        private void tree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Column == checkCol)
            {
                Folder r = GetDataRecordByNode(e.Node) as Folder;
                if (r == null) return;

                // The check cell is filled with the folder's own colour; the brush is disposed
                // after each cell.
                SolidBrush color = new SolidBrush(r.Color);
                e.Graphics.FillRectangle(color, e.Bounds);
                color.Dispose();
                e.Appearance.BackColor = r.Color;
            }
        }

        #endregion

        #region Other methods
        /// <summary>
        /// Expands all nodes.
        /// </summary>
        internal void ExpandAllNodes()
        {
            this.ExpandAll();
        }

        /// <summary>
        /// Updates the check state.
        /// </summary>
        public void UpdateCheckState()
        {
            // Reloads the nodes so the unbound check column reads checkedFolders again after
            // outside changes.
            UpdateDataSource(true);
        }

        #endregion
    }
}
