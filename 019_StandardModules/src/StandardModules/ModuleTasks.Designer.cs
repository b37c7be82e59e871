namespace StandardModules
{
    partial class ModuleTasks
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.RadioGroup radioGroupTaskGrouping;
        private DevExpress.XtraEditors.CheckEdit checkEditShowFinishedTasks;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTCancelled;
        private DevExpress.XtraGrid.GridControl gridControlTasks;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTasks;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTSubject;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTDesc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTPrio;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditTPrio;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTDeadline;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTInstancy;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTFinished;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTOid;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarTProgress;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTCategories;
        private UIControls.Editors.RepositoryItemCategoryPopupEdit repositoryItemCategoryPopupEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTFolders;
        private UIControls.Editors.RepositoryItemFolderPopupEdit repositoryItemFolderPopupEdit1;
        private DevExpress.XtraEditors.ButtonEdit textEditLiveSearch;
        private ChartsForTasks.GFA gfa1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTStart;
        private DevExpress.XtraEditors.CheckEdit checkEditShowCancelledTasks;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTEffortPlan;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTEffortReal;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridColumnTCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.radioGroupTaskGrouping = new DevExpress.XtraEditors.RadioGroup();
            this.checkEditShowFinishedTasks = new DevExpress.XtraEditors.CheckEdit();
            this.gridControlTasks = new DevExpress.XtraGrid.GridControl();
            this.gridViewTasks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnTSubject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTPrio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditTPrio = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumnTStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTDeadline = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTInstancy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gridColumnTFinished = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTOid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTProgress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTrackBarTProgress = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.gridColumnTCategories = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCategoryPopupEdit1 = new UIControls.Editors.RepositoryItemCategoryPopupEdit();
            this.gridColumnTFolders = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemFolderPopupEdit1 = new UIControls.Editors.RepositoryItemFolderPopupEdit();
            this.gridColumnTEffortPlan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTEffortReal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textEditLiveSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.gfa1 = new ChartsForTasks.GFA();
            this.checkEditShowCancelledTasks = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTaskGrouping.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowFinishedTasks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditTPrio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarTProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCategoryPopupEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFolderPopupEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLiveSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowCancelledTasks.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridColumnTCancelled
            // 
            this.gridColumnTCancelled.Caption = "Cancelled";
            this.gridColumnTCancelled.FieldName = "Cancelled";
            this.gridColumnTCancelled.Name = "gridColumnTCancelled";
            // 
            // radioGroupTaskGrouping
            // 
            this.radioGroupTaskGrouping.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupTaskGrouping.Location = new System.Drawing.Point(462, 2);
            this.radioGroupTaskGrouping.Name = "radioGroupTaskGrouping";
            this.radioGroupTaskGrouping.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "No Grouping"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Instancy"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Folder"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Category")});
            this.radioGroupTaskGrouping.Size = new System.Drawing.Size(445, 28);
            this.radioGroupTaskGrouping.TabIndex = 1;
            this.radioGroupTaskGrouping.SelectedIndexChanged += new System.EventHandler(this.radioGroupTaskGrouping_SelectedIndexChanged);
            // 
            // checkEditShowFinishedTasks
            // 
            this.checkEditShowFinishedTasks.Location = new System.Drawing.Point(172, 8);
            this.checkEditShowFinishedTasks.Name = "checkEditShowFinishedTasks";
            this.checkEditShowFinishedTasks.Properties.Caption = "Show finished";
            this.checkEditShowFinishedTasks.Size = new System.Drawing.Size(95, 19);
            this.checkEditShowFinishedTasks.TabIndex = 0;
            this.checkEditShowFinishedTasks.CheckedChanged += new System.EventHandler(this.checkEditShowFinishedTasks_CheckedChanged);
            // 
            // gridControlTasks
            // 
            this.gridControlTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlTasks.Location = new System.Drawing.Point(0, 36);
            this.gridControlTasks.MainView = this.gridViewTasks;
            this.gridControlTasks.Name = "gridControlTasks";
            this.gridControlTasks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEditTPrio,
            this.repositoryItemTrackBarTProgress,
            this.repositoryItemPictureEdit4,
            this.repositoryItemCategoryPopupEdit1,
            this.repositoryItemFolderPopupEdit1});
            this.gridControlTasks.ShowOnlyPredefinedDetails = true;
            this.gridControlTasks.Size = new System.Drawing.Size(907, 733);
            this.gridControlTasks.TabIndex = 5;
            this.gridControlTasks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTasks});
            this.gridControlTasks.DoubleClick += new System.EventHandler(this.gridControlTasks_DoubleClick);
            // 
            // gridViewTasks
            // 
            this.gridViewTasks.Appearance.EvenRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewTasks.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewTasks.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.gridViewTasks.Appearance.GroupRow.Options.UseFont = true;
            this.gridViewTasks.Appearance.Preview.ForeColor = System.Drawing.Color.SteelBlue;
            this.gridViewTasks.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewTasks.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewTasks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnTSubject,
            this.gridColumnTDesc,
            this.gridColumnTPrio,
            this.gridColumnTStart,
            this.gridColumnTDeadline,
            this.gridColumnTInstancy,
            this.gridColumnTFinished,
            this.gridColumnTCancelled,
            this.gridColumnTOid,
            this.gridColumnTProgress,
            this.gridColumnTCategories,
            this.gridColumnTFolders,
            this.gridColumnTEffortPlan,
            this.gridColumnTEffortReal});
            this.gridViewTasks.CustomizationFormBounds = new System.Drawing.Rectangle(698, 654, 208, 168);
            this.gridViewTasks.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            styleFormatCondition1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            styleFormatCondition1.Appearance.Options.UseFont = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.gridColumnTCancelled;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            this.gridViewTasks.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.gridViewTasks.GridControl = this.gridControlTasks;
            this.gridViewTasks.GroupFormat = "[#image]{1} {2}";
            this.gridViewTasks.Name = "gridViewTasks";
            this.gridViewTasks.OptionsBehavior.Editable = false;
            this.gridViewTasks.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewTasks.OptionsLayout.Columns.StoreAllOptions = true;
            this.gridViewTasks.OptionsLayout.StoreAllOptions = true;
            this.gridViewTasks.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewTasks.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewTasks.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewTasks.OptionsSelection.MultiSelect = true;
            this.gridViewTasks.OptionsView.AutoCalcPreviewLineCount = true;
            this.gridViewTasks.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewTasks.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            this.gridViewTasks.OptionsView.ShowGroupedColumns = true;
            this.gridViewTasks.OptionsView.ShowGroupPanel = false;
            this.gridViewTasks.OptionsView.ShowHorzLines = false;
            this.gridViewTasks.OptionsView.ShowIndicator = false;
            this.gridViewTasks.PreviewFieldName = "Description";
            this.gridViewTasks.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnTDeadline, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridViewTasks.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewTasks_CustomUnboundColumnData);
            this.gridViewTasks.EndSorting += new System.EventHandler(this.gridViewTasks_EndSorting);
            this.gridViewTasks.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewTasks_FocusedRowChanged);
            this.gridViewTasks.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewTasks_SelectionChanged);
            this.gridViewTasks.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridViewTasks_CustomDrawGroupRow);
            this.gridViewTasks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewTasks_KeyDown);
            this.gridViewTasks.CustomDrawRowPreview += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridViewTasks_CustomDrawRowPreview);
            this.gridViewTasks.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridViewTasks_CustomColumnDisplayText);
            this.gridViewTasks.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewTasks_CustomDrawCell);
            this.gridViewTasks.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridViewTasks_CustomColumnSort);
            this.gridViewTasks.CustomColumnGroup += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridViewTasks_CustomColumnGroup);
            this.gridViewTasks.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(this.gridViewTasks_CalcRowHeight);
            this.gridViewTasks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewTasks_MouseDown);
            this.gridViewTasks.LayoutUpgrade += new DevExpress.Utils.LayoutUpgadeEventHandler(this.gridViewTasks_LayoutUpgrade);
            this.gridViewTasks.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewTasks_RowCellClick);
            this.gridViewTasks.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridViewTasks_KeyUp);
            this.gridViewTasks.StartSorting += new System.EventHandler(this.gridViewTasks_StartSorting);
            this.gridViewTasks.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewTasks_CellValueChanging);
            // 
            // gridColumnTSubject
            // 
            this.gridColumnTSubject.Caption = "Task";
            this.gridColumnTSubject.FieldName = "Subject";
            this.gridColumnTSubject.Name = "gridColumnTSubject";
            this.gridColumnTSubject.Visible = true;
            this.gridColumnTSubject.VisibleIndex = 2;
            this.gridColumnTSubject.Width = 393;
            // 
            // gridColumnTDesc
            // 
            this.gridColumnTDesc.Caption = "Description";
            this.gridColumnTDesc.FieldName = "Description";
            this.gridColumnTDesc.Name = "gridColumnTDesc";
            this.gridColumnTDesc.Width = 254;
            // 
            // gridColumnTPrio
            // 
            this.gridColumnTPrio.Caption = "Priority";
            this.gridColumnTPrio.ColumnEdit = this.repositoryItemSpinEditTPrio;
            this.gridColumnTPrio.FieldName = "Priority";
            this.gridColumnTPrio.Name = "gridColumnTPrio";
            this.gridColumnTPrio.Width = 47;
            // 
            // repositoryItemSpinEditTPrio
            // 
            this.repositoryItemSpinEditTPrio.AutoHeight = false;
            this.repositoryItemSpinEditTPrio.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEditTPrio.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.repositoryItemSpinEditTPrio.Name = "repositoryItemSpinEditTPrio";
            // 
            // gridColumnTStart
            // 
            this.gridColumnTStart.Caption = "Starting";
            this.gridColumnTStart.DisplayFormat.FormatString = "g";
            this.gridColumnTStart.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnTStart.FieldName = "Start";
            this.gridColumnTStart.Name = "gridColumnTStart";
            // 
            // gridColumnTDeadline
            // 
            this.gridColumnTDeadline.Caption = "Ending";
            this.gridColumnTDeadline.DisplayFormat.FormatString = "g";
            this.gridColumnTDeadline.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnTDeadline.FieldName = "Deadline";
            this.gridColumnTDeadline.Name = "gridColumnTDeadline";
            this.gridColumnTDeadline.Visible = true;
            this.gridColumnTDeadline.VisibleIndex = 1;
            this.gridColumnTDeadline.Width = 106;
            // 
            // gridColumnTInstancy
            // 
            this.gridColumnTInstancy.Caption = "Instancy";
            this.gridColumnTInstancy.ColumnEdit = this.repositoryItemPictureEdit4;
            this.gridColumnTInstancy.FieldName = "gridColumnTInstancy";
            this.gridColumnTInstancy.Name = "gridColumnTInstancy";
            this.gridColumnTInstancy.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnTInstancy.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnTInstancy.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnTInstancy.OptionsFilter.AllowFilter = false;
            this.gridColumnTInstancy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.gridColumnTInstancy.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumnTInstancy.Visible = true;
            this.gridColumnTInstancy.VisibleIndex = 3;
            this.gridColumnTInstancy.Width = 123;
            // 
            // repositoryItemPictureEdit4
            // 
            this.repositoryItemPictureEdit4.Name = "repositoryItemPictureEdit4";
            this.repositoryItemPictureEdit4.PictureAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gridColumnTFinished
            // 
            this.gridColumnTFinished.Caption = "Finished";
            this.gridColumnTFinished.FieldName = "Finished";
            this.gridColumnTFinished.Name = "gridColumnTFinished";
            this.gridColumnTFinished.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnTFinished.OptionsFilter.AllowFilter = false;
            this.gridColumnTFinished.Visible = true;
            this.gridColumnTFinished.VisibleIndex = 0;
            this.gridColumnTFinished.Width = 62;
            // 
            // gridColumnTOid
            // 
            this.gridColumnTOid.Caption = "Id";
            this.gridColumnTOid.FieldName = "OID";
            this.gridColumnTOid.Name = "gridColumnTOid";
            // 
            // gridColumnTProgress
            // 
            this.gridColumnTProgress.Caption = "Progress";
            this.gridColumnTProgress.ColumnEdit = this.repositoryItemTrackBarTProgress;
            this.gridColumnTProgress.FieldName = "Progress";
            this.gridColumnTProgress.Name = "gridColumnTProgress";
            this.gridColumnTProgress.Width = 125;
            // 
            // repositoryItemTrackBarTProgress
            // 
            this.repositoryItemTrackBarTProgress.Maximum = 100;
            this.repositoryItemTrackBarTProgress.Name = "repositoryItemTrackBarTProgress";
            this.repositoryItemTrackBarTProgress.MouseUp += new System.Windows.Forms.MouseEventHandler(this.repositoryItemTrackBarTProgress_MouseUp);
            // 
            // gridColumnTCategories
            // 
            this.gridColumnTCategories.Caption = "Categories";
            this.gridColumnTCategories.ColumnEdit = this.repositoryItemCategoryPopupEdit1;
            this.gridColumnTCategories.FieldName = "OID";
            this.gridColumnTCategories.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gridColumnTCategories.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.gridColumnTCategories.Name = "gridColumnTCategories";
            this.gridColumnTCategories.OptionsColumn.AllowEdit = false;
            this.gridColumnTCategories.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnTCategories.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnTCategories.OptionsColumn.ReadOnly = true;
            this.gridColumnTCategories.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumnTCategories.Visible = true;
            this.gridColumnTCategories.VisibleIndex = 4;
            this.gridColumnTCategories.Width = 171;
            // 
            // repositoryItemCategoryPopupEdit1
            // 
            this.repositoryItemCategoryPopupEdit1.AutoHeight = false;
            this.repositoryItemCategoryPopupEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCategoryPopupEdit1.FolderItem = null;
            this.repositoryItemCategoryPopupEdit1.Name = "repositoryItemCategoryPopupEdit1";
            this.repositoryItemCategoryPopupEdit1.Session = null;
            this.repositoryItemCategoryPopupEdit1.UseContactCats = false;
            this.repositoryItemCategoryPopupEdit1.SessionRequired += new System.EventHandler<UIControls.Editors.SessionEventArgs>(this.repositoryItemCategoryPopupEdit1_SessionRequired);
            // 
            // gridColumnTFolders
            // 
            this.gridColumnTFolders.Caption = "Folders";
            this.gridColumnTFolders.ColumnEdit = this.repositoryItemFolderPopupEdit1;
            this.gridColumnTFolders.FieldName = "OIDCopy";
            this.gridColumnTFolders.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gridColumnTFolders.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.gridColumnTFolders.Name = "gridColumnTFolders";
            this.gridColumnTFolders.OptionsColumn.AllowEdit = false;
            this.gridColumnTFolders.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnTFolders.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnTFolders.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumnTFolders.Visible = true;
            this.gridColumnTFolders.VisibleIndex = 5;
            // 
            // repositoryItemFolderPopupEdit1
            // 
            this.repositoryItemFolderPopupEdit1.AutoHeight = false;
            this.repositoryItemFolderPopupEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemFolderPopupEdit1.FolderItem = null;
            this.repositoryItemFolderPopupEdit1.Folders = null;
            this.repositoryItemFolderPopupEdit1.Name = "repositoryItemFolderPopupEdit1";
            this.repositoryItemFolderPopupEdit1.Session = null;
            this.repositoryItemFolderPopupEdit1.SessionRequired += new System.EventHandler<UIControls.Editors.SessionEventArgs>(this.repositoryItemFolderPopupEdit1_SessionRequired);
            // 
            // gridColumnTEffortPlan
            // 
            this.gridColumnTEffortPlan.Caption = "Planned Effort";
            this.gridColumnTEffortPlan.FieldName = "EffortPlanned";
            this.gridColumnTEffortPlan.Name = "gridColumnTEffortPlan";
            // 
            // gridColumnTEffortReal
            // 
            this.gridColumnTEffortReal.Caption = "Real Effort";
            this.gridColumnTEffortReal.FieldName = "EffortReal";
            this.gridColumnTEffortReal.Name = "gridColumnTEffortReal";
            // 
            // textEditLiveSearch
            // 
            this.textEditLiveSearch.Location = new System.Drawing.Point(3, 7);
            this.textEditLiveSearch.Name = "textEditLiveSearch";
            this.textEditLiveSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Clear Filter", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "x", null, null, true)});
            this.textEditLiveSearch.Properties.NullValuePrompt = "Quick find";
            this.textEditLiveSearch.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditLiveSearch_Properties_ButtonClick);
            this.textEditLiveSearch.Size = new System.Drawing.Size(163, 20);
            this.textEditLiveSearch.TabIndex = 7;
            this.textEditLiveSearch.TextChanged += new System.EventHandler(this.textEditLiveSearch_TextChanged);
            // 
            // gfa1
            // 
            this.gfa1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gfa1.FocusedObject = null;
            this.gfa1.Location = new System.Drawing.Point(0, 36);
            this.gfa1.Name = "gfa1";
            this.gfa1.Size = new System.Drawing.Size(907, 733);
            this.gfa1.TabIndex = 0;
            this.gfa1.ObjectDoubleClicked += new System.EventHandler(this.gfa1_ObjectDoubleClicked);
            this.gfa1.FocusedObjectChanged += new System.EventHandler(this.gfa1_FocusedObjectChanged);
            // 
            // checkEditShowCancelledTasks
            // 
            this.checkEditShowCancelledTasks.Location = new System.Drawing.Point(273, 8);
            this.checkEditShowCancelledTasks.Name = "checkEditShowCancelledTasks";
            this.checkEditShowCancelledTasks.Properties.Caption = "Show cancelled";
            this.checkEditShowCancelledTasks.Size = new System.Drawing.Size(106, 19);
            this.checkEditShowCancelledTasks.TabIndex = 8;
            this.checkEditShowCancelledTasks.CheckedChanged += new System.EventHandler(this.checkEditShowCancelledTasks_CheckedChanged);
            // 
            // ModuleTasks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkEditShowCancelledTasks);
            this.Controls.Add(this.gridControlTasks);
            this.Controls.Add(this.textEditLiveSearch);
            this.Controls.Add(this.checkEditShowFinishedTasks);
            this.Controls.Add(this.radioGroupTaskGrouping);
            this.Controls.Add(this.gfa1);
            this.Name = "ModuleTasks";
            this.Size = new System.Drawing.Size(907, 769);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTaskGrouping.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowFinishedTasks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditTPrio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarTProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCategoryPopupEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFolderPopupEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLiveSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowCancelledTasks.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        
    }
}
