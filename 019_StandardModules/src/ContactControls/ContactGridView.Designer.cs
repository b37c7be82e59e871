using System.ComponentModel;
using System.Windows.Forms;
namespace ContactControls
{
    partial class ContactGridView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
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
            this.gridControlContacts = new DevExpress.XtraGrid.GridControl();
            this.gridViewContacts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCreated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPicture = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gridColumnCFolders = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemFolderPopupEdit2 = new UIControls.Editors.RepositoryItemFolderPopupEdit();
            this.gridColumnCCategories = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCategoryPopupEdit2 = new UIControls.Editors.RepositoryItemCategoryPopupEdit();
            this.bob = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalutation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMiddlename = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJobTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmail1Address = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmail2Address = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmail3Address = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebPage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBirthday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAnniversary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHobby = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLanguage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAddressStreet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAddressCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAddressState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAddressPostalCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAddressPostOfficeBox = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAddressCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessAddressStreet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessAddressCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessAddressState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessAddressPostalCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessAddressPostOfficeBox = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessAddressCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBusinessPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBusinessPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBusinessMobilePhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBusinessFax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnHomePhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnHomePhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnHomeMobilePhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnHomeFax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCarPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPager = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSkype = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEditCardView = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.cardViewContacts = new DevExpress.XtraGrid.Views.Card.CardView();
            this.colPicture1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalutation1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTitle1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstname1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMiddlename1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastname1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepartment1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJobTitle1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOfficeLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmail1Address1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmail2Address1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmail3Address1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebPage1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBirthday1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAnniversary1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bob1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHobby1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLanguage1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAddressStreet1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAddressCity1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAddressState1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAddressPostalCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAddressPostOfficeBox1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAddressCountry1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessAddressStreet1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessAddressCity1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessAddressState1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessAddressPostalCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessAddressPostOfficeBox1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessAddressCountry1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFolderPopupEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCategoryPopupEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEditCardView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardViewContacts)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlContacts
            // 
            this.gridControlContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlContacts.Location = new System.Drawing.Point(0, 0);
            this.gridControlContacts.MainView = this.gridViewContacts;
            this.gridControlContacts.Margin = new System.Windows.Forms.Padding(0);
            this.gridControlContacts.Name = "gridControlContacts";
            this.gridControlContacts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.repositoryItemPictureEditCardView,
            this.repositoryItemFolderPopupEdit2,
            this.repositoryItemCategoryPopupEdit2});
            this.gridControlContacts.ShowOnlyPredefinedDetails = true;
            this.gridControlContacts.Size = new System.Drawing.Size(895, 737);
            this.gridControlContacts.TabIndex = 0;
            this.gridControlContacts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContacts,
            this.cardViewContacts});
            this.gridControlContacts.DataSourceChanged += new System.EventHandler(this.gridControlContacts_DataSourceChanged);
            this.gridControlContacts.DoubleClick += new System.EventHandler(this.gridControlContacts_DoubleClick);
            this.gridControlContacts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControlContacts_MouseDown);
            this.gridControlContacts.FocusedViewChanged += new DevExpress.XtraGrid.ViewFocusEventHandler(this.gridControlContacts_FocusedViewChanged);
            // 
            // gridViewContacts
            // 
            this.gridViewContacts.Appearance.EvenRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewContacts.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewContacts.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
            this.gridViewContacts.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(1)), true);
            this.gridViewContacts.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewContacts.Appearance.GroupRow.Options.UseFont = true;
            this.gridViewContacts.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewContacts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCreated,
            this.colLastModified,
            this.colSubject,
            this.colDescription,
            this.colPicture,
            this.gridColumnCFolders,
            this.gridColumnCCategories,
            this.bob,
            this.colSalutation,
            this.colTitle,
            this.colFirstname,
            this.colMiddlename,
            this.colLastname,
            this.colCompanyName,
            this.colDepartment,
            this.colJobTitle,
            this.colEmail1Address,
            this.colEmail2Address,
            this.colEmail3Address,
            this.colWebPage,
            this.colBirthday,
            this.colAnniversary,
            this.colHobby,
            this.colLanguage,
            this.colHomeAddressStreet,
            this.colHomeAddressCity,
            this.colHomeAddressState,
            this.colHomeAddressPostalCode,
            this.colHomeAddressPostOfficeBox,
            this.colHomeAddressCountry,
            this.colBusinessAddressStreet,
            this.colBusinessAddressCity,
            this.colBusinessAddressState,
            this.colBusinessAddressPostalCode,
            this.colBusinessAddressPostOfficeBox,
            this.colBusinessAddressCountry,
            this.gridColumnBusinessPhone,
            this.gridColumnBusinessPhone2,
            this.gridColumnBusinessMobilePhone,
            this.gridColumnBusinessFax,
            this.gridColumnHomePhone,
            this.gridColumnHomePhone2,
            this.gridColumnHomeMobilePhone,
            this.gridColumnHomeFax,
            this.gridColumnCarPhone,
            this.gridColumnPager,
            this.gridColumnSkype});
            this.gridViewContacts.CustomizationFormBounds = new System.Drawing.Rectangle(712, 656, 208, 170);
            this.gridViewContacts.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewContacts.GridControl = this.gridControlContacts;
            this.gridViewContacts.GroupRowHeight = 45;
            this.gridViewContacts.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridViewContacts.Name = "gridViewContacts";
            this.gridViewContacts.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewContacts.OptionsLayout.Columns.StoreAllOptions = true;
            this.gridViewContacts.OptionsLayout.StoreAllOptions = true;
            this.gridViewContacts.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewContacts.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewContacts.OptionsSelection.MultiSelect = true;
            this.gridViewContacts.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewContacts.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            this.gridViewContacts.OptionsView.ShowGroupedColumns = true;
            this.gridViewContacts.OptionsView.ShowGroupPanel = false;
            this.gridViewContacts.OptionsView.ShowHorzLines = false;
            this.gridViewContacts.OptionsView.ShowIndicator = false;
            this.gridViewContacts.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colLastname, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewContacts.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewContacts_CustomUnboundColumnData);
            this.gridViewContacts.EndSorting += new System.EventHandler(this.gridViewContacts_EndSorting);
            this.gridViewContacts.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewContacts_FocusedRowChanged);
            this.gridViewContacts.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.gridViewContacts_CustomDrawFooterCell);
            this.gridViewContacts.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridViewContacts_CustomDrawGroupRow);
            this.gridViewContacts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewContacts_KeyDown);
            this.gridViewContacts.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewContacts_CustomDrawCell);
            this.gridViewContacts.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(this.gridViewContacts_CalcRowHeight);
            this.gridViewContacts.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewContacts_RowCellClick);
            this.gridViewContacts.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridViewContacts_KeyUp);
            this.gridViewContacts.StartSorting += new System.EventHandler(this.gridViewContacts_StartSorting);
            // 
            // colCreated
            // 
            this.colCreated.Caption = "Created";
            this.colCreated.FieldName = "Created";
            this.colCreated.Name = "colCreated";
            this.colCreated.OptionsColumn.AllowEdit = false;
            // 
            // colLastModified
            // 
            this.colLastModified.Caption = "Last Modified";
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            // 
            // colSubject
            // 
            this.colSubject.Caption = "Subject";
            this.colSubject.FieldName = "Subject";
            this.colSubject.Name = "colSubject";
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colPicture
            // 
            this.colPicture.Caption = "Picture";
            this.colPicture.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colPicture.FieldName = "PictureOrDefault";
            this.colPicture.Name = "colPicture";
            this.colPicture.OptionsColumn.AllowEdit = false;
            this.colPicture.OptionsColumn.ReadOnly = true;
            this.colPicture.Visible = true;
            this.colPicture.VisibleIndex = 0;
            this.colPicture.Width = 45;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Appearance.Options.UseBackColor = true;
            this.repositoryItemPictureEdit1.Appearance.Options.UseImage = true;
            this.repositoryItemPictureEdit1.CustomHeight = 50;
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // 
            // gridColumnCFolders
            // 
            this.gridColumnCFolders.Caption = "Folders";
            this.gridColumnCFolders.ColumnEdit = this.repositoryItemFolderPopupEdit2;
            this.gridColumnCFolders.FieldName = "OIDCopy";
            this.gridColumnCFolders.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gridColumnCFolders.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.gridColumnCFolders.Name = "gridColumnCFolders";
            this.gridColumnCFolders.OptionsColumn.AllowEdit = false;
            this.gridColumnCFolders.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnCFolders.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnCFolders.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumnCFolders.Visible = true;
            this.gridColumnCFolders.VisibleIndex = 7;
            this.gridColumnCFolders.Width = 97;
            // 
            // repositoryItemFolderPopupEdit2
            // 
            this.repositoryItemFolderPopupEdit2.AutoHeight = false;
            this.repositoryItemFolderPopupEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemFolderPopupEdit2.FolderItem = null;
            this.repositoryItemFolderPopupEdit2.Folders = null;
            this.repositoryItemFolderPopupEdit2.Name = "repositoryItemFolderPopupEdit2";
            this.repositoryItemFolderPopupEdit2.Session = null;
            this.repositoryItemFolderPopupEdit2.SessionRequired += new System.EventHandler<UIControls.Editors.SessionEventArgs>(this.repositoryItemFolderPopupEdit2_SessionRequired);
            // 
            // gridColumnCCategories
            // 
            this.gridColumnCCategories.Caption = "Categories";
            this.gridColumnCCategories.ColumnEdit = this.repositoryItemCategoryPopupEdit2;
            this.gridColumnCCategories.FieldName = "OID";
            this.gridColumnCCategories.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gridColumnCCategories.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.gridColumnCCategories.Name = "gridColumnCCategories";
            this.gridColumnCCategories.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnCCategories.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnCCategories.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumnCCategories.Visible = true;
            this.gridColumnCCategories.VisibleIndex = 8;
            this.gridColumnCCategories.Width = 119;
            // 
            // repositoryItemCategoryPopupEdit2
            // 
            this.repositoryItemCategoryPopupEdit2.AutoHeight = false;
            this.repositoryItemCategoryPopupEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCategoryPopupEdit2.FolderItem = null;
            this.repositoryItemCategoryPopupEdit2.Name = "repositoryItemCategoryPopupEdit2";
            this.repositoryItemCategoryPopupEdit2.Session = null;
            this.repositoryItemCategoryPopupEdit2.UseContactCats = true;
            this.repositoryItemCategoryPopupEdit2.SessionRequired += new System.EventHandler<UIControls.Editors.SessionEventArgs>(this.repositoryItemCategoryPopupEdit2_SessionRequired);
            // 
            // bob
            // 
            this.bob.Caption = "Gender";
            this.bob.FieldName = "GenderString";
            this.bob.Name = "bob";
            this.bob.OptionsColumn.AllowEdit = false;
            // 
            // colSalutation
            // 
            this.colSalutation.Caption = "Salutation";
            this.colSalutation.FieldName = "Salutation";
            this.colSalutation.Name = "colSalutation";
            // 
            // colTitle
            // 
            this.colTitle.Caption = "Title";
            this.colTitle.FieldName = "Title";
            this.colTitle.Name = "colTitle";
            // 
            // colFirstname
            // 
            this.colFirstname.Caption = "Firstname";
            this.colFirstname.FieldName = "Firstname";
            this.colFirstname.Name = "colFirstname";
            this.colFirstname.Visible = true;
            this.colFirstname.VisibleIndex = 2;
            this.colFirstname.Width = 104;
            // 
            // colMiddlename
            // 
            this.colMiddlename.Caption = "Middlename";
            this.colMiddlename.FieldName = "Middlename";
            this.colMiddlename.Name = "colMiddlename";
            // 
            // colLastname
            // 
            this.colLastname.Caption = "Lastname";
            this.colLastname.FieldName = "Lastname";
            this.colLastname.Name = "colLastname";
            this.colLastname.Visible = true;
            this.colLastname.VisibleIndex = 1;
            this.colLastname.Width = 107;
            // 
            // colCompanyName
            // 
            this.colCompanyName.Caption = "Company";
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.Visible = true;
            this.colCompanyName.VisibleIndex = 3;
            this.colCompanyName.Width = 90;
            // 
            // colDepartment
            // 
            this.colDepartment.Caption = "Department";
            this.colDepartment.FieldName = "Department";
            this.colDepartment.Name = "colDepartment";
            // 
            // colJobTitle
            // 
            this.colJobTitle.Caption = "JobTitle";
            this.colJobTitle.FieldName = "JobTitle";
            this.colJobTitle.Name = "colJobTitle";
            // 
            // colEmail1Address
            // 
            this.colEmail1Address.Caption = "Email Address 1";
            this.colEmail1Address.FieldName = "Email1Address";
            this.colEmail1Address.Name = "colEmail1Address";
            this.colEmail1Address.Visible = true;
            this.colEmail1Address.VisibleIndex = 6;
            this.colEmail1Address.Width = 164;
            // 
            // colEmail2Address
            // 
            this.colEmail2Address.Caption = "Email Address 2";
            this.colEmail2Address.FieldName = "Email2Address";
            this.colEmail2Address.Name = "colEmail2Address";
            // 
            // colEmail3Address
            // 
            this.colEmail3Address.Caption = "Email Address 3";
            this.colEmail3Address.FieldName = "Email3Address";
            this.colEmail3Address.Name = "colEmail3Address";
            // 
            // colWebPage
            // 
            this.colWebPage.Caption = "Webpage";
            this.colWebPage.FieldName = "WebPage";
            this.colWebPage.Name = "colWebPage";
            // 
            // colBirthday
            // 
            this.colBirthday.Caption = "Birthday";
            this.colBirthday.FieldName = "Birthday";
            this.colBirthday.Name = "colBirthday";
            // 
            // colAnniversary
            // 
            this.colAnniversary.Caption = "Anniversary";
            this.colAnniversary.FieldName = "Anniversary";
            this.colAnniversary.Name = "colAnniversary";
            // 
            // colHobby
            // 
            this.colHobby.Caption = "Hobby";
            this.colHobby.FieldName = "Hobby";
            this.colHobby.Name = "colHobby";
            // 
            // colLanguage
            // 
            this.colLanguage.Caption = "Language";
            this.colLanguage.FieldName = "Language";
            this.colLanguage.Name = "colLanguage";
            // 
            // colHomeAddressStreet
            // 
            this.colHomeAddressStreet.Caption = "Street (Home)";
            this.colHomeAddressStreet.FieldName = "HomeAddressStreet";
            this.colHomeAddressStreet.Name = "colHomeAddressStreet";
            // 
            // colHomeAddressCity
            // 
            this.colHomeAddressCity.Caption = "City  (Home)";
            this.colHomeAddressCity.FieldName = "HomeAddressCity";
            this.colHomeAddressCity.Name = "colHomeAddressCity";
            // 
            // colHomeAddressState
            // 
            this.colHomeAddressState.Caption = "State (Home)";
            this.colHomeAddressState.FieldName = "HomeAddressState";
            this.colHomeAddressState.Name = "colHomeAddressState";
            // 
            // colHomeAddressPostalCode
            // 
            this.colHomeAddressPostalCode.Caption = "Postal Code (Home)";
            this.colHomeAddressPostalCode.FieldName = "HomeAddressPostalCode";
            this.colHomeAddressPostalCode.Name = "colHomeAddressPostalCode";
            // 
            // colHomeAddressPostOfficeBox
            // 
            this.colHomeAddressPostOfficeBox.Caption = "PO Box (Home)";
            this.colHomeAddressPostOfficeBox.FieldName = "HomeAddressPostOfficeBox";
            this.colHomeAddressPostOfficeBox.Name = "colHomeAddressPostOfficeBox";
            this.colHomeAddressPostOfficeBox.Width = 153;
            // 
            // colHomeAddressCountry
            // 
            this.colHomeAddressCountry.Caption = "Country (Home)";
            this.colHomeAddressCountry.FieldName = "HomeAddressCountry";
            this.colHomeAddressCountry.Name = "colHomeAddressCountry";
            this.colHomeAddressCountry.Width = 150;
            // 
            // colBusinessAddressStreet
            // 
            this.colBusinessAddressStreet.Caption = "Street (Business)";
            this.colBusinessAddressStreet.FieldName = "BusinessAddressStreet";
            this.colBusinessAddressStreet.Name = "colBusinessAddressStreet";
            this.colBusinessAddressStreet.Width = 103;
            // 
            // colBusinessAddressCity
            // 
            this.colBusinessAddressCity.Caption = "City (Business)";
            this.colBusinessAddressCity.FieldName = "BusinessAddressCity";
            this.colBusinessAddressCity.Name = "colBusinessAddressCity";
            this.colBusinessAddressCity.Width = 96;
            // 
            // colBusinessAddressState
            // 
            this.colBusinessAddressState.Caption = "State (Business)";
            this.colBusinessAddressState.FieldName = "BusinessAddressState";
            this.colBusinessAddressState.Name = "colBusinessAddressState";
            this.colBusinessAddressState.Width = 104;
            // 
            // colBusinessAddressPostalCode
            // 
            this.colBusinessAddressPostalCode.Caption = "Postal Code (Business)";
            this.colBusinessAddressPostalCode.FieldName = "BusinessAddressPostalCode";
            this.colBusinessAddressPostalCode.Name = "colBusinessAddressPostalCode";
            this.colBusinessAddressPostalCode.Width = 59;
            // 
            // colBusinessAddressPostOfficeBox
            // 
            this.colBusinessAddressPostOfficeBox.Caption = "PO-Box (Business)";
            this.colBusinessAddressPostOfficeBox.FieldName = "BusinessAddressPostOfficeBox";
            this.colBusinessAddressPostOfficeBox.Name = "colBusinessAddressPostOfficeBox";
            // 
            // colBusinessAddressCountry
            // 
            this.colBusinessAddressCountry.Caption = "Country (Business)";
            this.colBusinessAddressCountry.FieldName = "BusinessAddressCountry";
            this.colBusinessAddressCountry.Name = "colBusinessAddressCountry";
            this.colBusinessAddressCountry.Width = 181;
            // 
            // gridColumnBusinessPhone
            // 
            this.gridColumnBusinessPhone.Caption = "Business Phone";
            this.gridColumnBusinessPhone.FieldName = "BusinessPhone";
            this.gridColumnBusinessPhone.Name = "gridColumnBusinessPhone";
            this.gridColumnBusinessPhone.Visible = true;
            this.gridColumnBusinessPhone.VisibleIndex = 4;
            this.gridColumnBusinessPhone.Width = 97;
            // 
            // gridColumnBusinessPhone2
            // 
            this.gridColumnBusinessPhone2.Caption = "Business Phone 2";
            this.gridColumnBusinessPhone2.FieldName = "BusinessPhone2";
            this.gridColumnBusinessPhone2.Name = "gridColumnBusinessPhone2";
            // 
            // gridColumnBusinessMobilePhone
            // 
            this.gridColumnBusinessMobilePhone.Caption = "Business Mobile Phone";
            this.gridColumnBusinessMobilePhone.FieldName = "BusinessMobilePhone";
            this.gridColumnBusinessMobilePhone.Name = "gridColumnBusinessMobilePhone";
            this.gridColumnBusinessMobilePhone.Width = 120;
            // 
            // gridColumnBusinessFax
            // 
            this.gridColumnBusinessFax.Caption = "Business Fax";
            this.gridColumnBusinessFax.FieldName = "BusinessFax";
            this.gridColumnBusinessFax.Name = "gridColumnBusinessFax";
            // 
            // gridColumnHomePhone
            // 
            this.gridColumnHomePhone.Caption = "Home Phone";
            this.gridColumnHomePhone.FieldName = "HomePhone";
            this.gridColumnHomePhone.Name = "gridColumnHomePhone";
            this.gridColumnHomePhone.Visible = true;
            this.gridColumnHomePhone.VisibleIndex = 5;
            this.gridColumnHomePhone.Width = 103;
            // 
            // gridColumnHomePhone2
            // 
            this.gridColumnHomePhone2.Caption = "Home Phone 2";
            this.gridColumnHomePhone2.FieldName = "HomePhone2";
            this.gridColumnHomePhone2.Name = "gridColumnHomePhone2";
            // 
            // gridColumnHomeMobilePhone
            // 
            this.gridColumnHomeMobilePhone.Caption = "Home Mobile Phone";
            this.gridColumnHomeMobilePhone.FieldName = "HomeMobilePhone";
            this.gridColumnHomeMobilePhone.Name = "gridColumnHomeMobilePhone";
            this.gridColumnHomeMobilePhone.Width = 118;
            // 
            // gridColumnHomeFax
            // 
            this.gridColumnHomeFax.Caption = "Home Fax";
            this.gridColumnHomeFax.FieldName = "HomeFax";
            this.gridColumnHomeFax.Name = "gridColumnHomeFax";
            // 
            // gridColumnCarPhone
            // 
            this.gridColumnCarPhone.Caption = "Car Phone";
            this.gridColumnCarPhone.FieldName = "CarPhone";
            this.gridColumnCarPhone.Name = "gridColumnCarPhone";
            // 
            // gridColumnPager
            // 
            this.gridColumnPager.Caption = "Pager";
            this.gridColumnPager.FieldName = "Pager";
            this.gridColumnPager.Name = "gridColumnPager";
            // 
            // gridColumnSkype
            // 
            this.gridColumnSkype.Caption = "Skype";
            this.gridColumnSkype.FieldName = "Skype";
            this.gridColumnSkype.Name = "gridColumnSkype";
            // 
            // repositoryItemPictureEditCardView
            // 
            this.repositoryItemPictureEditCardView.CustomHeight = 50;
            this.repositoryItemPictureEditCardView.Name = "repositoryItemPictureEditCardView";
            this.repositoryItemPictureEditCardView.PictureAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.repositoryItemPictureEditCardView.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // cardViewContacts
            // 
            this.cardViewContacts.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cardViewContacts.CardWidth = 275;
            this.cardViewContacts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPicture1,
            this.colSalutation1,
            this.colTitle1,
            this.colFirstname1,
            this.colMiddlename1,
            this.colLastname1,
            this.colCompanyName1,
            this.colDepartment1,
            this.colJobTitle1,
            this.colOfficeLocation,
            this.colEmail1Address1,
            this.colEmail2Address1,
            this.colEmail3Address1,
            this.colWebPage1,
            this.colBirthday1,
            this.colAnniversary1,
            this.bob1,
            this.colHobby1,
            this.colLanguage1,
            this.colHomeAddressStreet1,
            this.colHomeAddressCity1,
            this.colHomeAddressState1,
            this.colHomeAddressPostalCode1,
            this.colHomeAddressPostOfficeBox1,
            this.colHomeAddressCountry1,
            this.colBusinessAddressStreet1,
            this.colBusinessAddressCity1,
            this.colBusinessAddressState1,
            this.colBusinessAddressPostalCode1,
            this.colBusinessAddressPostOfficeBox1,
            this.colBusinessAddressCountry1,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn13});
            this.cardViewContacts.FocusedCardTopFieldIndex = 0;
            this.cardViewContacts.GridControl = this.gridControlContacts;
            this.cardViewContacts.Name = "cardViewContacts";
            this.cardViewContacts.OptionsBehavior.AutoFocusNewCard = true;
            this.cardViewContacts.OptionsBehavior.FieldAutoHeight = true;
            this.cardViewContacts.OptionsLayout.Columns.StoreAllOptions = true;
            this.cardViewContacts.OptionsLayout.StoreAllOptions = true;
            this.cardViewContacts.OptionsPrint.PrintEmptyFields = false;
            this.cardViewContacts.OptionsSelection.MultiSelect = true;
            this.cardViewContacts.OptionsView.ShowEmptyFields = false;
            this.cardViewContacts.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.cardViewContacts.CustomDrawCardCaption += new DevExpress.XtraGrid.Views.Card.CardCaptionCustomDrawEventHandler(this.cardViewContacts_CustomDrawCardCaption);
            this.cardViewContacts.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.cardViewContacts_CustomUnboundColumnData);
            this.cardViewContacts.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridControlContacts_FocusedRowChanged);
            this.cardViewContacts.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cardViewContacts_KeyUp);
            this.cardViewContacts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cardViewContacts_KeyDown);
            // 
            // colPicture1
            // 
            this.colPicture1.Caption = "Picture";
            this.colPicture1.ColumnEdit = this.repositoryItemPictureEditCardView;
            this.colPicture1.FieldName = "Picture";
            this.colPicture1.Name = "colPicture1";
            // 
            // colSalutation1
            // 
            this.colSalutation1.Caption = "Salutation";
            this.colSalutation1.FieldName = "Salutation";
            this.colSalutation1.Name = "colSalutation1";
            // 
            // colTitle1
            // 
            this.colTitle1.Caption = "Title";
            this.colTitle1.FieldName = "Title";
            this.colTitle1.Name = "colTitle1";
            // 
            // colFirstname1
            // 
            this.colFirstname1.Caption = "Firstname";
            this.colFirstname1.FieldName = "Firstname";
            this.colFirstname1.Name = "colFirstname1";
            this.colFirstname1.Visible = true;
            this.colFirstname1.VisibleIndex = 0;
            // 
            // colMiddlename1
            // 
            this.colMiddlename1.Caption = "Middlename";
            this.colMiddlename1.FieldName = "Middlename";
            this.colMiddlename1.Name = "colMiddlename1";
            // 
            // colLastname1
            // 
            this.colLastname1.Caption = "Lastname";
            this.colLastname1.FieldName = "Lastname";
            this.colLastname1.Name = "colLastname1";
            this.colLastname1.Visible = true;
            this.colLastname1.VisibleIndex = 1;
            // 
            // colCompanyName1
            // 
            this.colCompanyName1.Caption = "Company";
            this.colCompanyName1.FieldName = "CompanyName";
            this.colCompanyName1.Name = "colCompanyName1";
            this.colCompanyName1.Visible = true;
            this.colCompanyName1.VisibleIndex = 2;
            // 
            // colDepartment1
            // 
            this.colDepartment1.Caption = "Department";
            this.colDepartment1.FieldName = "Department";
            this.colDepartment1.Name = "colDepartment1";
            this.colDepartment1.Visible = true;
            this.colDepartment1.VisibleIndex = 3;
            // 
            // colJobTitle1
            // 
            this.colJobTitle1.Caption = "JobTitle";
            this.colJobTitle1.FieldName = "JobTitle";
            this.colJobTitle1.Name = "colJobTitle1";
            this.colJobTitle1.Visible = true;
            this.colJobTitle1.VisibleIndex = 4;
            // 
            // colOfficeLocation
            // 
            this.colOfficeLocation.Caption = "Office Location";
            this.colOfficeLocation.FieldName = "OfficeLocation";
            this.colOfficeLocation.Name = "colOfficeLocation";
            this.colOfficeLocation.Visible = true;
            this.colOfficeLocation.VisibleIndex = 5;
            // 
            // colEmail1Address1
            // 
            this.colEmail1Address1.Caption = "Email Address 1";
            this.colEmail1Address1.FieldName = "Email1Address";
            this.colEmail1Address1.Name = "colEmail1Address1";
            this.colEmail1Address1.Visible = true;
            this.colEmail1Address1.VisibleIndex = 6;
            // 
            // colEmail2Address1
            // 
            this.colEmail2Address1.Caption = "Email Address 2";
            this.colEmail2Address1.FieldName = "Email2Address";
            this.colEmail2Address1.Name = "colEmail2Address1";
            // 
            // colEmail3Address1
            // 
            this.colEmail3Address1.Caption = "Email Address 3";
            this.colEmail3Address1.FieldName = "Email3Address";
            this.colEmail3Address1.Name = "colEmail3Address1";
            // 
            // colWebPage1
            // 
            this.colWebPage1.Caption = "WebPage";
            this.colWebPage1.FieldName = "WebPage";
            this.colWebPage1.Name = "colWebPage1";
            this.colWebPage1.Visible = true;
            this.colWebPage1.VisibleIndex = 7;
            // 
            // colBirthday1
            // 
            this.colBirthday1.Caption = "Birthday";
            this.colBirthday1.FieldName = "Birthday";
            this.colBirthday1.Name = "colBirthday1";
            this.colBirthday1.Visible = true;
            this.colBirthday1.VisibleIndex = 8;
            // 
            // colAnniversary1
            // 
            this.colAnniversary1.Caption = "Anniversary";
            this.colAnniversary1.FieldName = "Anniversary";
            this.colAnniversary1.Name = "colAnniversary1";
            this.colAnniversary1.Visible = true;
            this.colAnniversary1.VisibleIndex = 9;
            // 
            // bob1
            // 
            this.bob1.Caption = "Gender";
            this.bob1.FieldName = "GenderString";
            this.bob1.Name = "bob1";
            this.bob1.Visible = true;
            this.bob1.VisibleIndex = 10;
            // 
            // colHobby1
            // 
            this.colHobby1.Caption = "Hobby";
            this.colHobby1.FieldName = "Hobby";
            this.colHobby1.Name = "colHobby1";
            this.colHobby1.Visible = true;
            this.colHobby1.VisibleIndex = 12;
            // 
            // colLanguage1
            // 
            this.colLanguage1.Caption = "Language";
            this.colLanguage1.FieldName = "Language";
            this.colLanguage1.Name = "colLanguage1";
            this.colLanguage1.Visible = true;
            this.colLanguage1.VisibleIndex = 14;
            // 
            // colHomeAddressStreet1
            // 
            this.colHomeAddressStreet1.Caption = "Home Address (Street)";
            this.colHomeAddressStreet1.FieldName = "HomeAddressStreet";
            this.colHomeAddressStreet1.Name = "colHomeAddressStreet1";
            this.colHomeAddressStreet1.Visible = true;
            this.colHomeAddressStreet1.VisibleIndex = 16;
            // 
            // colHomeAddressCity1
            // 
            this.colHomeAddressCity1.Caption = "Home Address (City)";
            this.colHomeAddressCity1.FieldName = "HomeAddressCity";
            this.colHomeAddressCity1.Name = "colHomeAddressCity1";
            this.colHomeAddressCity1.Visible = true;
            this.colHomeAddressCity1.VisibleIndex = 17;
            // 
            // colHomeAddressState1
            // 
            this.colHomeAddressState1.Caption = "Home Address (State)";
            this.colHomeAddressState1.FieldName = "HomeAddressState";
            this.colHomeAddressState1.Name = "colHomeAddressState1";
            this.colHomeAddressState1.Visible = true;
            this.colHomeAddressState1.VisibleIndex = 18;
            // 
            // colHomeAddressPostalCode1
            // 
            this.colHomeAddressPostalCode1.Caption = "Home Address (PostalCode)";
            this.colHomeAddressPostalCode1.FieldName = "HomeAddressPostalCode";
            this.colHomeAddressPostalCode1.Name = "colHomeAddressPostalCode1";
            this.colHomeAddressPostalCode1.Visible = true;
            this.colHomeAddressPostalCode1.VisibleIndex = 19;
            // 
            // colHomeAddressPostOfficeBox1
            // 
            this.colHomeAddressPostOfficeBox1.Caption = "Home Address (PostOfficeBox)";
            this.colHomeAddressPostOfficeBox1.FieldName = "HomeAddressPostOfficeBox";
            this.colHomeAddressPostOfficeBox1.Name = "colHomeAddressPostOfficeBox1";
            this.colHomeAddressPostOfficeBox1.Visible = true;
            this.colHomeAddressPostOfficeBox1.VisibleIndex = 20;
            // 
            // colHomeAddressCountry1
            // 
            this.colHomeAddressCountry1.Caption = "Home Address (Country)";
            this.colHomeAddressCountry1.FieldName = "HomeAddressCountry";
            this.colHomeAddressCountry1.Name = "colHomeAddressCountry1";
            this.colHomeAddressCountry1.Visible = true;
            this.colHomeAddressCountry1.VisibleIndex = 21;
            // 
            // colBusinessAddressStreet1
            // 
            this.colBusinessAddressStreet1.Caption = "Business Address (Street)";
            this.colBusinessAddressStreet1.FieldName = "BusinessAddressStreet";
            this.colBusinessAddressStreet1.Name = "colBusinessAddressStreet1";
            this.colBusinessAddressStreet1.Visible = true;
            this.colBusinessAddressStreet1.VisibleIndex = 22;
            // 
            // colBusinessAddressCity1
            // 
            this.colBusinessAddressCity1.Caption = "Business Address (City)";
            this.colBusinessAddressCity1.FieldName = "BusinessAddressCity";
            this.colBusinessAddressCity1.Name = "colBusinessAddressCity1";
            this.colBusinessAddressCity1.Visible = true;
            this.colBusinessAddressCity1.VisibleIndex = 23;
            // 
            // colBusinessAddressState1
            // 
            this.colBusinessAddressState1.Caption = "Business Address (State)";
            this.colBusinessAddressState1.FieldName = "BusinessAddressState";
            this.colBusinessAddressState1.Name = "colBusinessAddressState1";
            this.colBusinessAddressState1.Visible = true;
            this.colBusinessAddressState1.VisibleIndex = 24;
            // 
            // colBusinessAddressPostalCode1
            // 
            this.colBusinessAddressPostalCode1.Caption = "Business Address (PostalCode)";
            this.colBusinessAddressPostalCode1.FieldName = "BusinessAddressPostalCode";
            this.colBusinessAddressPostalCode1.Name = "colBusinessAddressPostalCode1";
            this.colBusinessAddressPostalCode1.Visible = true;
            this.colBusinessAddressPostalCode1.VisibleIndex = 25;
            // 
            // colBusinessAddressPostOfficeBox1
            // 
            this.colBusinessAddressPostOfficeBox1.Caption = "Business Address (PostOfficeBox)";
            this.colBusinessAddressPostOfficeBox1.FieldName = "BusinessAddressPostOfficeBox";
            this.colBusinessAddressPostOfficeBox1.Name = "colBusinessAddressPostOfficeBox1";
            this.colBusinessAddressPostOfficeBox1.Visible = true;
            this.colBusinessAddressPostOfficeBox1.VisibleIndex = 26;
            // 
            // colBusinessAddressCountry1
            // 
            this.colBusinessAddressCountry1.Caption = "Business Address (Country)";
            this.colBusinessAddressCountry1.FieldName = "BusinessAddressCountry";
            this.colBusinessAddressCountry1.Name = "colBusinessAddressCountry1";
            this.colBusinessAddressCountry1.Visible = true;
            this.colBusinessAddressCountry1.VisibleIndex = 27;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Business Phone";
            this.gridColumn3.FieldName = "BusinessPhone";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 28;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Business Phone 2";
            this.gridColumn4.FieldName = "BusinessPhone2";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 29;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Business Mobile Phone";
            this.gridColumn5.FieldName = "BusinessMobilePhone";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 30;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Business Fax";
            this.gridColumn6.FieldName = "BusinessFax";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 11;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Home Phone";
            this.gridColumn7.FieldName = "HomePhone";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 13;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Home Phone2";
            this.gridColumn8.FieldName = "HomePhone2";
            this.gridColumn8.Name = "gridColumn8";
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Home Mobile Phone";
            this.gridColumn9.FieldName = "HomeMobilePhone";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 15;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "Home Fax";
            this.gridColumn10.FieldName = "HomeFax";
            this.gridColumn10.Name = "gridColumn10";
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "Car Phone";
            this.gridColumn11.FieldName = "CarPhone";
            this.gridColumn11.Name = "gridColumn11";
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "Pager";
            this.gridColumn12.FieldName = "Pager";
            this.gridColumn12.Name = "gridColumn12";
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "Skype";
            this.gridColumn13.FieldName = "Skype";
            this.gridColumn13.Name = "gridColumn13";
            // 
            // ContactGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlContacts);
            this.Name = "ContactGridView";
            this.Size = new System.Drawing.Size(895, 737);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFolderPopupEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCategoryPopupEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEditCardView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardViewContacts)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControlContacts;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewContacts;
        private DevExpress.XtraGrid.Columns.GridColumn colCreated;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colSubject;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colPicture;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private UIControls.RefreshHelper gridViewContactGroupsHelper;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCFolders;
        private UIControls.Editors.RepositoryItemFolderPopupEdit repositoryItemFolderPopupEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCCategories;
        private UIControls.Editors.RepositoryItemCategoryPopupEdit repositoryItemCategoryPopupEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn bob;
        private DevExpress.XtraGrid.Columns.GridColumn colSalutation;
        private DevExpress.XtraGrid.Columns.GridColumn colTitle;
        private DevExpress.XtraGrid.Columns.GridColumn colFirstname;
        private DevExpress.XtraGrid.Columns.GridColumn colMiddlename;
        private DevExpress.XtraGrid.Columns.GridColumn colLastname;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colDepartment;
        private DevExpress.XtraGrid.Columns.GridColumn colJobTitle;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail1Address;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail2Address;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail3Address;
        private DevExpress.XtraGrid.Columns.GridColumn colWebPage;
        private DevExpress.XtraGrid.Columns.GridColumn colBirthday;
        private DevExpress.XtraGrid.Columns.GridColumn colAnniversary;
        private DevExpress.XtraGrid.Columns.GridColumn colHobby;
        private DevExpress.XtraGrid.Columns.GridColumn colLanguage;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAddressStreet;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAddressCity;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAddressState;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAddressPostalCode;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAddressPostOfficeBox;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAddressCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessAddressStreet;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessAddressCity;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessAddressState;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessAddressPostalCode;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessAddressPostOfficeBox;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessAddressCountry;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBusinessPhone;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBusinessPhone2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBusinessMobilePhone;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBusinessFax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnHomePhone;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnHomePhone2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnHomeMobilePhone;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnHomeFax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCarPhone;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPager;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSkype;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEditCardView;
        private DevExpress.XtraGrid.Views.Card.CardView cardViewContacts;
        private DevExpress.XtraGrid.Columns.GridColumn colPicture1;
        private DevExpress.XtraGrid.Columns.GridColumn colSalutation1;
        private DevExpress.XtraGrid.Columns.GridColumn colTitle1;
        private DevExpress.XtraGrid.Columns.GridColumn colFirstname1;
        private DevExpress.XtraGrid.Columns.GridColumn colMiddlename1;
        private DevExpress.XtraGrid.Columns.GridColumn colLastname1;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName1;
        private DevExpress.XtraGrid.Columns.GridColumn colDepartment1;
        private DevExpress.XtraGrid.Columns.GridColumn colJobTitle1;
        private DevExpress.XtraGrid.Columns.GridColumn colOfficeLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail1Address1;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail2Address1;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail3Address1;
        private DevExpress.XtraGrid.Columns.GridColumn colWebPage1;
        private DevExpress.XtraGrid.Columns.GridColumn colBirthday1;
        private DevExpress.XtraGrid.Columns.GridColumn colAnniversary1;
        private DevExpress.XtraGrid.Columns.GridColumn bob1;
        private DevExpress.XtraGrid.Columns.GridColumn colHobby1;
        private DevExpress.XtraGrid.Columns.GridColumn colLanguage1;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAddressStreet1;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAddressCity1;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAddressState1;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAddressPostalCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAddressPostOfficeBox1;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAddressCountry1;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessAddressStreet1;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessAddressCity1;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessAddressState1;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessAddressPostalCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessAddressPostOfficeBox1;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessAddressCountry1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
    }
}
