namespace ActivityFeed.Forms
{
    partial class UserInfoTabControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPersonalInfo = new DevExpress.XtraTab.XtraTabPage();
            this.panelPersonalInfo = new System.Windows.Forms.Panel();
            this.piPanelAboutMe = new System.Windows.Forms.Panel();
            this.piAboutMeValue2 = new System.Windows.Forms.Label();
            this.piAboutMeValue = new System.Windows.Forms.Label();
            this.piAboutMeLabel = new System.Windows.Forms.Label();
            this.piPanelSpecialities = new System.Windows.Forms.Panel();
            this.piSpecialitiesValue = new System.Windows.Forms.Label();
            this.piSpecialitiesLabel = new System.Windows.Forms.Label();
            this.piPanelExperience = new System.Windows.Forms.Panel();
            this.piIndustryValue = new System.Windows.Forms.Label();
            this.piIndustryLabel = new System.Windows.Forms.Label();
            this.piPanelBirthday = new System.Windows.Forms.Panel();
            this.piBirthdayValue = new System.Windows.Forms.Label();
            this.piBirthdayLabel = new System.Windows.Forms.Label();
            this.piPanelInterests = new System.Windows.Forms.Panel();
            this.piInterestsValue2 = new System.Windows.Forms.Label();
            this.piInterestsValue = new System.Windows.Forms.Label();
            this.piInterestsLabel = new System.Windows.Forms.Label();
            this.piPersonalInfo = new System.Windows.Forms.Label();
            this.tabEducation = new DevExpress.XtraTab.XtraTabPage();
            this.panelEducationInfo = new System.Windows.Forms.Panel();
            this.eiEducationInfo = new System.Windows.Forms.Label();
            this.tabWork = new DevExpress.XtraTab.XtraTabPage();
            this.panelJobInfo = new System.Windows.Forms.Panel();
            this.jiJobInfo = new System.Windows.Forms.Label();
            this.tabPastWorkInfo = new DevExpress.XtraTab.XtraTabPage();
            this.panelPastJobInfo = new System.Windows.Forms.Panel();
            this.LiJiPastJobInfo = new System.Windows.Forms.Label();
            this.tabFavourites = new DevExpress.XtraTab.XtraTabPage();
            this.panelFavourites = new System.Windows.Forms.Panel();
            this.fPanelQuotes = new System.Windows.Forms.Panel();
            this.fQuotesValue = new System.Windows.Forms.Label();
            this.fQuotesLabel = new System.Windows.Forms.Label();
            this.fPanelBooks = new System.Windows.Forms.Panel();
            this.fBooksValue = new System.Windows.Forms.Label();
            this.fBooksLabel = new System.Windows.Forms.Label();
            this.fpanelMovies = new System.Windows.Forms.Panel();
            this.fMoviesValue = new System.Windows.Forms.Label();
            this.fMoviesLabel = new System.Windows.Forms.Label();
            this.fpanelTv = new System.Windows.Forms.Panel();
            this.fTvValue = new System.Windows.Forms.Label();
            this.fTvLabel = new System.Windows.Forms.Label();
            this.fpanelMusic = new System.Windows.Forms.Panel();
            this.fMusicValue = new System.Windows.Forms.Label();
            this.fMusicLabel = new System.Windows.Forms.Label();
            this.fFavourites = new System.Windows.Forms.Label();
            this.tabConnections = new DevExpress.XtraTab.XtraTabPage();
            this.updateIconConnection = new System.Windows.Forms.PictureBox();
            this.updateLabelConnection = new System.Windows.Forms.Label();
            this.gridControlConnections = new DevExpress.XtraGrid.GridControl();
            this.layoutViewConnections = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.cName_ = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.cCurrentStatus_ = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colCurrentStatus1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.cPicture_ = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemPictureEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.layoutViewField_colPicture1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cConnectionName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cConnectionCurrentStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cConnectionSexPicture = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cConnectionPicture = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LiEiEducationInfo = new System.Windows.Forms.Label();
            this.tabGroups = new DevExpress.XtraTab.XtraTabPage();
            this.updateIconGroup = new System.Windows.Forms.PictureBox();
            this.updateLabelGroup = new System.Windows.Forms.Label();
            this.gridControlGroups = new DevExpress.XtraGrid.GridControl();
            this.LayoutViewGroups = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.cName = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.layoutViewField2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.cDescription = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colCurrentStatus2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.cPicture = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.layoutViewField_colPicture3 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard3 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.giGroupInformation = new System.Windows.Forms.Label();
            this.tabAlbums = new DevExpress.XtraTab.XtraTabPage();
            this.updateIconAlbum = new System.Windows.Forms.PictureBox();
            this.updateLabelAlbum = new System.Windows.Forms.Label();
            this.gridControlAlbums = new DevExpress.XtraGrid.GridControl();
            this.layoutViewAlbums = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.cNameAndSize = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colName1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.cAlbumDescription = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colDescription1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.cAlbumCover = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemPictureEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.layoutViewField_colPicture2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.photoAlbums = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPersonalInfo.SuspendLayout();
            this.panelPersonalInfo.SuspendLayout();
            this.piPanelAboutMe.SuspendLayout();
            this.piPanelSpecialities.SuspendLayout();
            this.piPanelExperience.SuspendLayout();
            this.piPanelBirthday.SuspendLayout();
            this.piPanelInterests.SuspendLayout();
            this.tabEducation.SuspendLayout();
            this.tabWork.SuspendLayout();
            this.tabPastWorkInfo.SuspendLayout();
            this.tabFavourites.SuspendLayout();
            this.panelFavourites.SuspendLayout();
            this.fPanelQuotes.SuspendLayout();
            this.fPanelBooks.SuspendLayout();
            this.fpanelMovies.SuspendLayout();
            this.fpanelTv.SuspendLayout();
            this.fpanelMusic.SuspendLayout();
            this.tabConnections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateIconConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colCurrentStatus1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPicture1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.tabGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateIconGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutViewGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colCurrentStatus2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPicture3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard3)).BeginInit();
            this.tabAlbums.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateIconAlbum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAlbums)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewAlbums)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colName1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDescription1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPicture2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPersonalInfo;
            this.tabControl.Size = new System.Drawing.Size(391, 371);
            this.tabControl.TabIndex = 25;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPersonalInfo,
            this.tabEducation,
            this.tabWork,
            this.tabPastWorkInfo,
            this.tabFavourites,
            this.tabConnections,
            this.tabGroups,
            this.tabAlbums});
            // 
            // tabPersonalInfo
            // 
            this.tabPersonalInfo.Controls.Add(this.panelPersonalInfo);
            this.tabPersonalInfo.Controls.Add(this.piPersonalInfo);
            this.tabPersonalInfo.Image = ActivityFeed.Properties.Resources.fb_profile_24;
            this.tabPersonalInfo.Name = "tabPersonalInfo";
            this.tabPersonalInfo.Size = new System.Drawing.Size(384, 332);
            this.tabPersonalInfo.Tooltip = ActivityFeed.Resources.Strings.USERINFOTAB_PERSONAL;
            // 
            // panelPersonalInfo
            // 
            this.panelPersonalInfo.AutoSize = true;
            this.panelPersonalInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPersonalInfo.BackColor = System.Drawing.Color.Transparent;
            this.panelPersonalInfo.Controls.Add(this.piPanelAboutMe);
            this.panelPersonalInfo.Controls.Add(this.piPanelSpecialities);
            this.panelPersonalInfo.Controls.Add(this.piPanelExperience);
            this.panelPersonalInfo.Controls.Add(this.piPanelBirthday);
            this.panelPersonalInfo.Controls.Add(this.piPanelInterests);
            this.panelPersonalInfo.Location = new System.Drawing.Point(20, 50);
            this.panelPersonalInfo.Margin = new System.Windows.Forms.Padding(0);
            this.panelPersonalInfo.MaximumSize = new System.Drawing.Size(360, 0);
            this.panelPersonalInfo.MinimumSize = new System.Drawing.Size(360, 100);
            this.panelPersonalInfo.Name = "panelPersonalInfo";
            this.panelPersonalInfo.Size = new System.Drawing.Size(360, 272);
            this.panelPersonalInfo.TabIndex = 8;
            // 
            // piPanelAboutMe
            // 
            this.piPanelAboutMe.AutoSize = true;
            this.piPanelAboutMe.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.piPanelAboutMe.BackColor = System.Drawing.Color.Transparent;
            this.piPanelAboutMe.Controls.Add(this.piAboutMeValue2);
            this.piPanelAboutMe.Controls.Add(this.piAboutMeValue);
            this.piPanelAboutMe.Controls.Add(this.piAboutMeLabel);
            this.piPanelAboutMe.ForeColor = System.Drawing.Color.Black;
            this.piPanelAboutMe.Location = new System.Drawing.Point(0, 214);
            this.piPanelAboutMe.Margin = new System.Windows.Forms.Padding(0);
            this.piPanelAboutMe.Name = "piPanelAboutMe";
            this.piPanelAboutMe.Size = new System.Drawing.Size(78, 58);
            this.piPanelAboutMe.TabIndex = 0;
            // 
            // piAboutMeValue2
            // 
            this.piAboutMeValue2.AutoSize = true;
            this.piAboutMeValue2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.piAboutMeValue2.Location = new System.Drawing.Point(3, 45);
            this.piAboutMeValue2.Margin = new System.Windows.Forms.Padding(0);
            this.piAboutMeValue2.MaximumSize = new System.Drawing.Size(350, 0);
            this.piAboutMeValue2.Name = "piAboutMeValue2";
            this.piAboutMeValue2.Size = new System.Drawing.Size(11, 13);
            this.piAboutMeValue2.TabIndex = 2;
            this.piAboutMeValue2.Text = "-";
            // 
            // piAboutMeValue
            // 
            this.piAboutMeValue.AutoSize = true;
            this.piAboutMeValue.BackColor = System.Drawing.Color.Transparent;
            this.piAboutMeValue.ForeColor = System.Drawing.Color.Black;
            this.piAboutMeValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.piAboutMeValue.Location = new System.Drawing.Point(3, 25);
            this.piAboutMeValue.Margin = new System.Windows.Forms.Padding(0);
            this.piAboutMeValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.piAboutMeValue.Name = "piAboutMeValue";
            this.piAboutMeValue.Size = new System.Drawing.Size(11, 13);
            this.piAboutMeValue.TabIndex = 1;
            this.piAboutMeValue.Text = "-";
            // 
            // piAboutMeLabel
            // 
            this.piAboutMeLabel.AutoSize = true;
            this.piAboutMeLabel.BackColor = System.Drawing.Color.Transparent;
            this.piAboutMeLabel.Font = new System.Drawing.Font("Arial", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.piAboutMeLabel.ForeColor = System.Drawing.Color.Black;
            this.piAboutMeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.piAboutMeLabel.Location = new System.Drawing.Point(0, 4);
            this.piAboutMeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.piAboutMeLabel.Name = "piAboutMeLabel";
            this.piAboutMeLabel.Size = new System.Drawing.Size(78, 19);
            this.piAboutMeLabel.TabIndex = 0;
            this.piAboutMeLabel.Text = ActivityFeed.Resources.Strings.USERINFOTAB_ABOUT_ME;
            // 
            // piPanelSpecialities
            // 
            this.piPanelSpecialities.AutoSize = true;
            this.piPanelSpecialities.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.piPanelSpecialities.BackColor = System.Drawing.Color.Transparent;
            this.piPanelSpecialities.Controls.Add(this.piSpecialitiesValue);
            this.piPanelSpecialities.Controls.Add(this.piSpecialitiesLabel);
            this.piPanelSpecialities.ForeColor = System.Drawing.Color.Black;
            this.piPanelSpecialities.Location = new System.Drawing.Point(0, 49);
            this.piPanelSpecialities.Margin = new System.Windows.Forms.Padding(0);
            this.piPanelSpecialities.Name = "piPanelSpecialities";
            this.piPanelSpecialities.Size = new System.Drawing.Size(92, 38);
            this.piPanelSpecialities.TabIndex = 0;
            // 
            // piSpecialitiesValue
            // 
            this.piSpecialitiesValue.AutoSize = true;
            this.piSpecialitiesValue.BackColor = System.Drawing.Color.Transparent;
            this.piSpecialitiesValue.ForeColor = System.Drawing.Color.Black;
            this.piSpecialitiesValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.piSpecialitiesValue.Location = new System.Drawing.Point(3, 25);
            this.piSpecialitiesValue.Margin = new System.Windows.Forms.Padding(0);
            this.piSpecialitiesValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.piSpecialitiesValue.Name = "piSpecialitiesValue";
            this.piSpecialitiesValue.Size = new System.Drawing.Size(11, 13);
            this.piSpecialitiesValue.TabIndex = 1;
            this.piSpecialitiesValue.Text = "-";
            // 
            // piSpecialitiesLabel
            // 
            this.piSpecialitiesLabel.AutoSize = true;
            this.piSpecialitiesLabel.BackColor = System.Drawing.Color.Transparent;
            this.piSpecialitiesLabel.Font = new System.Drawing.Font("Arial", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.piSpecialitiesLabel.ForeColor = System.Drawing.Color.Black;
            this.piSpecialitiesLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.piSpecialitiesLabel.Location = new System.Drawing.Point(0, 4);
            this.piSpecialitiesLabel.Margin = new System.Windows.Forms.Padding(0);
            this.piSpecialitiesLabel.Name = "piSpecialitiesLabel";
            this.piSpecialitiesLabel.Size = new System.Drawing.Size(92, 19);
            this.piSpecialitiesLabel.TabIndex = 0;
            this.piSpecialitiesLabel.Text = ActivityFeed.Resources.Strings.USERINFOTAB_SPECIALITIES;
            // 
            // piPanelExperience
            // 
            this.piPanelExperience.AutoSize = true;
            this.piPanelExperience.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.piPanelExperience.BackColor = System.Drawing.Color.Transparent;
            this.piPanelExperience.Controls.Add(this.piIndustryValue);
            this.piPanelExperience.Controls.Add(this.piIndustryLabel);
            this.piPanelExperience.ForeColor = System.Drawing.Color.Black;
            this.piPanelExperience.Location = new System.Drawing.Point(0, 98);
            this.piPanelExperience.Margin = new System.Windows.Forms.Padding(0);
            this.piPanelExperience.Name = "piPanelExperience";
            this.piPanelExperience.Size = new System.Drawing.Size(68, 38);
            this.piPanelExperience.TabIndex = 0;
            // 
            // piIndustryValue
            // 
            this.piIndustryValue.AutoSize = true;
            this.piIndustryValue.BackColor = System.Drawing.Color.Transparent;
            this.piIndustryValue.ForeColor = System.Drawing.Color.Black;
            this.piIndustryValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.piIndustryValue.Location = new System.Drawing.Point(3, 25);
            this.piIndustryValue.Margin = new System.Windows.Forms.Padding(0);
            this.piIndustryValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.piIndustryValue.Name = "piIndustryValue";
            this.piIndustryValue.Size = new System.Drawing.Size(11, 13);
            this.piIndustryValue.TabIndex = 1;
            this.piIndustryValue.Text = "-";
            // 
            // piIndustryLabel
            // 
            this.piIndustryLabel.AutoSize = true;
            this.piIndustryLabel.BackColor = System.Drawing.Color.Transparent;
            this.piIndustryLabel.Font = new System.Drawing.Font("Arial", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.piIndustryLabel.ForeColor = System.Drawing.Color.Black;
            this.piIndustryLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.piIndustryLabel.Location = new System.Drawing.Point(0, 4);
            this.piIndustryLabel.Margin = new System.Windows.Forms.Padding(0);
            this.piIndustryLabel.Name = "piIndustryLabel";
            this.piIndustryLabel.Size = new System.Drawing.Size(68, 19);
            this.piIndustryLabel.TabIndex = 0;
            this.piIndustryLabel.Text = ActivityFeed.Resources.Strings.USERINFOTAB_INDUSTRY;
            // 
            // piPanelBirthday
            // 
            this.piPanelBirthday.AutoSize = true;
            this.piPanelBirthday.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.piPanelBirthday.BackColor = System.Drawing.Color.Transparent;
            this.piPanelBirthday.Controls.Add(this.piBirthdayValue);
            this.piPanelBirthday.Controls.Add(this.piBirthdayLabel);
            this.piPanelBirthday.ForeColor = System.Drawing.Color.Black;
            this.piPanelBirthday.Location = new System.Drawing.Point(0, 0);
            this.piPanelBirthday.Margin = new System.Windows.Forms.Padding(0);
            this.piPanelBirthday.Name = "piPanelBirthday";
            this.piPanelBirthday.Size = new System.Drawing.Size(70, 38);
            this.piPanelBirthday.TabIndex = 0;
            // 
            // piBirthdayValue
            // 
            this.piBirthdayValue.AutoSize = true;
            this.piBirthdayValue.BackColor = System.Drawing.Color.Transparent;
            this.piBirthdayValue.ForeColor = System.Drawing.Color.Black;
            this.piBirthdayValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.piBirthdayValue.Location = new System.Drawing.Point(3, 25);
            this.piBirthdayValue.Margin = new System.Windows.Forms.Padding(0);
            this.piBirthdayValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.piBirthdayValue.Name = "piBirthdayValue";
            this.piBirthdayValue.Size = new System.Drawing.Size(11, 13);
            this.piBirthdayValue.TabIndex = 1;
            this.piBirthdayValue.Text = "-";
            // 
            // piBirthdayLabel
            // 
            this.piBirthdayLabel.AutoSize = true;
            this.piBirthdayLabel.BackColor = System.Drawing.Color.Transparent;
            this.piBirthdayLabel.Font = new System.Drawing.Font("Arial", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.piBirthdayLabel.ForeColor = System.Drawing.Color.Black;
            this.piBirthdayLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.piBirthdayLabel.Location = new System.Drawing.Point(0, 4);
            this.piBirthdayLabel.Margin = new System.Windows.Forms.Padding(0);
            this.piBirthdayLabel.MaximumSize = new System.Drawing.Size(350, 0);
            this.piBirthdayLabel.Name = "piBirthdayLabel";
            this.piBirthdayLabel.Size = new System.Drawing.Size(70, 19);
            this.piBirthdayLabel.TabIndex = 0;
            this.piBirthdayLabel.Text = ActivityFeed.Resources.Strings.BIRTHDAY;
            // 
            // piPanelInterests
            // 
            this.piPanelInterests.AutoSize = true;
            this.piPanelInterests.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.piPanelInterests.BackColor = System.Drawing.Color.Transparent;
            this.piPanelInterests.Controls.Add(this.piInterestsValue2);
            this.piPanelInterests.Controls.Add(this.piInterestsValue);
            this.piPanelInterests.Controls.Add(this.piInterestsLabel);
            this.piPanelInterests.ForeColor = System.Drawing.Color.Black;
            this.piPanelInterests.Location = new System.Drawing.Point(0, 146);
            this.piPanelInterests.Margin = new System.Windows.Forms.Padding(0);
            this.piPanelInterests.MaximumSize = new System.Drawing.Size(350, 0);
            this.piPanelInterests.MinimumSize = new System.Drawing.Size(350, 0);
            this.piPanelInterests.Name = "piPanelInterests";
            this.piPanelInterests.Size = new System.Drawing.Size(350, 58);
            this.piPanelInterests.TabIndex = 0;
            // 
            // piInterestsValue2
            // 
            this.piInterestsValue2.AutoSize = true;
            this.piInterestsValue2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.piInterestsValue2.Location = new System.Drawing.Point(3, 45);
            this.piInterestsValue2.Margin = new System.Windows.Forms.Padding(0);
            this.piInterestsValue2.MaximumSize = new System.Drawing.Size(350, 0);
            this.piInterestsValue2.Name = "piInterestsValue2";
            this.piInterestsValue2.Size = new System.Drawing.Size(11, 13);
            this.piInterestsValue2.TabIndex = 2;
            this.piInterestsValue2.Text = "-";
            // 
            // piInterestsValue
            // 
            this.piInterestsValue.AutoSize = true;
            this.piInterestsValue.BackColor = System.Drawing.Color.Transparent;
            this.piInterestsValue.ForeColor = System.Drawing.Color.Black;
            this.piInterestsValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.piInterestsValue.Location = new System.Drawing.Point(3, 25);
            this.piInterestsValue.Margin = new System.Windows.Forms.Padding(0);
            this.piInterestsValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.piInterestsValue.Name = "piInterestsValue";
            this.piInterestsValue.Size = new System.Drawing.Size(11, 13);
            this.piInterestsValue.TabIndex = 1;
            this.piInterestsValue.Text = "-";
            // 
            // piInterestsLabel
            // 
            this.piInterestsLabel.AutoSize = true;
            this.piInterestsLabel.BackColor = System.Drawing.Color.Transparent;
            this.piInterestsLabel.Font = new System.Drawing.Font("Arial", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.piInterestsLabel.ForeColor = System.Drawing.Color.Black;
            this.piInterestsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.piInterestsLabel.Location = new System.Drawing.Point(0, 4);
            this.piInterestsLabel.Margin = new System.Windows.Forms.Padding(0);
            this.piInterestsLabel.Name = "piInterestsLabel";
            this.piInterestsLabel.Size = new System.Drawing.Size(71, 19);
            this.piInterestsLabel.TabIndex = 0;
            this.piInterestsLabel.Text = ActivityFeed.Resources.Strings.INTERESTS;
            // 
            // piPersonalInfo
            // 
            this.piPersonalInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.piPersonalInfo.BackColor = System.Drawing.Color.Transparent;
            this.piPersonalInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.piPersonalInfo.ForeColor = System.Drawing.Color.Black;
            this.piPersonalInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.piPersonalInfo.Location = new System.Drawing.Point(80, 0);
            this.piPersonalInfo.Margin = new System.Windows.Forms.Padding(0);
            this.piPersonalInfo.Name = "piPersonalInfo";
            this.piPersonalInfo.Padding = new System.Windows.Forms.Padding(0, 10, 10, 0);
            this.piPersonalInfo.Size = new System.Drawing.Size(300, 40);
            this.piPersonalInfo.TabIndex = 7;
            this.piPersonalInfo.Text = ActivityFeed.Resources.Strings.USERINFOTAB_PERSONAL;
            this.piPersonalInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabEducation
            // 
            this.tabEducation.Controls.Add(this.panelEducationInfo);
            this.tabEducation.Controls.Add(this.eiEducationInfo);
            this.tabEducation.Image = ActivityFeed.Properties.Resources.fb_education_24;
            this.tabEducation.Name = "tabEducation";
            this.tabEducation.Size = new System.Drawing.Size(384, 332);
            this.tabEducation.Tooltip = ActivityFeed.Resources.Strings.USERINFOTAB_EDUCATION_INFO;
            // 
            // panelEducationInfo
            // 
            this.panelEducationInfo.AutoScroll = true;
            this.panelEducationInfo.AutoScrollMinSize = new System.Drawing.Size(0, 100);
            this.panelEducationInfo.AutoSize = true;
            this.panelEducationInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelEducationInfo.Location = new System.Drawing.Point(20, 50);
            this.panelEducationInfo.Margin = new System.Windows.Forms.Padding(0);
            this.panelEducationInfo.MaximumSize = new System.Drawing.Size(360, 0);
            this.panelEducationInfo.MinimumSize = new System.Drawing.Size(100, 100);
            this.panelEducationInfo.Name = "panelEducationInfo";
            this.panelEducationInfo.Size = new System.Drawing.Size(100, 100);
            this.panelEducationInfo.TabIndex = 12;
            // 
            // eiEducationInfo
            // 
            this.eiEducationInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.eiEducationInfo.BackColor = System.Drawing.Color.Transparent;
            this.eiEducationInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.eiEducationInfo.ForeColor = System.Drawing.Color.Black;
            this.eiEducationInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.eiEducationInfo.Location = new System.Drawing.Point(80, 0);
            this.eiEducationInfo.Margin = new System.Windows.Forms.Padding(0);
            this.eiEducationInfo.Name = "eiEducationInfo";
            this.eiEducationInfo.Padding = new System.Windows.Forms.Padding(0, 10, 10, 0);
            this.eiEducationInfo.Size = new System.Drawing.Size(300, 40);
            this.eiEducationInfo.TabIndex = 11;
            this.eiEducationInfo.Text = ActivityFeed.Resources.Strings.USERINFOTAB_EDUCATION_INFO;
            this.eiEducationInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabWork
            // 
            this.tabWork.Controls.Add(this.panelJobInfo);
            this.tabWork.Controls.Add(this.jiJobInfo);
            this.tabWork.Image = ActivityFeed.Properties.Resources.fb_business_24;
            this.tabWork.Name = "tabWork";
            this.tabWork.Size = new System.Drawing.Size(384, 332);
            this.tabWork.Tooltip = ActivityFeed.Resources.Strings.USERINFOTAB_CURRENTJOB;
            // 
            // panelJobInfo
            // 
            this.panelJobInfo.AutoScroll = true;
            this.panelJobInfo.AutoScrollMinSize = new System.Drawing.Size(0, 100);
            this.panelJobInfo.AutoSize = true;
            this.panelJobInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelJobInfo.Location = new System.Drawing.Point(20, 50);
            this.panelJobInfo.Margin = new System.Windows.Forms.Padding(0);
            this.panelJobInfo.MaximumSize = new System.Drawing.Size(360, 0);
            this.panelJobInfo.MinimumSize = new System.Drawing.Size(100, 100);
            this.panelJobInfo.Name = "panelJobInfo";
            this.panelJobInfo.Size = new System.Drawing.Size(100, 100);
            this.panelJobInfo.TabIndex = 9;
            // 
            // jiJobInfo
            // 
            this.jiJobInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.jiJobInfo.BackColor = System.Drawing.Color.Transparent;
            this.jiJobInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.jiJobInfo.ForeColor = System.Drawing.Color.Black;
            this.jiJobInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.jiJobInfo.Location = new System.Drawing.Point(80, 0);
            this.jiJobInfo.Margin = new System.Windows.Forms.Padding(0);
            this.jiJobInfo.Name = "jiJobInfo";
            this.jiJobInfo.Padding = new System.Windows.Forms.Padding(0, 10, 10, 0);
            this.jiJobInfo.Size = new System.Drawing.Size(300, 40);
            this.jiJobInfo.TabIndex = 8;
            this.jiJobInfo.Text = ActivityFeed.Resources.Strings.USERINFOTAB_CURRENTJOB;
            this.jiJobInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabPastWorkInfo
            // 
            this.tabPastWorkInfo.Controls.Add(this.panelPastJobInfo);
            this.tabPastWorkInfo.Controls.Add(this.LiJiPastJobInfo);
            this.tabPastWorkInfo.Image = ActivityFeed.Properties.Resources.fb_business_24;
            this.tabPastWorkInfo.Name = "tabPastWorkInfo";
            this.tabPastWorkInfo.Size = new System.Drawing.Size(384, 332);
            this.tabPastWorkInfo.Tooltip = ActivityFeed.Resources.Strings.USERINFOTAB_PASTJOB;
            // 
            // panelPastJobInfo
            // 
            this.panelPastJobInfo.AutoScroll = true;
            this.panelPastJobInfo.AutoScrollMinSize = new System.Drawing.Size(0, 100);
            this.panelPastJobInfo.AutoSize = true;
            this.panelPastJobInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPastJobInfo.Location = new System.Drawing.Point(20, 50);
            this.panelPastJobInfo.Margin = new System.Windows.Forms.Padding(0);
            this.panelPastJobInfo.MaximumSize = new System.Drawing.Size(360, 0);
            this.panelPastJobInfo.MinimumSize = new System.Drawing.Size(100, 100);
            this.panelPastJobInfo.Name = "panelPastJobInfo";
            this.panelPastJobInfo.Size = new System.Drawing.Size(100, 100);
            this.panelPastJobInfo.TabIndex = 12;
            // 
            // LiJiPastJobInfo
            // 
            this.LiJiPastJobInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.LiJiPastJobInfo.BackColor = System.Drawing.Color.Transparent;
            this.LiJiPastJobInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.LiJiPastJobInfo.ForeColor = System.Drawing.Color.Black;
            this.LiJiPastJobInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.LiJiPastJobInfo.Location = new System.Drawing.Point(80, 0);
            this.LiJiPastJobInfo.Margin = new System.Windows.Forms.Padding(0);
            this.LiJiPastJobInfo.Name = "LiJiPastJobInfo";
            this.LiJiPastJobInfo.Padding = new System.Windows.Forms.Padding(0, 10, 10, 0);
            this.LiJiPastJobInfo.Size = new System.Drawing.Size(300, 40);
            this.LiJiPastJobInfo.TabIndex = 11;
            this.LiJiPastJobInfo.Text = ActivityFeed.Resources.Strings.USERINFOTAB_PASTJOB;
            this.LiJiPastJobInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabFavourites
            // 
            this.tabFavourites.Controls.Add(this.panelFavourites);
            this.tabFavourites.Controls.Add(this.fFavourites);
            this.tabFavourites.Image = ActivityFeed.Properties.Resources.fb_favorites_24;
            this.tabFavourites.Name = "tabFavourites";
            this.tabFavourites.Size = new System.Drawing.Size(384, 332);
            this.tabFavourites.Tooltip = ActivityFeed.Resources.Strings.USERINFOTAB_FAVOURITES;
            // 
            // panelFavourites
            // 
            this.panelFavourites.AutoSize = true;
            this.panelFavourites.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFavourites.BackColor = System.Drawing.Color.Transparent;
            this.panelFavourites.Controls.Add(this.fPanelQuotes);
            this.panelFavourites.Controls.Add(this.fPanelBooks);
            this.panelFavourites.Controls.Add(this.fpanelMovies);
            this.panelFavourites.Controls.Add(this.fpanelTv);
            this.panelFavourites.Controls.Add(this.fpanelMusic);
            this.panelFavourites.Location = new System.Drawing.Point(20, 50);
            this.panelFavourites.Margin = new System.Windows.Forms.Padding(0);
            this.panelFavourites.MaximumSize = new System.Drawing.Size(360, 0);
            this.panelFavourites.MinimumSize = new System.Drawing.Size(360, 0);
            this.panelFavourites.Name = "panelFavourites";
            this.panelFavourites.Size = new System.Drawing.Size(360, 190);
            this.panelFavourites.TabIndex = 23;
            // 
            // fPanelQuotes
            // 
            this.fPanelQuotes.AutoSize = true;
            this.fPanelQuotes.BackColor = System.Drawing.Color.Transparent;
            this.fPanelQuotes.Controls.Add(this.fQuotesValue);
            this.fPanelQuotes.Controls.Add(this.fQuotesLabel);
            this.fPanelQuotes.ForeColor = System.Drawing.Color.Black;
            this.fPanelQuotes.Location = new System.Drawing.Point(0, 152);
            this.fPanelQuotes.Margin = new System.Windows.Forms.Padding(0);
            this.fPanelQuotes.Name = "fPanelQuotes";
            this.fPanelQuotes.Size = new System.Drawing.Size(351, 38);
            this.fPanelQuotes.TabIndex = 2;
            // 
            // fQuotesValue
            // 
            this.fQuotesValue.AutoSize = true;
            this.fQuotesValue.BackColor = System.Drawing.Color.Transparent;
            this.fQuotesValue.ForeColor = System.Drawing.Color.Black;
            this.fQuotesValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fQuotesValue.Location = new System.Drawing.Point(1, 25);
            this.fQuotesValue.Margin = new System.Windows.Forms.Padding(0);
            this.fQuotesValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.fQuotesValue.MinimumSize = new System.Drawing.Size(350, 0);
            this.fQuotesValue.Name = "fQuotesValue";
            this.fQuotesValue.Size = new System.Drawing.Size(350, 13);
            this.fQuotesValue.TabIndex = 1;
            this.fQuotesValue.Text = "";
            // 
            // fQuotesLabel
            // 
            this.fQuotesLabel.AutoSize = true;
            this.fQuotesLabel.BackColor = System.Drawing.Color.Transparent;
            this.fQuotesLabel.Font = new System.Drawing.Font("Arial", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fQuotesLabel.ForeColor = System.Drawing.Color.Black;
            this.fQuotesLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fQuotesLabel.Location = new System.Drawing.Point(0, 4);
            this.fQuotesLabel.Margin = new System.Windows.Forms.Padding(0);
            this.fQuotesLabel.Name = "fQuotesLabel";
            this.fQuotesLabel.Size = new System.Drawing.Size(60, 19);
            this.fQuotesLabel.TabIndex = 0;
            this.fQuotesLabel.Text = ActivityFeed.Resources.Strings.USERINFOTAB_QUOTES;
            // 
            // fPanelBooks
            // 
            this.fPanelBooks.AutoSize = true;
            this.fPanelBooks.BackColor = System.Drawing.Color.Transparent;
            this.fPanelBooks.Controls.Add(this.fBooksValue);
            this.fPanelBooks.Controls.Add(this.fBooksLabel);
            this.fPanelBooks.ForeColor = System.Drawing.Color.Black;
            this.fPanelBooks.Location = new System.Drawing.Point(0, 114);
            this.fPanelBooks.Margin = new System.Windows.Forms.Padding(0);
            this.fPanelBooks.Name = "fPanelBooks";
            this.fPanelBooks.Size = new System.Drawing.Size(351, 38);
            this.fPanelBooks.TabIndex = 1;
            // 
            // fBooksValue
            // 
            this.fBooksValue.AutoSize = true;
            this.fBooksValue.BackColor = System.Drawing.Color.Transparent;
            this.fBooksValue.ForeColor = System.Drawing.Color.Black;
            this.fBooksValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fBooksValue.Location = new System.Drawing.Point(1, 25);
            this.fBooksValue.Margin = new System.Windows.Forms.Padding(0);
            this.fBooksValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.fBooksValue.MinimumSize = new System.Drawing.Size(350, 0);
            this.fBooksValue.Name = "fBooksValue";
            this.fBooksValue.Size = new System.Drawing.Size(350, 13);
            this.fBooksValue.TabIndex = 1;
            this.fBooksValue.Text = "";
            // 
            // fBooksLabel
            // 
            this.fBooksLabel.AutoSize = true;
            this.fBooksLabel.BackColor = System.Drawing.Color.Transparent;
            this.fBooksLabel.Font = new System.Drawing.Font("Arial", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fBooksLabel.ForeColor = System.Drawing.Color.Black;
            this.fBooksLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fBooksLabel.Location = new System.Drawing.Point(0, 4);
            this.fBooksLabel.Margin = new System.Windows.Forms.Padding(0);
            this.fBooksLabel.Name = "fBooksLabel";
            this.fBooksLabel.Size = new System.Drawing.Size(54, 19);
            this.fBooksLabel.TabIndex = 0;
            this.fBooksLabel.Text = ActivityFeed.Resources.Strings.USERINFOTAB_BOOKS;
            // 
            // fpanelMovies
            // 
            this.fpanelMovies.AutoSize = true;
            this.fpanelMovies.BackColor = System.Drawing.Color.Transparent;
            this.fpanelMovies.Controls.Add(this.fMoviesValue);
            this.fpanelMovies.Controls.Add(this.fMoviesLabel);
            this.fpanelMovies.ForeColor = System.Drawing.Color.Black;
            this.fpanelMovies.Location = new System.Drawing.Point(0, 76);
            this.fpanelMovies.Margin = new System.Windows.Forms.Padding(0);
            this.fpanelMovies.Name = "fpanelMovies";
            this.fpanelMovies.Size = new System.Drawing.Size(351, 38);
            this.fpanelMovies.TabIndex = 0;
            // 
            // fMoviesValue
            // 
            this.fMoviesValue.AutoSize = true;
            this.fMoviesValue.BackColor = System.Drawing.Color.Transparent;
            this.fMoviesValue.ForeColor = System.Drawing.Color.Black;
            this.fMoviesValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fMoviesValue.Location = new System.Drawing.Point(1, 25);
            this.fMoviesValue.Margin = new System.Windows.Forms.Padding(0);
            this.fMoviesValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.fMoviesValue.MinimumSize = new System.Drawing.Size(350, 0);
            this.fMoviesValue.Name = "fMoviesValue";
            this.fMoviesValue.Size = new System.Drawing.Size(350, 13);
            this.fMoviesValue.TabIndex = 1;
            this.fMoviesValue.Text = "Avatar";
            // 
            // fMoviesLabel
            // 
            this.fMoviesLabel.AutoSize = true;
            this.fMoviesLabel.BackColor = System.Drawing.Color.Transparent;
            this.fMoviesLabel.Font = new System.Drawing.Font("Arial", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fMoviesLabel.ForeColor = System.Drawing.Color.Black;
            this.fMoviesLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fMoviesLabel.Location = new System.Drawing.Point(0, 4);
            this.fMoviesLabel.Margin = new System.Windows.Forms.Padding(0);
            this.fMoviesLabel.Name = "fMoviesLabel";
            this.fMoviesLabel.Size = new System.Drawing.Size(59, 19);
            this.fMoviesLabel.TabIndex = 0;
            this.fMoviesLabel.Text = ActivityFeed.Resources.Strings.USERINFOTAB_MOVIES;
            // 
            // fpanelTv
            // 
            this.fpanelTv.AutoSize = true;
            this.fpanelTv.BackColor = System.Drawing.Color.Transparent;
            this.fpanelTv.Controls.Add(this.fTvValue);
            this.fpanelTv.Controls.Add(this.fTvLabel);
            this.fpanelTv.ForeColor = System.Drawing.Color.Black;
            this.fpanelTv.Location = new System.Drawing.Point(0, 38);
            this.fpanelTv.Margin = new System.Windows.Forms.Padding(0);
            this.fpanelTv.Name = "fpanelTv";
            this.fpanelTv.Size = new System.Drawing.Size(351, 38);
            this.fpanelTv.TabIndex = 0;
            // 
            // fTvValue
            // 
            this.fTvValue.AutoSize = true;
            this.fTvValue.BackColor = System.Drawing.Color.Transparent;
            this.fTvValue.ForeColor = System.Drawing.Color.Black;
            this.fTvValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fTvValue.Location = new System.Drawing.Point(1, 25);
            this.fTvValue.Margin = new System.Windows.Forms.Padding(0);
            this.fTvValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.fTvValue.MinimumSize = new System.Drawing.Size(350, 0);
            this.fTvValue.Name = "fTvValue";
            this.fTvValue.Size = new System.Drawing.Size(350, 13);
            this.fTvValue.TabIndex = 1;
            this.fTvValue.Text = "Scrubs";
            // 
            // fTvLabel
            // 
            this.fTvLabel.AutoSize = true;
            this.fTvLabel.BackColor = System.Drawing.Color.Transparent;
            this.fTvLabel.Font = new System.Drawing.Font("Arial", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fTvLabel.ForeColor = System.Drawing.Color.Black;
            this.fTvLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fTvLabel.Location = new System.Drawing.Point(0, 4);
            this.fTvLabel.Margin = new System.Windows.Forms.Padding(0);
            this.fTvLabel.Name = "fTvLabel";
            this.fTvLabel.Size = new System.Drawing.Size(83, 19);
            this.fTvLabel.TabIndex = 0;
            this.fTvLabel.Text = ActivityFeed.Resources.Strings.USERINFOTAB_TV;
            // 
            // fpanelMusic
            // 
            this.fpanelMusic.AutoSize = true;
            this.fpanelMusic.BackColor = System.Drawing.Color.Transparent;
            this.fpanelMusic.Controls.Add(this.fMusicValue);
            this.fpanelMusic.Controls.Add(this.fMusicLabel);
            this.fpanelMusic.ForeColor = System.Drawing.Color.Black;
            this.fpanelMusic.Location = new System.Drawing.Point(0, 0);
            this.fpanelMusic.Margin = new System.Windows.Forms.Padding(0);
            this.fpanelMusic.Name = "fpanelMusic";
            this.fpanelMusic.Size = new System.Drawing.Size(351, 38);
            this.fpanelMusic.TabIndex = 0;
            // 
            // fMusicValue
            // 
            this.fMusicValue.AutoSize = true;
            this.fMusicValue.BackColor = System.Drawing.Color.Transparent;
            this.fMusicValue.ForeColor = System.Drawing.Color.Black;
            this.fMusicValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fMusicValue.Location = new System.Drawing.Point(1, 25);
            this.fMusicValue.Margin = new System.Windows.Forms.Padding(0);
            this.fMusicValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.fMusicValue.MinimumSize = new System.Drawing.Size(350, 0);
            this.fMusicValue.Name = "fMusicValue";
            this.fMusicValue.Size = new System.Drawing.Size(350, 13);
            this.fMusicValue.TabIndex = 1;
            this.fMusicValue.Text = "Deutschrock";
            // 
            // fMusicLabel
            // 
            this.fMusicLabel.AutoSize = true;
            this.fMusicLabel.BackColor = System.Drawing.Color.Transparent;
            this.fMusicLabel.Font = new System.Drawing.Font("Arial", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fMusicLabel.ForeColor = System.Drawing.Color.Black;
            this.fMusicLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fMusicLabel.Location = new System.Drawing.Point(0, 4);
            this.fMusicLabel.Margin = new System.Windows.Forms.Padding(0);
            this.fMusicLabel.Name = "fMusicLabel";
            this.fMusicLabel.Size = new System.Drawing.Size(52, 19);
            this.fMusicLabel.TabIndex = 0;
            this.fMusicLabel.Text = ActivityFeed.Resources.Strings.USERINFOTAB_MUSIC;
            // 
            // fFavourites
            // 
            this.fFavourites.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.fFavourites.BackColor = System.Drawing.Color.Transparent;
            this.fFavourites.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.fFavourites.ForeColor = System.Drawing.Color.Black;
            this.fFavourites.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fFavourites.Location = new System.Drawing.Point(80, 0);
            this.fFavourites.Margin = new System.Windows.Forms.Padding(0);
            this.fFavourites.Name = "fFavourites";
            this.fFavourites.Padding = new System.Windows.Forms.Padding(0, 10, 10, 0);
            this.fFavourites.Size = new System.Drawing.Size(300, 40);
            this.fFavourites.TabIndex = 25;
            this.fFavourites.Text = ActivityFeed.Resources.Strings.USERINFOTAB_FAVOURITES;
            this.fFavourites.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabConnections
            // 
            this.tabConnections.Controls.Add(this.updateIconConnection);
            this.tabConnections.Controls.Add(this.updateLabelConnection);
            this.tabConnections.Controls.Add(this.gridControlConnections);
            this.tabConnections.Controls.Add(this.LiEiEducationInfo);
            this.tabConnections.Image = ActivityFeed.Properties.Resources.fb_groups_24;
            this.tabConnections.Name = "tabConnections";
            this.tabConnections.Size = new System.Drawing.Size(384, 332);
            this.tabConnections.Tooltip = ActivityFeed.Resources.Strings.USERINFOTAB_MUTUAL;
            // 
            // updateIconConnection
            // 
            this.updateIconConnection.Image = ActivityFeed.Properties.Resources.ajax_loader01;
            this.updateIconConnection.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.updateIconConnection.InitialImage = ActivityFeed.Properties.Resources.ajax_loader01;
            this.updateIconConnection.Location = new System.Drawing.Point(6, 4);
            this.updateIconConnection.Name = "updateIconConnection";
            this.updateIconConnection.Size = new System.Drawing.Size(24, 24);
            this.updateIconConnection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.updateIconConnection.TabIndex = 13;
            this.updateIconConnection.TabStop = false;
            // 
            // updateLabelConnection
            // 
            this.updateLabelConnection.AutoSize = true;
            this.updateLabelConnection.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.updateLabelConnection.Location = new System.Drawing.Point(4, 31);
            this.updateLabelConnection.Name = "updateLabelConnection";
            this.updateLabelConnection.Size = new System.Drawing.Size(0, 13);
            this.updateLabelConnection.TabIndex = 12;
            this.updateLabelConnection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gridControlConnections
            // 
            this.gridControlConnections.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridControlConnections.Location = new System.Drawing.Point(0, 50);
            this.gridControlConnections.MainView = this.layoutViewConnections;
            this.gridControlConnections.Margin = new System.Windows.Forms.Padding(0);
            this.gridControlConnections.MaximumSize = new System.Drawing.Size(385, 0);
            this.gridControlConnections.MinimumSize = new System.Drawing.Size(385, 160);
            this.gridControlConnections.Name = "gridControlConnections";
            this.gridControlConnections.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit4});
            this.gridControlConnections.Size = new System.Drawing.Size(385, 160);
            this.gridControlConnections.TabIndex = 11;
            this.gridControlConnections.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.layoutViewConnections,
            this.gridView1});
            this.gridControlConnections.Visible = false;
            // 
            // layoutViewConnections
            // 
            this.layoutViewConnections.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.layoutViewConnections.CardHorzInterval = 0;
            this.layoutViewConnections.CardMinSize = new System.Drawing.Size(378, 74);
            this.layoutViewConnections.CardVertInterval = 0;
            this.layoutViewConnections.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.cName_,
            this.cCurrentStatus_,
            this.cPicture_});
            this.layoutViewConnections.GridControl = this.gridControlConnections;
            this.layoutViewConnections.Name = "layoutViewConnections";
            this.layoutViewConnections.OptionsBehavior.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            this.layoutViewConnections.OptionsCustomization.AllowSort = false;
            this.layoutViewConnections.OptionsMultiRecordMode.StretchCardToViewWidth = true;
            this.layoutViewConnections.OptionsView.AllowHotTrackFields = false;
            this.layoutViewConnections.OptionsView.CardArrangeRule = DevExpress.XtraGrid.Views.Layout.LayoutCardArrangeRule.ShowWholeCards;
            this.layoutViewConnections.OptionsView.CardsAlignment = DevExpress.XtraGrid.Views.Layout.CardsAlignment.Near;
            this.layoutViewConnections.OptionsView.ShowCardBorderIfCaptionHidden = false;
            this.layoutViewConnections.OptionsView.ShowCardCaption = false;
            this.layoutViewConnections.OptionsView.ShowCardExpandButton = false;
            this.layoutViewConnections.OptionsView.ShowCardLines = false;
            this.layoutViewConnections.OptionsView.ShowFieldHints = false;
            this.layoutViewConnections.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.layoutViewConnections.OptionsView.ShowHeaderPanel = false;
            this.layoutViewConnections.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.Column;
            this.layoutViewConnections.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.layoutViewConnections.TemplateCard = this.layoutViewCard1;
            // 
            // cName_
            // 
            this.cName_.AppearanceCell.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.cName_.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(50, 90, 150);
            this.cName_.AppearanceCell.Options.UseFont = true;
            this.cName_.AppearanceCell.Options.UseForeColor = true;
            this.cName_.AppearanceCell.Options.UseTextOptions = true;
            this.cName_.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            this.cName_.Caption = "Name";
            this.cName_.CustomizationCaption = "Name";
            this.cName_.FieldName = "Name";
            this.cName_.LayoutViewField = this.layoutViewField1;
            this.cName_.Name = "cName_";
            this.cName_.OptionsColumn.AllowEdit = false;
            this.cName_.OptionsColumn.AllowFocus = false;
            this.cName_.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.cName_.OptionsColumn.AllowMove = false;
            this.cName_.OptionsColumn.AllowShowHide = false;
            this.cName_.OptionsColumn.AllowSize = false;
            this.cName_.OptionsColumn.ReadOnly = true;
            this.cName_.OptionsColumn.ShowCaption = false;
            this.cName_.OptionsFilter.AllowAutoFilter = false;
            this.cName_.OptionsFilter.AllowFilter = false;
            this.cName_.Width = 86;
            // 
            // layoutViewField1
            // 
            this.layoutViewField1.EditorPreferredWidth = 264;
            this.layoutViewField1.Location = new System.Drawing.Point(70, 0);
            this.layoutViewField1.MaxSize = new System.Drawing.Size(0, 20);
            this.layoutViewField1.MinSize = new System.Drawing.Size(20, 20);
            this.layoutViewField1.Name = "layoutViewField1";
            this.layoutViewField1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 1);
            this.layoutViewField1.Size = new System.Drawing.Size(20, 20);
            this.layoutViewField1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField1.TextToControlDistance = 0;
            this.layoutViewField1.TextVisible = false;
            // 
            // cCurrentStatus_
            // 
            this.cCurrentStatus_.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cCurrentStatus_.AppearanceCell.Options.UseFont = true;
            this.cCurrentStatus_.AppearanceCell.Options.UseTextOptions = true;
            this.cCurrentStatus_.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.cCurrentStatus_.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.cCurrentStatus_.Caption = "CurrentStatus";
            this.cCurrentStatus_.CustomizationCaption = "CurrentStatus";
            this.cCurrentStatus_.FieldName = "CurrentStatus";
            this.cCurrentStatus_.LayoutViewField = this.layoutViewField_colCurrentStatus1;
            this.cCurrentStatus_.Name = "cCurrentStatus_";
            this.cCurrentStatus_.OptionsColumn.AllowEdit = false;
            this.cCurrentStatus_.OptionsColumn.AllowFocus = false;
            this.cCurrentStatus_.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.cCurrentStatus_.OptionsColumn.AllowMove = false;
            this.cCurrentStatus_.OptionsColumn.AllowShowHide = false;
            this.cCurrentStatus_.OptionsColumn.AllowSize = false;
            this.cCurrentStatus_.OptionsColumn.ReadOnly = true;
            this.cCurrentStatus_.OptionsColumn.ShowCaption = false;
            this.cCurrentStatus_.OptionsFilter.AllowAutoFilter = false;
            this.cCurrentStatus_.OptionsFilter.AllowFilter = false;
            this.cCurrentStatus_.Width = 229;
            // 
            // layoutViewField_colCurrentStatus1
            // 
            this.layoutViewField_colCurrentStatus1.EditorPreferredWidth = 264;
            this.layoutViewField_colCurrentStatus1.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutViewField_colCurrentStatus1.Location = new System.Drawing.Point(70, 20);
            this.layoutViewField_colCurrentStatus1.MaxSize = new System.Drawing.Size(0, 34);
            this.layoutViewField_colCurrentStatus1.MinSize = new System.Drawing.Size(20, 16);
            this.layoutViewField_colCurrentStatus1.Name = "layoutViewField_colCurrentStatus1";
            this.layoutViewField_colCurrentStatus1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_colCurrentStatus1.Size = new System.Drawing.Size(20, 50);
            this.layoutViewField_colCurrentStatus1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_colCurrentStatus1.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutViewField_colCurrentStatus1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colCurrentStatus1.TextToControlDistance = 0;
            this.layoutViewField_colCurrentStatus1.TextVisible = false;
            // 
            // cPicture_
            // 
            this.cPicture_.Caption = "Picture";
            this.cPicture_.ColumnEdit = this.repositoryItemPictureEdit4;
            this.cPicture_.CustomizationCaption = "Picture";
            this.cPicture_.FieldName = "Picture";
            this.cPicture_.LayoutViewField = this.layoutViewField_colPicture1;
            this.cPicture_.Name = "cPicture_";
            this.cPicture_.OptionsColumn.AllowEdit = false;
            this.cPicture_.OptionsColumn.AllowFocus = false;
            this.cPicture_.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.cPicture_.OptionsColumn.AllowMove = false;
            this.cPicture_.OptionsColumn.AllowShowHide = false;
            this.cPicture_.OptionsColumn.AllowSize = false;
            this.cPicture_.OptionsColumn.FixedWidth = true;
            this.cPicture_.OptionsColumn.ReadOnly = true;
            this.cPicture_.OptionsColumn.ShowCaption = false;
            this.cPicture_.OptionsFilter.AllowAutoFilter = false;
            this.cPicture_.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemPictureEdit4
            // 
            this.repositoryItemPictureEdit4.Name = "repositoryItemPictureEdit4";
            this.repositoryItemPictureEdit4.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // layoutViewField_colPicture1
            // 
            this.layoutViewField_colPicture1.EditorPreferredWidth = 70;
            this.layoutViewField_colPicture1.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutViewField_colPicture1.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_colPicture1.MaxSize = new System.Drawing.Size(70, 70);
            this.layoutViewField_colPicture1.MinSize = new System.Drawing.Size(70, 70);
            this.layoutViewField_colPicture1.Name = "layoutViewField_colPicture1";
            this.layoutViewField_colPicture1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_colPicture1.Size = new System.Drawing.Size(70, 70);
            this.layoutViewField_colPicture1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_colPicture1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colPicture1.TextToControlDistance = 0;
            this.layoutViewField_colPicture1.TextVisible = false;
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.CustomizationFormText = "TemplateCard";
            this.layoutViewCard1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.GroupBordersVisible = false;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colCurrentStatus1,
            this.layoutViewField_colPicture1,
            this.layoutViewField1});
            this.layoutViewCard1.Name = "layoutViewCard1";
            this.layoutViewCard1.OptionsItemText.TextToControlDistance = 5;
            this.layoutViewCard1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewCard1.Text = "TemplateCard";
            // 
            // gridView1
            // 
            this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.cConnectionName,
            this.cConnectionCurrentStatus,
            this.cConnectionSexPicture,
            this.cConnectionPicture});
            this.gridView1.GridControl = this.gridControlConnections;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            // 
            // cConnectionName
            // 
            this.cConnectionName.AppearanceCell.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.cConnectionName.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(50, 90, 150);
            this.cConnectionName.AppearanceCell.Options.UseFont = true;
            this.cConnectionName.AppearanceCell.Options.UseForeColor = true;
            this.cConnectionName.AppearanceCell.Options.UseTextOptions = true;
            this.cConnectionName.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            this.cConnectionName.Caption = "Name";
            this.cConnectionName.CustomizationCaption = "Name";
            this.cConnectionName.FieldName = "Name";
            this.cConnectionName.Name = "cConnectionName";
            this.cConnectionName.OptionsColumn.AllowEdit = false;
            this.cConnectionName.OptionsColumn.AllowFocus = false;
            this.cConnectionName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.cConnectionName.OptionsColumn.AllowMove = false;
            this.cConnectionName.OptionsColumn.AllowShowHide = false;
            this.cConnectionName.OptionsColumn.AllowSize = false;
            this.cConnectionName.OptionsColumn.ReadOnly = true;
            this.cConnectionName.OptionsColumn.ShowCaption = false;
            this.cConnectionName.OptionsFilter.AllowAutoFilter = false;
            this.cConnectionName.OptionsFilter.AllowFilter = false;
            this.cConnectionName.Width = 86;
            // 
            // cConnectionCurrentStatus
            // 
            this.cConnectionCurrentStatus.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cConnectionCurrentStatus.AppearanceCell.Options.UseFont = true;
            this.cConnectionCurrentStatus.AppearanceCell.Options.UseTextOptions = true;
            this.cConnectionCurrentStatus.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.cConnectionCurrentStatus.Caption = "CurrentStatus";
            this.cConnectionCurrentStatus.CustomizationCaption = "CurrentStatus";
            this.cConnectionCurrentStatus.FieldName = "CurrentStatus";
            this.cConnectionCurrentStatus.Name = "cConnectionCurrentStatus";
            this.cConnectionCurrentStatus.OptionsColumn.AllowEdit = false;
            this.cConnectionCurrentStatus.OptionsColumn.AllowFocus = false;
            this.cConnectionCurrentStatus.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.cConnectionCurrentStatus.OptionsColumn.AllowMove = false;
            this.cConnectionCurrentStatus.OptionsColumn.AllowShowHide = false;
            this.cConnectionCurrentStatus.OptionsColumn.AllowSize = false;
            this.cConnectionCurrentStatus.OptionsColumn.ReadOnly = true;
            this.cConnectionCurrentStatus.OptionsColumn.ShowCaption = false;
            this.cConnectionCurrentStatus.OptionsFilter.AllowAutoFilter = false;
            this.cConnectionCurrentStatus.OptionsFilter.AllowFilter = false;
            this.cConnectionCurrentStatus.Width = 229;
            // 
            // cConnectionSexPicture
            // 
            this.cConnectionSexPicture.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cConnectionSexPicture.AppearanceCell.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cConnectionSexPicture.AppearanceCell.Options.UseFont = true;
            this.cConnectionSexPicture.AppearanceCell.Options.UseForeColor = true;
            this.cConnectionSexPicture.AppearanceCell.Options.UseTextOptions = true;
            this.cConnectionSexPicture.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cConnectionSexPicture.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cConnectionSexPicture.Caption = "SexPicture";
            this.cConnectionSexPicture.CustomizationCaption = "SexPicture";
            this.cConnectionSexPicture.FieldName = "SexPicture";
            this.cConnectionSexPicture.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.cConnectionSexPicture.Name = "cConnectionSexPicture";
            this.cConnectionSexPicture.OptionsColumn.AllowEdit = false;
            this.cConnectionSexPicture.OptionsColumn.AllowFocus = false;
            this.cConnectionSexPicture.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.cConnectionSexPicture.OptionsColumn.AllowMove = false;
            this.cConnectionSexPicture.OptionsColumn.AllowShowHide = false;
            this.cConnectionSexPicture.OptionsColumn.AllowSize = false;
            this.cConnectionSexPicture.OptionsColumn.ReadOnly = true;
            this.cConnectionSexPicture.OptionsColumn.ShowCaption = false;
            this.cConnectionSexPicture.OptionsFilter.AllowAutoFilter = false;
            this.cConnectionSexPicture.OptionsFilter.AllowFilter = false;
            // 
            // cConnectionPicture
            // 
            this.cConnectionPicture.Caption = "Picture";
            this.cConnectionPicture.CustomizationCaption = "Picture";
            this.cConnectionPicture.FieldName = "Picture";
            this.cConnectionPicture.Name = "cConnectionPicture";
            this.cConnectionPicture.OptionsColumn.AllowEdit = false;
            this.cConnectionPicture.OptionsColumn.AllowFocus = false;
            this.cConnectionPicture.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.cConnectionPicture.OptionsColumn.AllowMove = false;
            this.cConnectionPicture.OptionsColumn.AllowShowHide = false;
            this.cConnectionPicture.OptionsColumn.AllowSize = false;
            this.cConnectionPicture.OptionsColumn.FixedWidth = true;
            this.cConnectionPicture.OptionsColumn.ReadOnly = true;
            this.cConnectionPicture.OptionsColumn.ShowCaption = false;
            this.cConnectionPicture.OptionsFilter.AllowAutoFilter = false;
            this.cConnectionPicture.OptionsFilter.AllowFilter = false;
            // 
            // LiEiEducationInfo
            // 
            this.LiEiEducationInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.LiEiEducationInfo.BackColor = System.Drawing.Color.Transparent;
            this.LiEiEducationInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.LiEiEducationInfo.ForeColor = System.Drawing.Color.Black;
            this.LiEiEducationInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.LiEiEducationInfo.Location = new System.Drawing.Point(80, 0);
            this.LiEiEducationInfo.Margin = new System.Windows.Forms.Padding(0);
            this.LiEiEducationInfo.Name = "LiEiEducationInfo";
            this.LiEiEducationInfo.Padding = new System.Windows.Forms.Padding(0, 10, 10, 0);
            this.LiEiEducationInfo.Size = new System.Drawing.Size(300, 40);
            this.LiEiEducationInfo.TabIndex = 10;
            this.LiEiEducationInfo.Text = "Connection information";
            this.LiEiEducationInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabGroups
            // 
            this.tabGroups.Controls.Add(this.updateIconGroup);
            this.tabGroups.Controls.Add(this.updateLabelGroup);
            this.tabGroups.Controls.Add(this.gridControlGroups);
            this.tabGroups.Controls.Add(this.giGroupInformation);
            this.tabGroups.Image = ActivityFeed.Properties.Resources.fb_groups_24;
            this.tabGroups.Name = "tabGroups";
            this.tabGroups.Size = new System.Drawing.Size(384, 332);
            this.tabGroups.Tooltip = "Group information";
            // 
            // updateIconGroup
            // 
            this.updateIconGroup.Image = ActivityFeed.Properties.Resources.ajax_loader01;
            this.updateIconGroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.updateIconGroup.InitialImage = ActivityFeed.Properties.Resources.ajax_loader01;
            this.updateIconGroup.Location = new System.Drawing.Point(4, 4);
            this.updateIconGroup.Name = "updateIconGroup";
            this.updateIconGroup.Size = new System.Drawing.Size(24, 24);
            this.updateIconGroup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.updateIconGroup.TabIndex = 20;
            this.updateIconGroup.TabStop = false;
            // 
            // updateLabelGroup
            // 
            this.updateLabelGroup.AutoSize = true;
            this.updateLabelGroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.updateLabelGroup.Location = new System.Drawing.Point(32, 8);
            this.updateLabelGroup.Name = "updateLabelGroup";
            this.updateLabelGroup.Size = new System.Drawing.Size(0, 13);
            this.updateLabelGroup.TabIndex = 19;
            // 
            // gridControlGroups
            // 
            this.gridControlGroups.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridControlGroups.Location = new System.Drawing.Point(-2, 50);
            this.gridControlGroups.MainView = this.LayoutViewGroups;
            this.gridControlGroups.Margin = new System.Windows.Forms.Padding(0);
            this.gridControlGroups.MaximumSize = new System.Drawing.Size(385, 600);
            this.gridControlGroups.MinimumSize = new System.Drawing.Size(380, 160);
            this.gridControlGroups.Name = "gridControlGroups";
            this.gridControlGroups.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit2,
            this.repositoryItemMemoEdit1});
            this.gridControlGroups.Size = new System.Drawing.Size(385, 183);
            this.gridControlGroups.TabIndex = 17;
            this.gridControlGroups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.LayoutViewGroups});
            this.gridControlGroups.Visible = false;
            // 
            // LayoutViewGroups
            // 
            this.LayoutViewGroups.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.LayoutViewGroups.CardHorzInterval = 0;
            this.LayoutViewGroups.CardMinSize = new System.Drawing.Size(295, 74);
            this.LayoutViewGroups.CardVertInterval = 0;
            this.LayoutViewGroups.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.cName,
            this.cDescription,
            this.cPicture});
            this.LayoutViewGroups.GridControl = this.gridControlGroups;
            this.LayoutViewGroups.Name = "LayoutViewGroups";
            this.LayoutViewGroups.OptionsBehavior.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            this.LayoutViewGroups.OptionsCustomization.AllowSort = false;
            this.LayoutViewGroups.OptionsMultiRecordMode.StretchCardToViewWidth = true;
            this.LayoutViewGroups.OptionsView.AllowHotTrackFields = false;
            this.LayoutViewGroups.OptionsView.CardArrangeRule = DevExpress.XtraGrid.Views.Layout.LayoutCardArrangeRule.ShowWholeCards;
            this.LayoutViewGroups.OptionsView.CardsAlignment = DevExpress.XtraGrid.Views.Layout.CardsAlignment.Near;
            this.LayoutViewGroups.OptionsView.ShowCardBorderIfCaptionHidden = false;
            this.LayoutViewGroups.OptionsView.ShowCardCaption = false;
            this.LayoutViewGroups.OptionsView.ShowCardExpandButton = false;
            this.LayoutViewGroups.OptionsView.ShowFieldHints = false;
            this.LayoutViewGroups.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.LayoutViewGroups.OptionsView.ShowHeaderPanel = false;
            this.LayoutViewGroups.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.MultiColumn;
            this.LayoutViewGroups.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.LayoutViewGroups.TemplateCard = this.layoutViewCard3;
            // 
            // cName
            // 
            this.cName.AppearanceCell.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.cName.AppearanceCell.ForeColor = System.Drawing.Color.Black;
            this.cName.AppearanceCell.Options.UseFont = true;
            this.cName.AppearanceCell.Options.UseForeColor = true;
            this.cName.AppearanceCell.Options.UseTextOptions = true;
            this.cName.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            this.cName.Caption = "Name";
            this.cName.ColumnEdit = this.repositoryItemMemoEdit1;
            this.cName.CustomizationCaption = "Name";
            this.cName.FieldName = "ItemName";
            this.cName.LayoutViewField = this.layoutViewField2;
            this.cName.Name = "cName";
            this.cName.OptionsColumn.AllowEdit = false;
            this.cName.OptionsColumn.AllowFocus = false;
            this.cName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.cName.OptionsColumn.AllowMove = false;
            this.cName.OptionsColumn.AllowShowHide = false;
            this.cName.OptionsColumn.AllowSize = false;
            this.cName.OptionsColumn.ReadOnly = true;
            this.cName.OptionsColumn.ShowCaption = false;
            this.cName.OptionsFilter.AllowAutoFilter = false;
            this.cName.OptionsFilter.AllowFilter = false;
            this.cName.Width = 86;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.AppearanceReadOnly.Options.UseTextOptions = true;
            this.repositoryItemMemoEdit1.AppearanceReadOnly.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.repositoryItemMemoEdit1.AppearanceReadOnly.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.repositoryItemMemoEdit1.ReadOnly = true;
            this.repositoryItemMemoEdit1.UseParentBackground = true;
            this.repositoryItemMemoEdit1.WordWrap = false;
            // 
            // layoutViewField2
            // 
            this.layoutViewField2.EditorPreferredWidth = 181;
            this.layoutViewField2.Location = new System.Drawing.Point(70, 0);
            this.layoutViewField2.MaxSize = new System.Drawing.Size(0, 50);
            this.layoutViewField2.MinSize = new System.Drawing.Size(20, 20);
            this.layoutViewField2.Name = "layoutViewField2";
            this.layoutViewField2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 1);
            this.layoutViewField2.Size = new System.Drawing.Size(20, 30);
            this.layoutViewField2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField2.TextToControlDistance = 0;
            this.layoutViewField2.TextVisible = false;
            // 
            // cDescription
            // 
            this.cDescription.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cDescription.AppearanceCell.Options.UseFont = true;
            this.cDescription.AppearanceCell.Options.UseTextOptions = true;
            this.cDescription.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.cDescription.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.cDescription.Caption = "Description";
            this.cDescription.ColumnEdit = this.repositoryItemMemoEdit1;
            this.cDescription.CustomizationCaption = "Description";
            this.cDescription.FieldName = "ItemDescription";
            this.cDescription.LayoutViewField = this.layoutViewField_colCurrentStatus2;
            this.cDescription.Name = "cDescription";
            this.cDescription.OptionsColumn.AllowEdit = false;
            this.cDescription.OptionsColumn.AllowFocus = false;
            this.cDescription.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.cDescription.OptionsColumn.AllowMove = false;
            this.cDescription.OptionsColumn.AllowShowHide = false;
            this.cDescription.OptionsColumn.AllowSize = false;
            this.cDescription.OptionsColumn.ReadOnly = true;
            this.cDescription.OptionsColumn.ShowCaption = false;
            this.cDescription.OptionsFilter.AllowAutoFilter = false;
            this.cDescription.OptionsFilter.AllowFilter = false;
            this.cDescription.Width = 229;
            // 
            // layoutViewField_colCurrentStatus2
            // 
            this.layoutViewField_colCurrentStatus2.EditorPreferredWidth = 181;
            this.layoutViewField_colCurrentStatus2.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutViewField_colCurrentStatus2.Location = new System.Drawing.Point(70, 30);
            this.layoutViewField_colCurrentStatus2.MaxSize = new System.Drawing.Size(0, 100);
            this.layoutViewField_colCurrentStatus2.MinSize = new System.Drawing.Size(20, 16);
            this.layoutViewField_colCurrentStatus2.Name = "layoutViewField_colCurrentStatus2";
            this.layoutViewField_colCurrentStatus2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_colCurrentStatus2.Size = new System.Drawing.Size(20, 40);
            this.layoutViewField_colCurrentStatus2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_colCurrentStatus2.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutViewField_colCurrentStatus2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colCurrentStatus2.TextToControlDistance = 0;
            this.layoutViewField_colCurrentStatus2.TextVisible = false;
            // 
            // cPicture
            // 
            this.cPicture.Caption = "Picture";
            this.cPicture.ColumnEdit = this.repositoryItemPictureEdit2;
            this.cPicture.CustomizationCaption = "Picture";
            this.cPicture.FieldName = "Picture";
            this.cPicture.LayoutViewField = this.layoutViewField_colPicture3;
            this.cPicture.Name = "cPicture";
            this.cPicture.OptionsColumn.AllowEdit = false;
            this.cPicture.OptionsColumn.AllowFocus = false;
            this.cPicture.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.cPicture.OptionsColumn.AllowMove = false;
            this.cPicture.OptionsColumn.AllowShowHide = false;
            this.cPicture.OptionsColumn.AllowSize = false;
            this.cPicture.OptionsColumn.FixedWidth = true;
            this.cPicture.OptionsColumn.ReadOnly = true;
            this.cPicture.OptionsColumn.ShowCaption = false;
            this.cPicture.OptionsFilter.AllowAutoFilter = false;
            this.cPicture.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            this.repositoryItemPictureEdit2.ReadOnly = true;
            this.repositoryItemPictureEdit2.ShowMenu = false;
            this.repositoryItemPictureEdit2.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // layoutViewField_colPicture3
            // 
            this.layoutViewField_colPicture3.EditorPreferredWidth = 70;
            this.layoutViewField_colPicture3.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutViewField_colPicture3.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_colPicture3.MaxSize = new System.Drawing.Size(70, 70);
            this.layoutViewField_colPicture3.MinSize = new System.Drawing.Size(70, 70);
            this.layoutViewField_colPicture3.Name = "layoutViewField_colPicture3";
            this.layoutViewField_colPicture3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_colPicture3.Size = new System.Drawing.Size(70, 70);
            this.layoutViewField_colPicture3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_colPicture3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colPicture3.TextToControlDistance = 0;
            this.layoutViewField_colPicture3.TextVisible = false;
            // 
            // layoutViewCard3
            // 
            this.layoutViewCard3.CustomizationFormText = "TemplateCard";
            this.layoutViewCard3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutViewCard3.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard3.GroupBordersVisible = false;
            this.layoutViewCard3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colCurrentStatus2,
            this.layoutViewField_colPicture3,
            this.layoutViewField2});
            this.layoutViewCard3.Name = "layoutViewCard3";
            this.layoutViewCard3.OptionsItemText.TextToControlDistance = 5;
            this.layoutViewCard3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewCard3.Text = "TemplateCard";
            // 
            // giGroupInformation
            // 
            this.giGroupInformation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.giGroupInformation.BackColor = System.Drawing.Color.Transparent;
            this.giGroupInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.giGroupInformation.ForeColor = System.Drawing.Color.Black;
            this.giGroupInformation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.giGroupInformation.Location = new System.Drawing.Point(80, 0);
            this.giGroupInformation.Margin = new System.Windows.Forms.Padding(0);
            this.giGroupInformation.Name = "giGroupInformation";
            this.giGroupInformation.Padding = new System.Windows.Forms.Padding(0, 10, 10, 0);
            this.giGroupInformation.Size = new System.Drawing.Size(300, 40);
            this.giGroupInformation.TabIndex = 18;
            this.giGroupInformation.Text = "Group information";
            this.giGroupInformation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabAlbums
            // 
            this.tabAlbums.Controls.Add(this.updateIconAlbum);
            this.tabAlbums.Controls.Add(this.updateLabelAlbum);
            this.tabAlbums.Controls.Add(this.gridControlAlbums);
            this.tabAlbums.Controls.Add(this.photoAlbums);
            this.tabAlbums.Image = ActivityFeed.Properties.Resources.fb_photos_24;
            this.tabAlbums.Name = "tabAlbums";
            this.tabAlbums.Size = new System.Drawing.Size(384, 332);
            this.tabAlbums.Tooltip = ActivityFeed.Resources.Strings.USERINFOTAB_ALBUM_INFO;
            // 
            // updateIconAlbum
            // 
            this.updateIconAlbum.Image = ActivityFeed.Properties.Resources.ajax_loader01;
            this.updateIconAlbum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.updateIconAlbum.InitialImage = ActivityFeed.Properties.Resources.ajax_loader01;
            this.updateIconAlbum.Location = new System.Drawing.Point(3, 3);
            this.updateIconAlbum.Name = "updateIconAlbum";
            this.updateIconAlbum.Size = new System.Drawing.Size(24, 24);
            this.updateIconAlbum.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.updateIconAlbum.TabIndex = 16;
            this.updateIconAlbum.TabStop = false;
            // 
            // updateLabelAlbum
            // 
            this.updateLabelAlbum.AutoSize = true;
            this.updateLabelAlbum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.updateLabelAlbum.Location = new System.Drawing.Point(32, 8);
            this.updateLabelAlbum.Name = "updateLabelAlbum";
            this.updateLabelAlbum.Size = new System.Drawing.Size(0, 13);
            this.updateLabelAlbum.TabIndex = 15;
            // 
            // gridControlAlbums
            // 
            this.gridControlAlbums.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridControlAlbums.Location = new System.Drawing.Point(-2, 50);
            this.gridControlAlbums.MainView = this.layoutViewAlbums;
            this.gridControlAlbums.Margin = new System.Windows.Forms.Padding(0);
            this.gridControlAlbums.MaximumSize = new System.Drawing.Size(385, 600);
            this.gridControlAlbums.MinimumSize = new System.Drawing.Size(380, 160);
            this.gridControlAlbums.Name = "gridControlAlbums";
            this.gridControlAlbums.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit3,
            this.repositoryItemHyperLinkEdit1});
            this.gridControlAlbums.Size = new System.Drawing.Size(385, 183);
            this.gridControlAlbums.TabIndex = 14;
            this.gridControlAlbums.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.layoutViewAlbums,
            this.gridView2});
            this.gridControlAlbums.Visible = false;
            // 
            // layoutViewAlbums
            // 
            this.layoutViewAlbums.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.layoutViewAlbums.CardHorzInterval = 0;
            this.layoutViewAlbums.CardMinSize = new System.Drawing.Size(274, 74);
            this.layoutViewAlbums.CardVertInterval = 0;
            this.layoutViewAlbums.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.cNameAndSize,
            this.cAlbumDescription,
            this.cAlbumCover});
            this.layoutViewAlbums.GridControl = this.gridControlAlbums;
            this.layoutViewAlbums.Name = "layoutViewAlbums";
            this.layoutViewAlbums.OptionsBehavior.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            this.layoutViewAlbums.OptionsCustomization.AllowSort = false;
            this.layoutViewAlbums.OptionsMultiRecordMode.StretchCardToViewWidth = true;
            this.layoutViewAlbums.OptionsView.AllowHotTrackFields = false;
            this.layoutViewAlbums.OptionsView.CardArrangeRule = DevExpress.XtraGrid.Views.Layout.LayoutCardArrangeRule.ShowWholeCards;
            this.layoutViewAlbums.OptionsView.CardsAlignment = DevExpress.XtraGrid.Views.Layout.CardsAlignment.Near;
            this.layoutViewAlbums.OptionsView.ShowCardBorderIfCaptionHidden = false;
            this.layoutViewAlbums.OptionsView.ShowCardCaption = false;
            this.layoutViewAlbums.OptionsView.ShowCardExpandButton = false;
            this.layoutViewAlbums.OptionsView.ShowFieldHints = false;
            this.layoutViewAlbums.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.layoutViewAlbums.OptionsView.ShowHeaderPanel = false;
            this.layoutViewAlbums.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.MultiColumn;
            this.layoutViewAlbums.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.layoutViewAlbums.TemplateCard = this.layoutViewCard2;
            // 
            // cNameAndSize
            // 
            this.cNameAndSize.AppearanceCell.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.cNameAndSize.AppearanceCell.ForeColor = System.Drawing.Color.Black;
            this.cNameAndSize.AppearanceCell.Options.UseFont = true;
            this.cNameAndSize.AppearanceCell.Options.UseForeColor = true;
            this.cNameAndSize.AppearanceCell.Options.UseTextOptions = true;
            this.cNameAndSize.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            this.cNameAndSize.FieldName = "NameAndSize";
            this.cNameAndSize.LayoutViewField = this.layoutViewField_colName1;
            this.cNameAndSize.Name = "cNameAndSize";
            this.cNameAndSize.OptionsColumn.AllowEdit = false;
            this.cNameAndSize.OptionsColumn.AllowFocus = false;
            this.cNameAndSize.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.cNameAndSize.OptionsColumn.AllowMove = false;
            this.cNameAndSize.OptionsColumn.AllowShowHide = false;
            this.cNameAndSize.OptionsColumn.AllowSize = false;
            this.cNameAndSize.OptionsColumn.ReadOnly = true;
            this.cNameAndSize.OptionsColumn.ShowCaption = false;
            this.cNameAndSize.OptionsFilter.AllowAutoFilter = false;
            this.cNameAndSize.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colName1
            // 
            this.layoutViewField_colName1.EditorPreferredWidth = 160;
            this.layoutViewField_colName1.Location = new System.Drawing.Point(70, 0);
            this.layoutViewField_colName1.MaxSize = new System.Drawing.Size(0, 20);
            this.layoutViewField_colName1.MinSize = new System.Drawing.Size(20, 20);
            this.layoutViewField_colName1.Name = "layoutViewField_colName1";
            this.layoutViewField_colName1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 1);
            this.layoutViewField_colName1.Size = new System.Drawing.Size(20, 20);
            this.layoutViewField_colName1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_colName1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colName1.TextToControlDistance = 0;
            this.layoutViewField_colName1.TextVisible = false;
            // 
            // cAlbumDescription
            // 
            this.cAlbumDescription.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cAlbumDescription.AppearanceCell.Options.UseFont = true;
            this.cAlbumDescription.AppearanceCell.Options.UseTextOptions = true;
            this.cAlbumDescription.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.cAlbumDescription.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.cAlbumDescription.Caption = "Description";
            this.cAlbumDescription.CustomizationCaption = "Description";
            this.cAlbumDescription.FieldName = "ItemDescription";
            this.cAlbumDescription.LayoutViewField = this.layoutViewField_colDescription1;
            this.cAlbumDescription.Name = "cAlbumDescription";
            this.cAlbumDescription.OptionsColumn.AllowEdit = false;
            this.cAlbumDescription.OptionsColumn.AllowFocus = false;
            this.cAlbumDescription.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.cAlbumDescription.OptionsColumn.AllowMove = false;
            this.cAlbumDescription.OptionsColumn.AllowShowHide = false;
            this.cAlbumDescription.OptionsColumn.AllowSize = false;
            this.cAlbumDescription.OptionsColumn.ReadOnly = true;
            this.cAlbumDescription.OptionsColumn.ShowCaption = false;
            this.cAlbumDescription.OptionsFilter.AllowAutoFilter = false;
            this.cAlbumDescription.OptionsFilter.AllowFilter = false;
            this.cAlbumDescription.Width = 229;
            // 
            // layoutViewField_colDescription1
            // 
            this.layoutViewField_colDescription1.EditorPreferredWidth = 160;
            this.layoutViewField_colDescription1.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutViewField_colDescription1.Location = new System.Drawing.Point(70, 20);
            this.layoutViewField_colDescription1.MaxSize = new System.Drawing.Size(0, 100);
            this.layoutViewField_colDescription1.MinSize = new System.Drawing.Size(1, 1);
            this.layoutViewField_colDescription1.Name = "layoutViewField_colDescription1";
            this.layoutViewField_colDescription1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_colDescription1.Size = new System.Drawing.Size(20, 50);
            this.layoutViewField_colDescription1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_colDescription1.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutViewField_colDescription1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colDescription1.TextToControlDistance = 0;
            this.layoutViewField_colDescription1.TextVisible = false;
            // 
            // cAlbumCover
            // 
            this.cAlbumCover.Caption = "Cover";
            this.cAlbumCover.ColumnEdit = this.repositoryItemPictureEdit3;
            this.cAlbumCover.CustomizationCaption = "Cover";
            this.cAlbumCover.FieldName = "Cover";
            this.cAlbumCover.LayoutViewField = this.layoutViewField_colPicture2;
            this.cAlbumCover.Name = "cAlbumCover";
            this.cAlbumCover.OptionsColumn.AllowEdit = false;
            this.cAlbumCover.OptionsColumn.AllowFocus = false;
            this.cAlbumCover.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.cAlbumCover.OptionsColumn.AllowMove = false;
            this.cAlbumCover.OptionsColumn.AllowShowHide = false;
            this.cAlbumCover.OptionsColumn.AllowSize = false;
            this.cAlbumCover.OptionsColumn.FixedWidth = true;
            this.cAlbumCover.OptionsColumn.ReadOnly = true;
            this.cAlbumCover.OptionsColumn.ShowCaption = false;
            this.cAlbumCover.OptionsFilter.AllowAutoFilter = false;
            this.cAlbumCover.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemPictureEdit3
            // 
            this.repositoryItemPictureEdit3.Name = "repositoryItemPictureEdit3";
            this.repositoryItemPictureEdit3.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // layoutViewField_colPicture2
            // 
            this.layoutViewField_colPicture2.EditorPreferredWidth = 70;
            this.layoutViewField_colPicture2.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutViewField_colPicture2.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_colPicture2.MaxSize = new System.Drawing.Size(70, 70);
            this.layoutViewField_colPicture2.MinSize = new System.Drawing.Size(70, 70);
            this.layoutViewField_colPicture2.Name = "layoutViewField_colPicture2";
            this.layoutViewField_colPicture2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_colPicture2.Size = new System.Drawing.Size(70, 70);
            this.layoutViewField_colPicture2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_colPicture2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colPicture2.TextToControlDistance = 0;
            this.layoutViewField_colPicture2.TextVisible = false;
            // 
            // layoutViewCard2
            // 
            this.layoutViewCard2.CustomizationFormText = "TemplateCard";
            this.layoutViewCard2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutViewCard2.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard2.GroupBordersVisible = false;
            this.layoutViewCard2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colDescription1,
            this.layoutViewField_colPicture2,
            this.layoutViewField_colName1});
            this.layoutViewCard2.Name = "layoutViewCard2";
            this.layoutViewCard2.OptionsItemText.TextToControlDistance = 5;
            this.layoutViewCard2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewCard2.Text = "TemplateCard";
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.LinkColor = System.Drawing.Color.Black;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            this.repositoryItemHyperLinkEdit1.ReadOnly = true;
            this.repositoryItemHyperLinkEdit1.SingleClick = true;
            this.repositoryItemHyperLinkEdit1.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
            this.repositoryItemHyperLinkEdit1.UseParentBackground = true;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControlAlbums;
            this.gridView2.Name = "gridView2";
            // 
            // photoAlbums
            // 
            this.photoAlbums.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.photoAlbums.BackColor = System.Drawing.Color.Transparent;
            this.photoAlbums.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.photoAlbums.ForeColor = System.Drawing.Color.Black;
            this.photoAlbums.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.photoAlbums.Location = new System.Drawing.Point(80, 0);
            this.photoAlbums.Margin = new System.Windows.Forms.Padding(0);
            this.photoAlbums.Name = "photoAlbums";
            this.photoAlbums.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.photoAlbums.Size = new System.Drawing.Size(290, 40);
            this.photoAlbums.TabIndex = 13;
            this.photoAlbums.Text = ActivityFeed.Resources.Strings.USERINFOTAB_ALBUM_INFO;
            this.photoAlbums.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // UserInfoTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "UserInfoTabControl";
            this.Size = new System.Drawing.Size(391, 371);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPersonalInfo.ResumeLayout(false);
            this.tabPersonalInfo.PerformLayout();
            this.panelPersonalInfo.ResumeLayout(false);
            this.panelPersonalInfo.PerformLayout();
            this.piPanelAboutMe.ResumeLayout(false);
            this.piPanelAboutMe.PerformLayout();
            this.piPanelSpecialities.ResumeLayout(false);
            this.piPanelSpecialities.PerformLayout();
            this.piPanelExperience.ResumeLayout(false);
            this.piPanelExperience.PerformLayout();
            this.piPanelBirthday.ResumeLayout(false);
            this.piPanelBirthday.PerformLayout();
            this.piPanelInterests.ResumeLayout(false);
            this.piPanelInterests.PerformLayout();
            this.tabEducation.ResumeLayout(false);
            this.tabEducation.PerformLayout();
            this.tabWork.ResumeLayout(false);
            this.tabWork.PerformLayout();
            this.tabPastWorkInfo.ResumeLayout(false);
            this.tabPastWorkInfo.PerformLayout();
            this.tabFavourites.ResumeLayout(false);
            this.tabFavourites.PerformLayout();
            this.panelFavourites.ResumeLayout(false);
            this.panelFavourites.PerformLayout();
            this.fPanelQuotes.ResumeLayout(false);
            this.fPanelQuotes.PerformLayout();
            this.fPanelBooks.ResumeLayout(false);
            this.fPanelBooks.PerformLayout();
            this.fpanelMovies.ResumeLayout(false);
            this.fpanelMovies.PerformLayout();
            this.fpanelTv.ResumeLayout(false);
            this.fpanelTv.PerformLayout();
            this.fpanelMusic.ResumeLayout(false);
            this.fpanelMusic.PerformLayout();
            this.tabConnections.ResumeLayout(false);
            this.tabConnections.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateIconConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colCurrentStatus1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPicture1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.tabGroups.ResumeLayout(false);
            this.tabGroups.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateIconGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutViewGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colCurrentStatus2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPicture3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard3)).EndInit();
            this.tabAlbums.ResumeLayout(false);
            this.tabAlbums.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateIconAlbum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAlbums)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewAlbums)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colName1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDescription1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPicture2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public DevExpress.XtraTab.XtraTabControl tabControl;
        public DevExpress.XtraTab.XtraTabPage tabPersonalInfo;
        public System.Windows.Forms.Panel panelPersonalInfo;
        public System.Windows.Forms.Panel piPanelAboutMe;
        public System.Windows.Forms.Label piAboutMeValue2;
        public System.Windows.Forms.Label piAboutMeValue;
        public System.Windows.Forms.Label piAboutMeLabel;
        public System.Windows.Forms.Panel piPanelSpecialities;
        public System.Windows.Forms.Label piSpecialitiesValue;
        public System.Windows.Forms.Label piSpecialitiesLabel;
        public System.Windows.Forms.Panel piPanelExperience;
        public System.Windows.Forms.Label piIndustryValue;
        public System.Windows.Forms.Label piIndustryLabel;
        public System.Windows.Forms.Panel piPanelBirthday;
        public System.Windows.Forms.Label piBirthdayValue;
        public System.Windows.Forms.Label piBirthdayLabel;
        public System.Windows.Forms.Panel piPanelInterests;
        public System.Windows.Forms.Label piInterestsValue2;
        public System.Windows.Forms.Label piInterestsValue;
        public System.Windows.Forms.Label piInterestsLabel;
        public System.Windows.Forms.Label piPersonalInfo;
        public DevExpress.XtraTab.XtraTabPage tabEducation;
        public System.Windows.Forms.Panel panelEducationInfo;
        public System.Windows.Forms.Label eiEducationInfo;
        public DevExpress.XtraTab.XtraTabPage tabWork;
        public System.Windows.Forms.Panel panelJobInfo;
        public System.Windows.Forms.Label jiJobInfo;
        public DevExpress.XtraTab.XtraTabPage tabPastWorkInfo;
        public System.Windows.Forms.Panel panelPastJobInfo;
        public System.Windows.Forms.Label LiJiPastJobInfo;
        public DevExpress.XtraTab.XtraTabPage tabFavourites;
        public System.Windows.Forms.Panel panelFavourites;
        public System.Windows.Forms.Panel fPanelQuotes;
        public System.Windows.Forms.Label fQuotesValue;
        public System.Windows.Forms.Label fQuotesLabel;
        public System.Windows.Forms.Panel fPanelBooks;
        public System.Windows.Forms.Label fBooksValue;
        public System.Windows.Forms.Label fBooksLabel;
        public System.Windows.Forms.Panel fpanelMovies;
        public System.Windows.Forms.Label fMoviesValue;
        public System.Windows.Forms.Label fMoviesLabel;
        public System.Windows.Forms.Panel fpanelTv;
        public System.Windows.Forms.Label fTvValue;
        public System.Windows.Forms.Label fTvLabel;
        public System.Windows.Forms.Panel fpanelMusic;
        public System.Windows.Forms.Label fMusicValue;
        public System.Windows.Forms.Label fMusicLabel;
        public System.Windows.Forms.Label fFavourites;
        public DevExpress.XtraTab.XtraTabPage tabConnections;
        public System.Windows.Forms.PictureBox updateIconConnection;
        public System.Windows.Forms.Label updateLabelConnection;
        public DevExpress.XtraGrid.GridControl gridControlConnections;
        public DevExpress.XtraGrid.Views.Layout.LayoutView layoutViewConnections;
        public DevExpress.XtraGrid.Columns.LayoutViewColumn cName_;
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField1;
        public DevExpress.XtraGrid.Columns.LayoutViewColumn cCurrentStatus_;
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colCurrentStatus1;
        public DevExpress.XtraGrid.Columns.LayoutViewColumn cPicture_;
        public DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit4;
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colPicture1;
        public DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        public DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        public DevExpress.XtraGrid.Columns.GridColumn cConnectionName;
        public DevExpress.XtraGrid.Columns.GridColumn cConnectionCurrentStatus;
        public DevExpress.XtraGrid.Columns.GridColumn cConnectionSexPicture;
        public DevExpress.XtraGrid.Columns.GridColumn cConnectionPicture;
        public System.Windows.Forms.Label LiEiEducationInfo;
        public DevExpress.XtraTab.XtraTabPage tabGroups;
        public System.Windows.Forms.PictureBox updateIconGroup;
        public System.Windows.Forms.Label updateLabelGroup;
        public DevExpress.XtraGrid.GridControl gridControlGroups;
        public DevExpress.XtraGrid.Views.Layout.LayoutView LayoutViewGroups;
        public DevExpress.XtraGrid.Columns.LayoutViewColumn cName;
        public DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField2;
        public DevExpress.XtraGrid.Columns.LayoutViewColumn cDescription;
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colCurrentStatus2;
        public DevExpress.XtraGrid.Columns.LayoutViewColumn cPicture;
        public DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colPicture3;
        public DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard3;
        public System.Windows.Forms.Label giGroupInformation;
        public DevExpress.XtraTab.XtraTabPage tabAlbums;
        public System.Windows.Forms.PictureBox updateIconAlbum;
        public System.Windows.Forms.Label updateLabelAlbum;
        public DevExpress.XtraGrid.GridControl gridControlAlbums;
        public DevExpress.XtraGrid.Views.Layout.LayoutView layoutViewAlbums;
        public DevExpress.XtraGrid.Columns.LayoutViewColumn cNameAndSize;
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colName1;
        public DevExpress.XtraGrid.Columns.LayoutViewColumn cAlbumDescription;
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colDescription1;
        public DevExpress.XtraGrid.Columns.LayoutViewColumn cAlbumCover;
        public DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit3;
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colPicture2;
        public DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard2;
        public DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        public DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        public System.Windows.Forms.Label photoAlbums;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
    }
}
