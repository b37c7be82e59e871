#pragma warning disable 1591

namespace EmailModule
{
    partial class ModuleEmail
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelSend = new DevExpress.XtraEditors.PanelControl();
            this.lblSend = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControlSend = new DevExpress.XtraEditors.ProgressBarControl();
            this.panelImap = new DevExpress.XtraEditors.PanelControl();
            this.lblImap = new DevExpress.XtraEditors.LabelControl();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.FolderName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.FolderID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Image = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.buttonEditSearchMails = new DevExpress.XtraEditors.ButtonEdit();
            this.panelAddress = new DevExpress.XtraEditors.PanelControl();
            this.lblAddress = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControlImap = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBarControlReceive = new DevExpress.XtraEditors.ProgressBarControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridViewVert = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FromVert = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ToVert = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SubjectVert = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DateVert = new DevExpress.XtraGrid.Columns.GridColumn();
            this.HasAttachmentVert = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StatusVert = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CategoryVert = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MailSizeVert = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DateGroupVert = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gridViewHorz = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.From = new DevExpress.XtraGrid.Columns.GridColumn();
            this.To = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Subject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Date = new DevExpress.XtraGrid.Columns.GridColumn();
            this.HasAttachment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Status = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Category = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MailSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DateGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mailView1 = new MailView();
            this.ImapWorker = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSend)).BeginInit();
            this.panelSend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlSend.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelImap)).BeginInit();
            this.panelImap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSearchMails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAddress)).BeginInit();
            this.panelAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlImap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlReceive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHorz)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.panelSend);
            this.splitContainerControl1.Panel1.Controls.Add(this.panelImap);
            this.splitContainerControl1.Panel1.Controls.Add(this.treeList1);
            this.splitContainerControl1.Panel1.Controls.Add(this.buttonEditSearchMails);
            this.splitContainerControl1.Panel1.Controls.Add(this.panelAddress);
            this.splitContainerControl1.Panel1.Controls.Add(this.progressBarControlImap);
            this.splitContainerControl1.Panel1.Controls.Add(this.progressBarControlReceive);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.splitContainerControl2);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(884, 642);
            this.splitContainerControl1.SplitterPosition = 170;
            this.splitContainerControl1.TabIndex = 16;
            this.splitContainerControl1.Text = "splitContainerControl1";
            this.splitContainerControl1.SplitterPositionChanged += new System.EventHandler(this.splitContainerControl1_SplitterPositionChanged);
            // 
            // panelSend
            // 
            this.panelSend.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelSend.Appearance.Options.UseBackColor = true;
            this.panelSend.Controls.Add(this.lblSend);
            this.panelSend.Controls.Add(this.progressBarControlSend);
            this.panelSend.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSend.Location = new System.Drawing.Point(0, 532);
            this.panelSend.Name = "panelSend";
            this.panelSend.Size = new System.Drawing.Size(170, 38);
            this.panelSend.TabIndex = 11;
            this.panelSend.Visible = false;
            // 
            // lblSend
            // 
            this.lblSend.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSend.Location = new System.Drawing.Point(2, 5);
            this.lblSend.Name = "lblSend";
            this.lblSend.Size = new System.Drawing.Size(50, 13);
            this.lblSend.TabIndex = 1;
            this.lblSend.Text = "Sending...";
            // 
            // progressBarControlSend
            // 
            this.progressBarControlSend.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarControlSend.Location = new System.Drawing.Point(2, 18);
            this.progressBarControlSend.Name = "progressBarControlSend";
            this.progressBarControlSend.Size = new System.Drawing.Size(166, 18);
            this.progressBarControlSend.TabIndex = 0;
            // 
            // panelImap
            // 
            this.panelImap.Controls.Add(this.lblImap);
            this.panelImap.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelImap.Location = new System.Drawing.Point(0, 570);
            this.panelImap.Name = "panelImap";
            this.panelImap.Size = new System.Drawing.Size(170, 18);
            this.panelImap.TabIndex = 10;
            this.panelImap.Visible = false;
            // 
            // lblImap
            // 
            this.lblImap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblImap.Location = new System.Drawing.Point(2, 2);
            this.lblImap.Name = "lblImap";
            this.lblImap.Size = new System.Drawing.Size(24, 13);
            this.lblImap.TabIndex = 0;
            this.lblImap.Text = "Imap";
            // 
            // treeList1
            // 
            this.treeList1.AllowDrop = true;
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.FolderName,
            this.FolderID,
            this.Image});
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.KeyFieldName = "FolderID";
            this.treeList1.Location = new System.Drawing.Point(0, 20);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsBehavior.KeepSelectedOnClick = false;
            this.treeList1.OptionsBehavior.PopulateServiceColumns = true;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsView.ShowColumns = false;
            this.treeList1.OptionsView.ShowHorzLines = false;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.ParentFieldName = "ParentFolderID";
            this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.treeList1.Size = new System.Drawing.Size(170, 568);
            this.treeList1.TabIndex = 3;
            this.treeList1.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.None;
            this.treeList1.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeList1_NodeCellStyle);
            this.treeList1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseUp);
            this.treeList1.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterCollapse);
            this.treeList1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeList1_DragOver);
            this.treeList1.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterExpand);
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            this.treeList1.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.treeList1_GetStateImage);
            this.treeList1.GetNodeDisplayValue += new DevExpress.XtraTreeList.GetNodeDisplayValueEventHandler(this.treeList1_GetNodeDisplayValue);
            this.treeList1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeList1_DragDrop);
            // 
            // FolderName
            // 
            this.FolderName.Caption = "Name";
            this.FolderName.FieldName = "DisplayName";
            this.FolderName.Name = "FolderName";
            this.FolderName.OptionsColumn.AllowEdit = false;
            this.FolderName.OptionsColumn.AllowMove = false;
            this.FolderName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.FolderName.OptionsColumn.AllowSize = false;
            this.FolderName.OptionsColumn.AllowSort = false;
            this.FolderName.OptionsColumn.ReadOnly = true;
            this.FolderName.OptionsColumn.ShowInCustomizationForm = false;
            this.FolderName.Visible = true;
            this.FolderName.VisibleIndex = 0;
            this.FolderName.Width = 200;
            // 
            // FolderID
            // 
            this.FolderID.Caption = "ID";
            this.FolderID.FieldName = "FolderID";
            this.FolderID.Name = "FolderID";
            // 
            // Image
            // 
            this.Image.Caption = "Image";
            this.Image.ColumnEdit = this.repositoryItemPictureEdit1;
            this.Image.FieldName = "Image";
            this.Image.Name = "Image";
            this.Image.Width = 20;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // buttonEditSearchMails
            // 
            this.buttonEditSearchMails.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonEditSearchMails.Location = new System.Drawing.Point(0, 0);
            this.buttonEditSearchMails.Name = "buttonEditSearchMails";
            this.buttonEditSearchMails.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.buttonEditSearchMails.Properties.NullValuePrompt = "Quick find";
            this.buttonEditSearchMails.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditSearchMails_Properties_ButtonClick);
            this.buttonEditSearchMails.Size = new System.Drawing.Size(170, 20);
            this.buttonEditSearchMails.TabIndex = 3;
            this.buttonEditSearchMails.TextChanged += new System.EventHandler(this.buttonEditSearchMails_TextChanged);
            // 
            // panelAddress
            // 
            this.panelAddress.Appearance.BackColor = System.Drawing.Color.White;
            this.panelAddress.Appearance.Options.UseBackColor = true;
            this.panelAddress.Controls.Add(this.lblAddress);
            this.panelAddress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAddress.Location = new System.Drawing.Point(0, 588);
            this.panelAddress.Name = "panelAddress";
            this.panelAddress.Size = new System.Drawing.Size(170, 18);
            this.panelAddress.TabIndex = 9;
            this.panelAddress.Visible = false;
            // 
            // lblAddress
            // 
            this.lblAddress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblAddress.Appearance.Options.UseBackColor = true;
            this.lblAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddress.Location = new System.Drawing.Point(2, 2);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(65, 13);
            this.lblAddress.TabIndex = 8;
            this.lblAddress.Text = "\"Downloading";
            this.lblAddress.Visible = false;
            // 
            // progressBarControlImap
            // 
            this.progressBarControlImap.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarControlImap.Location = new System.Drawing.Point(0, 606);
            this.progressBarControlImap.Name = "progressBarControlImap";
            this.progressBarControlImap.Properties.PercentView = false;
            this.progressBarControlImap.Properties.ShowTitle = true;
            this.progressBarControlImap.Size = new System.Drawing.Size(170, 18);
            this.progressBarControlImap.TabIndex = 9;
            this.progressBarControlImap.Visible = false;
            this.progressBarControlImap.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl_CustomDisplayText);
            // 
            // progressBarControlReceive
            // 
            this.progressBarControlReceive.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarControlReceive.Location = new System.Drawing.Point(0, 624);
            this.progressBarControlReceive.Name = "progressBarControlReceive";
            this.progressBarControlReceive.Properties.PercentView = false;
            this.progressBarControlReceive.Properties.ShowTitle = true;
            this.progressBarControlReceive.Size = new System.Drawing.Size(170, 18);
            this.progressBarControlReceive.TabIndex = 6;
            this.progressBarControlReceive.Visible = false;
            this.progressBarControlReceive.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl_CustomDisplayText);
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            // 
            // splitContainerControl2.Panel1
            // 
            this.splitContainerControl2.Panel1.Controls.Add(this.gridControl1);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            // 
            // splitContainerControl2.Panel2
            // 
            this.splitContainerControl2.Panel2.Appearance.BackColor = System.Drawing.Color.White;
            this.splitContainerControl2.Panel2.Appearance.Options.UseBackColor = true;
            this.splitContainerControl2.Panel2.Controls.Add(this.mailView1);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(708, 642);
            this.splitContainerControl2.SplitterPosition = 226;
            this.splitContainerControl2.TabIndex = 0;
            this.splitContainerControl2.Text = "splitContainerControl2";
            this.splitContainerControl2.SplitterPositionChanged += new System.EventHandler(this.splitContainerControl2_SplitterPositionChanged);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.LookAndFeel.SkinName = "Office 2007 Blue";
            this.gridControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.gridControl1.MainView = this.gridViewVert;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit2,
            this.repositoryItemPictureEdit3});
            this.gridControl1.Size = new System.Drawing.Size(708, 226);
            this.gridControl1.TabIndex = 2;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewVert,
            this.gridViewHorz});
            this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            this.gridControl1.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gridControl1_ProcessGridKey);
            // 
            // gridViewVert
            // 
            this.gridViewVert.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(49, 106, 197);
            this.gridViewVert.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewVert.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(49, 106, 197);
            this.gridViewVert.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewVert.Appearance.Preview.BackColor = System.Drawing.Color.Transparent;
            this.gridViewVert.Appearance.Preview.Font = new System.Drawing.Font("Arial", 8.25F);
            this.gridViewVert.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewVert.Appearance.Preview.Options.UseFont = true;
            this.gridViewVert.Appearance.Row.Font = new System.Drawing.Font("Arial", 8.25F);
            this.gridViewVert.Appearance.Row.Options.UseFont = true;
            this.gridViewVert.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewVert.Appearance.Row.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.gridViewVert.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewVert.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.FromVert,
            this.ToVert,
            this.SubjectVert,
            this.DateVert,
            this.HasAttachmentVert,
            this.StatusVert,
            this.CategoryVert,
            this.MailSizeVert,
            this.DateGroupVert});
            this.gridViewVert.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewVert.GridControl = this.gridControl1;
            this.gridViewVert.Name = "gridViewVert";
            this.gridViewVert.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewVert.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewVert.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewVert.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewVert.OptionsBehavior.Editable = false;
            this.gridViewVert.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewVert.OptionsLayout.StoreDataSettings = false;
            this.gridViewVert.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewVert.OptionsSelection.MultiSelect = true;
            this.gridViewVert.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            this.gridViewVert.OptionsView.ShowAutoFilterRow = true;
            this.gridViewVert.OptionsView.ShowGroupPanel = false;
            this.gridViewVert.OptionsView.ShowHorzLines = false;
            this.gridViewVert.OptionsView.ShowIndicator = false;
            this.gridViewVert.OptionsView.ShowPreview = true;
            this.gridViewVert.OptionsView.ShowVertLines = false;
            this.gridViewVert.PreviewFieldName = "Subject";
            this.gridViewVert.PreviewIndent = 52;
            this.gridViewVert.PreviewLineCount = 1;
            this.gridViewVert.RowHeight = 20;
            this.gridViewVert.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.DateVert, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridViewVert.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridViewVert.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridViewHorz_CustomDrawGroupRow);
            this.gridViewVert.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.gridViewHorz_CustomRowFilter);
            this.gridViewVert.CustomDrawRowPreview += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridViewVert_CustomDrawRowPreview);
            this.gridViewVert.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewVert_CustomDrawCell);
            this.gridViewVert.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewHorz_RowCellClick);
            this.gridViewVert.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            // 
            // FromVert
            // 
            this.FromVert.Caption = "From";
            this.FromVert.FieldName = "From";
            this.FromVert.Name = "FromVert";
            this.FromVert.OptionsColumn.AllowEdit = false;
            this.FromVert.OptionsColumn.AllowIncrementalSearch = false;
            this.FromVert.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.FromVert.OptionsFilter.AllowFilter = false;
            this.FromVert.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.FromVert.Visible = true;
            this.FromVert.VisibleIndex = 2;
            this.FromVert.Width = 176;
            // 
            // ToVert
            // 
            this.ToVert.Caption = "To";
            this.ToVert.FieldName = "To";
            this.ToVert.Name = "ToVert";
            this.ToVert.OptionsColumn.AllowEdit = false;
            this.ToVert.OptionsColumn.AllowIncrementalSearch = false;
            this.ToVert.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.ToVert.OptionsFilter.AllowFilter = false;
            this.ToVert.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.ToVert.Visible = true;
            this.ToVert.VisibleIndex = 3;
            this.ToVert.Width = 169;
            // 
            // SubjectVert
            // 
            this.SubjectVert.Caption = "Subject";
            this.SubjectVert.FieldName = "Subject";
            this.SubjectVert.Name = "SubjectVert";
            this.SubjectVert.OptionsColumn.AllowIncrementalSearch = false;
            this.SubjectVert.OptionsFilter.AllowFilter = false;
            this.SubjectVert.Width = 199;
            // 
            // DateVert
            // 
            this.DateVert.Caption = "Date";
            this.DateVert.DisplayFormat.FormatString = "g";
            this.DateVert.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.DateVert.FieldName = "Date";
            this.DateVert.Name = "DateVert";
            this.DateVert.OptionsColumn.AllowIncrementalSearch = false;
            this.DateVert.OptionsFilter.AllowFilter = false;
            this.DateVert.Visible = true;
            this.DateVert.VisibleIndex = 4;
            this.DateVert.Width = 172;
            // 
            // HasAttachmentVert
            // 
            this.HasAttachmentVert.Caption = " ";
            this.HasAttachmentVert.FieldName = "HasAttachment";
            this.HasAttachmentVert.MaxWidth = 16;
            this.HasAttachmentVert.MinWidth = 16;
            this.HasAttachmentVert.Name = "HasAttachmentVert";
            this.HasAttachmentVert.OptionsFilter.AllowFilter = false;
            this.HasAttachmentVert.Visible = true;
            this.HasAttachmentVert.VisibleIndex = 1;
            this.HasAttachmentVert.Width = 16;
            // 
            // StatusVert
            // 
            this.StatusVert.Caption = " ";
            this.StatusVert.FieldName = "Status";
            this.StatusVert.MaxWidth = 38;
            this.StatusVert.MinWidth = 16;
            this.StatusVert.Name = "StatusVert";
            this.StatusVert.OptionsFilter.AllowFilter = false;
            this.StatusVert.Visible = true;
            this.StatusVert.VisibleIndex = 0;
            this.StatusVert.Width = 38;
            // 
            // CategoryVert
            // 
            this.CategoryVert.Caption = "Category";
            this.CategoryVert.FieldName = "Category";
            this.CategoryVert.MinWidth = 16;
            this.CategoryVert.Name = "CategoryVert";
            this.CategoryVert.OptionsFilter.AllowFilter = false;
            this.CategoryVert.Visible = true;
            this.CategoryVert.VisibleIndex = 5;
            this.CategoryVert.Width = 17;
            // 
            // MailSizeVert
            // 
            this.MailSizeVert.AppearanceCell.Options.UseTextOptions = true;
            this.MailSizeVert.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MailSizeVert.Caption = "Size";
            this.MailSizeVert.DisplayFormat.FormatString = "{0:0.0} KB";
            this.MailSizeVert.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.MailSizeVert.FieldName = "Size";
            this.MailSizeVert.Name = "MailSizeVert";
            this.MailSizeVert.Visible = true;
            this.MailSizeVert.VisibleIndex = 6;
            this.MailSizeVert.Width = 52;
            // 
            // DateGroupVert
            // 
            this.DateGroupVert.FieldName = "DateGroup";
            this.DateGroupVert.Name = "DateGroupVert";
            this.DateGroupVert.Visible = true;
            this.DateGroupVert.VisibleIndex = 7;
            this.DateGroupVert.Width = 68;
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            // 
            // repositoryItemPictureEdit3
            // 
            this.repositoryItemPictureEdit3.Name = "repositoryItemPictureEdit3";
            // 
            // gridViewHorz
            // 
            this.gridViewHorz.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(49, 106, 197);
            this.gridViewHorz.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewHorz.Appearance.Row.Font = new System.Drawing.Font("Arial", 8.25F);
            this.gridViewHorz.Appearance.Row.Options.UseFont = true;
            this.gridViewHorz.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewHorz.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.From,
            this.To,
            this.Subject,
            this.Date,
            this.HasAttachment,
            this.Status,
            this.Category,
            this.MailSize,
            this.DateGroup});
            this.gridViewHorz.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewHorz.GridControl = this.gridControl1;
            this.gridViewHorz.Name = "gridViewHorz";
            this.gridViewHorz.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewHorz.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewHorz.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewHorz.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewHorz.OptionsBehavior.Editable = false;
            this.gridViewHorz.OptionsLayout.StoreDataSettings = false;
            this.gridViewHorz.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewHorz.OptionsSelection.MultiSelect = true;
            this.gridViewHorz.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            this.gridViewHorz.OptionsView.ShowGroupPanel = false;
            this.gridViewHorz.OptionsView.ShowIndicator = false;
            this.gridViewHorz.OptionsView.ShowVertLines = false;
            this.gridViewHorz.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.Date, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridViewHorz.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridViewHorz.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridViewHorz_CustomDrawGroupRow);
            this.gridViewHorz.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.gridViewHorz_CustomRowFilter);
            this.gridViewHorz.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewVert_CustomDrawCell);
            this.gridViewHorz.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewHorz_MouseMove);
            this.gridViewHorz.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewHorz_MouseDown);
            this.gridViewHorz.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewHorz_RowCellClick);
            this.gridViewHorz.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            // 
            // From
            // 
            this.From.Caption = "From";
            this.From.FieldName = "From";
            this.From.Name = "From";
            this.From.OptionsColumn.AllowEdit = false;
            this.From.OptionsColumn.AllowIncrementalSearch = false;
            this.From.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.From.OptionsFilter.AllowFilter = false;
            this.From.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.From.Visible = true;
            this.From.VisibleIndex = 2;
            this.From.Width = 121;
            // 
            // To
            // 
            this.To.Caption = "To";
            this.To.FieldName = "To";
            this.To.Name = "To";
            this.To.OptionsColumn.AllowEdit = false;
            this.To.OptionsColumn.AllowIncrementalSearch = false;
            this.To.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.To.OptionsFilter.AllowFilter = false;
            this.To.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.To.Visible = true;
            this.To.VisibleIndex = 3;
            this.To.Width = 105;
            // 
            // Subject
            // 
            this.Subject.Caption = "Subject";
            this.Subject.FieldName = "Subject";
            this.Subject.Name = "Subject";
            this.Subject.OptionsColumn.AllowIncrementalSearch = false;
            this.Subject.OptionsFilter.AllowFilter = false;
            this.Subject.Visible = true;
            this.Subject.VisibleIndex = 4;
            this.Subject.Width = 232;
            // 
            // Date
            // 
            this.Date.Caption = "Date";
            this.Date.DisplayFormat.FormatString = "g";
            this.Date.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.Date.FieldName = "Date";
            this.Date.Name = "Date";
            this.Date.OptionsColumn.AllowIncrementalSearch = false;
            this.Date.OptionsFilter.AllowFilter = false;
            this.Date.Visible = true;
            this.Date.VisibleIndex = 5;
            this.Date.Width = 59;
            // 
            // HasAttachment
            // 
            this.HasAttachment.Caption = " ";
            this.HasAttachment.FieldName = "HasAttachment";
            this.HasAttachment.MaxWidth = 16;
            this.HasAttachment.MinWidth = 16;
            this.HasAttachment.Name = "HasAttachment";
            this.HasAttachment.OptionsFilter.AllowAutoFilter = false;
            this.HasAttachment.OptionsFilter.AllowFilter = false;
            this.HasAttachment.Visible = true;
            this.HasAttachment.VisibleIndex = 1;
            this.HasAttachment.Width = 16;
            // 
            // Status
            // 
            this.Status.Caption = " ";
            this.Status.FieldName = "Status";
            this.Status.MaxWidth = 40;
            this.Status.MinWidth = 16;
            this.Status.Name = "Status";
            this.Status.OptionsColumn.AllowEdit = false;
            this.Status.OptionsFilter.AllowAutoFilter = false;
            this.Status.OptionsFilter.AllowFilter = false;
            this.Status.Visible = true;
            this.Status.VisibleIndex = 0;
            this.Status.Width = 40;
            // 
            // Category
            // 
            this.Category.Caption = "Category";
            this.Category.FieldName = "Category";
            this.Category.MinWidth = 16;
            this.Category.Name = "Category";
            this.Category.OptionsColumn.AllowEdit = false;
            this.Category.OptionsFilter.AllowAutoFilter = false;
            this.Category.OptionsFilter.AllowFilter = false;
            this.Category.Visible = true;
            this.Category.VisibleIndex = 7;
            this.Category.Width = 16;
            // 
            // MailSize
            // 
            this.MailSize.AppearanceCell.Options.UseTextOptions = true;
            this.MailSize.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MailSize.Caption = "Size";
            this.MailSize.DisplayFormat.FormatString = "{0:0.0} KB";
            this.MailSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.MailSize.FieldName = "Size";
            this.MailSize.Name = "MailSize";
            this.MailSize.Visible = true;
            this.MailSize.VisibleIndex = 6;
            this.MailSize.Width = 50;
            // 
            // DateGroup
            // 
            this.DateGroup.FieldName = "DateGroup";
            this.DateGroup.GroupFormat.FormatString = " ";
            this.DateGroup.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.DateGroup.Name = "DateGroup";
            this.DateGroup.Visible = true;
            this.DateGroup.VisibleIndex = 8;
            this.DateGroup.Width = 69;
            // 
            // mailView1
            // 
            this.mailView1.Appearance.BackColor = System.Drawing.Color.DimGray;
            this.mailView1.Appearance.Options.UseBackColor = true;
            this.mailView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mailView1.HeaderBackColor = System.Drawing.Color.WhiteSmoke;
            this.mailView1.Location = new System.Drawing.Point(0, 0);
            this.mailView1.Name = "mailView1";
            this.mailView1.Size = new System.Drawing.Size(708, 410);
            this.mailView1.TabIndex = 0;
            // 
            // ImapWorker
            // 
            this.ImapWorker.WorkerReportsProgress = true;
            this.ImapWorker.WorkerSupportsCancellation = true;
            this.ImapWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ImapWorker_DoWork);
            // 
            // ModuleEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "ModuleEmail";
            this.Size = new System.Drawing.Size(884, 642);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSend)).EndInit();
            this.panelSend.ResumeLayout(false);
            this.panelSend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlSend.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelImap)).EndInit();
            this.panelImap.ResumeLayout(false);
            this.panelImap.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSearchMails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAddress)).EndInit();
            this.panelAddress.ResumeLayout(false);
            this.panelAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlImap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlReceive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHorz)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewHorz;
        private DevExpress.XtraGrid.Columns.GridColumn From;
        private DevExpress.XtraGrid.Columns.GridColumn To;
        private DevExpress.XtraGrid.Columns.GridColumn Subject;
        private DevExpress.XtraGrid.Columns.GridColumn Date;
        private DevExpress.XtraGrid.Columns.GridColumn HasAttachment;
        private DevExpress.XtraGrid.Columns.GridColumn Status;
        private DevExpress.XtraGrid.Columns.GridColumn Category;
        private DevExpress.XtraGrid.Columns.GridColumn MailSize;
        private DevExpress.XtraGrid.Columns.GridColumn DateGroup;
        private MailView mailView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewVert;
        private DevExpress.XtraGrid.Columns.GridColumn FromVert;
        private DevExpress.XtraGrid.Columns.GridColumn ToVert;
        private DevExpress.XtraGrid.Columns.GridColumn SubjectVert;
        private DevExpress.XtraGrid.Columns.GridColumn DateVert;
        private DevExpress.XtraGrid.Columns.GridColumn HasAttachmentVert;
        private DevExpress.XtraGrid.Columns.GridColumn StatusVert;
        private DevExpress.XtraGrid.Columns.GridColumn CategoryVert;
        private DevExpress.XtraGrid.Columns.GridColumn MailSizeVert;
        private DevExpress.XtraGrid.Columns.GridColumn DateGroupVert;
        private System.ComponentModel.BackgroundWorker ImapWorker;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControlReceive;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FolderName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FolderID;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControlImap;
        private DevExpress.XtraEditors.PanelControl panelAddress;
        private DevExpress.XtraEditors.LabelControl lblAddress;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Image;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditSearchMails;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraEditors.PanelControl panelSend;
        private DevExpress.XtraEditors.LabelControl lblSend;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControlSend;
        private DevExpress.XtraEditors.PanelControl panelImap;
        private DevExpress.XtraEditors.LabelControl lblImap;
        public DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        public DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit3;

    }
}
