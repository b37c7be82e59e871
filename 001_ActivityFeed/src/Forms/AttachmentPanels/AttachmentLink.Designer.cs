namespace ActivityFeed.Forms.AttachmentPanels
{
    partial class AttachmentLink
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentLink));
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.cbPersistent = new DevExpress.XtraEditors.CheckEdit();
            this.teUrl = new DevExpress.XtraEditors.TextEdit();
            this.tePicture = new DevExpress.XtraEditors.TextEdit();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPersistent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePicture.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.AccessibleDescription = null;
            this.groupBox.AccessibleName = null;
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.BackColor = System.Drawing.Color.Transparent;
            this.groupBox.BackgroundImage = null;
            this.groupBox.Controls.Add(this.cbPersistent);
            this.groupBox.Controls.Add(this.teUrl);
            this.groupBox.Controls.Add(this.tePicture);
            this.groupBox.Font = null;
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            // 
            // cbPersistent
            // 
            resources.ApplyResources(this.cbPersistent, "cbPersistent");
            this.cbPersistent.BackgroundImage = null;
            this.cbPersistent.Name = "cbPersistent";
            this.cbPersistent.Properties.AccessibleDescription = null;
            this.cbPersistent.Properties.AccessibleName = null;
            this.cbPersistent.Properties.AutoHeight = ((bool)(resources.GetObject("cbPersistent.Properties.AutoHeight")));
            this.cbPersistent.Properties.Caption = resources.GetString("cbPersistent.Properties.Caption");
            this.cbPersistent.Properties.DisplayValueChecked = resources.GetString("cbPersistent.Properties.DisplayValueChecked");
            this.cbPersistent.Properties.DisplayValueGrayed = resources.GetString("cbPersistent.Properties.DisplayValueGrayed");
            this.cbPersistent.Properties.DisplayValueUnchecked = resources.GetString("cbPersistent.Properties.DisplayValueUnchecked");
            this.cbPersistent.CheckedChanged += new System.EventHandler(this.cbTransient_CheckedChanged);
            // 
            // teUrl
            // 
            resources.ApplyResources(this.teUrl, "teUrl");
            this.teUrl.BackgroundImage = null;
            this.teUrl.EditValue = null;
            this.teUrl.Name = "teUrl";
            this.teUrl.Properties.AccessibleDescription = null;
            this.teUrl.Properties.AccessibleName = null;
            this.teUrl.Properties.AutoHeight = ((bool)(resources.GetObject("teUrl.Properties.AutoHeight")));
            this.teUrl.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teUrl.Properties.Mask.AutoComplete")));
            this.teUrl.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teUrl.Properties.Mask.BeepOnError")));
            this.teUrl.Properties.Mask.EditMask = resources.GetString("teUrl.Properties.Mask.EditMask");
            this.teUrl.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teUrl.Properties.Mask.IgnoreMaskBlank")));
            this.teUrl.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teUrl.Properties.Mask.MaskType")));
            this.teUrl.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teUrl.Properties.Mask.PlaceHolder")));
            this.teUrl.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teUrl.Properties.Mask.SaveLiteral")));
            this.teUrl.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teUrl.Properties.Mask.ShowPlaceHolders")));
            this.teUrl.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teUrl.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teUrl.Properties.NullValuePrompt = resources.GetString("teUrl.Properties.NullValuePrompt");
            this.teUrl.EditValueChanged += new System.EventHandler(this.teUrl_EditValueChanged);
            this.teUrl.Leave += new System.EventHandler(this.teUrl_Leave);
            // 
            // tePicture
            // 
            resources.ApplyResources(this.tePicture, "tePicture");
            this.tePicture.BackgroundImage = null;
            this.tePicture.EditValue = null;
            this.tePicture.Name = "tePicture";
            this.tePicture.Properties.AccessibleDescription = null;
            this.tePicture.Properties.AccessibleName = null;
            this.tePicture.Properties.AutoHeight = ((bool)(resources.GetObject("tePicture.Properties.AutoHeight")));
            this.tePicture.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tePicture.Properties.Mask.AutoComplete")));
            this.tePicture.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tePicture.Properties.Mask.BeepOnError")));
            this.tePicture.Properties.Mask.EditMask = resources.GetString("tePicture.Properties.Mask.EditMask");
            this.tePicture.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tePicture.Properties.Mask.IgnoreMaskBlank")));
            this.tePicture.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tePicture.Properties.Mask.MaskType")));
            this.tePicture.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tePicture.Properties.Mask.PlaceHolder")));
            this.tePicture.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tePicture.Properties.Mask.SaveLiteral")));
            this.tePicture.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tePicture.Properties.Mask.ShowPlaceHolders")));
            this.tePicture.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tePicture.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tePicture.Properties.NullValuePrompt = resources.GetString("tePicture.Properties.NullValuePrompt");
            this.tePicture.EditValueChanged += new System.EventHandler(this.tePicture_EditValueChanged);
            this.tePicture.Leave += new System.EventHandler(this.tePicture_Leave);
            // 
            // AttachmentLink
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "AttachmentLink";
            this.groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbPersistent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePicture.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox;
        private DevExpress.XtraEditors.TextEdit teUrl;
        private DevExpress.XtraEditors.TextEdit tePicture;
        private DevExpress.XtraEditors.CheckEdit cbPersistent;
    }
}
