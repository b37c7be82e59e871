namespace ContactControls
{
    partial class ContactSplitView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactSplitView));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gridCtrl = new DevExpress.XtraGrid.GridControl();
            this.gridViewContacts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.navBar = new DevExpress.XtraNavBar.NavBarControl();
            this.nav_personal = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer_per = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.mruEditJobTitle = new DevExpress.XtraEditors.MRUEdit();
            this.mruEditDepartment = new DevExpress.XtraEditors.MRUEdit();
            this.mruEditCompany = new DevExpress.XtraEditors.MRUEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.categoryChooser1 = new UIControls.CategoryChooser();
            this.labelControlCats = new DevExpress.XtraEditors.LabelControl();
            this.labelControlJobtitle = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDept = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCompany = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditSalute = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlBirtth = new DevExpress.XtraEditors.LabelControl();
            this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            this.textEditLastName = new DevExpress.XtraEditors.TextEdit();
            this.textEditFirstName = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditTitle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.label_RO_Title = new DevExpress.XtraEditors.LabelControl();
            this.label_RO_Name = new DevExpress.XtraEditors.LabelControl();
            this.navBarGroupControlContainer_Phone = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroupControlContainerbuadd = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.mruEditCountryBusi = new DevExpress.XtraEditors.MRUEdit();
            this.mruEditStateBusy = new DevExpress.XtraEditors.MRUEdit();
            this.mruEditCityBusi = new DevExpress.XtraEditors.MRUEdit();
            this.textEditBAddress = new DevExpress.XtraEditors.TextEdit();
            this.textEditBPostalCode = new DevExpress.XtraEditors.TextEdit();
            this.textEditBPoBox = new DevExpress.XtraEditors.TextEdit();
            this.label_RO_addbu = new DevExpress.XtraEditors.LabelControl();
            this.navBarGroupControlContaineraddinfo = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.mruEditLanguage = new DevExpress.XtraEditors.MRUEdit();
            this.memoEditDesc = new DevExpress.XtraEditors.MemoEdit();
            this.comboBoxEditGender = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.navBarGroupControlContainercust = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroupControlContainer_Inet = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.textEditWebsite = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.navBarGroupControlContainer_Folders = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroupControlContainerpriadd = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.mruEditCountryPri = new DevExpress.XtraEditors.MRUEdit();
            this.mruEditStatePri = new DevExpress.XtraEditors.MRUEdit();
            this.mruEditCityPri = new DevExpress.XtraEditors.MRUEdit();
            this.textEditPAddress = new DevExpress.XtraEditors.TextEdit();
            this.textEditPPostalCode = new DevExpress.XtraEditors.TextEdit();
            this.textEditPPoBox = new DevExpress.XtraEditors.TextEdit();
            this.label_RO_addpri = new DevExpress.XtraEditors.LabelControl();
            this.navBarGroupControlSocial = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.SocialUserInfo = new ActivityFeed.Forms.UserInfoTabControl();
            this.nav_phone = new DevExpress.XtraNavBar.NavBarGroup();
            this.nav_internet = new DevExpress.XtraNavBar.NavBarGroup();
            this.nav_address_bus = new DevExpress.XtraNavBar.NavBarGroup();
            this.nav_address_pri = new DevExpress.XtraNavBar.NavBarGroup();
            this.nav_info = new DevExpress.XtraNavBar.NavBarGroup();
            this.nav_folders = new DevExpress.XtraNavBar.NavBarGroup();
            this.nav_custom = new DevExpress.XtraNavBar.NavBarGroup();
            this.nav_social = new DevExpress.XtraNavBar.NavBarGroup();
            this.treeListCategories = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
            this.navBar.SuspendLayout();
            this.navBarGroupControlContainer_per.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditJobTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSalute.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.navBarGroupControlContainerbuadd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditCountryBusi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditStateBusy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditCityBusi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBPostalCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBPoBox.Properties)).BeginInit();
            this.navBarGroupControlContaineraddinfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGender.Properties)).BeginInit();
            this.navBarGroupControlContainer_Inet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWebsite.Properties)).BeginInit();
            this.navBarGroupControlContainerpriadd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditCountryPri.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditStatePri.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditCityPri.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPPostalCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPPoBox.Properties)).BeginInit();
            this.navBarGroupControlSocial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gridCtrl);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.navBar);
            // 
            // gridCtrl
            // 
            resources.ApplyResources(this.gridCtrl, "gridCtrl");
            this.gridCtrl.MainView = this.gridViewContacts;
            this.gridCtrl.Name = "gridCtrl";
            this.gridCtrl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContacts});
            this.gridCtrl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridCtrl_MouseClick);
            // 
            // gridViewContacts
            // 
            this.gridViewContacts.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridViewContacts.Appearance.GroupRow.Options.UseFont = true;
            this.gridViewContacts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnName,
            this.gridColumnCompany,
            this.gridColumnOID});
            this.gridViewContacts.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewContacts.GridControl = this.gridCtrl;
            this.gridViewContacts.GroupCount = 1;
            resources.ApplyResources(this.gridViewContacts, "gridViewContacts");
            this.gridViewContacts.Name = "gridViewContacts";
            this.gridViewContacts.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewContacts.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewContacts.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewContacts.OptionsBehavior.Editable = false;
            this.gridViewContacts.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewContacts.OptionsSelection.MultiSelect = true;
            this.gridViewContacts.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewContacts.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            this.gridViewContacts.OptionsView.ShowDetailButtons = false;
            this.gridViewContacts.OptionsView.ShowGroupedColumns = true;
            this.gridViewContacts.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewContacts.OptionsView.ShowGroupPanel = false;
            this.gridViewContacts.OptionsView.ShowHorzLines = false;
            this.gridViewContacts.OptionsView.ShowIndicator = false;
            this.gridViewContacts.OptionsView.ShowVertLines = false;
            this.gridViewContacts.RowHeight = 24;
            this.gridViewContacts.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewContacts.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewContacts_FocusedRowChanged);
            this.gridViewContacts.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewContacts_SelectionChanged);
            this.gridViewContacts.Click += new System.EventHandler(this.gridViewContacts_Click);
            this.gridViewContacts.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewContacts_CustomDrawCell);
            // 
            // gridColumnName
            // 
            resources.ApplyResources(this.gridColumnName, "gridColumnName");
            this.gridColumnName.FieldName = "FullnameWithoutTitle";
            this.gridColumnName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
            this.gridColumnName.Name = "gridColumnName";
            // 
            // gridColumnCompany
            // 
            this.gridColumnCompany.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnCompany.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnCompany.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnCompany.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.gridColumnCompany, "gridColumnCompany");
            this.gridColumnCompany.FieldName = "CompanyName";
            this.gridColumnCompany.Name = "gridColumnCompany";
            // 
            // gridColumnOID
            // 
            resources.ApplyResources(this.gridColumnOID, "gridColumnOID");
            this.gridColumnOID.FieldName = "OID";
            this.gridColumnOID.Name = "gridColumnOID";
            this.gridColumnOID.OptionsColumn.AllowEdit = false;
            this.gridColumnOID.OptionsColumn.AllowShowHide = false;
            this.gridColumnOID.OptionsColumn.ReadOnly = true;
            // 
            // navBar
            // 
            this.navBar.ActiveGroup = this.nav_personal;
            this.navBar.Appearance.Background.Options.UseBackColor = true;
            this.navBar.Appearance.GroupBackground.Options.UseBackColor = true;
            this.navBar.ContentButtonHint = null;
            this.navBar.Controls.Add(this.navBarGroupControlContainer_per);
            this.navBar.Controls.Add(this.navBarGroupControlContainer_Phone);
            this.navBar.Controls.Add(this.navBarGroupControlContainerbuadd);
            this.navBar.Controls.Add(this.navBarGroupControlContaineraddinfo);
            this.navBar.Controls.Add(this.navBarGroupControlContainercust);
            this.navBar.Controls.Add(this.navBarGroupControlContainer_Inet);
            this.navBar.Controls.Add(this.navBarGroupControlContainer_Folders);
            this.navBar.Controls.Add(this.navBarGroupControlContainerpriadd);
            this.navBar.Controls.Add(this.navBarGroupControlSocial);
            resources.ApplyResources(this.navBar, "navBar");
            this.navBar.ExplorerBarGroupInterval = 0;
            this.navBar.ExplorerBarGroupOuterIndent = 5;
            this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nav_personal,
            this.nav_phone,
            this.nav_internet,
            this.nav_address_bus,
            this.nav_address_pri,
            this.nav_info,
            this.nav_folders,
            this.nav_custom,
            this.nav_social});
            this.navBar.HotTrackedGroupCursor = System.Windows.Forms.Cursors.Hand;
            this.navBar.Name = "navBar";
            this.navBar.OptionsNavPane.ExpandedWidth = 549;
            this.navBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.navBar_MouseDown);
            // 
            // nav_personal
            // 
            resources.ApplyResources(this.nav_personal, "nav_personal");
            this.nav_personal.ControlContainer = this.navBarGroupControlContainer_per;
            this.nav_personal.Expanded = true;
            this.nav_personal.GroupClientHeight = 200;
            this.nav_personal.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nav_personal.Name = "nav_personal";
            // 
            // navBarGroupControlContainer_per
            // 
            this.navBarGroupControlContainer_per.Controls.Add(this.mruEditJobTitle);
            this.navBarGroupControlContainer_per.Controls.Add(this.mruEditDepartment);
            this.navBarGroupControlContainer_per.Controls.Add(this.mruEditCompany);
            this.navBarGroupControlContainer_per.Controls.Add(this.labelControl15);
            this.navBarGroupControlContainer_per.Controls.Add(this.categoryChooser1);
            this.navBarGroupControlContainer_per.Controls.Add(this.labelControlCats);
            this.navBarGroupControlContainer_per.Controls.Add(this.labelControlJobtitle);
            this.navBarGroupControlContainer_per.Controls.Add(this.labelControlDept);
            this.navBarGroupControlContainer_per.Controls.Add(this.labelControlCompany);
            this.navBarGroupControlContainer_per.Controls.Add(this.comboBoxEditSalute);
            this.navBarGroupControlContainer_per.Controls.Add(this.labelControl6);
            this.navBarGroupControlContainer_per.Controls.Add(this.labelControl5);
            this.navBarGroupControlContainer_per.Controls.Add(this.labelControl3);
            this.navBarGroupControlContainer_per.Controls.Add(this.labelControlBirtth);
            this.navBarGroupControlContainer_per.Controls.Add(this.dateEdit1);
            this.navBarGroupControlContainer_per.Controls.Add(this.textEditLastName);
            this.navBarGroupControlContainer_per.Controls.Add(this.textEditFirstName);
            this.navBarGroupControlContainer_per.Controls.Add(this.comboBoxEditTitle);
            this.navBarGroupControlContainer_per.Controls.Add(this.pictureEdit1);
            this.navBarGroupControlContainer_per.Controls.Add(this.label_RO_Title);
            this.navBarGroupControlContainer_per.Controls.Add(this.label_RO_Name);
            this.navBarGroupControlContainer_per.Name = "navBarGroupControlContainer_per";
            resources.ApplyResources(this.navBarGroupControlContainer_per, "navBarGroupControlContainer_per");
            // 
            // mruEditJobTitle
            // 
            resources.ApplyResources(this.mruEditJobTitle, "mruEditJobTitle");
            this.mruEditJobTitle.Name = "mruEditJobTitle";
            this.mruEditJobTitle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEditJobTitle.Properties.Buttons"))))});
            this.mruEditJobTitle.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // mruEditDepartment
            // 
            resources.ApplyResources(this.mruEditDepartment, "mruEditDepartment");
            this.mruEditDepartment.Name = "mruEditDepartment";
            this.mruEditDepartment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEditDepartment.Properties.Buttons"))))});
            this.mruEditDepartment.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // mruEditCompany
            // 
            resources.ApplyResources(this.mruEditCompany, "mruEditCompany");
            this.mruEditCompany.Name = "mruEditCompany";
            this.mruEditCompany.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEditCompany.Properties.Buttons"))))});
            this.mruEditCompany.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl15.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl15.Appearance.Options.UseFont = true;
            this.labelControl15.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl15, "labelControl15");
            this.labelControl15.Name = "labelControl15";
            // 
            // categoryChooser1
            // 
            resources.ApplyResources(this.categoryChooser1, "categoryChooser1");
            this.categoryChooser1.Name = "categoryChooser1";
            // 
            // labelControlCats
            // 
            this.labelControlCats.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlCats.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControlCats.Appearance.Options.UseFont = true;
            this.labelControlCats.Appearance.Options.UseForeColor = true;
            this.labelControlCats.Appearance.Options.UseTextOptions = true;
            this.labelControlCats.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.labelControlCats, "labelControlCats");
            this.labelControlCats.Name = "labelControlCats";
            // 
            // labelControlJobtitle
            // 
            this.labelControlJobtitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlJobtitle.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControlJobtitle.Appearance.Options.UseFont = true;
            this.labelControlJobtitle.Appearance.Options.UseForeColor = true;
            this.labelControlJobtitle.Appearance.Options.UseTextOptions = true;
            this.labelControlJobtitle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.labelControlJobtitle, "labelControlJobtitle");
            this.labelControlJobtitle.Name = "labelControlJobtitle";
            // 
            // labelControlDept
            // 
            this.labelControlDept.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlDept.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControlDept.Appearance.Options.UseFont = true;
            this.labelControlDept.Appearance.Options.UseForeColor = true;
            this.labelControlDept.Appearance.Options.UseTextOptions = true;
            this.labelControlDept.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.labelControlDept, "labelControlDept");
            this.labelControlDept.Name = "labelControlDept";
            // 
            // labelControlCompany
            // 
            this.labelControlCompany.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlCompany.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControlCompany.Appearance.Options.UseFont = true;
            this.labelControlCompany.Appearance.Options.UseForeColor = true;
            this.labelControlCompany.Appearance.Options.UseTextOptions = true;
            this.labelControlCompany.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.labelControlCompany, "labelControlCompany");
            this.labelControlCompany.Name = "labelControlCompany";
            // 
            // comboBoxEditSalute
            // 
            resources.ApplyResources(this.comboBoxEditSalute, "comboBoxEditSalute");
            this.comboBoxEditSalute.Name = "comboBoxEditSalute";
            this.comboBoxEditSalute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditSalute.Properties.Buttons"))))});
            this.comboBoxEditSalute.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditSalute.Properties.Items"),
            resources.GetString("comboBoxEditSalute.Properties.Items1")});
            this.comboBoxEditSalute.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControlBirtth
            // 
            this.labelControlBirtth.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlBirtth.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControlBirtth.Appearance.Options.UseFont = true;
            this.labelControlBirtth.Appearance.Options.UseForeColor = true;
            this.labelControlBirtth.Appearance.Options.UseTextOptions = true;
            this.labelControlBirtth.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.labelControlBirtth, "labelControlBirtth");
            this.labelControlBirtth.Name = "labelControlBirtth";
            // 
            // dateEdit1
            // 
            this.dateEdit1.EditValue = null;
            resources.ApplyResources(this.dateEdit1, "dateEdit1");
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateEdit1.Properties.Appearance.Options.UseFont = true;
            this.dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit1.Properties.Buttons"))))});
            this.dateEdit1.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit1.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // textEditLastName
            // 
            resources.ApplyResources(this.textEditLastName, "textEditLastName");
            this.textEditLastName.Name = "textEditLastName";
            this.textEditLastName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textEditLastName.Properties.Appearance.Options.UseFont = true;
            this.textEditLastName.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // textEditFirstName
            // 
            resources.ApplyResources(this.textEditFirstName, "textEditFirstName");
            this.textEditFirstName.Name = "textEditFirstName";
            this.textEditFirstName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textEditFirstName.Properties.Appearance.Options.UseFont = true;
            this.textEditFirstName.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // comboBoxEditTitle
            // 
            resources.ApplyResources(this.comboBoxEditTitle, "comboBoxEditTitle");
            this.comboBoxEditTitle.Name = "comboBoxEditTitle";
            this.comboBoxEditTitle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditTitle.Properties.Buttons"))))});
            this.comboBoxEditTitle.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditTitle.Properties.Items"),
            resources.GetString("comboBoxEditTitle.Properties.Items1")});
            this.comboBoxEditTitle.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // pictureEdit1
            // 
            resources.ApplyResources(this.pictureEdit1, "pictureEdit1");
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.NullText = resources.GetString("pictureEdit1.Properties.NullText");
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit1.ImageChanged += new System.EventHandler(this.pictureEdit1_ImageChanged);
            // 
            // label_RO_Title
            // 
            this.label_RO_Title.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_RO_Title.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.label_RO_Title.Appearance.Options.UseFont = true;
            this.label_RO_Title.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.label_RO_Title, "label_RO_Title");
            this.label_RO_Title.Name = "label_RO_Title";
            // 
            // label_RO_Name
            // 
            this.label_RO_Name.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_RO_Name.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label_RO_Name.Appearance.Options.UseFont = true;
            this.label_RO_Name.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.label_RO_Name, "label_RO_Name");
            this.label_RO_Name.Name = "label_RO_Name";
            // 
            // navBarGroupControlContainer_Phone
            // 
            this.navBarGroupControlContainer_Phone.Name = "navBarGroupControlContainer_Phone";
            resources.ApplyResources(this.navBarGroupControlContainer_Phone, "navBarGroupControlContainer_Phone");
            // 
            // navBarGroupControlContainerbuadd
            // 
            this.navBarGroupControlContainerbuadd.Controls.Add(this.labelControl19);
            this.navBarGroupControlContainerbuadd.Controls.Add(this.labelControl18);
            this.navBarGroupControlContainerbuadd.Controls.Add(this.labelControl17);
            this.navBarGroupControlContainerbuadd.Controls.Add(this.labelControl16);
            this.navBarGroupControlContainerbuadd.Controls.Add(this.labelControl9);
            this.navBarGroupControlContainerbuadd.Controls.Add(this.mruEditCountryBusi);
            this.navBarGroupControlContainerbuadd.Controls.Add(this.mruEditStateBusy);
            this.navBarGroupControlContainerbuadd.Controls.Add(this.mruEditCityBusi);
            this.navBarGroupControlContainerbuadd.Controls.Add(this.textEditBAddress);
            this.navBarGroupControlContainerbuadd.Controls.Add(this.textEditBPostalCode);
            this.navBarGroupControlContainerbuadd.Controls.Add(this.textEditBPoBox);
            this.navBarGroupControlContainerbuadd.Controls.Add(this.label_RO_addbu);
            this.navBarGroupControlContainerbuadd.Name = "navBarGroupControlContainerbuadd";
            resources.ApplyResources(this.navBarGroupControlContainerbuadd, "navBarGroupControlContainerbuadd");
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl19.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl19.Appearance.Options.UseFont = true;
            this.labelControl19.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl19, "labelControl19");
            this.labelControl19.Name = "labelControl19";
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl18.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl18.Appearance.Options.UseFont = true;
            this.labelControl18.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl18, "labelControl18");
            this.labelControl18.Name = "labelControl18";
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl17.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl17.Appearance.Options.UseFont = true;
            this.labelControl17.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl17, "labelControl17");
            this.labelControl17.Name = "labelControl17";
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl16.Appearance.Options.UseFont = true;
            this.labelControl16.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl16, "labelControl16");
            this.labelControl16.Name = "labelControl16";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // mruEditCountryBusi
            // 
            resources.ApplyResources(this.mruEditCountryBusi, "mruEditCountryBusi");
            this.mruEditCountryBusi.Name = "mruEditCountryBusi";
            this.mruEditCountryBusi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEditCountryBusi.Properties.Buttons"))))});
            this.mruEditCountryBusi.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // mruEditStateBusy
            // 
            resources.ApplyResources(this.mruEditStateBusy, "mruEditStateBusy");
            this.mruEditStateBusy.Name = "mruEditStateBusy";
            this.mruEditStateBusy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEditStateBusy.Properties.Buttons"))))});
            this.mruEditStateBusy.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // mruEditCityBusi
            // 
            resources.ApplyResources(this.mruEditCityBusi, "mruEditCityBusi");
            this.mruEditCityBusi.Name = "mruEditCityBusi";
            this.mruEditCityBusi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEditCityBusi.Properties.Buttons"))))});
            this.mruEditCityBusi.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // textEditBAddress
            // 
            resources.ApplyResources(this.textEditBAddress, "textEditBAddress");
            this.textEditBAddress.Name = "textEditBAddress";
            this.textEditBAddress.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // textEditBPostalCode
            // 
            resources.ApplyResources(this.textEditBPostalCode, "textEditBPostalCode");
            this.textEditBPostalCode.Name = "textEditBPostalCode";
            this.textEditBPostalCode.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // textEditBPoBox
            // 
            resources.ApplyResources(this.textEditBPoBox, "textEditBPoBox");
            this.textEditBPoBox.Name = "textEditBPoBox";
            this.textEditBPoBox.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // label_RO_addbu
            // 
            this.label_RO_addbu.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_RO_addbu.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label_RO_addbu.Appearance.Options.UseFont = true;
            this.label_RO_addbu.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.label_RO_addbu, "label_RO_addbu");
            this.label_RO_addbu.Name = "label_RO_addbu";
            // 
            // navBarGroupControlContaineraddinfo
            // 
            this.navBarGroupControlContaineraddinfo.Controls.Add(this.mruEditLanguage);
            this.navBarGroupControlContaineraddinfo.Controls.Add(this.memoEditDesc);
            this.navBarGroupControlContaineraddinfo.Controls.Add(this.comboBoxEditGender);
            this.navBarGroupControlContaineraddinfo.Controls.Add(this.labelControl7);
            this.navBarGroupControlContaineraddinfo.Controls.Add(this.labelControl8);
            this.navBarGroupControlContaineraddinfo.Name = "navBarGroupControlContaineraddinfo";
            resources.ApplyResources(this.navBarGroupControlContaineraddinfo, "navBarGroupControlContaineraddinfo");
            // 
            // mruEditLanguage
            // 
            resources.ApplyResources(this.mruEditLanguage, "mruEditLanguage");
            this.mruEditLanguage.Name = "mruEditLanguage";
            this.mruEditLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEditLanguage.Properties.Buttons"))))});
            this.mruEditLanguage.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // memoEditDesc
            // 
            resources.ApplyResources(this.memoEditDesc, "memoEditDesc");
            this.memoEditDesc.Name = "memoEditDesc";
            this.memoEditDesc.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // comboBoxEditGender
            // 
            resources.ApplyResources(this.comboBoxEditGender, "comboBoxEditGender");
            this.comboBoxEditGender.Name = "comboBoxEditGender";
            this.comboBoxEditGender.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEditGender.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEditGender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditGender.Properties.Buttons"))))});
            this.comboBoxEditGender.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditGender.Properties.Items"),
            resources.GetString("comboBoxEditGender.Properties.Items1"),
            resources.GetString("comboBoxEditGender.Properties.Items2")});
            this.comboBoxEditGender.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Click += new System.EventHandler(this.labelControl8_Click);
            // 
            // navBarGroupControlContainercust
            // 
            this.navBarGroupControlContainercust.Name = "navBarGroupControlContainercust";
            resources.ApplyResources(this.navBarGroupControlContainercust, "navBarGroupControlContainercust");
            // 
            // navBarGroupControlContainer_Inet
            // 
            this.navBarGroupControlContainer_Inet.Controls.Add(this.textEditWebsite);
            this.navBarGroupControlContainer_Inet.Controls.Add(this.labelControl10);
            this.navBarGroupControlContainer_Inet.Name = "navBarGroupControlContainer_Inet";
            resources.ApplyResources(this.navBarGroupControlContainer_Inet, "navBarGroupControlContainer_Inet");
            // 
            // textEditWebsite
            // 
            resources.ApplyResources(this.textEditWebsite, "textEditWebsite");
            this.textEditWebsite.Name = "textEditWebsite";
            this.textEditWebsite.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textEditWebsite.Properties.Appearance.Options.UseFont = true;
            this.textEditWebsite.MouseHover += new System.EventHandler(this.textEditWebsite_MouseHover);
            this.textEditWebsite.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textEditWebsite_MouseClick);
            this.textEditWebsite.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textEditWebsite_MouseMove);
            this.textEditWebsite.MouseLeave += new System.EventHandler(this.textEditWebsite_MouseLeave);
            this.textEditWebsite.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl10.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.Name = "labelControl10";
            // 
            // navBarGroupControlContainer_Folders
            // 
            this.navBarGroupControlContainer_Folders.Name = "navBarGroupControlContainer_Folders";
            resources.ApplyResources(this.navBarGroupControlContainer_Folders, "navBarGroupControlContainer_Folders");
            // 
            // navBarGroupControlContainerpriadd
            // 
            this.navBarGroupControlContainerpriadd.Controls.Add(this.labelControl2);
            this.navBarGroupControlContainerpriadd.Controls.Add(this.labelControl20);
            this.navBarGroupControlContainerpriadd.Controls.Add(this.labelControl21);
            this.navBarGroupControlContainerpriadd.Controls.Add(this.labelControl22);
            this.navBarGroupControlContainerpriadd.Controls.Add(this.labelControl23);
            this.navBarGroupControlContainerpriadd.Controls.Add(this.mruEditCountryPri);
            this.navBarGroupControlContainerpriadd.Controls.Add(this.mruEditStatePri);
            this.navBarGroupControlContainerpriadd.Controls.Add(this.mruEditCityPri);
            this.navBarGroupControlContainerpriadd.Controls.Add(this.textEditPAddress);
            this.navBarGroupControlContainerpriadd.Controls.Add(this.textEditPPostalCode);
            this.navBarGroupControlContainerpriadd.Controls.Add(this.textEditPPoBox);
            this.navBarGroupControlContainerpriadd.Controls.Add(this.label_RO_addpri);
            this.navBarGroupControlContainerpriadd.Name = "navBarGroupControlContainerpriadd";
            resources.ApplyResources(this.navBarGroupControlContainerpriadd, "navBarGroupControlContainerpriadd");
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl20.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl20.Appearance.Options.UseFont = true;
            this.labelControl20.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl20, "labelControl20");
            this.labelControl20.Name = "labelControl20";
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl21.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl21.Appearance.Options.UseFont = true;
            this.labelControl21.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl21, "labelControl21");
            this.labelControl21.Name = "labelControl21";
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl22.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl22.Appearance.Options.UseFont = true;
            this.labelControl22.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl22, "labelControl22");
            this.labelControl22.Name = "labelControl22";
            // 
            // labelControl23
            // 
            this.labelControl23.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl23.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl23.Appearance.Options.UseFont = true;
            this.labelControl23.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl23, "labelControl23");
            this.labelControl23.Name = "labelControl23";
            // 
            // mruEditCountryPri
            // 
            resources.ApplyResources(this.mruEditCountryPri, "mruEditCountryPri");
            this.mruEditCountryPri.Name = "mruEditCountryPri";
            this.mruEditCountryPri.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEditCountryPri.Properties.Buttons"))))});
            this.mruEditCountryPri.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // mruEditStatePri
            // 
            resources.ApplyResources(this.mruEditStatePri, "mruEditStatePri");
            this.mruEditStatePri.Name = "mruEditStatePri";
            this.mruEditStatePri.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEditStatePri.Properties.Buttons"))))});
            this.mruEditStatePri.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // mruEditCityPri
            // 
            resources.ApplyResources(this.mruEditCityPri, "mruEditCityPri");
            this.mruEditCityPri.Name = "mruEditCityPri";
            this.mruEditCityPri.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEditCityPri.Properties.Buttons"))))});
            this.mruEditCityPri.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // textEditPAddress
            // 
            resources.ApplyResources(this.textEditPAddress, "textEditPAddress");
            this.textEditPAddress.Name = "textEditPAddress";
            this.textEditPAddress.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // textEditPPostalCode
            // 
            resources.ApplyResources(this.textEditPPostalCode, "textEditPPostalCode");
            this.textEditPPostalCode.Name = "textEditPPostalCode";
            this.textEditPPostalCode.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // textEditPPoBox
            // 
            resources.ApplyResources(this.textEditPPoBox, "textEditPPoBox");
            this.textEditPPoBox.Name = "textEditPPoBox";
            this.textEditPPoBox.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // label_RO_addpri
            // 
            this.label_RO_addpri.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_RO_addpri.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label_RO_addpri.Appearance.Options.UseFont = true;
            this.label_RO_addpri.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.label_RO_addpri, "label_RO_addpri");
            this.label_RO_addpri.Name = "label_RO_addpri";
            // 
            // navBarGroupControlSocial
            // 
            this.navBarGroupControlSocial.Controls.Add(this.SocialUserInfo);
            this.navBarGroupControlSocial.MinimumSize = new System.Drawing.Size(0, 300);
            this.navBarGroupControlSocial.Name = "navBarGroupControlSocial";
            resources.ApplyResources(this.navBarGroupControlSocial, "navBarGroupControlSocial");
            // 
            // SocialUserInfo
            // 
            resources.ApplyResources(this.SocialUserInfo, "SocialUserInfo");
            this.SocialUserInfo.MinimumSize = new System.Drawing.Size(0, 295);
            this.SocialUserInfo.Name = "SocialUserInfo";
            // 
            // nav_phone
            // 
            resources.ApplyResources(this.nav_phone, "nav_phone");
            this.nav_phone.ControlContainer = this.navBarGroupControlContainer_Phone;
            this.nav_phone.GroupClientHeight = 37;
            this.nav_phone.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nav_phone.Name = "nav_phone";
            // 
            // nav_internet
            // 
            resources.ApplyResources(this.nav_internet, "nav_internet");
            this.nav_internet.ControlContainer = this.navBarGroupControlContainer_Inet;
            this.nav_internet.GroupClientHeight = 38;
            this.nav_internet.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nav_internet.Name = "nav_internet";
            // 
            // nav_address_bus
            // 
            resources.ApplyResources(this.nav_address_bus, "nav_address_bus");
            this.nav_address_bus.ControlContainer = this.navBarGroupControlContainerbuadd;
            this.nav_address_bus.GroupClientHeight = 118;
            this.nav_address_bus.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nav_address_bus.Name = "nav_address_bus";
            // 
            // nav_address_pri
            // 
            resources.ApplyResources(this.nav_address_pri, "nav_address_pri");
            this.nav_address_pri.ControlContainer = this.navBarGroupControlContainerpriadd;
            this.nav_address_pri.GroupClientHeight = 116;
            this.nav_address_pri.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nav_address_pri.Name = "nav_address_pri";
            // 
            // nav_info
            // 
            resources.ApplyResources(this.nav_info, "nav_info");
            this.nav_info.ControlContainer = this.navBarGroupControlContaineraddinfo;
            this.nav_info.GroupClientHeight = 162;
            this.nav_info.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nav_info.Name = "nav_info";
            // 
            // nav_folders
            // 
            resources.ApplyResources(this.nav_folders, "nav_folders");
            this.nav_folders.ControlContainer = this.navBarGroupControlContainer_Folders;
            this.nav_folders.GroupClientHeight = 79;
            this.nav_folders.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nav_folders.Name = "nav_folders";
            // 
            // nav_custom
            // 
            resources.ApplyResources(this.nav_custom, "nav_custom");
            this.nav_custom.ControlContainer = this.navBarGroupControlContainercust;
            this.nav_custom.GroupClientHeight = 158;
            this.nav_custom.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nav_custom.Name = "nav_custom";
            // 
            // nav_social
            // 
            resources.ApplyResources(this.nav_social, "nav_social");
            this.nav_social.ControlContainer = this.navBarGroupControlSocial;
            this.nav_social.Expanded = true;
            this.nav_social.GroupClientHeight = 302;
            this.nav_social.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nav_social.Name = "nav_social";
            this.nav_social.ItemChanged += new System.EventHandler(this.nav_social_ItemChanged);
            // 
            // treeListCategories
            // 
            this.treeListCategories.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeListCategories.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2});
            resources.ApplyResources(this.treeListCategories, "treeListCategories");
            this.treeListCategories.KeyFieldName = "OID";
            this.treeListCategories.Name = "treeListCategories";
            this.treeListCategories.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListCategories.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeListCategories.OptionsView.ShowButtons = false;
            this.treeListCategories.OptionsView.ShowFocusedFrame = false;
            this.treeListCategories.OptionsView.ShowHorzLines = false;
            this.treeListCategories.OptionsView.ShowIndicator = false;
            this.treeListCategories.OptionsView.ShowRoot = false;
            this.treeListCategories.OptionsView.ShowVertLines = false;
            this.treeListCategories.ParentFieldName = "ParentOid";
            this.treeListCategories.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.treeListCategories.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.ColumnEdit = this.repositoryItemCheckEdit1;
            this.treeListColumn2.FieldName = "Assigned";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            // 
            // ContactSplitView
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ContactSplitView";
            this.Load += new System.EventHandler(this.ContactSplitView_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
            this.navBar.ResumeLayout(false);
            this.navBarGroupControlContainer_per.ResumeLayout(false);
            this.navBarGroupControlContainer_per.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditJobTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSalute.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.navBarGroupControlContainerbuadd.ResumeLayout(false);
            this.navBarGroupControlContainerbuadd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditCountryBusi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditStateBusy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditCityBusi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBPostalCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBPoBox.Properties)).EndInit();
            this.navBarGroupControlContaineraddinfo.ResumeLayout(false);
            this.navBarGroupControlContaineraddinfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGender.Properties)).EndInit();
            this.navBarGroupControlContainer_Inet.ResumeLayout(false);
            this.navBarGroupControlContainer_Inet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWebsite.Properties)).EndInit();
            this.navBarGroupControlContainerpriadd.ResumeLayout(false);
            this.navBarGroupControlContainerpriadd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditCountryPri.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditStatePri.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditCityPri.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPPostalCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPPoBox.Properties)).EndInit();
            this.navBarGroupControlSocial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridCtrl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewContacts;
        private DevExpress.XtraNavBar.NavBarControl navBar;
        private DevExpress.XtraNavBar.NavBarGroup nav_personal;
        private DevExpress.XtraNavBar.NavBarGroup nav_phone;
        private DevExpress.XtraNavBar.NavBarGroup nav_address_bus;
        private DevExpress.XtraNavBar.NavBarGroup nav_info;
        private DevExpress.XtraNavBar.NavBarGroup nav_custom;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer_per;
        private DevExpress.XtraEditors.TextEdit textEditLastName;
        private DevExpress.XtraEditors.TextEdit textEditFirstName;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditTitle;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer_Phone;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainerbuadd;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContaineraddinfo;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainercust;
        private DevExpress.XtraEditors.DateEdit dateEdit1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditGender;
        private DevExpress.XtraEditors.LabelControl labelControlBirtth;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer_Inet;
        private DevExpress.XtraNavBar.NavBarGroup nav_internet;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCompany;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSalute;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer_Folders;
        private DevExpress.XtraNavBar.NavBarGroup nav_folders;
        private DevExpress.XtraTreeList.TreeList treeListCategories;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevExpress.XtraEditors.TextEdit textEditWebsite;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControlCats;
        private DevExpress.XtraEditors.LabelControl labelControlJobtitle;
        private DevExpress.XtraEditors.LabelControl labelControlDept;
        private DevExpress.XtraEditors.LabelControl labelControlCompany;
        private UIControls.CategoryChooser categoryChooser1;
        private DevExpress.XtraEditors.MemoEdit memoEditDesc;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.MRUEdit mruEditCountryBusi;
        private DevExpress.XtraEditors.MRUEdit mruEditStateBusy;
        private DevExpress.XtraEditors.MRUEdit mruEditCityBusi;
        private DevExpress.XtraEditors.TextEdit textEditBAddress;
        private DevExpress.XtraEditors.TextEdit textEditBPostalCode;
        private DevExpress.XtraEditors.TextEdit textEditBPoBox;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainerpriadd;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.MRUEdit mruEditCountryPri;
        private DevExpress.XtraEditors.MRUEdit mruEditStatePri;
        private DevExpress.XtraEditors.MRUEdit mruEditCityPri;
        private DevExpress.XtraEditors.TextEdit textEditPAddress;
        private DevExpress.XtraEditors.TextEdit textEditPPostalCode;
        private DevExpress.XtraEditors.TextEdit textEditPPoBox;
        private DevExpress.XtraNavBar.NavBarGroup nav_address_pri;
        private DevExpress.XtraEditors.MRUEdit mruEditJobTitle;
        private DevExpress.XtraEditors.MRUEdit mruEditDepartment;
        private DevExpress.XtraEditors.MRUEdit mruEditCompany;
        private DevExpress.XtraEditors.MRUEdit mruEditLanguage;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOID;
        private DevExpress.XtraEditors.LabelControl label_RO_Name;
        private DevExpress.XtraEditors.LabelControl label_RO_Title;
        private DevExpress.XtraEditors.LabelControl label_RO_addbu;
        private DevExpress.XtraEditors.LabelControl label_RO_addpri;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlSocial;
        private DevExpress.XtraNavBar.NavBarGroup nav_social;
        private ActivityFeed.Forms.UserInfoTabControl SocialUserInfo;
    }
}
