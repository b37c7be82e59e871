namespace ActivityFeed.Forms {
	partial class MailBoxFormFacebook {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailBoxFormFacebook));
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.btnUpdates = new DevExpress.XtraEditors.SimpleButton();
			this.btnOut = new DevExpress.XtraEditors.SimpleButton();
			this.btnIn = new DevExpress.XtraEditors.SimpleButton();
			this.treeListFolders = new DevExpress.XtraTreeList.TreeList();
			this.Folder = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.btnSend = new DevExpress.XtraEditors.SimpleButton();
			this.te_message = new DevExpress.XtraEditors.MemoEdit();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnUpdateMailbox = new DevExpress.XtraEditors.SimpleButton();
			this.btnWebMailbox = new DevExpress.XtraEditors.SimpleButton();
			this.gridControlMailBoxMessages = new DevExpress.XtraGrid.GridControl();
			this.layoutViewMessages = new DevExpress.XtraGrid.Views.Layout.LayoutView();
			this.cBody = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
			this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.layoutViewField_colBody1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
			this.cAuthorAccount = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
			this.layoutViewField2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
			this.cCreatedTime = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
			this.layoutViewField_colCreatedTime1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
			this.cAuthorImage = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
			this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.layoutViewField1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
			this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
			this.labelThreadMember = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeListFolders)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.te_message.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlMailBoxMessages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewMessages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colBody1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewField2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colCreatedTime1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewField1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.splitContainerControl1.Appearance.Options.UseBackColor = true;
			this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
			resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
			this.splitContainerControl1.LookAndFeel.SkinName = "Seven";
			this.splitContainerControl1.Name = "splitContainerControl1";
			this.splitContainerControl1.Panel1.Appearance.BackColor = System.Drawing.Color.White;
			this.splitContainerControl1.Panel1.Appearance.Options.UseBackColor = true;
			this.splitContainerControl1.Panel1.Controls.Add(this.btnUpdates);
			this.splitContainerControl1.Panel1.Controls.Add(this.btnOut);
			this.splitContainerControl1.Panel1.Controls.Add(this.btnIn);
			this.splitContainerControl1.Panel1.Controls.Add(this.treeListFolders);
			resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
			this.splitContainerControl1.Panel2.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.splitContainerControl1.Panel2.Appearance.Options.UseBackColor = true;
			this.splitContainerControl1.Panel2.Controls.Add(this.btnSend);
			this.splitContainerControl1.Panel2.Controls.Add(this.te_message);
			this.splitContainerControl1.Panel2.Controls.Add(this.pictureBox1);
			this.splitContainerControl1.Panel2.Controls.Add(this.btnUpdateMailbox);
			this.splitContainerControl1.Panel2.Controls.Add(this.btnWebMailbox);
			this.splitContainerControl1.Panel2.Controls.Add(this.gridControlMailBoxMessages);
			this.splitContainerControl1.Panel2.Controls.Add(this.labelThreadMember);
			this.splitContainerControl1.Panel2.MinSize = 404;
			resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
			this.splitContainerControl1.SplitterPosition = 266;
			// 
			// btnUpdates
			// 
			resources.ApplyResources(this.btnUpdates, "btnUpdates");
			this.btnUpdates.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnUpdates.Name = "btnUpdates";
			this.btnUpdates.Click += new System.EventHandler(this.btnUpdates_Click);
			// 
			// btnOut
			// 
			resources.ApplyResources(this.btnOut, "btnOut");
			this.btnOut.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnOut.Name = "btnOut";
			this.btnOut.Click += new System.EventHandler(this.btnOut_Click);
			// 
			// btnIn
			// 
			resources.ApplyResources(this.btnIn, "btnIn");
			this.btnIn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnIn.Name = "btnIn";
			this.btnIn.Click += new System.EventHandler(this.btnIn_Click);
			// 
			// treeListFolders
			// 
			this.treeListFolders.Appearance.Empty.BackColor = System.Drawing.Color.White;
			this.treeListFolders.Appearance.Empty.Options.UseBackColor = true;
			this.treeListFolders.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
			this.treeListFolders.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
			this.treeListFolders.Appearance.EvenRow.Options.UseBackColor = true;
			this.treeListFolders.Appearance.EvenRow.Options.UseForeColor = true;
			this.treeListFolders.Appearance.FixedLine.BackColor = System.Drawing.Color.White;
			this.treeListFolders.Appearance.FixedLine.Options.UseBackColor = true;
			this.treeListFolders.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
			this.treeListFolders.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
			this.treeListFolders.Appearance.FocusedCell.Options.UseBackColor = true;
			this.treeListFolders.Appearance.FocusedCell.Options.UseForeColor = true;
			this.treeListFolders.Appearance.FocusedRow.BackColor = System.Drawing.Color.RoyalBlue;
			this.treeListFolders.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
			this.treeListFolders.Appearance.FocusedRow.Options.UseBackColor = true;
			this.treeListFolders.Appearance.FocusedRow.Options.UseForeColor = true;
			this.treeListFolders.Appearance.FooterPanel.BackColor = System.Drawing.Color.White;
			this.treeListFolders.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.White;
			this.treeListFolders.Appearance.FooterPanel.BorderColor = System.Drawing.Color.White;
			this.treeListFolders.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
			this.treeListFolders.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.treeListFolders.Appearance.FooterPanel.Options.UseBackColor = true;
			this.treeListFolders.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.treeListFolders.Appearance.FooterPanel.Options.UseForeColor = true;
			this.treeListFolders.Appearance.GroupButton.BackColor = System.Drawing.Color.White;
			this.treeListFolders.Appearance.GroupButton.BorderColor = System.Drawing.Color.White;
			this.treeListFolders.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
			this.treeListFolders.Appearance.GroupButton.Options.UseBackColor = true;
			this.treeListFolders.Appearance.GroupButton.Options.UseBorderColor = true;
			this.treeListFolders.Appearance.GroupButton.Options.UseForeColor = true;
			this.treeListFolders.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(193, 216, 247);
			this.treeListFolders.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(193, 216, 247);
			this.treeListFolders.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
			this.treeListFolders.Appearance.GroupFooter.Options.UseBackColor = true;
			this.treeListFolders.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.treeListFolders.Appearance.GroupFooter.Options.UseForeColor = true;
			this.treeListFolders.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(221, 236, 254);
			this.treeListFolders.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(132, 171, 228);
			this.treeListFolders.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(221, 236, 254);
			this.treeListFolders.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
			this.treeListFolders.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.treeListFolders.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.treeListFolders.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.treeListFolders.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.treeListFolders.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.RoyalBlue;
			this.treeListFolders.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.White;
			this.treeListFolders.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.treeListFolders.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.treeListFolders.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(99, 127, 196);
			this.treeListFolders.Appearance.HorzLine.Options.UseBackColor = true;
			this.treeListFolders.Appearance.OddRow.BackColor = System.Drawing.Color.White;
			this.treeListFolders.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
			this.treeListFolders.Appearance.OddRow.Options.UseBackColor = true;
			this.treeListFolders.Appearance.OddRow.Options.UseForeColor = true;
			this.treeListFolders.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(249, 252, 255);
			this.treeListFolders.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(88, 129, 185);
			this.treeListFolders.Appearance.Preview.Options.UseBackColor = true;
			this.treeListFolders.Appearance.Preview.Options.UseForeColor = true;
			this.treeListFolders.Appearance.Row.BackColor = System.Drawing.Color.White;
			this.treeListFolders.Appearance.Row.ForeColor = System.Drawing.Color.Black;
			this.treeListFolders.Appearance.Row.Options.UseBackColor = true;
			this.treeListFolders.Appearance.Row.Options.UseForeColor = true;
			this.treeListFolders.Appearance.SelectedRow.BackColor = System.Drawing.Color.RoyalBlue;
			this.treeListFolders.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
			this.treeListFolders.Appearance.SelectedRow.Options.UseBackColor = true;
			this.treeListFolders.Appearance.SelectedRow.Options.UseForeColor = true;
			this.treeListFolders.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(59, 97, 156);
			this.treeListFolders.Appearance.TreeLine.Options.UseBackColor = true;
			this.treeListFolders.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(99, 127, 196);
			this.treeListFolders.Appearance.VertLine.Options.UseBackColor = true;
			this.treeListFolders.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.treeListFolders.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.Folder});
			resources.ApplyResources(this.treeListFolders, "treeListFolders");
			this.treeListFolders.HorzScrollStep = 1;
			this.treeListFolders.LookAndFeel.SkinName = "Seven";
			this.treeListFolders.Name = "treeListFolders";
			this.treeListFolders.OptionsBehavior.Editable = false;
			this.treeListFolders.OptionsBehavior.PopulateServiceColumns = true;
			this.treeListFolders.OptionsBehavior.ResizeNodes = false;
			this.treeListFolders.OptionsMenu.EnableColumnMenu = false;
			this.treeListFolders.OptionsMenu.EnableFooterMenu = false;
			this.treeListFolders.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListFolders.OptionsView.ShowColumns = false;
			this.treeListFolders.OptionsView.ShowFocusedFrame = false;
			this.treeListFolders.OptionsView.ShowHorzLines = false;
			this.treeListFolders.OptionsView.ShowIndicator = false;
			this.treeListFolders.OptionsView.ShowVertLines = false;
			this.treeListFolders.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListFolders_FocusedNodeChanged);
			// 
			// Folder
			// 
			resources.ApplyResources(this.Folder, "Folder");
			this.Folder.FieldName = "Folder";
			this.Folder.Name = "Folder";
			this.Folder.OptionsColumn.AllowEdit = false;
			this.Folder.OptionsColumn.AllowFocus = false;
			this.Folder.OptionsColumn.AllowMove = false;
			this.Folder.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.Folder.OptionsColumn.AllowSize = false;
			this.Folder.OptionsColumn.AllowSort = false;
			this.Folder.OptionsColumn.ReadOnly = true;
			this.Folder.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// btnSend
			// 
			resources.ApplyResources(this.btnSend, "btnSend");
			this.btnSend.Name = "btnSend";
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// te_message
			// 
			resources.ApplyResources(this.te_message, "te_message");
			this.te_message.Name = "te_message";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Image = global::ActivityFeed.Properties.Resources.ajax_loader01;
			this.pictureBox1.InitialImage = global::ActivityFeed.Properties.Resources.ajax_loader01;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// btnUpdateMailbox
			// 
			resources.ApplyResources(this.btnUpdateMailbox, "btnUpdateMailbox");
			this.btnUpdateMailbox.Name = "btnUpdateMailbox";
			this.btnUpdateMailbox.Click += new System.EventHandler(this.UpdateMailboxButton_Click);
			// 
			// btnWebMailbox
			// 
			resources.ApplyResources(this.btnWebMailbox, "btnWebMailbox");
			this.btnWebMailbox.Name = "btnWebMailbox";
			this.btnWebMailbox.Click += new System.EventHandler(this.btnWebMailbox_Click_1);
			// 
			// gridControlMailBoxMessages
			// 
			resources.ApplyResources(this.gridControlMailBoxMessages, "gridControlMailBoxMessages");
			this.gridControlMailBoxMessages.EmbeddedNavigator.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.gridControlMailBoxMessages.EmbeddedNavigator.Appearance.Options.UseBackColor = true;
			this.gridControlMailBoxMessages.EmbeddedNavigator.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.gridControlMailBoxMessages.LookAndFeel.SkinName = "Seven";
			this.gridControlMailBoxMessages.MainView = this.layoutViewMessages;
			this.gridControlMailBoxMessages.Name = "gridControlMailBoxMessages";
			this.gridControlMailBoxMessages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemPictureEdit1,
			this.repositoryItemMemoEdit1});
			this.gridControlMailBoxMessages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.layoutViewMessages});
			// 
			// layoutViewMessages
			// 
			this.layoutViewMessages.Appearance.SeparatorLine.BackColor = System.Drawing.Color.Silver;
			this.layoutViewMessages.Appearance.SeparatorLine.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
			this.layoutViewMessages.Appearance.SeparatorLine.Options.UseBackColor = true;
			this.layoutViewMessages.AppearancePrint.FieldValue.Options.UseTextOptions = true;
			this.layoutViewMessages.AppearancePrint.FieldValue.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.layoutViewMessages.AppearancePrint.FieldValue.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.layoutViewMessages.AppearancePrint.FieldValue.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.layoutViewMessages.AppearancePrint.FieldValue.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.layoutViewMessages.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.layoutViewMessages.CardHorzInterval = 0;
			this.layoutViewMessages.CardMinSize = new System.Drawing.Size(387, 50);
			this.layoutViewMessages.CardVertInterval = 6;
			this.layoutViewMessages.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
			this.cBody,
			this.cAuthorAccount,
			this.cCreatedTime,
			this.cAuthorImage});
			this.layoutViewMessages.GridControl = this.gridControlMailBoxMessages;
			this.layoutViewMessages.Name = "layoutViewMessages";
			this.layoutViewMessages.OptionsBehavior.Editable = false;
			this.layoutViewMessages.OptionsBehavior.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
			this.layoutViewMessages.OptionsMultiRecordMode.StretchCardToViewWidth = true;
			this.layoutViewMessages.OptionsSingleRecordMode.CardAlignment = DevExpress.XtraGrid.Views.Layout.CardsAlignment.Near;
			this.layoutViewMessages.OptionsSingleRecordMode.StretchCardToViewHeight = true;
			this.layoutViewMessages.OptionsSingleRecordMode.StretchCardToViewWidth = true;
			this.layoutViewMessages.OptionsView.AllowHotTrackFields = false;
			this.layoutViewMessages.OptionsView.CardArrangeRule = DevExpress.XtraGrid.Views.Layout.LayoutCardArrangeRule.AllowPartialCards;
			this.layoutViewMessages.OptionsView.CardsAlignment = DevExpress.XtraGrid.Views.Layout.CardsAlignment.Near;
			this.layoutViewMessages.OptionsView.ContentAlignment = System.Drawing.ContentAlignment.TopLeft;
			this.layoutViewMessages.OptionsView.ShowCardBorderIfCaptionHidden = false;
			this.layoutViewMessages.OptionsView.ShowCardCaption = false;
			this.layoutViewMessages.OptionsView.ShowFieldHints = false;
			this.layoutViewMessages.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.layoutViewMessages.OptionsView.ShowHeaderPanel = false;
			this.layoutViewMessages.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.Column;
			this.layoutViewMessages.TemplateCard = this.layoutViewCard1;
			// 
			// cBody
			// 
			this.cBody.AppearanceCell.BackColor = System.Drawing.Color.Transparent;
			this.cBody.AppearanceCell.Options.UseBackColor = true;
			this.cBody.AppearanceCell.Options.UseTextOptions = true;
			this.cBody.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.cBody.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.cBody.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.cBody.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.cBody, "cBody");
			this.cBody.ColumnEdit = this.repositoryItemMemoEdit1;
			this.cBody.FieldName = "Body";
			this.cBody.LayoutViewField = this.layoutViewField_colBody1;
			this.cBody.Name = "cBody";
			this.cBody.OptionsColumn.AllowEdit = false;
			this.cBody.OptionsColumn.AllowFocus = false;
			this.cBody.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.cBody.OptionsColumn.AllowIncrementalSearch = false;
			this.cBody.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
			this.cBody.OptionsColumn.AllowMove = false;
			this.cBody.OptionsColumn.AllowShowHide = false;
			this.cBody.OptionsColumn.AllowSize = false;
			this.cBody.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.cBody.OptionsColumn.FixedWidth = true;
			this.cBody.OptionsColumn.ReadOnly = true;
			this.cBody.OptionsColumn.ShowCaption = false;
			this.cBody.OptionsColumn.ShowInCustomizationForm = false;
			this.cBody.OptionsColumn.TabStop = false;
			this.cBody.OptionsFilter.AllowAutoFilter = false;
			this.cBody.OptionsFilter.AllowFilter = false;
			this.cBody.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.cBody.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
			this.cBody.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
			// 
			// repositoryItemMemoEdit1
			// 
			this.repositoryItemMemoEdit1.AllowFocused = false;
			this.repositoryItemMemoEdit1.Appearance.Options.UseTextOptions = true;
			this.repositoryItemMemoEdit1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.repositoryItemMemoEdit1.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
			this.repositoryItemMemoEdit1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.repositoryItemMemoEdit1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.repositoryItemMemoEdit1.AppearanceReadOnly.Options.UseTextOptions = true;
			this.repositoryItemMemoEdit1.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.repositoryItemMemoEdit1.AppearanceReadOnly.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.repositoryItemMemoEdit1.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.repositoryItemMemoEdit1.AppearanceReadOnly.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.repositoryItemMemoEdit1.LookAndFeel.SkinName = "Seven";
			this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
			this.repositoryItemMemoEdit1.ReadOnly = true;
			// 
			// layoutViewField_colBody1
			// 
			this.layoutViewField_colBody1.AppearanceItemCaption.Options.UseTextOptions = true;
			this.layoutViewField_colBody1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.layoutViewField_colBody1.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.layoutViewField_colBody1.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.layoutViewField_colBody1.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.layoutViewField_colBody1.EditorPreferredWidth = 349;
			this.layoutViewField_colBody1.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
			this.layoutViewField_colBody1.Location = new System.Drawing.Point(50, 19);
			this.layoutViewField_colBody1.Name = "layoutViewField_colBody1";
			this.layoutViewField_colBody1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutViewField_colBody1.Size = new System.Drawing.Size(349, 31);
			this.layoutViewField_colBody1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutViewField_colBody1.TextToControlDistance = 0;
			this.layoutViewField_colBody1.TextVisible = false;
			// 
			// cAuthorAccount
			// 
			this.cAuthorAccount.AppearanceCell.BackColor = System.Drawing.Color.Transparent;
			this.cAuthorAccount.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.cAuthorAccount.AppearanceCell.Options.UseBackColor = true;
			this.cAuthorAccount.AppearanceCell.Options.UseFont = true;
			this.cAuthorAccount.AppearanceCell.Options.UseTextOptions = true;
			this.cAuthorAccount.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			resources.ApplyResources(this.cAuthorAccount, "cAuthorAccount");
			this.cAuthorAccount.FieldName = "AuthorAccount.DisplayName";
			this.cAuthorAccount.LayoutViewField = this.layoutViewField2;
			this.cAuthorAccount.Name = "cAuthorAccount";
			this.cAuthorAccount.OptionsColumn.AllowEdit = false;
			this.cAuthorAccount.OptionsColumn.AllowFocus = false;
			this.cAuthorAccount.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.cAuthorAccount.OptionsColumn.AllowIncrementalSearch = false;
			this.cAuthorAccount.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
			this.cAuthorAccount.OptionsColumn.AllowMove = false;
			this.cAuthorAccount.OptionsColumn.AllowShowHide = false;
			this.cAuthorAccount.OptionsColumn.AllowSize = false;
			this.cAuthorAccount.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.cAuthorAccount.OptionsColumn.FixedWidth = true;
			this.cAuthorAccount.OptionsColumn.ReadOnly = true;
			this.cAuthorAccount.OptionsColumn.ShowCaption = false;
			this.cAuthorAccount.OptionsColumn.ShowInCustomizationForm = false;
			this.cAuthorAccount.OptionsColumn.TabStop = false;
			this.cAuthorAccount.OptionsFilter.AllowAutoFilter = false;
			this.cAuthorAccount.OptionsFilter.AllowFilter = false;
			this.cAuthorAccount.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.cAuthorAccount.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
			this.cAuthorAccount.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
			// 
			// layoutViewField2
			// 
			this.layoutViewField2.EditorPreferredWidth = 217;
			this.layoutViewField2.Location = new System.Drawing.Point(50, 0);
			this.layoutViewField2.MaxSize = new System.Drawing.Size(217, 19);
			this.layoutViewField2.MinSize = new System.Drawing.Size(217, 19);
			this.layoutViewField2.Name = "layoutViewField2";
			this.layoutViewField2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutViewField2.Size = new System.Drawing.Size(217, 19);
			this.layoutViewField2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutViewField2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutViewField2.TextToControlDistance = 0;
			this.layoutViewField2.TextVisible = false;
			// 
			// cCreatedTime
			// 
			this.cCreatedTime.AppearanceCell.BackColor = System.Drawing.Color.Transparent;
			this.cCreatedTime.AppearanceCell.Options.UseBackColor = true;
			this.cCreatedTime.AppearanceCell.Options.UseTextOptions = true;
			this.cCreatedTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.cCreatedTime, "cCreatedTime");
			this.cCreatedTime.DisplayFormat.FormatString = "d";
			this.cCreatedTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.cCreatedTime.FieldName = "CreatedTime";
			this.cCreatedTime.LayoutViewField = this.layoutViewField_colCreatedTime1;
			this.cCreatedTime.Name = "cCreatedTime";
			this.cCreatedTime.OptionsColumn.AllowEdit = false;
			this.cCreatedTime.OptionsColumn.AllowFocus = false;
			this.cCreatedTime.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.cCreatedTime.OptionsColumn.AllowIncrementalSearch = false;
			this.cCreatedTime.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
			this.cCreatedTime.OptionsColumn.AllowMove = false;
			this.cCreatedTime.OptionsColumn.AllowShowHide = false;
			this.cCreatedTime.OptionsColumn.AllowSize = false;
			this.cCreatedTime.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.cCreatedTime.OptionsColumn.FixedWidth = true;
			this.cCreatedTime.OptionsColumn.ReadOnly = true;
			this.cCreatedTime.OptionsColumn.ShowCaption = false;
			this.cCreatedTime.OptionsColumn.ShowInCustomizationForm = false;
			this.cCreatedTime.OptionsColumn.TabStop = false;
			this.cCreatedTime.OptionsFilter.AllowAutoFilter = false;
			this.cCreatedTime.OptionsFilter.AllowFilter = false;
			this.cCreatedTime.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.cCreatedTime.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
			this.cCreatedTime.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
			// 
			// layoutViewField_colCreatedTime1
			// 
			this.layoutViewField_colCreatedTime1.EditorPreferredWidth = 132;
			this.layoutViewField_colCreatedTime1.Location = new System.Drawing.Point(267, 0);
			this.layoutViewField_colCreatedTime1.MaxSize = new System.Drawing.Size(90, 19);
			this.layoutViewField_colCreatedTime1.MinSize = new System.Drawing.Size(90, 19);
			this.layoutViewField_colCreatedTime1.Name = "layoutViewField_colCreatedTime1";
			this.layoutViewField_colCreatedTime1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutViewField_colCreatedTime1.Size = new System.Drawing.Size(132, 19);
			this.layoutViewField_colCreatedTime1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutViewField_colCreatedTime1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutViewField_colCreatedTime1.TextToControlDistance = 0;
			this.layoutViewField_colCreatedTime1.TextVisible = false;
			// 
			// cAuthorImage
			// 
			this.cAuthorImage.AppearanceCell.BackColor = System.Drawing.Color.Transparent;
			this.cAuthorImage.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.cAuthorImage, "cAuthorImage");
			this.cAuthorImage.ColumnEdit = this.repositoryItemPictureEdit1;
			this.cAuthorImage.FieldName = "AuthorAccount.Picture";
			this.cAuthorImage.LayoutViewField = this.layoutViewField1;
			this.cAuthorImage.Name = "cAuthorImage";
			this.cAuthorImage.OptionsColumn.AllowEdit = false;
			this.cAuthorImage.OptionsColumn.AllowFocus = false;
			this.cAuthorImage.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.cAuthorImage.OptionsColumn.AllowIncrementalSearch = false;
			this.cAuthorImage.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
			this.cAuthorImage.OptionsColumn.AllowMove = false;
			this.cAuthorImage.OptionsColumn.AllowShowHide = false;
			this.cAuthorImage.OptionsColumn.AllowSize = false;
			this.cAuthorImage.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.cAuthorImage.OptionsColumn.FixedWidth = true;
			this.cAuthorImage.OptionsColumn.ReadOnly = true;
			this.cAuthorImage.OptionsColumn.ShowCaption = false;
			this.cAuthorImage.OptionsColumn.ShowInCustomizationForm = false;
			this.cAuthorImage.OptionsColumn.TabStop = false;
			this.cAuthorImage.OptionsFilter.AllowAutoFilter = false;
			this.cAuthorImage.OptionsFilter.AllowFilter = false;
			this.cAuthorImage.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.cAuthorImage.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
			this.cAuthorImage.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
			// 
			// repositoryItemPictureEdit1
			// 
			this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
			// 
			// layoutViewField1
			// 
			this.layoutViewField1.EditorPreferredWidth = 50;
			this.layoutViewField1.Location = new System.Drawing.Point(0, 0);
			this.layoutViewField1.MaxSize = new System.Drawing.Size(50, 50);
			this.layoutViewField1.MinSize = new System.Drawing.Size(50, 50);
			this.layoutViewField1.Name = "layoutViewField1";
			this.layoutViewField1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutViewField1.Size = new System.Drawing.Size(50, 50);
			this.layoutViewField1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutViewField1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutViewField1.TextToControlDistance = 0;
			this.layoutViewField1.TextVisible = false;
			// 
			// layoutViewCard1
			// 
			resources.ApplyResources(this.layoutViewCard1, "layoutViewCard1");
			this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
			this.layoutViewCard1.GroupBordersVisible = false;
			this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutViewField1,
			this.layoutViewField_colCreatedTime1,
			this.layoutViewField_colBody1,
			this.layoutViewField2});
			this.layoutViewCard1.Name = "layoutViewTemplateCard";
			this.layoutViewCard1.OptionsItemText.TextToControlDistance = 5;
			this.layoutViewCard1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			// 
			// labelThreadMember
			// 
			this.labelThreadMember.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelThreadMember, "labelThreadMember");
			this.labelThreadMember.MinimumSize = new System.Drawing.Size(390, 16);
			this.labelThreadMember.Name = "labelThreadMember";
			// 
			// MailBoxFormFacebook
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MailBoxFormFacebook";
			this.Load += new System.EventHandler(this.MailBoxForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeListFolders)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.te_message.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlMailBoxMessages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewMessages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colBody1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewField2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colCreatedTime1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewField1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private System.Windows.Forms.Label labelThreadMember;
		private DevExpress.XtraTreeList.TreeList treeListFolders;
		private DevExpress.XtraTreeList.Columns.TreeListColumn Folder;
		private DevExpress.XtraEditors.SimpleButton btnUpdateMailbox;
		private DevExpress.XtraEditors.SimpleButton btnWebMailbox;
		private DevExpress.XtraGrid.GridControl gridControlMailBoxMessages;
		private DevExpress.XtraGrid.Views.Layout.LayoutView layoutViewMessages;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn cBody;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn cAuthorAccount;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn cCreatedTime;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn cAuthorImage;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colBody1;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField2;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colCreatedTime1;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField1;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
		private DevExpress.XtraEditors.SimpleButton btnUpdates;
		private DevExpress.XtraEditors.SimpleButton btnOut;
		private DevExpress.XtraEditors.SimpleButton btnIn;
		private DevExpress.XtraEditors.MemoEdit te_message;
		private DevExpress.XtraEditors.SimpleButton btnSend;
	}
}
