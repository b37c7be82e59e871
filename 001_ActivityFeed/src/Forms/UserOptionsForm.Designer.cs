namespace ActivityFeed.Forms
{
    partial class UserOptionsForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserOptionsForm));
            this.cbShowComments = new DevExpress.XtraEditors.CheckEdit();
            this.cbShortenDescription = new DevExpress.XtraEditors.CheckEdit();
            this.cbShortenMessage = new DevExpress.XtraEditors.CheckEdit();
            this.cbShowPageComments = new DevExpress.XtraEditors.CheckEdit();
            this.teDateTimeFormat = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.speDescriptionLength = new DevExpress.XtraEditors.SpinEdit();
            this.speMessageLength = new DevExpress.XtraEditors.SpinEdit();
            this.labelDescriptionLength = new DevExpress.XtraEditors.LabelControl();
            this.labelMessageLength = new DevExpress.XtraEditors.LabelControl();
            this.speMaxCommentDays = new DevExpress.XtraEditors.SpinEdit();
            this.labelPastCommentDays = new DevExpress.XtraEditors.LabelControl();
            this.labelMaxComments = new DevExpress.XtraEditors.LabelControl();
            this.speMaxCommentCount = new DevExpress.XtraEditors.SpinEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cbCacheCommentUserPics = new DevExpress.XtraEditors.CheckEdit();
            this.cbShowPageActivities = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.speMaxActivityDays = new DevExpress.XtraEditors.SpinEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.labelOwnActivities = new DevExpress.XtraEditors.LabelControl();
            this.gbActivityDisplay = new System.Windows.Forms.GroupBox();
            this.rgShowOwnActivities = new DevExpress.XtraEditors.RadioGroup();
            this.cbSortActivitiesByLatestComment = new DevExpress.XtraEditors.CheckEdit();
            this.labelDisplayActivitesInfo = new System.Windows.Forms.Label();
            this.labelSortActivitiesBylatestComment = new System.Windows.Forms.Label();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.speMaxActivities = new DevExpress.XtraEditors.SpinEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbAdvancedNetworkSettings = new System.Windows.Forms.GroupBox();
            this.labelNetworkTimeout = new DevExpress.XtraEditors.LabelControl();
            this.teNetworkTimeout = new DevExpress.XtraEditors.TextEdit();
            this.gbFanPage = new System.Windows.Forms.GroupBox();
            this.gbComments = new System.Windows.Forms.GroupBox();
            this.btnClearCache = new DevExpress.XtraEditors.SimpleButton();
            this.gbPerformance = new System.Windows.Forms.GroupBox();
            this.cbAlwaysFullContactList = new DevExpress.XtraEditors.CheckEdit();
            this.labelUpdateFullContactList = new System.Windows.Forms.Label();
            this.gbStartUp = new System.Windows.Forms.GroupBox();
            this.cbAutoConnectTwitter = new DevExpress.XtraEditors.CheckEdit();
            this.cbAutoUpdate = new DevExpress.XtraEditors.CheckEdit();
            this.cbAutoConnectLinkedIn = new DevExpress.XtraEditors.CheckEdit();
            this.cbAutoConnectFacebook = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbStoreTwitterSession = new DevExpress.XtraEditors.CheckEdit();
            this.cbStoreLinkedInSession = new DevExpress.XtraEditors.CheckEdit();
            this.cbStoreFacebookSession = new DevExpress.XtraEditors.CheckEdit();
            this.btnRequestFacebookPersmissions = new DevExpress.XtraEditors.SimpleButton();
            this.btnDefaultSettings = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShortenDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShortenMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowPageComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDateTimeFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speDescriptionLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMessageLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMaxCommentDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMaxCommentCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCacheCommentUserPics.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowPageActivities.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMaxActivityDays.Properties)).BeginInit();
            this.gbActivityDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgShowOwnActivities.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortActivitiesByLatestComment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMaxActivities.Properties)).BeginInit();
            this.gbAdvancedNetworkSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teNetworkTimeout.Properties)).BeginInit();
            this.gbFanPage.SuspendLayout();
            this.gbComments.SuspendLayout();
            this.gbPerformance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAlwaysFullContactList.Properties)).BeginInit();
            this.gbStartUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoConnectTwitter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoUpdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoConnectLinkedIn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoConnectFacebook.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbStoreTwitterSession.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStoreLinkedInSession.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStoreFacebookSession.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbShowComments
            // 
            resources.ApplyResources(this.cbShowComments, "cbShowComments");
            this.cbShowComments.BackgroundImage = null;
            this.cbShowComments.Name = "cbShowComments";
            this.cbShowComments.Properties.AccessibleDescription = null;
            this.cbShowComments.Properties.AccessibleName = null;
            this.cbShowComments.Properties.AutoHeight = ((bool)(resources.GetObject("cbShowComments.Properties.AutoHeight")));
            this.cbShowComments.Properties.Caption = resources.GetString("cbShowComments.Properties.Caption");
            this.cbShowComments.Properties.DisplayValueChecked = resources.GetString("cbShowComments.Properties.DisplayValueChecked");
            this.cbShowComments.Properties.DisplayValueGrayed = resources.GetString("cbShowComments.Properties.DisplayValueGrayed");
            this.cbShowComments.Properties.DisplayValueUnchecked = resources.GetString("cbShowComments.Properties.DisplayValueUnchecked");
            // 
            // cbShortenDescription
            // 
            resources.ApplyResources(this.cbShortenDescription, "cbShortenDescription");
            this.cbShortenDescription.BackgroundImage = null;
            this.cbShortenDescription.Name = "cbShortenDescription";
            this.cbShortenDescription.Properties.AccessibleDescription = null;
            this.cbShortenDescription.Properties.AccessibleName = null;
            this.cbShortenDescription.Properties.AutoHeight = ((bool)(resources.GetObject("cbShortenDescription.Properties.AutoHeight")));
            this.cbShortenDescription.Properties.Caption = resources.GetString("cbShortenDescription.Properties.Caption");
            this.cbShortenDescription.Properties.DisplayValueChecked = resources.GetString("cbShortenDescription.Properties.DisplayValueChecked");
            this.cbShortenDescription.Properties.DisplayValueGrayed = resources.GetString("cbShortenDescription.Properties.DisplayValueGrayed");
            this.cbShortenDescription.Properties.DisplayValueUnchecked = resources.GetString("cbShortenDescription.Properties.DisplayValueUnchecked");
            // 
            // cbShortenMessage
            // 
            resources.ApplyResources(this.cbShortenMessage, "cbShortenMessage");
            this.cbShortenMessage.BackgroundImage = null;
            this.cbShortenMessage.Name = "cbShortenMessage";
            this.cbShortenMessage.Properties.AccessibleDescription = null;
            this.cbShortenMessage.Properties.AccessibleName = null;
            this.cbShortenMessage.Properties.AutoHeight = ((bool)(resources.GetObject("cbShortenMessage.Properties.AutoHeight")));
            this.cbShortenMessage.Properties.Caption = resources.GetString("cbShortenMessage.Properties.Caption");
            this.cbShortenMessage.Properties.DisplayValueChecked = resources.GetString("cbShortenMessage.Properties.DisplayValueChecked");
            this.cbShortenMessage.Properties.DisplayValueGrayed = resources.GetString("cbShortenMessage.Properties.DisplayValueGrayed");
            this.cbShortenMessage.Properties.DisplayValueUnchecked = resources.GetString("cbShortenMessage.Properties.DisplayValueUnchecked");
            // 
            // cbShowPageComments
            // 
            resources.ApplyResources(this.cbShowPageComments, "cbShowPageComments");
            this.cbShowPageComments.BackgroundImage = null;
            this.cbShowPageComments.Name = "cbShowPageComments";
            this.cbShowPageComments.Properties.AccessibleDescription = null;
            this.cbShowPageComments.Properties.AccessibleName = null;
            this.cbShowPageComments.Properties.AutoHeight = ((bool)(resources.GetObject("cbShowPageComments.Properties.AutoHeight")));
            this.cbShowPageComments.Properties.Caption = resources.GetString("cbShowPageComments.Properties.Caption");
            this.cbShowPageComments.Properties.DisplayValueChecked = resources.GetString("cbShowPageComments.Properties.DisplayValueChecked");
            this.cbShowPageComments.Properties.DisplayValueGrayed = resources.GetString("cbShowPageComments.Properties.DisplayValueGrayed");
            this.cbShowPageComments.Properties.DisplayValueUnchecked = resources.GetString("cbShowPageComments.Properties.DisplayValueUnchecked");
            // 
            // teDateTimeFormat
            // 
            resources.ApplyResources(this.teDateTimeFormat, "teDateTimeFormat");
            this.teDateTimeFormat.BackgroundImage = null;
            this.teDateTimeFormat.Name = "teDateTimeFormat";
            this.teDateTimeFormat.Properties.AccessibleDescription = null;
            this.teDateTimeFormat.Properties.AccessibleName = null;
            this.teDateTimeFormat.Properties.AutoHeight = ((bool)(resources.GetObject("teDateTimeFormat.Properties.AutoHeight")));
            this.teDateTimeFormat.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teDateTimeFormat.Properties.Mask.AutoComplete")));
            this.teDateTimeFormat.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teDateTimeFormat.Properties.Mask.BeepOnError")));
            this.teDateTimeFormat.Properties.Mask.EditMask = resources.GetString("teDateTimeFormat.Properties.Mask.EditMask");
            this.teDateTimeFormat.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teDateTimeFormat.Properties.Mask.IgnoreMaskBlank")));
            this.teDateTimeFormat.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teDateTimeFormat.Properties.Mask.MaskType")));
            this.teDateTimeFormat.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teDateTimeFormat.Properties.Mask.PlaceHolder")));
            this.teDateTimeFormat.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teDateTimeFormat.Properties.Mask.SaveLiteral")));
            this.teDateTimeFormat.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teDateTimeFormat.Properties.Mask.ShowPlaceHolders")));
            this.teDateTimeFormat.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teDateTimeFormat.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teDateTimeFormat.Properties.NullValuePrompt = resources.GetString("teDateTimeFormat.Properties.NullValuePrompt");
            // 
            // labelControl1
            // 
            this.labelControl1.AccessibleDescription = null;
            this.labelControl1.AccessibleName = null;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.UseMnemonic = false;
            // 
            // speDescriptionLength
            // 
            resources.ApplyResources(this.speDescriptionLength, "speDescriptionLength");
            this.speDescriptionLength.BackgroundImage = null;
            this.speDescriptionLength.Name = "speDescriptionLength";
            this.speDescriptionLength.Properties.AccessibleDescription = null;
            this.speDescriptionLength.Properties.AccessibleName = null;
            this.speDescriptionLength.Properties.AutoHeight = ((bool)(resources.GetObject("speDescriptionLength.Properties.AutoHeight")));
            this.speDescriptionLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.speDescriptionLength.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("speDescriptionLength.Properties.Mask.AutoComplete")));
            this.speDescriptionLength.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("speDescriptionLength.Properties.Mask.BeepOnError")));
            this.speDescriptionLength.Properties.Mask.EditMask = resources.GetString("speDescriptionLength.Properties.Mask.EditMask");
            this.speDescriptionLength.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("speDescriptionLength.Properties.Mask.IgnoreMaskBlank")));
            this.speDescriptionLength.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("speDescriptionLength.Properties.Mask.MaskType")));
            this.speDescriptionLength.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("speDescriptionLength.Properties.Mask.PlaceHolder")));
            this.speDescriptionLength.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("speDescriptionLength.Properties.Mask.SaveLiteral")));
            this.speDescriptionLength.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("speDescriptionLength.Properties.Mask.ShowPlaceHolders")));
            this.speDescriptionLength.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("speDescriptionLength.Properties.Mask.UseMaskAsDisplayFormat")));
            this.speDescriptionLength.Properties.NullValuePrompt = resources.GetString("speDescriptionLength.Properties.NullValuePrompt");
            this.speDescriptionLength.EditValueChanged += new System.EventHandler(this.speDescriptionLength_EditValueChanged);
            // 
            // speMessageLength
            // 
            resources.ApplyResources(this.speMessageLength, "speMessageLength");
            this.speMessageLength.BackgroundImage = null;
            this.speMessageLength.Name = "speMessageLength";
            this.speMessageLength.Properties.AccessibleDescription = null;
            this.speMessageLength.Properties.AccessibleName = null;
            this.speMessageLength.Properties.AutoHeight = ((bool)(resources.GetObject("speMessageLength.Properties.AutoHeight")));
            this.speMessageLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.speMessageLength.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("speMessageLength.Properties.Mask.AutoComplete")));
            this.speMessageLength.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("speMessageLength.Properties.Mask.BeepOnError")));
            this.speMessageLength.Properties.Mask.EditMask = resources.GetString("speMessageLength.Properties.Mask.EditMask");
            this.speMessageLength.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("speMessageLength.Properties.Mask.IgnoreMaskBlank")));
            this.speMessageLength.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("speMessageLength.Properties.Mask.MaskType")));
            this.speMessageLength.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("speMessageLength.Properties.Mask.PlaceHolder")));
            this.speMessageLength.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("speMessageLength.Properties.Mask.SaveLiteral")));
            this.speMessageLength.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("speMessageLength.Properties.Mask.ShowPlaceHolders")));
            this.speMessageLength.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("speMessageLength.Properties.Mask.UseMaskAsDisplayFormat")));
            this.speMessageLength.Properties.NullValuePrompt = resources.GetString("speMessageLength.Properties.NullValuePrompt");
            this.speMessageLength.EditValueChanged += new System.EventHandler(this.speMessageLength_EditValueChanged);
            // 
            // labelDescriptionLength
            // 
            this.labelDescriptionLength.AccessibleDescription = null;
            this.labelDescriptionLength.AccessibleName = null;
            resources.ApplyResources(this.labelDescriptionLength, "labelDescriptionLength");
            this.labelDescriptionLength.Name = "labelDescriptionLength";
            // 
            // labelMessageLength
            // 
            this.labelMessageLength.AccessibleDescription = null;
            this.labelMessageLength.AccessibleName = null;
            resources.ApplyResources(this.labelMessageLength, "labelMessageLength");
            this.labelMessageLength.Name = "labelMessageLength";
            // 
            // speMaxCommentDays
            // 
            resources.ApplyResources(this.speMaxCommentDays, "speMaxCommentDays");
            this.speMaxCommentDays.BackgroundImage = null;
            this.speMaxCommentDays.Name = "speMaxCommentDays";
            this.speMaxCommentDays.Properties.AccessibleDescription = null;
            this.speMaxCommentDays.Properties.AccessibleName = null;
            this.speMaxCommentDays.Properties.AutoHeight = ((bool)(resources.GetObject("speMaxCommentDays.Properties.AutoHeight")));
            this.speMaxCommentDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.speMaxCommentDays.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("speMaxCommentDays.Properties.Mask.AutoComplete")));
            this.speMaxCommentDays.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("speMaxCommentDays.Properties.Mask.BeepOnError")));
            this.speMaxCommentDays.Properties.Mask.EditMask = resources.GetString("speMaxCommentDays.Properties.Mask.EditMask");
            this.speMaxCommentDays.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("speMaxCommentDays.Properties.Mask.IgnoreMaskBlank")));
            this.speMaxCommentDays.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("speMaxCommentDays.Properties.Mask.MaskType")));
            this.speMaxCommentDays.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("speMaxCommentDays.Properties.Mask.PlaceHolder")));
            this.speMaxCommentDays.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("speMaxCommentDays.Properties.Mask.SaveLiteral")));
            this.speMaxCommentDays.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("speMaxCommentDays.Properties.Mask.ShowPlaceHolders")));
            this.speMaxCommentDays.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("speMaxCommentDays.Properties.Mask.UseMaskAsDisplayFormat")));
            this.speMaxCommentDays.Properties.NullValuePrompt = resources.GetString("speMaxCommentDays.Properties.NullValuePrompt");
            this.speMaxCommentDays.EditValueChanged += new System.EventHandler(this.speMaxCommentDays_EditValueChanged);
            // 
            // labelPastCommentDays
            // 
            this.labelPastCommentDays.AccessibleDescription = null;
            this.labelPastCommentDays.AccessibleName = null;
            resources.ApplyResources(this.labelPastCommentDays, "labelPastCommentDays");
            this.labelPastCommentDays.Name = "labelPastCommentDays";
            // 
            // labelMaxComments
            // 
            this.labelMaxComments.AccessibleDescription = null;
            this.labelMaxComments.AccessibleName = null;
            resources.ApplyResources(this.labelMaxComments, "labelMaxComments");
            this.labelMaxComments.Name = "labelMaxComments";
            // 
            // speMaxCommentCount
            // 
            resources.ApplyResources(this.speMaxCommentCount, "speMaxCommentCount");
            this.speMaxCommentCount.BackgroundImage = null;
            this.speMaxCommentCount.Name = "speMaxCommentCount";
            this.speMaxCommentCount.Properties.AccessibleDescription = null;
            this.speMaxCommentCount.Properties.AccessibleName = null;
            this.speMaxCommentCount.Properties.AutoHeight = ((bool)(resources.GetObject("speMaxCommentCount.Properties.AutoHeight")));
            this.speMaxCommentCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.speMaxCommentCount.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("speMaxCommentCount.Properties.Mask.AutoComplete")));
            this.speMaxCommentCount.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("speMaxCommentCount.Properties.Mask.BeepOnError")));
            this.speMaxCommentCount.Properties.Mask.EditMask = resources.GetString("speMaxCommentCount.Properties.Mask.EditMask");
            this.speMaxCommentCount.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("speMaxCommentCount.Properties.Mask.IgnoreMaskBlank")));
            this.speMaxCommentCount.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("speMaxCommentCount.Properties.Mask.MaskType")));
            this.speMaxCommentCount.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("speMaxCommentCount.Properties.Mask.PlaceHolder")));
            this.speMaxCommentCount.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("speMaxCommentCount.Properties.Mask.SaveLiteral")));
            this.speMaxCommentCount.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("speMaxCommentCount.Properties.Mask.ShowPlaceHolders")));
            this.speMaxCommentCount.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("speMaxCommentCount.Properties.Mask.UseMaskAsDisplayFormat")));
            this.speMaxCommentCount.Properties.NullValuePrompt = resources.GetString("speMaxCommentCount.Properties.NullValuePrompt");
            this.speMaxCommentCount.EditValueChanged += new System.EventHandler(this.speMaxCommentCount_EditValueChanged);
            // 
            // btnSave
            // 
            this.btnSave.AccessibleDescription = null;
            this.btnSave.AccessibleName = null;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BackgroundImage = null;
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // cbCacheCommentUserPics
            // 
            resources.ApplyResources(this.cbCacheCommentUserPics, "cbCacheCommentUserPics");
            this.cbCacheCommentUserPics.BackgroundImage = null;
            this.cbCacheCommentUserPics.Name = "cbCacheCommentUserPics";
            this.cbCacheCommentUserPics.Properties.AccessibleDescription = null;
            this.cbCacheCommentUserPics.Properties.AccessibleName = null;
            this.cbCacheCommentUserPics.Properties.AutoHeight = ((bool)(resources.GetObject("cbCacheCommentUserPics.Properties.AutoHeight")));
            this.cbCacheCommentUserPics.Properties.Caption = resources.GetString("cbCacheCommentUserPics.Properties.Caption");
            this.cbCacheCommentUserPics.Properties.DisplayValueChecked = resources.GetString("cbCacheCommentUserPics.Properties.DisplayValueChecked");
            this.cbCacheCommentUserPics.Properties.DisplayValueGrayed = resources.GetString("cbCacheCommentUserPics.Properties.DisplayValueGrayed");
            this.cbCacheCommentUserPics.Properties.DisplayValueUnchecked = resources.GetString("cbCacheCommentUserPics.Properties.DisplayValueUnchecked");
            // 
            // cbShowPageActivities
            // 
            resources.ApplyResources(this.cbShowPageActivities, "cbShowPageActivities");
            this.cbShowPageActivities.BackgroundImage = null;
            this.cbShowPageActivities.Name = "cbShowPageActivities";
            this.cbShowPageActivities.Properties.AccessibleDescription = null;
            this.cbShowPageActivities.Properties.AccessibleName = null;
            this.cbShowPageActivities.Properties.AutoHeight = ((bool)(resources.GetObject("cbShowPageActivities.Properties.AutoHeight")));
            this.cbShowPageActivities.Properties.Caption = resources.GetString("cbShowPageActivities.Properties.Caption");
            this.cbShowPageActivities.Properties.DisplayValueChecked = resources.GetString("cbShowPageActivities.Properties.DisplayValueChecked");
            this.cbShowPageActivities.Properties.DisplayValueGrayed = resources.GetString("cbShowPageActivities.Properties.DisplayValueGrayed");
            this.cbShowPageActivities.Properties.DisplayValueUnchecked = resources.GetString("cbShowPageActivities.Properties.DisplayValueUnchecked");
            // 
            // labelControl2
            // 
            this.labelControl2.AccessibleDescription = null;
            this.labelControl2.AccessibleName = null;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // speMaxActivityDays
            // 
            resources.ApplyResources(this.speMaxActivityDays, "speMaxActivityDays");
            this.speMaxActivityDays.BackgroundImage = null;
            this.speMaxActivityDays.Name = "speMaxActivityDays";
            this.speMaxActivityDays.Properties.AccessibleDescription = null;
            this.speMaxActivityDays.Properties.AccessibleName = null;
            this.speMaxActivityDays.Properties.AutoHeight = ((bool)(resources.GetObject("speMaxActivityDays.Properties.AutoHeight")));
            this.speMaxActivityDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.speMaxActivityDays.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("speMaxActivityDays.Properties.Mask.AutoComplete")));
            this.speMaxActivityDays.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("speMaxActivityDays.Properties.Mask.BeepOnError")));
            this.speMaxActivityDays.Properties.Mask.EditMask = resources.GetString("speMaxActivityDays.Properties.Mask.EditMask");
            this.speMaxActivityDays.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("speMaxActivityDays.Properties.Mask.IgnoreMaskBlank")));
            this.speMaxActivityDays.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("speMaxActivityDays.Properties.Mask.MaskType")));
            this.speMaxActivityDays.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("speMaxActivityDays.Properties.Mask.PlaceHolder")));
            this.speMaxActivityDays.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("speMaxActivityDays.Properties.Mask.SaveLiteral")));
            this.speMaxActivityDays.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("speMaxActivityDays.Properties.Mask.ShowPlaceHolders")));
            this.speMaxActivityDays.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("speMaxActivityDays.Properties.Mask.UseMaskAsDisplayFormat")));
            this.speMaxActivityDays.Properties.NullValuePrompt = resources.GetString("speMaxActivityDays.Properties.NullValuePrompt");
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // labelOwnActivities
            // 
            this.labelOwnActivities.AccessibleDescription = null;
            this.labelOwnActivities.AccessibleName = null;
            resources.ApplyResources(this.labelOwnActivities, "labelOwnActivities");
            this.labelOwnActivities.Name = "labelOwnActivities";
            // 
            // gbActivityDisplay
            // 
            this.gbActivityDisplay.AccessibleDescription = null;
            this.gbActivityDisplay.AccessibleName = null;
            resources.ApplyResources(this.gbActivityDisplay, "gbActivityDisplay");
            this.gbActivityDisplay.BackgroundImage = null;
            this.gbActivityDisplay.Controls.Add(this.rgShowOwnActivities);
            this.gbActivityDisplay.Controls.Add(this.cbSortActivitiesByLatestComment);
            this.gbActivityDisplay.Controls.Add(this.gbAdvancedNetworkSettings);
            this.gbActivityDisplay.Controls.Add(this.labelDisplayActivitesInfo);
            this.gbActivityDisplay.Controls.Add(this.labelSortActivitiesBylatestComment);
            this.gbActivityDisplay.Controls.Add(this.labelControl4);
            this.gbActivityDisplay.Controls.Add(this.labelControl3);
            this.gbActivityDisplay.Controls.Add(this.speMaxActivities);
            this.gbActivityDisplay.Controls.Add(this.label2);
            this.gbActivityDisplay.Controls.Add(this.label1);
            this.gbActivityDisplay.Controls.Add(this.cbShortenMessage);
            this.gbActivityDisplay.Controls.Add(this.labelOwnActivities);
            this.gbActivityDisplay.Controls.Add(this.cbShortenDescription);
            this.gbActivityDisplay.Controls.Add(this.teDateTimeFormat);
            this.gbActivityDisplay.Controls.Add(this.speMaxActivityDays);
            this.gbActivityDisplay.Controls.Add(this.labelControl1);
            this.gbActivityDisplay.Controls.Add(this.labelControl2);
            this.gbActivityDisplay.Controls.Add(this.speDescriptionLength);
            this.gbActivityDisplay.Controls.Add(this.speMessageLength);
            this.gbActivityDisplay.Controls.Add(this.labelDescriptionLength);
            this.gbActivityDisplay.Controls.Add(this.labelMessageLength);
            this.gbActivityDisplay.Font = null;
            this.gbActivityDisplay.Name = "gbActivityDisplay";
            this.gbActivityDisplay.TabStop = false;
            // 
            // rgShowOwnActivities
            // 
            resources.ApplyResources(this.rgShowOwnActivities, "rgShowOwnActivities");
            this.rgShowOwnActivities.BackgroundImage = null;
            this.rgShowOwnActivities.EditValue = null;
            this.rgShowOwnActivities.Name = "rgShowOwnActivities";
            this.rgShowOwnActivities.Properties.AccessibleDescription = null;
            this.rgShowOwnActivities.Properties.AccessibleName = null;
            this.rgShowOwnActivities.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgShowOwnActivities.Properties.Appearance.Options.UseBackColor = true;
            this.rgShowOwnActivities.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgShowOwnActivities.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.rgShowOwnActivities.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgShowOwnActivities.Properties.Items"), resources.GetString("rgShowOwnActivities.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgShowOwnActivities.Properties.Items2"), resources.GetString("rgShowOwnActivities.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgShowOwnActivities.Properties.Items4"), resources.GetString("rgShowOwnActivities.Properties.Items5"))});
            this.rgShowOwnActivities.Properties.LookAndFeel.SkinName = "Seven";
            // 
            // cbSortActivitiesByLatestComment
            // 
            resources.ApplyResources(this.cbSortActivitiesByLatestComment, "cbSortActivitiesByLatestComment");
            this.cbSortActivitiesByLatestComment.BackgroundImage = null;
            this.cbSortActivitiesByLatestComment.Name = "cbSortActivitiesByLatestComment";
            this.cbSortActivitiesByLatestComment.Properties.AccessibleDescription = null;
            this.cbSortActivitiesByLatestComment.Properties.AccessibleName = null;
            this.cbSortActivitiesByLatestComment.Properties.AutoHeight = ((bool)(resources.GetObject("cbSortActivitiesByLatestComment.Properties.AutoHeight")));
            this.cbSortActivitiesByLatestComment.Properties.Caption = resources.GetString("cbSortActivitiesByLatestComment.Properties.Caption");
            this.cbSortActivitiesByLatestComment.Properties.DisplayValueChecked = resources.GetString("cbSortActivitiesByLatestComment.Properties.DisplayValueChecked");
            this.cbSortActivitiesByLatestComment.Properties.DisplayValueGrayed = resources.GetString("cbSortActivitiesByLatestComment.Properties.DisplayValueGrayed");
            this.cbSortActivitiesByLatestComment.Properties.DisplayValueUnchecked = resources.GetString("cbSortActivitiesByLatestComment.Properties.DisplayValueUnchecked");
            // 
            // labelDisplayActivitesInfo
            // 
            this.labelDisplayActivitesInfo.AccessibleDescription = null;
            this.labelDisplayActivitesInfo.AccessibleName = null;
            resources.ApplyResources(this.labelDisplayActivitesInfo, "labelDisplayActivitesInfo");
            this.labelDisplayActivitesInfo.Font = null;
            this.labelDisplayActivitesInfo.Name = "labelDisplayActivitesInfo";
            // 
            // labelSortActivitiesBylatestComment
            // 
            this.labelSortActivitiesBylatestComment.AccessibleDescription = null;
            this.labelSortActivitiesBylatestComment.AccessibleName = null;
            resources.ApplyResources(this.labelSortActivitiesBylatestComment, "labelSortActivitiesBylatestComment");
            this.labelSortActivitiesBylatestComment.Font = null;
            this.labelSortActivitiesBylatestComment.Name = "labelSortActivitiesBylatestComment";
            // 
            // labelControl4
            // 
            this.labelControl4.AccessibleDescription = null;
            this.labelControl4.AccessibleName = null;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // labelControl3
            // 
            this.labelControl3.AccessibleDescription = null;
            this.labelControl3.AccessibleName = null;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // speMaxActivities
            // 
            resources.ApplyResources(this.speMaxActivities, "speMaxActivities");
            this.speMaxActivities.BackgroundImage = null;
            this.speMaxActivities.Name = "speMaxActivities";
            this.speMaxActivities.Properties.AccessibleDescription = null;
            this.speMaxActivities.Properties.AccessibleName = null;
            this.speMaxActivities.Properties.AutoHeight = ((bool)(resources.GetObject("speMaxActivities.Properties.AutoHeight")));
            this.speMaxActivities.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.speMaxActivities.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("speMaxActivities.Properties.Mask.AutoComplete")));
            this.speMaxActivities.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("speMaxActivities.Properties.Mask.BeepOnError")));
            this.speMaxActivities.Properties.Mask.EditMask = resources.GetString("speMaxActivities.Properties.Mask.EditMask");
            this.speMaxActivities.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("speMaxActivities.Properties.Mask.IgnoreMaskBlank")));
            this.speMaxActivities.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("speMaxActivities.Properties.Mask.MaskType")));
            this.speMaxActivities.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("speMaxActivities.Properties.Mask.PlaceHolder")));
            this.speMaxActivities.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("speMaxActivities.Properties.Mask.SaveLiteral")));
            this.speMaxActivities.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("speMaxActivities.Properties.Mask.ShowPlaceHolders")));
            this.speMaxActivities.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("speMaxActivities.Properties.Mask.UseMaskAsDisplayFormat")));
            this.speMaxActivities.Properties.NullValuePrompt = resources.GetString("speMaxActivities.Properties.NullValuePrompt");
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // gbAdvancedNetworkSettings
            // 
            this.gbAdvancedNetworkSettings.AccessibleDescription = null;
            this.gbAdvancedNetworkSettings.AccessibleName = null;
            resources.ApplyResources(this.gbAdvancedNetworkSettings, "gbAdvancedNetworkSettings");
            this.gbAdvancedNetworkSettings.BackgroundImage = null;
            this.gbAdvancedNetworkSettings.Controls.Add(this.labelNetworkTimeout);
            this.gbAdvancedNetworkSettings.Controls.Add(this.teNetworkTimeout);
            this.gbAdvancedNetworkSettings.Font = null;
            this.gbAdvancedNetworkSettings.Name = "gbAdvancedNetworkSettings";
            this.gbAdvancedNetworkSettings.TabStop = false;
            // 
            // labelNetworkTimeout
            // 
            this.labelNetworkTimeout.AccessibleDescription = null;
            this.labelNetworkTimeout.AccessibleName = null;
            resources.ApplyResources(this.labelNetworkTimeout, "labelNetworkTimeout");
            this.labelNetworkTimeout.Name = "labelNetworkTimeout";
            // 
            // teNetworkTimeout
            // 
            resources.ApplyResources(this.teNetworkTimeout, "teNetworkTimeout");
            this.teNetworkTimeout.BackgroundImage = null;
            this.teNetworkTimeout.Name = "teNetworkTimeout";
            this.teNetworkTimeout.Properties.AccessibleDescription = null;
            this.teNetworkTimeout.Properties.AccessibleName = null;
            this.teNetworkTimeout.Properties.AutoHeight = ((bool)(resources.GetObject("teNetworkTimeout.Properties.AutoHeight")));
            this.teNetworkTimeout.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teNetworkTimeout.Properties.Mask.AutoComplete")));
            this.teNetworkTimeout.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teNetworkTimeout.Properties.Mask.BeepOnError")));
            this.teNetworkTimeout.Properties.Mask.EditMask = resources.GetString("teNetworkTimeout.Properties.Mask.EditMask");
            this.teNetworkTimeout.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teNetworkTimeout.Properties.Mask.IgnoreMaskBlank")));
            this.teNetworkTimeout.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teNetworkTimeout.Properties.Mask.MaskType")));
            this.teNetworkTimeout.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teNetworkTimeout.Properties.Mask.PlaceHolder")));
            this.teNetworkTimeout.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teNetworkTimeout.Properties.Mask.SaveLiteral")));
            this.teNetworkTimeout.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teNetworkTimeout.Properties.Mask.ShowPlaceHolders")));
            this.teNetworkTimeout.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teNetworkTimeout.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teNetworkTimeout.Properties.NullValuePrompt = resources.GetString("teNetworkTimeout.Properties.NullValuePrompt");
            this.teNetworkTimeout.EditValueChanged += new System.EventHandler(this.teNetworkTimeout_EditValueChanged);
            // 
            // gbFanPage
            // 
            this.gbFanPage.AccessibleDescription = null;
            this.gbFanPage.AccessibleName = null;
            resources.ApplyResources(this.gbFanPage, "gbFanPage");
            this.gbFanPage.BackgroundImage = null;
            this.gbFanPage.Controls.Add(this.cbShowPageActivities);
            this.gbFanPage.Controls.Add(this.cbShowPageComments);
            this.gbFanPage.Font = null;
            this.gbFanPage.Name = "gbFanPage";
            this.gbFanPage.TabStop = false;
            // 
            // gbComments
            // 
            this.gbComments.AccessibleDescription = null;
            this.gbComments.AccessibleName = null;
            resources.ApplyResources(this.gbComments, "gbComments");
            this.gbComments.BackgroundImage = null;
            this.gbComments.Controls.Add(this.btnClearCache);
            this.gbComments.Controls.Add(this.cbShowComments);
            this.gbComments.Controls.Add(this.speMaxCommentDays);
            this.gbComments.Controls.Add(this.labelPastCommentDays);
            this.gbComments.Controls.Add(this.labelMaxComments);
            this.gbComments.Controls.Add(this.cbCacheCommentUserPics);
            this.gbComments.Controls.Add(this.speMaxCommentCount);
            this.gbComments.Font = null;
            this.gbComments.Name = "gbComments";
            this.gbComments.TabStop = false;
            // 
            // btnClearCache
            // 
            this.btnClearCache.AccessibleDescription = null;
            this.btnClearCache.AccessibleName = null;
            resources.ApplyResources(this.btnClearCache, "btnClearCache");
            this.btnClearCache.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnClearCache.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnClearCache.Appearance.Options.UseBackColor = true;
            this.btnClearCache.Appearance.Options.UseBorderColor = true;
            this.btnClearCache.BackgroundImage = null;
            this.btnClearCache.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnClearCache.Name = "btnClearCache";
            this.btnClearCache.Click += new System.EventHandler(this.btnClearCache_Click);
            // 
            // gbPerformance
            // 
            this.gbPerformance.AccessibleDescription = null;
            this.gbPerformance.AccessibleName = null;
            resources.ApplyResources(this.gbPerformance, "gbPerformance");
            this.gbPerformance.BackgroundImage = null;
            this.gbPerformance.Controls.Add(this.cbAlwaysFullContactList);
            this.gbPerformance.Controls.Add(this.labelUpdateFullContactList);
            this.gbPerformance.Font = null;
            this.gbPerformance.Name = "gbPerformance";
            this.gbPerformance.TabStop = false;
            // 
            // cbAlwaysFullContactList
            // 
            resources.ApplyResources(this.cbAlwaysFullContactList, "cbAlwaysFullContactList");
            this.cbAlwaysFullContactList.BackgroundImage = null;
            this.cbAlwaysFullContactList.Name = "cbAlwaysFullContactList";
            this.cbAlwaysFullContactList.Properties.AccessibleDescription = null;
            this.cbAlwaysFullContactList.Properties.AccessibleName = null;
            this.cbAlwaysFullContactList.Properties.AutoHeight = ((bool)(resources.GetObject("cbAlwaysFullContactList.Properties.AutoHeight")));
            this.cbAlwaysFullContactList.Properties.Caption = resources.GetString("cbAlwaysFullContactList.Properties.Caption");
            this.cbAlwaysFullContactList.Properties.DisplayValueChecked = resources.GetString("cbAlwaysFullContactList.Properties.DisplayValueChecked");
            this.cbAlwaysFullContactList.Properties.DisplayValueGrayed = resources.GetString("cbAlwaysFullContactList.Properties.DisplayValueGrayed");
            this.cbAlwaysFullContactList.Properties.DisplayValueUnchecked = resources.GetString("cbAlwaysFullContactList.Properties.DisplayValueUnchecked");
            // 
            // labelUpdateFullContactList
            // 
            this.labelUpdateFullContactList.AccessibleDescription = null;
            this.labelUpdateFullContactList.AccessibleName = null;
            resources.ApplyResources(this.labelUpdateFullContactList, "labelUpdateFullContactList");
            this.labelUpdateFullContactList.Font = null;
            this.labelUpdateFullContactList.MaximumSize = new System.Drawing.Size(590, 0);
            this.labelUpdateFullContactList.Name = "labelUpdateFullContactList";
            // 
            // gbStartUp
            // 
            this.gbStartUp.AccessibleDescription = null;
            this.gbStartUp.AccessibleName = null;
            resources.ApplyResources(this.gbStartUp, "gbStartUp");
            this.gbStartUp.BackgroundImage = null;
            this.gbStartUp.Controls.Add(this.cbAutoConnectTwitter);
            this.gbStartUp.Controls.Add(this.cbAutoUpdate);
            this.gbStartUp.Controls.Add(this.cbAutoConnectLinkedIn);
            this.gbStartUp.Controls.Add(this.cbAutoConnectFacebook);
            this.gbStartUp.Font = null;
            this.gbStartUp.Name = "gbStartUp";
            this.gbStartUp.TabStop = false;
            // 
            // cbAutoConnectTwitter
            // 
            resources.ApplyResources(this.cbAutoConnectTwitter, "cbAutoConnectTwitter");
            this.cbAutoConnectTwitter.BackgroundImage = null;
            this.cbAutoConnectTwitter.Name = "cbAutoConnectTwitter";
            this.cbAutoConnectTwitter.Properties.AccessibleDescription = null;
            this.cbAutoConnectTwitter.Properties.AccessibleName = null;
            this.cbAutoConnectTwitter.Properties.AutoHeight = ((bool)(resources.GetObject("cbAutoConnectTwitter.Properties.AutoHeight")));
            this.cbAutoConnectTwitter.Properties.Caption = resources.GetString("cbAutoConnectTwitter.Properties.Caption");
            this.cbAutoConnectTwitter.Properties.DisplayValueChecked = resources.GetString("cbAutoConnectTwitter.Properties.DisplayValueChecked");
            this.cbAutoConnectTwitter.Properties.DisplayValueGrayed = resources.GetString("cbAutoConnectTwitter.Properties.DisplayValueGrayed");
            this.cbAutoConnectTwitter.Properties.DisplayValueUnchecked = resources.GetString("cbAutoConnectTwitter.Properties.DisplayValueUnchecked");
            // 
            // cbAutoUpdate
            // 
            resources.ApplyResources(this.cbAutoUpdate, "cbAutoUpdate");
            this.cbAutoUpdate.BackgroundImage = null;
            this.cbAutoUpdate.Name = "cbAutoUpdate";
            this.cbAutoUpdate.Properties.AccessibleDescription = null;
            this.cbAutoUpdate.Properties.AccessibleName = null;
            this.cbAutoUpdate.Properties.AutoHeight = ((bool)(resources.GetObject("cbAutoUpdate.Properties.AutoHeight")));
            this.cbAutoUpdate.Properties.Caption = resources.GetString("cbAutoUpdate.Properties.Caption");
            this.cbAutoUpdate.Properties.DisplayValueChecked = resources.GetString("cbAutoUpdate.Properties.DisplayValueChecked");
            this.cbAutoUpdate.Properties.DisplayValueGrayed = resources.GetString("cbAutoUpdate.Properties.DisplayValueGrayed");
            this.cbAutoUpdate.Properties.DisplayValueUnchecked = resources.GetString("cbAutoUpdate.Properties.DisplayValueUnchecked");
            // 
            // cbAutoConnectLinkedIn
            // 
            resources.ApplyResources(this.cbAutoConnectLinkedIn, "cbAutoConnectLinkedIn");
            this.cbAutoConnectLinkedIn.BackgroundImage = null;
            this.cbAutoConnectLinkedIn.Name = "cbAutoConnectLinkedIn";
            this.cbAutoConnectLinkedIn.Properties.AccessibleDescription = null;
            this.cbAutoConnectLinkedIn.Properties.AccessibleName = null;
            this.cbAutoConnectLinkedIn.Properties.AutoHeight = ((bool)(resources.GetObject("cbAutoConnectLinkedIn.Properties.AutoHeight")));
            this.cbAutoConnectLinkedIn.Properties.Caption = resources.GetString("cbAutoConnectLinkedIn.Properties.Caption");
            this.cbAutoConnectLinkedIn.Properties.DisplayValueChecked = resources.GetString("cbAutoConnectLinkedIn.Properties.DisplayValueChecked");
            this.cbAutoConnectLinkedIn.Properties.DisplayValueGrayed = resources.GetString("cbAutoConnectLinkedIn.Properties.DisplayValueGrayed");
            this.cbAutoConnectLinkedIn.Properties.DisplayValueUnchecked = resources.GetString("cbAutoConnectLinkedIn.Properties.DisplayValueUnchecked");
            // 
            // cbAutoConnectFacebook
            // 
            resources.ApplyResources(this.cbAutoConnectFacebook, "cbAutoConnectFacebook");
            this.cbAutoConnectFacebook.BackgroundImage = null;
            this.cbAutoConnectFacebook.Name = "cbAutoConnectFacebook";
            this.cbAutoConnectFacebook.Properties.AccessibleDescription = null;
            this.cbAutoConnectFacebook.Properties.AccessibleName = null;
            this.cbAutoConnectFacebook.Properties.AutoHeight = ((bool)(resources.GetObject("cbAutoConnectFacebook.Properties.AutoHeight")));
            this.cbAutoConnectFacebook.Properties.Caption = resources.GetString("cbAutoConnectFacebook.Properties.Caption");
            this.cbAutoConnectFacebook.Properties.DisplayValueChecked = resources.GetString("cbAutoConnectFacebook.Properties.DisplayValueChecked");
            this.cbAutoConnectFacebook.Properties.DisplayValueGrayed = resources.GetString("cbAutoConnectFacebook.Properties.DisplayValueGrayed");
            this.cbAutoConnectFacebook.Properties.DisplayValueUnchecked = resources.GetString("cbAutoConnectFacebook.Properties.DisplayValueUnchecked");
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.cbStoreTwitterSession);
            this.groupBox1.Controls.Add(this.cbStoreLinkedInSession);
            this.groupBox1.Controls.Add(this.cbStoreFacebookSession);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbStoreTwitterSession
            // 
            resources.ApplyResources(this.cbStoreTwitterSession, "cbStoreTwitterSession");
            this.cbStoreTwitterSession.BackgroundImage = null;
            this.cbStoreTwitterSession.Name = "cbStoreTwitterSession";
            this.cbStoreTwitterSession.Properties.AccessibleDescription = null;
            this.cbStoreTwitterSession.Properties.AccessibleName = null;
            this.cbStoreTwitterSession.Properties.AutoHeight = ((bool)(resources.GetObject("cbStoreTwitterSession.Properties.AutoHeight")));
            this.cbStoreTwitterSession.Properties.Caption = resources.GetString("cbStoreTwitterSession.Properties.Caption");
            this.cbStoreTwitterSession.Properties.DisplayValueChecked = resources.GetString("cbStoreTwitterSession.Properties.DisplayValueChecked");
            this.cbStoreTwitterSession.Properties.DisplayValueGrayed = resources.GetString("cbStoreTwitterSession.Properties.DisplayValueGrayed");
            this.cbStoreTwitterSession.Properties.DisplayValueUnchecked = resources.GetString("cbStoreTwitterSession.Properties.DisplayValueUnchecked");
            // 
            // cbStoreLinkedInSession
            // 
            resources.ApplyResources(this.cbStoreLinkedInSession, "cbStoreLinkedInSession");
            this.cbStoreLinkedInSession.BackgroundImage = null;
            this.cbStoreLinkedInSession.Name = "cbStoreLinkedInSession";
            this.cbStoreLinkedInSession.Properties.AccessibleDescription = null;
            this.cbStoreLinkedInSession.Properties.AccessibleName = null;
            this.cbStoreLinkedInSession.Properties.AutoHeight = ((bool)(resources.GetObject("cbStoreLinkedInSession.Properties.AutoHeight")));
            this.cbStoreLinkedInSession.Properties.Caption = resources.GetString("cbStoreLinkedInSession.Properties.Caption");
            this.cbStoreLinkedInSession.Properties.DisplayValueChecked = resources.GetString("cbStoreLinkedInSession.Properties.DisplayValueChecked");
            this.cbStoreLinkedInSession.Properties.DisplayValueGrayed = resources.GetString("cbStoreLinkedInSession.Properties.DisplayValueGrayed");
            this.cbStoreLinkedInSession.Properties.DisplayValueUnchecked = resources.GetString("cbStoreLinkedInSession.Properties.DisplayValueUnchecked");
            // 
            // cbStoreFacebookSession
            // 
            resources.ApplyResources(this.cbStoreFacebookSession, "cbStoreFacebookSession");
            this.cbStoreFacebookSession.BackgroundImage = null;
            this.cbStoreFacebookSession.Name = "cbStoreFacebookSession";
            this.cbStoreFacebookSession.Properties.AccessibleDescription = null;
            this.cbStoreFacebookSession.Properties.AccessibleName = null;
            this.cbStoreFacebookSession.Properties.AutoHeight = ((bool)(resources.GetObject("cbStoreFacebookSession.Properties.AutoHeight")));
            this.cbStoreFacebookSession.Properties.Caption = resources.GetString("cbStoreFacebookSession.Properties.Caption");
            this.cbStoreFacebookSession.Properties.DisplayValueChecked = resources.GetString("cbStoreFacebookSession.Properties.DisplayValueChecked");
            this.cbStoreFacebookSession.Properties.DisplayValueGrayed = resources.GetString("cbStoreFacebookSession.Properties.DisplayValueGrayed");
            this.cbStoreFacebookSession.Properties.DisplayValueUnchecked = resources.GetString("cbStoreFacebookSession.Properties.DisplayValueUnchecked");
            // 
            // btnRequestFacebookPersmissions
            // 
            this.btnRequestFacebookPersmissions.AccessibleDescription = null;
            this.btnRequestFacebookPersmissions.AccessibleName = null;
            resources.ApplyResources(this.btnRequestFacebookPersmissions, "btnRequestFacebookPersmissions");
            this.btnRequestFacebookPersmissions.BackgroundImage = null;
            this.btnRequestFacebookPersmissions.Name = "btnRequestFacebookPersmissions";
            this.btnRequestFacebookPersmissions.Click += new System.EventHandler(this.btnRequestFacebookPersmissions_Click);
            // 
            // btnDefaultSettings
            // 
            this.btnDefaultSettings.AccessibleDescription = null;
            this.btnDefaultSettings.AccessibleName = null;
            resources.ApplyResources(this.btnDefaultSettings, "btnDefaultSettings");
            this.btnDefaultSettings.BackgroundImage = null;
            this.btnDefaultSettings.Name = "btnDefaultSettings";
            this.btnDefaultSettings.Click += new System.EventHandler(this.btnDefaultSettings_Click);
            // 
            // UserOptionsForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDefaultSettings);
            this.Controls.Add(this.btnRequestFacebookPersmissions);
            this.Controls.Add(this.gbPerformance);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbStartUp);
            this.Controls.Add(this.gbComments);
            this.Controls.Add(this.gbFanPage);
            this.Controls.Add(this.gbActivityDisplay);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserOptionsForm";
            this.Load += new System.EventHandler(this.UserOptionsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cbShowComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShortenDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShortenMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowPageComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDateTimeFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speDescriptionLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMessageLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMaxCommentDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMaxCommentCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCacheCommentUserPics.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowPageActivities.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMaxActivityDays.Properties)).EndInit();
            this.gbActivityDisplay.ResumeLayout(false);
            this.gbActivityDisplay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgShowOwnActivities.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortActivitiesByLatestComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMaxActivities.Properties)).EndInit();
            this.gbAdvancedNetworkSettings.ResumeLayout(false);
            this.gbAdvancedNetworkSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teNetworkTimeout.Properties)).EndInit();
            this.gbFanPage.ResumeLayout(false);
            this.gbComments.ResumeLayout(false);
            this.gbComments.PerformLayout();
            this.gbPerformance.ResumeLayout(false);
            this.gbPerformance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAlwaysFullContactList.Properties)).EndInit();
            this.gbStartUp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoConnectTwitter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoUpdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoConnectLinkedIn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoConnectFacebook.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbStoreTwitterSession.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStoreLinkedInSession.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStoreFacebookSession.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit cbShowComments;
        private DevExpress.XtraEditors.CheckEdit cbShortenDescription;
        private DevExpress.XtraEditors.CheckEdit cbShortenMessage;
        private DevExpress.XtraEditors.CheckEdit cbShowPageComments;
        private DevExpress.XtraEditors.TextEdit teDateTimeFormat;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit speDescriptionLength;
        private DevExpress.XtraEditors.SpinEdit speMessageLength;
        private DevExpress.XtraEditors.LabelControl labelDescriptionLength;
        private DevExpress.XtraEditors.LabelControl labelMessageLength;
        private DevExpress.XtraEditors.SpinEdit speMaxCommentDays;
        private DevExpress.XtraEditors.LabelControl labelPastCommentDays;
        private DevExpress.XtraEditors.LabelControl labelMaxComments;
        private DevExpress.XtraEditors.SpinEdit speMaxCommentCount;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.CheckEdit cbCacheCommentUserPics;
        private DevExpress.XtraEditors.CheckEdit cbShowPageActivities;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit speMaxActivityDays;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.LabelControl labelOwnActivities;
        private System.Windows.Forms.GroupBox gbActivityDisplay;
        private System.Windows.Forms.GroupBox gbFanPage;
        private System.Windows.Forms.GroupBox gbComments;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit speMaxActivities;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.GroupBox gbPerformance;
        private System.Windows.Forms.Label labelSortActivitiesBylatestComment;
        private System.Windows.Forms.GroupBox gbStartUp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gbAdvancedNetworkSettings;
        private DevExpress.XtraEditors.TextEdit teNetworkTimeout;
        private DevExpress.XtraEditors.CheckEdit cbAutoUpdate;
        private DevExpress.XtraEditors.CheckEdit cbAutoConnectLinkedIn;
        private DevExpress.XtraEditors.CheckEdit cbAutoConnectFacebook;
        private DevExpress.XtraEditors.CheckEdit cbStoreLinkedInSession;
        private DevExpress.XtraEditors.CheckEdit cbStoreFacebookSession;
        private DevExpress.XtraEditors.CheckEdit cbAlwaysFullContactList;
        private DevExpress.XtraEditors.LabelControl labelNetworkTimeout;
        private DevExpress.XtraEditors.SimpleButton btnRequestFacebookPersmissions;
        private DevExpress.XtraEditors.SimpleButton btnDefaultSettings;
        private DevExpress.XtraEditors.CheckEdit cbSortActivitiesByLatestComment;
        private DevExpress.XtraEditors.RadioGroup rgShowOwnActivities;
        private System.Windows.Forms.Label labelDisplayActivitesInfo;
        private System.Windows.Forms.Label labelUpdateFullContactList;
        private DevExpress.XtraEditors.SimpleButton btnClearCache;
        private DevExpress.XtraEditors.CheckEdit cbStoreTwitterSession;
        private DevExpress.XtraEditors.CheckEdit cbAutoConnectTwitter;
    }
}
