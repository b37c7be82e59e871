namespace ActivityFeed.Forms
{
    partial class ActivityFeedForm
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivityFeedForm));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.tbSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.gridControlContacts = new DevExpress.XtraGrid.GridControl();
            this.gridViewContacts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SnIndicator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ActivityBrowser = new System.Windows.Forms.WebBrowser();
            this.menuStripTop = new System.Windows.Forms.MenuStrip();
            this.MenuItemSocialNetwork = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFacebook = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemConnectFB = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUpdateContactlistFB = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUpdateActivitiesFB = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemMailboxFB = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemLogoutFB = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLinkedIn = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemConnectLI = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUpdateContactlistLI = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUpdateActivitiesLI = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemMailboxLI = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemLogoutLI = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuTwitter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemConnectTW = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUpdateContactlistTW = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUpdateActivitiesTW = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemLogoutTW = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabALL = new DevExpress.XtraTab.XtraTabPage();
            this.tabFB = new DevExpress.XtraTab.XtraTabPage();
            this.tabLI = new DevExpress.XtraTab.XtraTabPage();
            this.tabTW = new DevExpress.XtraTab.XtraTabPage();
            this.loadingImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.menuStripTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadingImage)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.AccessibleDescription = null;
            this.splitContainer.AccessibleName = null;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitContainer.Horizontal = false;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            resources.ApplyResources(this.splitContainer.Panel1, "splitContainer.Panel1");
            this.splitContainer.Panel1.Controls.Add(this.tbSearch);
            this.splitContainer.Panel1.Controls.Add(this.gridControlContacts);
            // 
            // splitContainer.Panel2
            // 
            resources.ApplyResources(this.splitContainer.Panel2, "splitContainer.Panel2");
            this.splitContainer.Panel2.Controls.Add(this.ActivityBrowser);
            this.splitContainer.SplitterPosition = 179;
            // 
            // tbSearch
            // 
            resources.ApplyResources(this.tbSearch, "tbSearch");
            this.tbSearch.BackgroundImage = null;
            this.tbSearch.EditValue = null;
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Properties.AccessibleDescription = null;
            this.tbSearch.Properties.AccessibleName = null;
            this.tbSearch.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tbSearch.Properties.Appearance.Options.UseForeColor = true;
            this.tbSearch.Properties.AutoHeight = ((bool)(resources.GetObject("tbSearch.Properties.AutoHeight")));
            this.tbSearch.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tbSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tbSearch.Properties.Buttons"))), resources.GetString("tbSearch.Properties.Buttons1"), ((int)(resources.GetObject("tbSearch.Properties.Buttons2"))), ((bool)(resources.GetObject("tbSearch.Properties.Buttons3"))), ((bool)(resources.GetObject("tbSearch.Properties.Buttons4"))), ((bool)(resources.GetObject("tbSearch.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("tbSearch.Properties.Buttons6"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("tbSearch.Properties.Buttons7"), null, null, ((bool)(resources.GetObject("tbSearch.Properties.Buttons8"))))});
            this.tbSearch.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbSearch.Properties.Mask.AutoComplete")));
            this.tbSearch.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbSearch.Properties.Mask.BeepOnError")));
            this.tbSearch.Properties.Mask.EditMask = resources.GetString("tbSearch.Properties.Mask.EditMask");
            this.tbSearch.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbSearch.Properties.Mask.IgnoreMaskBlank")));
            this.tbSearch.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbSearch.Properties.Mask.MaskType")));
            this.tbSearch.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbSearch.Properties.Mask.PlaceHolder")));
            this.tbSearch.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbSearch.Properties.Mask.SaveLiteral")));
            this.tbSearch.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbSearch.Properties.Mask.ShowPlaceHolders")));
            this.tbSearch.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbSearch.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbSearch.Properties.NullValuePrompt = resources.GetString("tbSearch.Properties.NullValuePrompt");
            this.tbSearch.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tbSearch_ButtonClick);
            this.tbSearch.EditValueChanged += new System.EventHandler(this.ApplyFilter);
            this.tbSearch.Leave += new System.EventHandler(this.tbSearch_LostFocus);
            this.tbSearch.Enter += new System.EventHandler(this.tbSearch_Enter);
            this.tbSearch.Click += new System.EventHandler(this.tbSearch_Click);
            // 
            // gridControlContacts
            // 
            this.gridControlContacts.AccessibleDescription = null;
            this.gridControlContacts.AccessibleName = null;
            resources.ApplyResources(this.gridControlContacts, "gridControlContacts");
            this.gridControlContacts.BackgroundImage = null;
            // 
            // 
            // 
            this.gridControlContacts.EmbeddedNavigator.AccessibleDescription = null;
            this.gridControlContacts.EmbeddedNavigator.AccessibleName = null;
            this.gridControlContacts.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlContacts.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlContacts.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlContacts.EmbeddedNavigator.Anchor")));
            this.gridControlContacts.EmbeddedNavigator.BackgroundImage = null;
            this.gridControlContacts.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlContacts.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlContacts.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlContacts.EmbeddedNavigator.ImeMode")));
            this.gridControlContacts.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlContacts.EmbeddedNavigator.TextLocation")));
            this.gridControlContacts.EmbeddedNavigator.ToolTip = resources.GetString("gridControlContacts.EmbeddedNavigator.ToolTip");
            this.gridControlContacts.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlContacts.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlContacts.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlContacts.EmbeddedNavigator.ToolTipTitle");
            this.gridControlContacts.Font = null;
            this.gridControlContacts.MainView = this.gridViewContacts;
            this.gridControlContacts.Name = "gridControlContacts";
            this.gridControlContacts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gridControlContacts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContacts});
            this.gridControlContacts.Enter += new System.EventHandler(this.gridControlContacts_Enter);
            // 
            // gridViewContacts
            // 
            this.gridViewContacts.Appearance.EvenRow.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.gridViewContacts.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewContacts.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.gridViewContacts.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewContacts.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.gridViewContacts.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewContacts.Appearance.OddRow.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.gridViewContacts.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewContacts.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.gridViewContacts.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(this.gridViewContacts, "gridViewContacts");
            this.gridViewContacts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.SnIndicator,
            this.name,
            this.cCount});
            this.gridViewContacts.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            styleFormatCondition2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            styleFormatCondition2.Appearance.Options.UseFont = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = this.cCount;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
            styleFormatCondition2.Value1 = "0";
            this.gridViewContacts.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition2});
            this.gridViewContacts.GridControl = this.gridControlContacts;
            this.gridViewContacts.Name = "gridViewContacts";
            this.gridViewContacts.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewContacts.OptionsBehavior.Editable = false;
            this.gridViewContacts.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewContacts.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewContacts.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewContacts.OptionsMenu.EnableColumnMenu = false;
            this.gridViewContacts.OptionsMenu.EnableFooterMenu = false;
            this.gridViewContacts.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewContacts.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewContacts.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewContacts.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewContacts.OptionsView.ShowColumnHeaders = false;
            this.gridViewContacts.OptionsView.ShowDetailButtons = false;
            this.gridViewContacts.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewContacts.OptionsView.ShowGroupPanel = false;
            this.gridViewContacts.OptionsView.ShowHorzLines = false;
            this.gridViewContacts.OptionsView.ShowIndicator = false;
            this.gridViewContacts.OptionsView.ShowVertLines = false;
            this.gridViewContacts.RowHeight = 20;
            this.gridViewContacts.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewContacts_RowClick);
            this.gridViewContacts.Click += new System.EventHandler(this.gridViewContacts_Click);
            this.gridViewContacts.DoubleClick += new System.EventHandler(this.gridViewContacts_DoubleClick);
            this.gridViewContacts.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewContacts_RowCellClick);
            // 
            // SnIndicator
            // 
            resources.ApplyResources(this.SnIndicator, "SnIndicator");
            this.SnIndicator.ColumnEdit = this.repositoryItemPictureEdit1;
            this.SnIndicator.FieldName = "SnIndicator";
            this.SnIndicator.Name = "SnIndicator";
            this.SnIndicator.OptionsColumn.AllowEdit = false;
            this.SnIndicator.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.SnIndicator.OptionsColumn.AllowMove = false;
            this.SnIndicator.OptionsColumn.AllowShowHide = false;
            this.SnIndicator.OptionsColumn.FixedWidth = true;
            this.SnIndicator.OptionsColumn.ReadOnly = true;
            this.SnIndicator.OptionsFilter.AllowAutoFilter = false;
            this.SnIndicator.OptionsFilter.AllowFilter = false;
            this.SnIndicator.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.SnIndicator.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
            this.SnIndicator.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.AccessibleDescription = null;
            this.repositoryItemPictureEdit1.AccessibleName = null;
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // name
            // 
            resources.ApplyResources(this.name, "name");
            this.name.FieldName = "Name";
            this.name.Name = "name";
            this.name.OptionsColumn.AllowEdit = false;
            this.name.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.name.OptionsColumn.AllowMove = false;
            this.name.OptionsColumn.AllowShowHide = false;
            this.name.OptionsColumn.ReadOnly = true;
            // 
            // cCount
            // 
            resources.ApplyResources(this.cCount, "cCount");
            this.cCount.FieldName = "ActivityCount";
            this.cCount.MinWidth = 10;
            this.cCount.Name = "cCount";
            // 
            // ActivityBrowser
            // 
            this.ActivityBrowser.AccessibleDescription = null;
            this.ActivityBrowser.AccessibleName = null;
            resources.ApplyResources(this.ActivityBrowser, "ActivityBrowser");
            this.ActivityBrowser.IsWebBrowserContextMenuEnabled = false;
            this.ActivityBrowser.Name = "ActivityBrowser";
            this.ActivityBrowser.ScriptErrorsSuppressed = true;
            // 
            // menuStripTop
            // 
            this.menuStripTop.AccessibleDescription = null;
            this.menuStripTop.AccessibleName = null;
            resources.ApplyResources(this.menuStripTop, "menuStripTop");
            this.menuStripTop.BackColor = System.Drawing.Color.Transparent;
            this.menuStripTop.BackgroundImage = null;
            this.menuStripTop.Font = null;
            this.menuStripTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSocialNetwork,
            this.MenuSettings});
            this.menuStripTop.Name = "menuStripTop";
            this.menuStripTop.MouseEnter += new System.EventHandler(this.menuStripTop_MouseEnter);
            // 
            // MenuItemSocialNetwork
            // 
            this.MenuItemSocialNetwork.AccessibleDescription = null;
            this.MenuItemSocialNetwork.AccessibleName = null;
            resources.ApplyResources(this.MenuItemSocialNetwork, "MenuItemSocialNetwork");
            this.MenuItemSocialNetwork.BackgroundImage = null;
            this.MenuItemSocialNetwork.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.MenuItemSocialNetwork.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFacebook,
            this.MenuLinkedIn,
            this.MenuTwitter});
            this.MenuItemSocialNetwork.Name = "MenuItemSocialNetwork";
            this.MenuItemSocialNetwork.ShortcutKeyDisplayString = null;
            this.MenuItemSocialNetwork.MouseHover += new System.EventHandler(this.MenuSocialNetwork_MouseHover);
            // 
            // MenuFacebook
            // 
            this.MenuFacebook.AccessibleDescription = null;
            this.MenuFacebook.AccessibleName = null;
            resources.ApplyResources(this.MenuFacebook, "MenuFacebook");
            this.MenuFacebook.BackgroundImage = null;
            this.MenuFacebook.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemConnectFB,
            this.MenuItemUpdateContactlistFB,
            this.MenuItemUpdateActivitiesFB,
            this.MenuItemMailboxFB,
            this.MenuItemLogoutFB});
            this.MenuFacebook.Name = "MenuFacebook";
            this.MenuFacebook.ShortcutKeyDisplayString = null;
            // 
            // MenuItemConnectFB
            // 
            this.MenuItemConnectFB.AccessibleDescription = null;
            this.MenuItemConnectFB.AccessibleName = null;
            resources.ApplyResources(this.MenuItemConnectFB, "MenuItemConnectFB");
            this.MenuItemConnectFB.BackgroundImage = null;
            this.MenuItemConnectFB.Name = "MenuItemConnectFB";
            this.MenuItemConnectFB.ShortcutKeyDisplayString = null;
            this.MenuItemConnectFB.Click += new System.EventHandler(this.MenuItemConnectFB_Click);
            // 
            // MenuItemUpdateContactlistFB
            // 
            this.MenuItemUpdateContactlistFB.AccessibleDescription = null;
            this.MenuItemUpdateContactlistFB.AccessibleName = null;
            resources.ApplyResources(this.MenuItemUpdateContactlistFB, "MenuItemUpdateContactlistFB");
            this.MenuItemUpdateContactlistFB.BackColor = System.Drawing.Color.Transparent;
            this.MenuItemUpdateContactlistFB.BackgroundImage = null;
            this.MenuItemUpdateContactlistFB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.MenuItemUpdateContactlistFB.Name = "MenuItemUpdateContactlistFB";
            this.MenuItemUpdateContactlistFB.ShortcutKeyDisplayString = null;
            this.MenuItemUpdateContactlistFB.Click += new System.EventHandler(this.MenuItemUpdateContactlistFB_Click);
            // 
            // MenuItemUpdateActivitiesFB
            // 
            this.MenuItemUpdateActivitiesFB.AccessibleDescription = null;
            this.MenuItemUpdateActivitiesFB.AccessibleName = null;
            resources.ApplyResources(this.MenuItemUpdateActivitiesFB, "MenuItemUpdateActivitiesFB");
            this.MenuItemUpdateActivitiesFB.BackColor = System.Drawing.Color.Transparent;
            this.MenuItemUpdateActivitiesFB.BackgroundImage = null;
            this.MenuItemUpdateActivitiesFB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.MenuItemUpdateActivitiesFB.Name = "MenuItemUpdateActivitiesFB";
            this.MenuItemUpdateActivitiesFB.ShortcutKeyDisplayString = null;
            this.MenuItemUpdateActivitiesFB.Click += new System.EventHandler(this.MenuItemUpdateActivitiesFB_Click);
            // 
            // MenuItemMailboxFB
            // 
            this.MenuItemMailboxFB.AccessibleDescription = null;
            this.MenuItemMailboxFB.AccessibleName = null;
            resources.ApplyResources(this.MenuItemMailboxFB, "MenuItemMailboxFB");
            this.MenuItemMailboxFB.BackgroundImage = null;
            this.MenuItemMailboxFB.Name = "MenuItemMailboxFB";
            this.MenuItemMailboxFB.ShortcutKeyDisplayString = null;
            this.MenuItemMailboxFB.Click += new System.EventHandler(this.MenuItemMailboxFB_Click);
            // 
            // MenuItemLogoutFB
            // 
            this.MenuItemLogoutFB.AccessibleDescription = null;
            this.MenuItemLogoutFB.AccessibleName = null;
            resources.ApplyResources(this.MenuItemLogoutFB, "MenuItemLogoutFB");
            this.MenuItemLogoutFB.BackgroundImage = null;
            this.MenuItemLogoutFB.Name = "MenuItemLogoutFB";
            this.MenuItemLogoutFB.ShortcutKeyDisplayString = null;
            this.MenuItemLogoutFB.Click += new System.EventHandler(this.MenuItemLogoutFB_Click);
            // 
            // MenuLinkedIn
            // 
            this.MenuLinkedIn.AccessibleDescription = null;
            this.MenuLinkedIn.AccessibleName = null;
            resources.ApplyResources(this.MenuLinkedIn, "MenuLinkedIn");
            this.MenuLinkedIn.BackgroundImage = null;
            this.MenuLinkedIn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemConnectLI,
            this.MenuItemUpdateContactlistLI,
            this.MenuItemUpdateActivitiesLI,
            this.MenuItemMailboxLI,
            this.MenuItemLogoutLI});
            this.MenuLinkedIn.Name = "MenuLinkedIn";
            this.MenuLinkedIn.ShortcutKeyDisplayString = null;
            // 
            // MenuItemConnectLI
            // 
            this.MenuItemConnectLI.AccessibleDescription = null;
            this.MenuItemConnectLI.AccessibleName = null;
            resources.ApplyResources(this.MenuItemConnectLI, "MenuItemConnectLI");
            this.MenuItemConnectLI.BackgroundImage = null;
            this.MenuItemConnectLI.Name = "MenuItemConnectLI";
            this.MenuItemConnectLI.ShortcutKeyDisplayString = null;
            this.MenuItemConnectLI.Click += new System.EventHandler(this.MenuItemConnectLI_Click);
            // 
            // MenuItemUpdateContactlistLI
            // 
            this.MenuItemUpdateContactlistLI.AccessibleDescription = null;
            this.MenuItemUpdateContactlistLI.AccessibleName = null;
            resources.ApplyResources(this.MenuItemUpdateContactlistLI, "MenuItemUpdateContactlistLI");
            this.MenuItemUpdateContactlistLI.BackColor = System.Drawing.Color.Transparent;
            this.MenuItemUpdateContactlistLI.BackgroundImage = null;
            this.MenuItemUpdateContactlistLI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.MenuItemUpdateContactlistLI.Name = "MenuItemUpdateContactlistLI";
            this.MenuItemUpdateContactlistLI.ShortcutKeyDisplayString = null;
            this.MenuItemUpdateContactlistLI.Click += new System.EventHandler(this.MenuItemUpdateContactlistLI_Click);
            // 
            // MenuItemUpdateActivitiesLI
            // 
            this.MenuItemUpdateActivitiesLI.AccessibleDescription = null;
            this.MenuItemUpdateActivitiesLI.AccessibleName = null;
            resources.ApplyResources(this.MenuItemUpdateActivitiesLI, "MenuItemUpdateActivitiesLI");
            this.MenuItemUpdateActivitiesLI.BackColor = System.Drawing.Color.Transparent;
            this.MenuItemUpdateActivitiesLI.BackgroundImage = null;
            this.MenuItemUpdateActivitiesLI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.MenuItemUpdateActivitiesLI.Name = "MenuItemUpdateActivitiesLI";
            this.MenuItemUpdateActivitiesLI.ShortcutKeyDisplayString = null;
            this.MenuItemUpdateActivitiesLI.Click += new System.EventHandler(this.MenuItemUpdateActivitiesLI_Click);
            // 
            // MenuItemMailboxLI
            // 
            this.MenuItemMailboxLI.AccessibleDescription = null;
            this.MenuItemMailboxLI.AccessibleName = null;
            resources.ApplyResources(this.MenuItemMailboxLI, "MenuItemMailboxLI");
            this.MenuItemMailboxLI.BackgroundImage = null;
            this.MenuItemMailboxLI.Name = "MenuItemMailboxLI";
            this.MenuItemMailboxLI.ShortcutKeyDisplayString = null;
            this.MenuItemMailboxLI.Click += new System.EventHandler(this.MenuItemMailboxLI_Click);
            // 
            // MenuItemLogoutLI
            // 
            this.MenuItemLogoutLI.AccessibleDescription = null;
            this.MenuItemLogoutLI.AccessibleName = null;
            resources.ApplyResources(this.MenuItemLogoutLI, "MenuItemLogoutLI");
            this.MenuItemLogoutLI.BackgroundImage = null;
            this.MenuItemLogoutLI.Name = "MenuItemLogoutLI";
            this.MenuItemLogoutLI.ShortcutKeyDisplayString = null;
            this.MenuItemLogoutLI.Click += new System.EventHandler(this.MenuItemLogoutLI_Click);
            // 
            // MenuTwitter
            // 
            this.MenuTwitter.AccessibleDescription = null;
            this.MenuTwitter.AccessibleName = null;
            resources.ApplyResources(this.MenuTwitter, "MenuTwitter");
            this.MenuTwitter.BackgroundImage = null;
            this.MenuTwitter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemConnectTW,
            this.MenuItemUpdateContactlistTW,
            this.MenuItemUpdateActivitiesTW,
            this.MenuItemLogoutTW});
            this.MenuTwitter.Name = "MenuTwitter";
            this.MenuTwitter.ShortcutKeyDisplayString = null;
            // 
            // MenuItemConnectTW
            // 
            this.MenuItemConnectTW.AccessibleDescription = null;
            this.MenuItemConnectTW.AccessibleName = null;
            resources.ApplyResources(this.MenuItemConnectTW, "MenuItemConnectTW");
            this.MenuItemConnectTW.BackgroundImage = null;
            this.MenuItemConnectTW.Name = "MenuItemConnectTW";
            this.MenuItemConnectTW.ShortcutKeyDisplayString = null;
            this.MenuItemConnectTW.Click += new System.EventHandler(this.MenuItemConnectTW_Click);
            // 
            // MenuItemUpdateContactlistTW
            // 
            this.MenuItemUpdateContactlistTW.AccessibleDescription = null;
            this.MenuItemUpdateContactlistTW.AccessibleName = null;
            resources.ApplyResources(this.MenuItemUpdateContactlistTW, "MenuItemUpdateContactlistTW");
            this.MenuItemUpdateContactlistTW.BackgroundImage = null;
            this.MenuItemUpdateContactlistTW.Name = "MenuItemUpdateContactlistTW";
            this.MenuItemUpdateContactlistTW.ShortcutKeyDisplayString = null;
            this.MenuItemUpdateContactlistTW.Click += new System.EventHandler(this.MenuItemUpdateContactlistTW_Click);
            // 
            // MenuItemUpdateActivitiesTW
            // 
            this.MenuItemUpdateActivitiesTW.AccessibleDescription = null;
            this.MenuItemUpdateActivitiesTW.AccessibleName = null;
            resources.ApplyResources(this.MenuItemUpdateActivitiesTW, "MenuItemUpdateActivitiesTW");
            this.MenuItemUpdateActivitiesTW.BackgroundImage = null;
            this.MenuItemUpdateActivitiesTW.Name = "MenuItemUpdateActivitiesTW";
            this.MenuItemUpdateActivitiesTW.ShortcutKeyDisplayString = null;
            this.MenuItemUpdateActivitiesTW.Click += new System.EventHandler(this.MenuItemUpdateActivitiesTW_Click);
            // 
            // MenuItemLogoutTW
            // 
            this.MenuItemLogoutTW.AccessibleDescription = null;
            this.MenuItemLogoutTW.AccessibleName = null;
            resources.ApplyResources(this.MenuItemLogoutTW, "MenuItemLogoutTW");
            this.MenuItemLogoutTW.BackgroundImage = null;
            this.MenuItemLogoutTW.Name = "MenuItemLogoutTW";
            this.MenuItemLogoutTW.ShortcutKeyDisplayString = null;
            this.MenuItemLogoutTW.Click += new System.EventHandler(this.MenuItemLogoutTW_Click);
            // 
            // MenuSettings
            // 
            this.MenuSettings.AccessibleDescription = null;
            this.MenuSettings.AccessibleName = null;
            resources.ApplyResources(this.MenuSettings, "MenuSettings");
            this.MenuSettings.BackgroundImage = null;
            this.MenuSettings.Name = "MenuSettings";
            this.MenuSettings.ShortcutKeyDisplayString = null;
            this.MenuSettings.Click += new System.EventHandler(this.MenuSettings_Click);
            // 
            // tabControl
            // 
            this.tabControl.AccessibleDescription = null;
            this.tabControl.AccessibleName = null;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.BackgroundImage = null;
            this.tabControl.Font = null;
            this.tabControl.Images = null;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabALL;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabALL,
            this.tabFB,
            this.tabLI,
            this.tabTW});
            this.tabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tabControl_SelectedPageChanging);
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            this.tabControl.Enter += new System.EventHandler(this.tabControl_Enter);
            // 
            // tabALL
            // 
            this.tabALL.AccessibleDescription = null;
            this.tabALL.AccessibleName = null;
            resources.ApplyResources(this.tabALL, "tabALL");
            this.tabALL.BackgroundImage = null;
            this.tabALL.Font = null;
            this.tabALL.Image = global::ActivityFeed.Properties.Resources.activity_feed_24;
            this.tabALL.Name = "tabALL";
            this.tabALL.ShowCloseButton = DevExpress.Utils.DefaultBoolean.False;
            // 
            // tabFB
            // 
            this.tabFB.AccessibleDescription = null;
            this.tabFB.AccessibleName = null;
            resources.ApplyResources(this.tabFB, "tabFB");
            this.tabFB.BackgroundImage = null;
            this.tabFB.Font = null;
            this.tabFB.Image = global::ActivityFeed.Properties.Resources.facebook_24;
            this.tabFB.Name = "tabFB";
            // 
            // tabLI
            // 
            this.tabLI.AccessibleDescription = null;
            this.tabLI.AccessibleName = null;
            resources.ApplyResources(this.tabLI, "tabLI");
            this.tabLI.BackgroundImage = null;
            this.tabLI.Font = null;
            this.tabLI.Image = global::ActivityFeed.Properties.Resources.linkedIn_24;
            this.tabLI.Name = "tabLI";
            // 
            // tabTW
            // 
            this.tabTW.AccessibleDescription = null;
            this.tabTW.AccessibleName = null;
            resources.ApplyResources(this.tabTW, "tabTW");
            this.tabTW.BackgroundImage = null;
            this.tabTW.Font = null;
            this.tabTW.Image = global::ActivityFeed.Properties.Resources.twitter_24;
            this.tabTW.Name = "tabTW";
            // 
            // loadingImage
            // 
            this.loadingImage.AccessibleDescription = null;
            this.loadingImage.AccessibleName = null;
            resources.ApplyResources(this.loadingImage, "loadingImage");
            this.loadingImage.BackgroundImage = null;
            this.loadingImage.Font = null;
            this.loadingImage.Image = global::ActivityFeed.Properties.Resources.ajax_loader01;
            this.loadingImage.ImageLocation = null;
            this.loadingImage.Name = "loadingImage";
            this.loadingImage.TabStop = false;
            // 
            // ActivityFeedForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.loadingImage);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.menuStripTop);
            this.Font = null;
            this.MinimumSize = new System.Drawing.Size(225, 400);
            this.Name = "ActivityFeedForm";
            this.Resize += new System.EventHandler(this.form_ActivityFeed_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.menuStripTop.ResumeLayout(false);
            this.menuStripTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loadingImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
