using ActivityFeed.Base;

namespace ActivityFeed.Forms
{
    partial class UserInfoForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraLayout.EmptySpaceItem item1;
        private DevExpress.XtraLayout.EmptySpaceItem item3;
        private DevExpress.XtraLayout.EmptySpaceItem item2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraTab.XtraTabPage tabAlbums;
        private DevExpress.XtraGrid.GridControl gridControlAlbums;
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutViewAlbums;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.Label photoAlbums;
        private DevExpress.XtraTab.XtraTabPage tabPastWorkInfo;
        private System.Windows.Forms.Panel panelPastJobInfo;
        private System.Windows.Forms.Label LiJiPastJobInfo;
        private DevExpress.XtraTab.XtraTabPage tabGroups;
        private System.Windows.Forms.PictureBox iconLinkedIn;
        private System.Windows.Forms.Label userHeadlineValue;
        private System.Windows.Forms.PictureBox iconFacebook;
        private System.Windows.Forms.Panel panelUserHeadline;
        private System.Windows.Forms.Panel panelEducationInfo;
        private System.Windows.Forms.Label eiEducationInfo;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn cConnectionName;
        private DevExpress.XtraGrid.Columns.GridColumn cConnectionCurrentStatus;
        private DevExpress.XtraGrid.Columns.GridColumn cConnectionSexPicture;
        private DevExpress.XtraGrid.Columns.GridColumn cConnectionPicture;
        private DevExpress.XtraGrid.GridControl gridControlConnections;
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutViewConnections;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn cName_;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn cCurrentStatus_;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn cPicture_;
        private System.Windows.Forms.Label LiEiEducationInfo;
        private DevExpress.XtraTab.XtraTabPage tabConnections;
        private DevExpress.XtraGrid.Views.Layout.LayoutView LayoutViewGroups;
        private DevExpress.XtraGrid.GridControl gridControlGroups;
        private System.Windows.Forms.Label piInterestsValue;
        private System.Windows.Forms.Label piBirthdayValue;
        private System.Windows.Forms.Label piInterestsLabel;
        private System.Windows.Forms.Panel piPanelInterests;
        private System.Windows.Forms.Label piBirthdayLabel;
        private System.Windows.Forms.Panel piPanelBirthday;
        private System.Windows.Forms.Label piPersonalInfo;
        private System.Windows.Forms.Panel panelJobInfo;
        private DevExpress.XtraTab.XtraTabPage tabEducation;
        private System.Windows.Forms.Panel panelFavourites;
        private System.Windows.Forms.Panel fPanelQuotes;
        private System.Windows.Forms.Label fQuotesValue;
        private System.Windows.Forms.Label fQuotesLabel;
        private System.Windows.Forms.Panel fPanelBooks;
        private System.Windows.Forms.Label fBooksValue;
        private System.Windows.Forms.Label fBooksLabel;
        private System.Windows.Forms.Panel fpanelMovies;
        private System.Windows.Forms.Label fMoviesValue;
        private System.Windows.Forms.Label fMoviesLabel;
        private System.Windows.Forms.Panel fpanelTv;
        private System.Windows.Forms.Label fTvValue;
        private System.Windows.Forms.Label fTvLabel;
        private System.Windows.Forms.Panel fpanelMusic;
        private System.Windows.Forms.Label fMusicValue;
        private System.Windows.Forms.Label fMusicLabel;
        private System.Windows.Forms.Label fFavourites;
        private System.Windows.Forms.Label jiJobInfo;
        private DevExpress.XtraTab.XtraTabPage tabWork;
        private System.Windows.Forms.Label piAboutMeValue;
        private System.Windows.Forms.Panel piPanelAboutMe;
        private System.Windows.Forms.Label piAboutMeLabel;
        private System.Windows.Forms.Label ciRelationshipValue;
        private System.Windows.Forms.Panel ciRelationship;
        private System.Windows.Forms.Label ciRelationshipLabel;
        private System.Windows.Forms.Label ciLocationValue;
        private System.Windows.Forms.Panel panelCurrentInfo;
        private System.Windows.Forms.Panel ciLocation;
        private System.Windows.Forms.Label ciLocationLabel;
        private System.Windows.Forms.Panel ciStatus;
        private System.Windows.Forms.Label ciStatusTime;
        private System.Windows.Forms.Label ciStatusValue;
        private System.Windows.Forms.Label ciStatusLabel;
        private System.Windows.Forms.Panel panelPersonalInfo;
        private DevExpress.XtraTab.XtraTabPage tabPersonalInfo;
        private System.Windows.Forms.PictureBox userImage;
        private System.Windows.Forms.Label giGroupInformation;
        private DevExpress.XtraTab.XtraTabPage tabFavourites;
        private System.Windows.Forms.Panel piPanelSpecialities;
        private System.Windows.Forms.Label piSpecialitiesValue;
        private System.Windows.Forms.Label piSpecialitiesLabel;
        private System.Windows.Forms.Panel piPanelExperience;
        private System.Windows.Forms.Label piIndustryValue;
        private System.Windows.Forms.Label piIndustryLabel;
        private System.Windows.Forms.Label piInterestsValue2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit4;
        private DevExpress.XtraLayout.EmptySpaceItem item5;
        private System.Windows.Forms.Label piAboutMeValue2;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private System.Windows.Forms.Label updateLabelConnection;
        private System.Windows.Forms.Label updateLabelAlbum;
        private System.Windows.Forms.Label updateLabelGroup;
        private System.Windows.Forms.PictureBox updateIconAlbum;
        private System.Windows.Forms.PictureBox updateIconGroup;
        private System.Windows.Forms.PictureBox updateIconConnection;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colCurrentStatus1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colPicture1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private DevExpress.XtraLayout.EmptySpaceItem item4;
        private DevExpress.XtraLayout.EmptySpaceItem item6;
        private DevExpress.XtraLayout.EmptySpaceItem item8;
        private DevExpress.XtraLayout.EmptySpaceItem item9;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn cName;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn cDescription;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn cPicture;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn cNameAndSize;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn cAlbumDescription;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn cAlbumCover;
        private DevExpress.XtraEditors.LabelControl userName;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colName1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colDescription1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colPicture2;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard2;
        private DevExpress.XtraLayout.EmptySpaceItem item14;
        private DevExpress.XtraLayout.EmptySpaceItem item15;
        private DevExpress.XtraLayout.EmptySpaceItem item16;
        private DevExpress.XtraLayout.EmptySpaceItem item17;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField2;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colCurrentStatus2;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colPicture3;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard3;
        private DevExpress.XtraLayout.EmptySpaceItem item10;
        private DevExpress.XtraLayout.EmptySpaceItem item11;
        private DevExpress.XtraLayout.EmptySpaceItem item12;
        private DevExpress.XtraLayout.EmptySpaceItem item13;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserInfoForm));
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.item1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.item3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.item2 = new DevExpress.XtraLayout.EmptySpaceItem();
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
            this.item14 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.item15 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.item16 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.item17 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.photoAlbums = new System.Windows.Forms.Label();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.tabPastWorkInfo = new DevExpress.XtraTab.XtraTabPage();
            this.panelPastJobInfo = new System.Windows.Forms.Panel();
            this.LiJiPastJobInfo = new System.Windows.Forms.Label();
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
            this.layoutViewField_colPicture3 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard3 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.item10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.item11 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.item12 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.item13 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.giGroupInformation = new System.Windows.Forms.Label();
            this.item5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.iconLinkedIn = new System.Windows.Forms.PictureBox();
            this.userHeadlineValue = new System.Windows.Forms.Label();
            this.iconFacebook = new System.Windows.Forms.PictureBox();
            this.panelUserHeadline = new System.Windows.Forms.Panel();
            this.panelEducationInfo = new System.Windows.Forms.Panel();
            this.eiEducationInfo = new System.Windows.Forms.Label();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cConnectionName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cConnectionCurrentStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cConnectionSexPicture = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cConnectionPicture = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.item4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.item6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.item8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.item9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.LiEiEducationInfo = new System.Windows.Forms.Label();
            this.tabConnections = new DevExpress.XtraTab.XtraTabPage();
            this.updateIconConnection = new System.Windows.Forms.PictureBox();
            this.updateLabelConnection = new System.Windows.Forms.Label();
            this.piInterestsValue = new System.Windows.Forms.Label();
            this.piBirthdayValue = new System.Windows.Forms.Label();
            this.piInterestsLabel = new System.Windows.Forms.Label();
            this.piPanelInterests = new System.Windows.Forms.Panel();
            this.piInterestsValue2 = new System.Windows.Forms.Label();
            this.piBirthdayLabel = new System.Windows.Forms.Label();
            this.piPanelBirthday = new System.Windows.Forms.Panel();
            this.piPersonalInfo = new System.Windows.Forms.Label();
            this.panelJobInfo = new System.Windows.Forms.Panel();
            this.tabEducation = new DevExpress.XtraTab.XtraTabPage();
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
            this.jiJobInfo = new System.Windows.Forms.Label();
            this.tabWork = new DevExpress.XtraTab.XtraTabPage();
            this.piAboutMeValue = new System.Windows.Forms.Label();
            this.piPanelAboutMe = new System.Windows.Forms.Panel();
            this.piAboutMeValue2 = new System.Windows.Forms.Label();
            this.piAboutMeLabel = new System.Windows.Forms.Label();
            this.ciRelationshipValue = new System.Windows.Forms.Label();
            this.ciRelationship = new System.Windows.Forms.Panel();
            this.ciRelationshipLabel = new System.Windows.Forms.Label();
            this.ciLocationValue = new System.Windows.Forms.Label();
            this.panelCurrentInfo = new System.Windows.Forms.Panel();
            this.ciLocation = new System.Windows.Forms.Panel();
            this.ciLocationLabel = new System.Windows.Forms.Label();
            this.ciStatus = new System.Windows.Forms.Panel();
            this.ciStatusTime = new System.Windows.Forms.Label();
            this.ciStatusValue = new System.Windows.Forms.Label();
            this.ciStatusLabel = new System.Windows.Forms.Label();
            this.panelPersonalInfo = new System.Windows.Forms.Panel();
            this.piPanelSpecialities = new System.Windows.Forms.Panel();
            this.piSpecialitiesValue = new System.Windows.Forms.Label();
            this.piSpecialitiesLabel = new System.Windows.Forms.Label();
            this.piPanelExperience = new System.Windows.Forms.Panel();
            this.piIndustryValue = new System.Windows.Forms.Label();
            this.piIndustryLabel = new System.Windows.Forms.Label();
            this.tabPersonalInfo = new DevExpress.XtraTab.XtraTabPage();
            this.userImage = new System.Windows.Forms.PictureBox();
            this.tabFavourites = new DevExpress.XtraTab.XtraTabPage();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.userName = new DevExpress.XtraEditors.LabelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item2)).BeginInit();
            this.tabAlbums.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateIconAlbum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAlbums)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewAlbums)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colName1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDescription1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPicture2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            this.tabPastWorkInfo.SuspendLayout();
            this.tabGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateIconGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutViewGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colCurrentStatus2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPicture3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconLinkedIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconFacebook)).BeginInit();
            this.panelUserHeadline.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colCurrentStatus1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPicture1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item9)).BeginInit();
            this.tabConnections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateIconConnection)).BeginInit();
            this.piPanelInterests.SuspendLayout();
            this.piPanelBirthday.SuspendLayout();
            this.tabEducation.SuspendLayout();
            this.panelFavourites.SuspendLayout();
            this.fPanelQuotes.SuspendLayout();
            this.fPanelBooks.SuspendLayout();
            this.fpanelMovies.SuspendLayout();
            this.fpanelTv.SuspendLayout();
            this.fpanelMusic.SuspendLayout();
            this.tabWork.SuspendLayout();
            this.piPanelAboutMe.SuspendLayout();
            this.ciRelationship.SuspendLayout();
            this.panelCurrentInfo.SuspendLayout();
            this.ciLocation.SuspendLayout();
            this.ciStatus.SuspendLayout();
            this.panelPersonalInfo.SuspendLayout();
            this.piPanelSpecialities.SuspendLayout();
            this.piPanelExperience.SuspendLayout();
            this.tabPersonalInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userImage)).BeginInit();
            this.tabFavourites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // item1
            // 
            resources.ApplyResources(this.item1, "item1");
            this.item1.Location = new System.Drawing.Point(40, 0);
            this.item1.MinSize = new System.Drawing.Size(1, 1);
            this.item1.Name = "item1";
            this.item1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.item1.Size = new System.Drawing.Size(1, 40);
            this.item1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // item3
            // 
            resources.ApplyResources(this.item3, "item3");
            this.item3.Location = new System.Drawing.Point(0, 50);
            this.item3.MinSize = new System.Drawing.Size(1, 1);
            this.item3.Name = "item3";
            this.item3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.item3.Size = new System.Drawing.Size(50, 1);
            this.item3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // item2
            // 
            resources.ApplyResources(this.item2, "item2");
            this.item2.Location = new System.Drawing.Point(50, 0);
            this.item2.Name = "item2";
            this.item2.Size = new System.Drawing.Size(10, 51);
            this.item2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tabAlbums
            // 
            this.tabAlbums.Controls.Add(this.updateIconAlbum);
            this.tabAlbums.Controls.Add(this.updateLabelAlbum);
            this.tabAlbums.Controls.Add(this.gridControlAlbums);
            this.tabAlbums.Controls.Add(this.photoAlbums);
            this.tabAlbums.Image = global::ActivityFeed.Properties.Resources.fb_photos_24;
            this.tabAlbums.Name = "tabAlbums";
            resources.ApplyResources(this.tabAlbums, "tabAlbums");
            // 
            // updateIconAlbum
            // 
            this.updateIconAlbum.Image = global::ActivityFeed.Properties.Resources.ajax_loader01;
            this.updateIconAlbum.InitialImage = global::ActivityFeed.Properties.Resources.ajax_loader01;
            resources.ApplyResources(this.updateIconAlbum, "updateIconAlbum");
            this.updateIconAlbum.Name = "updateIconAlbum";
            this.updateIconAlbum.TabStop = false;
            // 
            // updateLabelAlbum
            // 
            resources.ApplyResources(this.updateLabelAlbum, "updateLabelAlbum");
            this.updateLabelAlbum.Name = "updateLabelAlbum";
            // 
            // gridControlAlbums
            // 
            resources.ApplyResources(this.gridControlAlbums, "gridControlAlbums");
            this.gridControlAlbums.MainView = this.layoutViewAlbums;
            this.gridControlAlbums.MaximumSize = new System.Drawing.Size(385, 600);
            this.gridControlAlbums.MinimumSize = new System.Drawing.Size(380, 160);
            this.gridControlAlbums.Name = "gridControlAlbums";
            this.gridControlAlbums.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit3,
            this.repositoryItemHyperLinkEdit1});
            this.gridControlAlbums.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.layoutViewAlbums,
            this.gridView2});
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
            this.layoutViewAlbums.OptionsView.CardArrangeRule = DevExpress.XtraGrid.Views.Layout.LayoutCardArrangeRule.AllowPartialCards;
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
            this.layoutViewAlbums.MouseLeave += new System.EventHandler(this.layoutViewAlbums_MouseLeave);
            this.layoutViewAlbums.MouseMove += new System.Windows.Forms.MouseEventHandler(this.layoutViewAlbums_MouseMove);
            this.layoutViewAlbums.Click += new System.EventHandler(this.layoutViewAlbums_Click);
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
            this.layoutViewField_colName1.Location = new System.Drawing.Point(110, 10);
            this.layoutViewField_colName1.MaxSize = new System.Drawing.Size(0, 20);
            this.layoutViewField_colName1.MinSize = new System.Drawing.Size(20, 20);
            this.layoutViewField_colName1.Name = "layoutViewField_colName1";
            this.layoutViewField_colName1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 1);
            this.layoutViewField_colName1.Size = new System.Drawing.Size(160, 20);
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
            resources.ApplyResources(this.cAlbumDescription, "cAlbumDescription");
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
            // 
            // layoutViewField_colDescription1
            // 
            this.layoutViewField_colDescription1.EditorPreferredWidth = 160;
            this.layoutViewField_colDescription1.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutViewField_colDescription1.Location = new System.Drawing.Point(110, 30);
            this.layoutViewField_colDescription1.MaxSize = new System.Drawing.Size(0, 100);
            this.layoutViewField_colDescription1.MinSize = new System.Drawing.Size(1, 1);
            this.layoutViewField_colDescription1.Name = "layoutViewField_colDescription1";
            this.layoutViewField_colDescription1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_colDescription1.Size = new System.Drawing.Size(160, 34);
            this.layoutViewField_colDescription1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_colDescription1.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutViewField_colDescription1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colDescription1.TextToControlDistance = 0;
            this.layoutViewField_colDescription1.TextVisible = false;
            // 
            // cAlbumCover
            // 
            resources.ApplyResources(this.cAlbumCover, "cAlbumCover");
            this.cAlbumCover.ColumnEdit = this.repositoryItemPictureEdit3;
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
            this.layoutViewField_colPicture2.Location = new System.Drawing.Point(25, 0);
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
            resources.ApplyResources(this.layoutViewCard2, "layoutViewCard2");
            this.layoutViewCard2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutViewCard2.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard2.GroupBordersVisible = false;
            this.layoutViewCard2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colDescription1,
            this.item14,
            this.layoutViewField_colPicture2,
            this.layoutViewField_colName1,
            this.item15,
            this.item16,
            this.item17});
            this.layoutViewCard2.Name = "layoutViewCard2";
            this.layoutViewCard2.OptionsItemText.TextToControlDistance = 5;
            this.layoutViewCard2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // item14
            // 
            this.item14.AppearanceItemCaption.BackColor = System.Drawing.Color.Red;
            this.item14.AppearanceItemCaption.BackColor2 = System.Drawing.Color.Magenta;
            this.item14.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.item14.AppearanceItemCaption.Options.UseBackColor = true;
            this.item14.AppearanceItemCaption.Options.UseForeColor = true;
            resources.ApplyResources(this.item14, "item14");
            this.item14.Location = new System.Drawing.Point(95, 0);
            this.item14.MaxSize = new System.Drawing.Size(15, 70);
            this.item14.MinSize = new System.Drawing.Size(15, 70);
            this.item14.Name = "item14";
            this.item14.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.item14.Size = new System.Drawing.Size(15, 70);
            this.item14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // item15
            // 
            resources.ApplyResources(this.item15, "item15");
            this.item15.Location = new System.Drawing.Point(0, 0);
            this.item15.MaxSize = new System.Drawing.Size(25, 70);
            this.item15.MinSize = new System.Drawing.Size(25, 70);
            this.item15.Name = "item15";
            this.item15.Size = new System.Drawing.Size(25, 70);
            this.item15.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item15.TextSize = new System.Drawing.Size(0, 0);
            // 
            // item16
            // 
            resources.ApplyResources(this.item16, "item16");
            this.item16.Location = new System.Drawing.Point(110, 0);
            this.item16.MaxSize = new System.Drawing.Size(264, 10);
            this.item16.MinSize = new System.Drawing.Size(26, 10);
            this.item16.Name = "item16";
            this.item16.Size = new System.Drawing.Size(160, 10);
            this.item16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item16.TextSize = new System.Drawing.Size(0, 0);
            // 
            // item17
            // 
            resources.ApplyResources(this.item17, "item17");
            this.item17.Location = new System.Drawing.Point(110, 64);
            this.item17.MaxSize = new System.Drawing.Size(0, 10);
            this.item17.MinSize = new System.Drawing.Size(104, 1);
            this.item17.Name = "item17";
            this.item17.Size = new System.Drawing.Size(160, 6);
            this.item17.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item17.TextSize = new System.Drawing.Size(0, 0);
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
            this.photoAlbums.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.photoAlbums, "photoAlbums");
            this.photoAlbums.ForeColor = System.Drawing.Color.Black;
            this.photoAlbums.Name = "photoAlbums";
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            this.repositoryItemPictureEdit2.ReadOnly = true;
            this.repositoryItemPictureEdit2.ShowMenu = false;
            this.repositoryItemPictureEdit2.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // tabPastWorkInfo
            // 
            this.tabPastWorkInfo.Controls.Add(this.panelPastJobInfo);
            this.tabPastWorkInfo.Controls.Add(this.LiJiPastJobInfo);
            this.tabPastWorkInfo.Image = global::ActivityFeed.Properties.Resources.fb_business_24;
            this.tabPastWorkInfo.Name = "tabPastWorkInfo";
            resources.ApplyResources(this.tabPastWorkInfo, "tabPastWorkInfo");
            // 
            // panelPastJobInfo
            // 
            resources.ApplyResources(this.panelPastJobInfo, "panelPastJobInfo");
            this.panelPastJobInfo.MaximumSize = new System.Drawing.Size(360, 0);
            this.panelPastJobInfo.MinimumSize = new System.Drawing.Size(100, 100);
            this.panelPastJobInfo.Name = "panelPastJobInfo";
            // 
            // LiJiPastJobInfo
            // 
            this.LiJiPastJobInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.LiJiPastJobInfo, "LiJiPastJobInfo");
            this.LiJiPastJobInfo.ForeColor = System.Drawing.Color.Black;
            this.LiJiPastJobInfo.Name = "LiJiPastJobInfo";
            // 
            // tabGroups
            // 
            this.tabGroups.Controls.Add(this.updateIconGroup);
            this.tabGroups.Controls.Add(this.updateLabelGroup);
            this.tabGroups.Controls.Add(this.gridControlGroups);
            this.tabGroups.Controls.Add(this.giGroupInformation);
            this.tabGroups.Image = global::ActivityFeed.Properties.Resources.fb_groups_24;
            this.tabGroups.Name = "tabGroups";
            resources.ApplyResources(this.tabGroups, "tabGroups");
            // 
            // updateIconGroup
            // 
            this.updateIconGroup.Image = global::ActivityFeed.Properties.Resources.ajax_loader01;
            this.updateIconGroup.InitialImage = global::ActivityFeed.Properties.Resources.ajax_loader01;
            resources.ApplyResources(this.updateIconGroup, "updateIconGroup");
            this.updateIconGroup.Name = "updateIconGroup";
            this.updateIconGroup.TabStop = false;
            // 
            // updateLabelGroup
            // 
            resources.ApplyResources(this.updateLabelGroup, "updateLabelGroup");
            this.updateLabelGroup.Name = "updateLabelGroup";
            // 
            // gridControlGroups
            // 
            resources.ApplyResources(this.gridControlGroups, "gridControlGroups");
            this.gridControlGroups.MainView = this.LayoutViewGroups;
            this.gridControlGroups.MaximumSize = new System.Drawing.Size(385, 600);
            this.gridControlGroups.MinimumSize = new System.Drawing.Size(380, 160);
            this.gridControlGroups.Name = "gridControlGroups";
            this.gridControlGroups.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit2,
            this.repositoryItemMemoEdit1});
            this.gridControlGroups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.LayoutViewGroups});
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
            this.LayoutViewGroups.OptionsView.CardArrangeRule = DevExpress.XtraGrid.Views.Layout.LayoutCardArrangeRule.AllowPartialCards;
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
            this.LayoutViewGroups.MouseLeave += new System.EventHandler(this.LayoutViewGroups_MouseLeave);
            this.LayoutViewGroups.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LayoutViewGroups_MouseMove);
            this.LayoutViewGroups.Click += new System.EventHandler(this.LayoutViewGroups_Click);
            // 
            // cName
            // 
            this.cName.AppearanceCell.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.cName.AppearanceCell.ForeColor = System.Drawing.Color.Black;
            this.cName.AppearanceCell.Options.UseFont = true;
            this.cName.AppearanceCell.Options.UseForeColor = true;
            this.cName.AppearanceCell.Options.UseTextOptions = true;
            this.cName.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            resources.ApplyResources(this.cName, "cName");
            this.cName.ColumnEdit = this.repositoryItemMemoEdit1;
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
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.AppearanceReadOnly.Options.UseTextOptions = true;
            this.repositoryItemMemoEdit1.AppearanceReadOnly.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.repositoryItemMemoEdit1.AppearanceReadOnly.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.repositoryItemMemoEdit1.ReadOnly = true;
            this.repositoryItemMemoEdit1.UseParentBackground = true;
            this.repositoryItemMemoEdit1.WordWrap = false;
            // 
            // layoutViewField2
            // 
            this.layoutViewField2.EditorPreferredWidth = 181;
            this.layoutViewField2.Location = new System.Drawing.Point(110, 10);
            this.layoutViewField2.MaxSize = new System.Drawing.Size(0, 50);
            this.layoutViewField2.MinSize = new System.Drawing.Size(20, 20);
            this.layoutViewField2.Name = "layoutViewField2";
            this.layoutViewField2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 1);
            this.layoutViewField2.Size = new System.Drawing.Size(104, 20);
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
            resources.ApplyResources(this.cDescription, "cDescription");
            this.cDescription.ColumnEdit = this.repositoryItemMemoEdit1;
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
            // 
            // layoutViewField_colCurrentStatus2
            // 
            this.layoutViewField_colCurrentStatus2.EditorPreferredWidth = 181;
            this.layoutViewField_colCurrentStatus2.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutViewField_colCurrentStatus2.Location = new System.Drawing.Point(110, 30);
            this.layoutViewField_colCurrentStatus2.MaxSize = new System.Drawing.Size(0, 100);
            this.layoutViewField_colCurrentStatus2.MinSize = new System.Drawing.Size(20, 16);
            this.layoutViewField_colCurrentStatus2.Name = "layoutViewField_colCurrentStatus2";
            this.layoutViewField_colCurrentStatus2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_colCurrentStatus2.Size = new System.Drawing.Size(104, 30);
            this.layoutViewField_colCurrentStatus2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_colCurrentStatus2.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutViewField_colCurrentStatus2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colCurrentStatus2.TextToControlDistance = 0;
            this.layoutViewField_colCurrentStatus2.TextVisible = false;
            // 
            // cPicture
            // 
            resources.ApplyResources(this.cPicture, "cPicture");
            this.cPicture.ColumnEdit = this.repositoryItemPictureEdit2;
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
            // layoutViewField_colPicture3
            // 
            this.layoutViewField_colPicture3.EditorPreferredWidth = 70;
            this.layoutViewField_colPicture3.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutViewField_colPicture3.Location = new System.Drawing.Point(25, 0);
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
            resources.ApplyResources(this.layoutViewCard3, "layoutViewCard3");
            this.layoutViewCard3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutViewCard3.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard3.GroupBordersVisible = false;
            this.layoutViewCard3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colCurrentStatus2,
            this.item10,
            this.layoutViewField_colPicture3,
            this.layoutViewField2,
            this.item11,
            this.item12,
            this.item13});
            this.layoutViewCard3.Name = "layoutViewCard3";
            this.layoutViewCard3.OptionsItemText.TextToControlDistance = 5;
            this.layoutViewCard3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // item10
            // 
            this.item10.AppearanceItemCaption.BackColor = System.Drawing.Color.Red;
            this.item10.AppearanceItemCaption.BackColor2 = System.Drawing.Color.Magenta;
            this.item10.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.item10.AppearanceItemCaption.Options.UseBackColor = true;
            this.item10.AppearanceItemCaption.Options.UseForeColor = true;
            resources.ApplyResources(this.item10, "item10");
            this.item10.Location = new System.Drawing.Point(95, 0);
            this.item10.MaxSize = new System.Drawing.Size(15, 70);
            this.item10.MinSize = new System.Drawing.Size(15, 70);
            this.item10.Name = "item10";
            this.item10.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.item10.Size = new System.Drawing.Size(15, 70);
            this.item10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // item11
            // 
            resources.ApplyResources(this.item11, "item11");
            this.item11.Location = new System.Drawing.Point(0, 0);
            this.item11.MaxSize = new System.Drawing.Size(25, 70);
            this.item11.MinSize = new System.Drawing.Size(25, 70);
            this.item11.Name = "item11";
            this.item11.Size = new System.Drawing.Size(25, 70);
            this.item11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // item12
            // 
            resources.ApplyResources(this.item12, "item12");
            this.item12.Location = new System.Drawing.Point(110, 0);
            this.item12.MaxSize = new System.Drawing.Size(264, 10);
            this.item12.MinSize = new System.Drawing.Size(26, 10);
            this.item12.Name = "item12";
            this.item12.Size = new System.Drawing.Size(104, 10);
            this.item12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item12.TextSize = new System.Drawing.Size(0, 0);
            // 
            // item13
            // 
            resources.ApplyResources(this.item13, "item13");
            this.item13.Location = new System.Drawing.Point(110, 60);
            this.item13.MaxSize = new System.Drawing.Size(0, 10);
            this.item13.MinSize = new System.Drawing.Size(104, 1);
            this.item13.Name = "item13";
            this.item13.Size = new System.Drawing.Size(104, 10);
            this.item13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // giGroupInformation
            // 
            this.giGroupInformation.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.giGroupInformation, "giGroupInformation");
            this.giGroupInformation.ForeColor = System.Drawing.Color.Black;
            this.giGroupInformation.Name = "giGroupInformation";
            // 
            // item5
            // 
            resources.ApplyResources(this.item5, "item5");
            this.item5.Location = new System.Drawing.Point(50, 0);
            this.item5.Name = "item5";
            this.item5.Size = new System.Drawing.Size(10, 50);
            this.item5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // iconLinkedIn
            // 
            this.iconLinkedIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.iconLinkedIn.Image = global::ActivityFeed.Properties.Resources.linkedIn_24;
            resources.ApplyResources(this.iconLinkedIn, "iconLinkedIn");
            this.iconLinkedIn.Name = "iconLinkedIn";
            this.iconLinkedIn.TabStop = false;
            this.iconLinkedIn.Click += new System.EventHandler(this.iconLinkedIn_Click);
            // 
            // userHeadlineValue
            // 
            resources.ApplyResources(this.userHeadlineValue, "userHeadlineValue");
            this.userHeadlineValue.ForeColor = System.Drawing.Color.Black;
            this.userHeadlineValue.MaximumSize = new System.Drawing.Size(330, 0);
            this.userHeadlineValue.Name = "userHeadlineValue";
            // 
            // iconFacebook
            // 
            this.iconFacebook.Cursor = System.Windows.Forms.Cursors.Hand;
            this.iconFacebook.Image = global::ActivityFeed.Properties.Resources.facebook_24;
            resources.ApplyResources(this.iconFacebook, "iconFacebook");
            this.iconFacebook.Name = "iconFacebook";
            this.iconFacebook.TabStop = false;
            this.iconFacebook.Click += new System.EventHandler(this.iconFacebook_Click);
            // 
            // panelUserHeadline
            // 
            resources.ApplyResources(this.panelUserHeadline, "panelUserHeadline");
            this.panelUserHeadline.Controls.Add(this.userHeadlineValue);
            this.panelUserHeadline.Name = "panelUserHeadline";
            // 
            // panelEducationInfo
            // 
            resources.ApplyResources(this.panelEducationInfo, "panelEducationInfo");
            this.panelEducationInfo.MaximumSize = new System.Drawing.Size(360, 0);
            this.panelEducationInfo.MinimumSize = new System.Drawing.Size(100, 100);
            this.panelEducationInfo.Name = "panelEducationInfo";
            // 
            // eiEducationInfo
            // 
            this.eiEducationInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.eiEducationInfo, "eiEducationInfo");
            this.eiEducationInfo.ForeColor = System.Drawing.Color.Black;
            this.eiEducationInfo.Name = "eiEducationInfo";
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
            this.cConnectionName.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(90)))), ((int)(((byte)(150)))));
            this.cConnectionName.AppearanceCell.Options.UseFont = true;
            this.cConnectionName.AppearanceCell.Options.UseForeColor = true;
            this.cConnectionName.AppearanceCell.Options.UseTextOptions = true;
            this.cConnectionName.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            resources.ApplyResources(this.cConnectionName, "cConnectionName");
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
            // 
            // cConnectionCurrentStatus
            // 
            this.cConnectionCurrentStatus.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cConnectionCurrentStatus.AppearanceCell.Options.UseFont = true;
            this.cConnectionCurrentStatus.AppearanceCell.Options.UseTextOptions = true;
            this.cConnectionCurrentStatus.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            resources.ApplyResources(this.cConnectionCurrentStatus, "cConnectionCurrentStatus");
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
            resources.ApplyResources(this.cConnectionSexPicture, "cConnectionSexPicture");
            this.cConnectionSexPicture.FieldName = "SexPicture";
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
            resources.ApplyResources(this.cConnectionPicture, "cConnectionPicture");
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
            // gridControlConnections
            // 
            resources.ApplyResources(this.gridControlConnections, "gridControlConnections");
            this.gridControlConnections.MainView = this.layoutViewConnections;
            this.gridControlConnections.MaximumSize = new System.Drawing.Size(385, 0);
            this.gridControlConnections.MinimumSize = new System.Drawing.Size(385, 160);
            this.gridControlConnections.Name = "gridControlConnections";
            this.gridControlConnections.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit4});
            this.gridControlConnections.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.layoutViewConnections,
            this.gridView1});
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
            this.layoutViewConnections.OptionsView.CardArrangeRule = DevExpress.XtraGrid.Views.Layout.LayoutCardArrangeRule.AllowPartialCards;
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
            this.cName_.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(90)))), ((int)(((byte)(150)))));
            this.cName_.AppearanceCell.Options.UseFont = true;
            this.cName_.AppearanceCell.Options.UseForeColor = true;
            this.cName_.AppearanceCell.Options.UseTextOptions = true;
            this.cName_.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            resources.ApplyResources(this.cName_, "cName_");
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
            // 
            // layoutViewField1
            // 
            this.layoutViewField1.EditorPreferredWidth = 264;
            this.layoutViewField1.Location = new System.Drawing.Point(110, 10);
            this.layoutViewField1.MaxSize = new System.Drawing.Size(0, 20);
            this.layoutViewField1.MinSize = new System.Drawing.Size(20, 20);
            this.layoutViewField1.Name = "layoutViewField1";
            this.layoutViewField1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 1);
            this.layoutViewField1.Size = new System.Drawing.Size(264, 20);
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
            resources.ApplyResources(this.cCurrentStatus_, "cCurrentStatus_");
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
            // 
            // layoutViewField_colCurrentStatus1
            // 
            this.layoutViewField_colCurrentStatus1.EditorPreferredWidth = 264;
            this.layoutViewField_colCurrentStatus1.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutViewField_colCurrentStatus1.Location = new System.Drawing.Point(110, 30);
            this.layoutViewField_colCurrentStatus1.MaxSize = new System.Drawing.Size(0, 34);
            this.layoutViewField_colCurrentStatus1.MinSize = new System.Drawing.Size(20, 16);
            this.layoutViewField_colCurrentStatus1.Name = "layoutViewField_colCurrentStatus1";
            this.layoutViewField_colCurrentStatus1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_colCurrentStatus1.Size = new System.Drawing.Size(264, 16);
            this.layoutViewField_colCurrentStatus1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_colCurrentStatus1.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutViewField_colCurrentStatus1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colCurrentStatus1.TextToControlDistance = 0;
            this.layoutViewField_colCurrentStatus1.TextVisible = false;
            // 
            // cPicture_
            // 
            resources.ApplyResources(this.cPicture_, "cPicture_");
            this.cPicture_.ColumnEdit = this.repositoryItemPictureEdit4;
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
            this.layoutViewField_colPicture1.Location = new System.Drawing.Point(25, 0);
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
            resources.ApplyResources(this.layoutViewCard1, "layoutViewCard1");
            this.layoutViewCard1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.GroupBordersVisible = false;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colCurrentStatus1,
            this.item4,
            this.layoutViewField_colPicture1,
            this.layoutViewField1,
            this.item6,
            this.item8,
            this.item9});
            this.layoutViewCard1.Name = "layoutViewCard1";
            this.layoutViewCard1.OptionsItemText.TextToControlDistance = 5;
            this.layoutViewCard1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // item4
            // 
            this.item4.AppearanceItemCaption.BackColor = System.Drawing.Color.Red;
            this.item4.AppearanceItemCaption.BackColor2 = System.Drawing.Color.Magenta;
            this.item4.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.item4.AppearanceItemCaption.Options.UseBackColor = true;
            this.item4.AppearanceItemCaption.Options.UseForeColor = true;
            resources.ApplyResources(this.item4, "item4");
            this.item4.Location = new System.Drawing.Point(95, 0);
            this.item4.MaxSize = new System.Drawing.Size(15, 70);
            this.item4.MinSize = new System.Drawing.Size(15, 70);
            this.item4.Name = "item4";
            this.item4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.item4.Size = new System.Drawing.Size(15, 70);
            this.item4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // item6
            // 
            resources.ApplyResources(this.item6, "item6");
            this.item6.Location = new System.Drawing.Point(0, 0);
            this.item6.MaxSize = new System.Drawing.Size(25, 70);
            this.item6.MinSize = new System.Drawing.Size(25, 70);
            this.item6.Name = "item6";
            this.item6.Size = new System.Drawing.Size(25, 70);
            this.item6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // item8
            // 
            resources.ApplyResources(this.item8, "item8");
            this.item8.Location = new System.Drawing.Point(110, 0);
            this.item8.MaxSize = new System.Drawing.Size(264, 10);
            this.item8.MinSize = new System.Drawing.Size(264, 10);
            this.item8.Name = "item8";
            this.item8.Size = new System.Drawing.Size(264, 10);
            this.item8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // item9
            // 
            resources.ApplyResources(this.item9, "item9");
            this.item9.Location = new System.Drawing.Point(110, 46);
            this.item9.MinSize = new System.Drawing.Size(104, 24);
            this.item9.Name = "item9";
            this.item9.Size = new System.Drawing.Size(264, 24);
            this.item9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // LiEiEducationInfo
            // 
            this.LiEiEducationInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.LiEiEducationInfo, "LiEiEducationInfo");
            this.LiEiEducationInfo.ForeColor = System.Drawing.Color.Black;
            this.LiEiEducationInfo.Name = "LiEiEducationInfo";
            // 
            // tabConnections
            // 
            this.tabConnections.Controls.Add(this.updateIconConnection);
            this.tabConnections.Controls.Add(this.updateLabelConnection);
            this.tabConnections.Controls.Add(this.gridControlConnections);
            this.tabConnections.Controls.Add(this.LiEiEducationInfo);
            this.tabConnections.Image = global::ActivityFeed.Properties.Resources.fb_groups_24;
            this.tabConnections.Name = "tabConnections";
            resources.ApplyResources(this.tabConnections, "tabConnections");
            // 
            // updateIconConnection
            // 
            this.updateIconConnection.Image = global::ActivityFeed.Properties.Resources.ajax_loader01;
            this.updateIconConnection.InitialImage = global::ActivityFeed.Properties.Resources.ajax_loader01;
            resources.ApplyResources(this.updateIconConnection, "updateIconConnection");
            this.updateIconConnection.Name = "updateIconConnection";
            this.updateIconConnection.TabStop = false;
            // 
            // updateLabelConnection
            // 
            resources.ApplyResources(this.updateLabelConnection, "updateLabelConnection");
            this.updateLabelConnection.Name = "updateLabelConnection";
            // 
            // piInterestsValue
            // 
            resources.ApplyResources(this.piInterestsValue, "piInterestsValue");
            this.piInterestsValue.BackColor = System.Drawing.Color.Transparent;
            this.piInterestsValue.ForeColor = System.Drawing.Color.Black;
            this.piInterestsValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.piInterestsValue.Name = "piInterestsValue";
            // 
            // piBirthdayValue
            // 
            resources.ApplyResources(this.piBirthdayValue, "piBirthdayValue");
            this.piBirthdayValue.BackColor = System.Drawing.Color.Transparent;
            this.piBirthdayValue.ForeColor = System.Drawing.Color.Black;
            this.piBirthdayValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.piBirthdayValue.Name = "piBirthdayValue";
            this.piBirthdayValue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.piBirthdayValue_MouseUp);
            // 
            // piInterestsLabel
            // 
            resources.ApplyResources(this.piInterestsLabel, "piInterestsLabel");
            this.piInterestsLabel.BackColor = System.Drawing.Color.Transparent;
            this.piInterestsLabel.ForeColor = System.Drawing.Color.Black;
            this.piInterestsLabel.Name = "piInterestsLabel";
            // 
            // piPanelInterests
            // 
            resources.ApplyResources(this.piPanelInterests, "piPanelInterests");
            this.piPanelInterests.BackColor = System.Drawing.Color.Transparent;
            this.piPanelInterests.Controls.Add(this.piInterestsValue2);
            this.piPanelInterests.Controls.Add(this.piInterestsValue);
            this.piPanelInterests.Controls.Add(this.piInterestsLabel);
            this.piPanelInterests.ForeColor = System.Drawing.Color.Black;
            this.piPanelInterests.MaximumSize = new System.Drawing.Size(350, 0);
            this.piPanelInterests.MinimumSize = new System.Drawing.Size(350, 0);
            this.piPanelInterests.Name = "piPanelInterests";
            // 
            // piInterestsValue2
            // 
            resources.ApplyResources(this.piInterestsValue2, "piInterestsValue2");
            this.piInterestsValue2.MaximumSize = new System.Drawing.Size(350, 0);
            this.piInterestsValue2.Name = "piInterestsValue2";
            // 
            // piBirthdayLabel
            // 
            resources.ApplyResources(this.piBirthdayLabel, "piBirthdayLabel");
            this.piBirthdayLabel.BackColor = System.Drawing.Color.Transparent;
            this.piBirthdayLabel.ForeColor = System.Drawing.Color.Black;
            this.piBirthdayLabel.MaximumSize = new System.Drawing.Size(350, 0);
            this.piBirthdayLabel.Name = "piBirthdayLabel";
            // 
            // piPanelBirthday
            // 
            resources.ApplyResources(this.piPanelBirthday, "piPanelBirthday");
            this.piPanelBirthday.BackColor = System.Drawing.Color.Transparent;
            this.piPanelBirthday.Controls.Add(this.piBirthdayValue);
            this.piPanelBirthday.Controls.Add(this.piBirthdayLabel);
            this.piPanelBirthday.ForeColor = System.Drawing.Color.Black;
            this.piPanelBirthday.Name = "piPanelBirthday";
            // 
            // piPersonalInfo
            // 
            this.piPersonalInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.piPersonalInfo, "piPersonalInfo");
            this.piPersonalInfo.ForeColor = System.Drawing.Color.Black;
            this.piPersonalInfo.Name = "piPersonalInfo";
            // 
            // panelJobInfo
            // 
            resources.ApplyResources(this.panelJobInfo, "panelJobInfo");
            this.panelJobInfo.MaximumSize = new System.Drawing.Size(360, 0);
            this.panelJobInfo.MinimumSize = new System.Drawing.Size(100, 100);
            this.panelJobInfo.Name = "panelJobInfo";
            // 
            // tabEducation
            // 
            this.tabEducation.Controls.Add(this.panelEducationInfo);
            this.tabEducation.Controls.Add(this.eiEducationInfo);
            this.tabEducation.Image = global::ActivityFeed.Properties.Resources.fb_education_24;
            this.tabEducation.Name = "tabEducation";
            resources.ApplyResources(this.tabEducation, "tabEducation");
            // 
            // panelFavourites
            // 
            resources.ApplyResources(this.panelFavourites, "panelFavourites");
            this.panelFavourites.BackColor = System.Drawing.Color.Transparent;
            this.panelFavourites.Controls.Add(this.fPanelQuotes);
            this.panelFavourites.Controls.Add(this.fPanelBooks);
            this.panelFavourites.Controls.Add(this.fpanelMovies);
            this.panelFavourites.Controls.Add(this.fpanelTv);
            this.panelFavourites.Controls.Add(this.fpanelMusic);
            this.panelFavourites.MaximumSize = new System.Drawing.Size(360, 0);
            this.panelFavourites.MinimumSize = new System.Drawing.Size(360, 0);
            this.panelFavourites.Name = "panelFavourites";
            // 
            // fPanelQuotes
            // 
            resources.ApplyResources(this.fPanelQuotes, "fPanelQuotes");
            this.fPanelQuotes.BackColor = System.Drawing.Color.Transparent;
            this.fPanelQuotes.Controls.Add(this.fQuotesValue);
            this.fPanelQuotes.Controls.Add(this.fQuotesLabel);
            this.fPanelQuotes.ForeColor = System.Drawing.Color.Black;
            this.fPanelQuotes.Name = "fPanelQuotes";
            // 
            // fQuotesValue
            // 
            resources.ApplyResources(this.fQuotesValue, "fQuotesValue");
            this.fQuotesValue.BackColor = System.Drawing.Color.Transparent;
            this.fQuotesValue.ForeColor = System.Drawing.Color.Black;
            this.fQuotesValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.fQuotesValue.MinimumSize = new System.Drawing.Size(350, 0);
            this.fQuotesValue.Name = "fQuotesValue";
            // 
            // fQuotesLabel
            // 
            resources.ApplyResources(this.fQuotesLabel, "fQuotesLabel");
            this.fQuotesLabel.BackColor = System.Drawing.Color.Transparent;
            this.fQuotesLabel.ForeColor = System.Drawing.Color.Black;
            this.fQuotesLabel.Name = "fQuotesLabel";
            // 
            // fPanelBooks
            // 
            resources.ApplyResources(this.fPanelBooks, "fPanelBooks");
            this.fPanelBooks.BackColor = System.Drawing.Color.Transparent;
            this.fPanelBooks.Controls.Add(this.fBooksValue);
            this.fPanelBooks.Controls.Add(this.fBooksLabel);
            this.fPanelBooks.ForeColor = System.Drawing.Color.Black;
            this.fPanelBooks.Name = "fPanelBooks";
            // 
            // fBooksValue
            // 
            resources.ApplyResources(this.fBooksValue, "fBooksValue");
            this.fBooksValue.BackColor = System.Drawing.Color.Transparent;
            this.fBooksValue.ForeColor = System.Drawing.Color.Black;
            this.fBooksValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.fBooksValue.MinimumSize = new System.Drawing.Size(350, 0);
            this.fBooksValue.Name = "fBooksValue";
            // 
            // fBooksLabel
            // 
            resources.ApplyResources(this.fBooksLabel, "fBooksLabel");
            this.fBooksLabel.BackColor = System.Drawing.Color.Transparent;
            this.fBooksLabel.ForeColor = System.Drawing.Color.Black;
            this.fBooksLabel.Name = "fBooksLabel";
            // 
            // fpanelMovies
            // 
            resources.ApplyResources(this.fpanelMovies, "fpanelMovies");
            this.fpanelMovies.BackColor = System.Drawing.Color.Transparent;
            this.fpanelMovies.Controls.Add(this.fMoviesValue);
            this.fpanelMovies.Controls.Add(this.fMoviesLabel);
            this.fpanelMovies.ForeColor = System.Drawing.Color.Black;
            this.fpanelMovies.Name = "fpanelMovies";
            // 
            // fMoviesValue
            // 
            resources.ApplyResources(this.fMoviesValue, "fMoviesValue");
            this.fMoviesValue.BackColor = System.Drawing.Color.Transparent;
            this.fMoviesValue.ForeColor = System.Drawing.Color.Black;
            this.fMoviesValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.fMoviesValue.MinimumSize = new System.Drawing.Size(350, 0);
            this.fMoviesValue.Name = "fMoviesValue";
            // 
            // fMoviesLabel
            // 
            resources.ApplyResources(this.fMoviesLabel, "fMoviesLabel");
            this.fMoviesLabel.BackColor = System.Drawing.Color.Transparent;
            this.fMoviesLabel.ForeColor = System.Drawing.Color.Black;
            this.fMoviesLabel.Name = "fMoviesLabel";
            // 
            // fpanelTv
            // 
            resources.ApplyResources(this.fpanelTv, "fpanelTv");
            this.fpanelTv.BackColor = System.Drawing.Color.Transparent;
            this.fpanelTv.Controls.Add(this.fTvValue);
            this.fpanelTv.Controls.Add(this.fTvLabel);
            this.fpanelTv.ForeColor = System.Drawing.Color.Black;
            this.fpanelTv.Name = "fpanelTv";
            // 
            // fTvValue
            // 
            resources.ApplyResources(this.fTvValue, "fTvValue");
            this.fTvValue.BackColor = System.Drawing.Color.Transparent;
            this.fTvValue.ForeColor = System.Drawing.Color.Black;
            this.fTvValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.fTvValue.MinimumSize = new System.Drawing.Size(350, 0);
            this.fTvValue.Name = "fTvValue";
            // 
            // fTvLabel
            // 
            resources.ApplyResources(this.fTvLabel, "fTvLabel");
            this.fTvLabel.BackColor = System.Drawing.Color.Transparent;
            this.fTvLabel.ForeColor = System.Drawing.Color.Black;
            this.fTvLabel.Name = "fTvLabel";
            // 
            // fpanelMusic
            // 
            resources.ApplyResources(this.fpanelMusic, "fpanelMusic");
            this.fpanelMusic.BackColor = System.Drawing.Color.Transparent;
            this.fpanelMusic.Controls.Add(this.fMusicValue);
            this.fpanelMusic.Controls.Add(this.fMusicLabel);
            this.fpanelMusic.ForeColor = System.Drawing.Color.Black;
            this.fpanelMusic.Name = "fpanelMusic";
            // 
            // fMusicValue
            // 
            resources.ApplyResources(this.fMusicValue, "fMusicValue");
            this.fMusicValue.BackColor = System.Drawing.Color.Transparent;
            this.fMusicValue.ForeColor = System.Drawing.Color.Black;
            this.fMusicValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.fMusicValue.MinimumSize = new System.Drawing.Size(350, 0);
            this.fMusicValue.Name = "fMusicValue";
            // 
            // fMusicLabel
            // 
            resources.ApplyResources(this.fMusicLabel, "fMusicLabel");
            this.fMusicLabel.BackColor = System.Drawing.Color.Transparent;
            this.fMusicLabel.ForeColor = System.Drawing.Color.Black;
            this.fMusicLabel.Name = "fMusicLabel";
            // 
            // fFavourites
            // 
            this.fFavourites.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.fFavourites, "fFavourites");
            this.fFavourites.ForeColor = System.Drawing.Color.Black;
            this.fFavourites.Name = "fFavourites";
            // 
            // jiJobInfo
            // 
            this.jiJobInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.jiJobInfo, "jiJobInfo");
            this.jiJobInfo.ForeColor = System.Drawing.Color.Black;
            this.jiJobInfo.Name = "jiJobInfo";
            // 
            // tabWork
            // 
            this.tabWork.Controls.Add(this.panelJobInfo);
            this.tabWork.Controls.Add(this.jiJobInfo);
            this.tabWork.Image = global::ActivityFeed.Properties.Resources.fb_business_24;
            this.tabWork.Name = "tabWork";
            resources.ApplyResources(this.tabWork, "tabWork");
            // 
            // piAboutMeValue
            // 
            resources.ApplyResources(this.piAboutMeValue, "piAboutMeValue");
            this.piAboutMeValue.BackColor = System.Drawing.Color.Transparent;
            this.piAboutMeValue.ForeColor = System.Drawing.Color.Black;
            this.piAboutMeValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.piAboutMeValue.Name = "piAboutMeValue";
            // 
            // piPanelAboutMe
            // 
            resources.ApplyResources(this.piPanelAboutMe, "piPanelAboutMe");
            this.piPanelAboutMe.BackColor = System.Drawing.Color.Transparent;
            this.piPanelAboutMe.Controls.Add(this.piAboutMeValue2);
            this.piPanelAboutMe.Controls.Add(this.piAboutMeValue);
            this.piPanelAboutMe.Controls.Add(this.piAboutMeLabel);
            this.piPanelAboutMe.ForeColor = System.Drawing.Color.Black;
            this.piPanelAboutMe.Name = "piPanelAboutMe";
            // 
            // piAboutMeValue2
            // 
            resources.ApplyResources(this.piAboutMeValue2, "piAboutMeValue2");
            this.piAboutMeValue2.MaximumSize = new System.Drawing.Size(350, 0);
            this.piAboutMeValue2.Name = "piAboutMeValue2";
            // 
            // piAboutMeLabel
            // 
            resources.ApplyResources(this.piAboutMeLabel, "piAboutMeLabel");
            this.piAboutMeLabel.BackColor = System.Drawing.Color.Transparent;
            this.piAboutMeLabel.ForeColor = System.Drawing.Color.Black;
            this.piAboutMeLabel.Name = "piAboutMeLabel";
            // 
            // ciRelationshipValue
            // 
            resources.ApplyResources(this.ciRelationshipValue, "ciRelationshipValue");
            this.ciRelationshipValue.ForeColor = System.Drawing.Color.Black;
            this.ciRelationshipValue.MaximumSize = new System.Drawing.Size(202, 0);
            this.ciRelationshipValue.Name = "ciRelationshipValue";
            // 
            // ciRelationship
            // 
            resources.ApplyResources(this.ciRelationship, "ciRelationship");
            this.ciRelationship.Controls.Add(this.ciRelationshipValue);
            this.ciRelationship.Controls.Add(this.ciRelationshipLabel);
            this.ciRelationship.Name = "ciRelationship";
            // 
            // ciRelationshipLabel
            // 
            resources.ApplyResources(this.ciRelationshipLabel, "ciRelationshipLabel");
            this.ciRelationshipLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(90)))), ((int)(((byte)(150)))));
            this.ciRelationshipLabel.Name = "ciRelationshipLabel";
            // 
            // ciLocationValue
            // 
            resources.ApplyResources(this.ciLocationValue, "ciLocationValue");
            this.ciLocationValue.ForeColor = System.Drawing.Color.Black;
            this.ciLocationValue.MaximumSize = new System.Drawing.Size(220, 0);
            this.ciLocationValue.Name = "ciLocationValue";
            // 
            // panelCurrentInfo
            // 
            resources.ApplyResources(this.panelCurrentInfo, "panelCurrentInfo");
            this.panelCurrentInfo.Controls.Add(this.ciLocation);
            this.panelCurrentInfo.Controls.Add(this.ciRelationship);
            this.panelCurrentInfo.MaximumSize = new System.Drawing.Size(250, 0);
            this.panelCurrentInfo.MinimumSize = new System.Drawing.Size(250, 70);
            this.panelCurrentInfo.Name = "panelCurrentInfo";
            // 
            // ciLocation
            // 
            resources.ApplyResources(this.ciLocation, "ciLocation");
            this.ciLocation.Controls.Add(this.ciLocationValue);
            this.ciLocation.Controls.Add(this.ciLocationLabel);
            this.ciLocation.MinimumSize = new System.Drawing.Size(245, 0);
            this.ciLocation.Name = "ciLocation";
            // 
            // ciLocationLabel
            // 
            resources.ApplyResources(this.ciLocationLabel, "ciLocationLabel");
            this.ciLocationLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(90)))), ((int)(((byte)(150)))));
            this.ciLocationLabel.Name = "ciLocationLabel";
            // 
            // ciStatus
            // 
            resources.ApplyResources(this.ciStatus, "ciStatus");
            this.ciStatus.Controls.Add(this.ciStatusTime);
            this.ciStatus.Controls.Add(this.ciStatusValue);
            this.ciStatus.Controls.Add(this.ciStatusLabel);
            this.ciStatus.Name = "ciStatus";
            // 
            // ciStatusTime
            // 
            resources.ApplyResources(this.ciStatusTime, "ciStatusTime");
            this.ciStatusTime.ForeColor = System.Drawing.Color.Gray;
            this.ciStatusTime.Name = "ciStatusTime";
            // 
            // ciStatusValue
            // 
            resources.ApplyResources(this.ciStatusValue, "ciStatusValue");
            this.ciStatusValue.ForeColor = System.Drawing.Color.Black;
            this.ciStatusValue.MaximumSize = new System.Drawing.Size(330, 0);
            this.ciStatusValue.Name = "ciStatusValue";
            // 
            // ciStatusLabel
            // 
            resources.ApplyResources(this.ciStatusLabel, "ciStatusLabel");
            this.ciStatusLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(90)))), ((int)(((byte)(150)))));
            this.ciStatusLabel.Name = "ciStatusLabel";
            // 
            // panelPersonalInfo
            // 
            resources.ApplyResources(this.panelPersonalInfo, "panelPersonalInfo");
            this.panelPersonalInfo.BackColor = System.Drawing.Color.Transparent;
            this.panelPersonalInfo.Controls.Add(this.piPanelAboutMe);
            this.panelPersonalInfo.Controls.Add(this.piPanelSpecialities);
            this.panelPersonalInfo.Controls.Add(this.piPanelExperience);
            this.panelPersonalInfo.Controls.Add(this.piPanelBirthday);
            this.panelPersonalInfo.Controls.Add(this.piPanelInterests);
            this.panelPersonalInfo.MaximumSize = new System.Drawing.Size(360, 0);
            this.panelPersonalInfo.MinimumSize = new System.Drawing.Size(360, 100);
            this.panelPersonalInfo.Name = "panelPersonalInfo";
            // 
            // piPanelSpecialities
            // 
            resources.ApplyResources(this.piPanelSpecialities, "piPanelSpecialities");
            this.piPanelSpecialities.BackColor = System.Drawing.Color.Transparent;
            this.piPanelSpecialities.Controls.Add(this.piSpecialitiesValue);
            this.piPanelSpecialities.Controls.Add(this.piSpecialitiesLabel);
            this.piPanelSpecialities.ForeColor = System.Drawing.Color.Black;
            this.piPanelSpecialities.Name = "piPanelSpecialities";
            // 
            // piSpecialitiesValue
            // 
            resources.ApplyResources(this.piSpecialitiesValue, "piSpecialitiesValue");
            this.piSpecialitiesValue.BackColor = System.Drawing.Color.Transparent;
            this.piSpecialitiesValue.ForeColor = System.Drawing.Color.Black;
            this.piSpecialitiesValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.piSpecialitiesValue.Name = "piSpecialitiesValue";
            // 
            // piSpecialitiesLabel
            // 
            resources.ApplyResources(this.piSpecialitiesLabel, "piSpecialitiesLabel");
            this.piSpecialitiesLabel.BackColor = System.Drawing.Color.Transparent;
            this.piSpecialitiesLabel.ForeColor = System.Drawing.Color.Black;
            this.piSpecialitiesLabel.Name = "piSpecialitiesLabel";
            // 
            // piPanelExperience
            // 
            resources.ApplyResources(this.piPanelExperience, "piPanelExperience");
            this.piPanelExperience.BackColor = System.Drawing.Color.Transparent;
            this.piPanelExperience.Controls.Add(this.piIndustryValue);
            this.piPanelExperience.Controls.Add(this.piIndustryLabel);
            this.piPanelExperience.ForeColor = System.Drawing.Color.Black;
            this.piPanelExperience.Name = "piPanelExperience";
            // 
            // piIndustryValue
            // 
            resources.ApplyResources(this.piIndustryValue, "piIndustryValue");
            this.piIndustryValue.BackColor = System.Drawing.Color.Transparent;
            this.piIndustryValue.ForeColor = System.Drawing.Color.Black;
            this.piIndustryValue.MaximumSize = new System.Drawing.Size(350, 0);
            this.piIndustryValue.Name = "piIndustryValue";
            // 
            // piIndustryLabel
            // 
            resources.ApplyResources(this.piIndustryLabel, "piIndustryLabel");
            this.piIndustryLabel.BackColor = System.Drawing.Color.Transparent;
            this.piIndustryLabel.ForeColor = System.Drawing.Color.Black;
            this.piIndustryLabel.Name = "piIndustryLabel";
            // 
            // tabPersonalInfo
            // 
            this.tabPersonalInfo.Controls.Add(this.panelPersonalInfo);
            this.tabPersonalInfo.Controls.Add(this.piPersonalInfo);
            this.tabPersonalInfo.Image = global::ActivityFeed.Properties.Resources.fb_profile_24;
            this.tabPersonalInfo.Name = "tabPersonalInfo";
            resources.ApplyResources(this.tabPersonalInfo, "tabPersonalInfo");
            // 
            // userImage
            // 
            resources.ApplyResources(this.userImage, "userImage");
            this.userImage.Name = "userImage";
            this.userImage.TabStop = false;
            this.userImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.userImage_MouseUp);
            // 
            // tabFavourites
            // 
            this.tabFavourites.Controls.Add(this.panelFavourites);
            this.tabFavourites.Controls.Add(this.fFavourites);
            this.tabFavourites.Image = global::ActivityFeed.Properties.Resources.fb_favorites_24;
            this.tabFavourites.Name = "tabFavourites";
            resources.ApplyResources(this.tabFavourites, "tabFavourites");
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPersonalInfo;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPersonalInfo,
            this.tabEducation,
            this.tabWork,
            this.tabPastWorkInfo,
            this.tabFavourites,
            this.tabConnections,
            this.tabGroups,
            this.tabAlbums});
            this.tabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tabControlInfos_SelectedPageChanging);
            // 
            // userName
            // 
            this.userName.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 32.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userName.Appearance.Options.UseFont = true;
            this.userName.Appearance.Options.UseTextOptions = true;
            this.userName.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.userName, "userName");
            this.userName.Name = "userName";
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
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userName);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.iconLinkedIn);
            this.Controls.Add(this.iconFacebook);
            this.Controls.Add(this.panelUserHeadline);
            this.Controls.Add(this.panelCurrentInfo);
            this.Controls.Add(this.ciStatus);
            this.Controls.Add(this.userImage);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserInfoForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.UserInfoForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item2)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.item14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            this.tabPastWorkInfo.ResumeLayout(false);
            this.tabPastWorkInfo.PerformLayout();
            this.tabGroups.ResumeLayout(false);
            this.tabGroups.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateIconGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutViewGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colCurrentStatus2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPicture3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconLinkedIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconFacebook)).EndInit();
            this.panelUserHeadline.ResumeLayout(false);
            this.panelUserHeadline.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colCurrentStatus1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPicture1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item9)).EndInit();
            this.tabConnections.ResumeLayout(false);
            this.tabConnections.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateIconConnection)).EndInit();
            this.piPanelInterests.ResumeLayout(false);
            this.piPanelInterests.PerformLayout();
            this.piPanelBirthday.ResumeLayout(false);
            this.piPanelBirthday.PerformLayout();
            this.tabEducation.ResumeLayout(false);
            this.tabEducation.PerformLayout();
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
            this.tabWork.ResumeLayout(false);
            this.tabWork.PerformLayout();
            this.piPanelAboutMe.ResumeLayout(false);
            this.piPanelAboutMe.PerformLayout();
            this.ciRelationship.ResumeLayout(false);
            this.ciRelationship.PerformLayout();
            this.panelCurrentInfo.ResumeLayout(false);
            this.panelCurrentInfo.PerformLayout();
            this.ciLocation.ResumeLayout(false);
            this.ciLocation.PerformLayout();
            this.ciStatus.ResumeLayout(false);
            this.ciStatus.PerformLayout();
            this.panelPersonalInfo.ResumeLayout(false);
            this.panelPersonalInfo.PerformLayout();
            this.piPanelSpecialities.ResumeLayout(false);
            this.piPanelSpecialities.PerformLayout();
            this.piPanelExperience.ResumeLayout(false);
            this.piPanelExperience.PerformLayout();
            this.tabPersonalInfo.ResumeLayout(false);
            this.tabPersonalInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userImage)).EndInit();
            this.tabFavourites.ResumeLayout(false);
            this.tabFavourites.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
