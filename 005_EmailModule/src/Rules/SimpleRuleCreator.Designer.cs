namespace EmailModule.Rules
{
    partial class SimpleRuleCreator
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleRuleCreator));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.comboAddress = new System.Windows.Forms.ComboBox();
            this.teSubject = new DevExpress.XtraEditors.TextEdit();
            this.chkSent = new DevExpress.XtraEditors.CheckEdit();
            this.chkSubject = new DevExpress.XtraEditors.CheckEdit();
            this.chkFrom = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.comboCat = new System.Windows.Forms.ComboBox();
            this.comboFolder = new System.Windows.Forms.ComboBox();
            this.chkDelete = new DevExpress.XtraEditors.CheckEdit();
            this.chkCategorize = new DevExpress.XtraEditors.CheckEdit();
            this.chkMarkRead = new DevExpress.XtraEditors.CheckEdit();
            this.chkMoveTo = new DevExpress.XtraEditors.CheckEdit();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDelete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategorize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMarkRead.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMoveTo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.AccessibleDescription = null;
            this.groupControl1.AccessibleName = null;
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.comboAddress);
            this.groupControl1.Controls.Add(this.teSubject);
            this.groupControl1.Controls.Add(this.chkSent);
            this.groupControl1.Controls.Add(this.chkSubject);
            this.groupControl1.Controls.Add(this.chkFrom);
            this.groupControl1.Name = "groupControl1";
            // 
            // comboAddress
            // 
            this.comboAddress.AccessibleDescription = null;
            this.comboAddress.AccessibleName = null;
            resources.ApplyResources(this.comboAddress, "comboAddress");
            this.comboAddress.BackgroundImage = null;
            this.comboAddress.Font = null;
            this.comboAddress.FormattingEnabled = true;
            this.comboAddress.Name = "comboAddress";
            // 
            // teSubject
            // 
            resources.ApplyResources(this.teSubject, "teSubject");
            this.teSubject.BackgroundImage = null;
            this.teSubject.EditValue = null;
            this.teSubject.Name = "teSubject";
            this.teSubject.Properties.AccessibleDescription = null;
            this.teSubject.Properties.AccessibleName = null;
            this.teSubject.Properties.AutoHeight = ((bool)(resources.GetObject("teSubject.Properties.AutoHeight")));
            this.teSubject.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teSubject.Properties.Mask.AutoComplete")));
            this.teSubject.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teSubject.Properties.Mask.BeepOnError")));
            this.teSubject.Properties.Mask.EditMask = resources.GetString("teSubject.Properties.Mask.EditMask");
            this.teSubject.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teSubject.Properties.Mask.IgnoreMaskBlank")));
            this.teSubject.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teSubject.Properties.Mask.MaskType")));
            this.teSubject.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teSubject.Properties.Mask.PlaceHolder")));
            this.teSubject.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teSubject.Properties.Mask.SaveLiteral")));
            this.teSubject.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teSubject.Properties.Mask.ShowPlaceHolders")));
            this.teSubject.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teSubject.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teSubject.Properties.NullValuePrompt = resources.GetString("teSubject.Properties.NullValuePrompt");
            // 
            // chkSent
            // 
            resources.ApplyResources(this.chkSent, "chkSent");
            this.chkSent.BackgroundImage = null;
            this.chkSent.Name = "chkSent";
            this.chkSent.Properties.AccessibleDescription = null;
            this.chkSent.Properties.AccessibleName = null;
            this.chkSent.Properties.AutoHeight = ((bool)(resources.GetObject("chkSent.Properties.AutoHeight")));
            this.chkSent.Properties.Caption = resources.GetString("chkSent.Properties.Caption");
            this.chkSent.Properties.DisplayValueChecked = resources.GetString("chkSent.Properties.DisplayValueChecked");
            this.chkSent.Properties.DisplayValueGrayed = resources.GetString("chkSent.Properties.DisplayValueGrayed");
            this.chkSent.Properties.DisplayValueUnchecked = resources.GetString("chkSent.Properties.DisplayValueUnchecked");
            this.chkSent.CheckedChanged += new System.EventHandler(this.chkCondtion_CheckedChanged);
            // 
            // chkSubject
            // 
            resources.ApplyResources(this.chkSubject, "chkSubject");
            this.chkSubject.BackgroundImage = null;
            this.chkSubject.Name = "chkSubject";
            this.chkSubject.Properties.AccessibleDescription = null;
            this.chkSubject.Properties.AccessibleName = null;
            this.chkSubject.Properties.AutoHeight = ((bool)(resources.GetObject("chkSubject.Properties.AutoHeight")));
            this.chkSubject.Properties.Caption = resources.GetString("chkSubject.Properties.Caption");
            this.chkSubject.Properties.DisplayValueChecked = resources.GetString("chkSubject.Properties.DisplayValueChecked");
            this.chkSubject.Properties.DisplayValueGrayed = resources.GetString("chkSubject.Properties.DisplayValueGrayed");
            this.chkSubject.Properties.DisplayValueUnchecked = resources.GetString("chkSubject.Properties.DisplayValueUnchecked");
            this.chkSubject.CheckedChanged += new System.EventHandler(this.chkCondtion_CheckedChanged);
            // 
            // chkFrom
            // 
            resources.ApplyResources(this.chkFrom, "chkFrom");
            this.chkFrom.BackgroundImage = null;
            this.chkFrom.Name = "chkFrom";
            this.chkFrom.Properties.AccessibleDescription = null;
            this.chkFrom.Properties.AccessibleName = null;
            this.chkFrom.Properties.AutoHeight = ((bool)(resources.GetObject("chkFrom.Properties.AutoHeight")));
            this.chkFrom.Properties.Caption = resources.GetString("chkFrom.Properties.Caption");
            this.chkFrom.Properties.DisplayValueChecked = resources.GetString("chkFrom.Properties.DisplayValueChecked");
            this.chkFrom.Properties.DisplayValueGrayed = resources.GetString("chkFrom.Properties.DisplayValueGrayed");
            this.chkFrom.Properties.DisplayValueUnchecked = resources.GetString("chkFrom.Properties.DisplayValueUnchecked");
            this.chkFrom.CheckedChanged += new System.EventHandler(this.chkCondtion_CheckedChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.AccessibleDescription = null;
            this.groupControl2.AccessibleName = null;
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Controls.Add(this.comboCat);
            this.groupControl2.Controls.Add(this.comboFolder);
            this.groupControl2.Controls.Add(this.chkDelete);
            this.groupControl2.Controls.Add(this.chkCategorize);
            this.groupControl2.Controls.Add(this.chkMarkRead);
            this.groupControl2.Controls.Add(this.chkMoveTo);
            this.groupControl2.Name = "groupControl2";
            // 
            // comboCat
            // 
            this.comboCat.AccessibleDescription = null;
            this.comboCat.AccessibleName = null;
            resources.ApplyResources(this.comboCat, "comboCat");
            this.comboCat.BackgroundImage = null;
            this.comboCat.Font = null;
            this.comboCat.FormattingEnabled = true;
            this.comboCat.Name = "comboCat";
            // 
            // comboFolder
            // 
            this.comboFolder.AccessibleDescription = null;
            this.comboFolder.AccessibleName = null;
            resources.ApplyResources(this.comboFolder, "comboFolder");
            this.comboFolder.BackgroundImage = null;
            this.comboFolder.Font = null;
            this.comboFolder.FormattingEnabled = true;
            this.comboFolder.Name = "comboFolder";
            // 
            // chkDelete
            // 
            resources.ApplyResources(this.chkDelete, "chkDelete");
            this.chkDelete.BackgroundImage = null;
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.Properties.AccessibleDescription = null;
            this.chkDelete.Properties.AccessibleName = null;
            this.chkDelete.Properties.AutoHeight = ((bool)(resources.GetObject("chkDelete.Properties.AutoHeight")));
            this.chkDelete.Properties.Caption = resources.GetString("chkDelete.Properties.Caption");
            this.chkDelete.Properties.DisplayValueChecked = resources.GetString("chkDelete.Properties.DisplayValueChecked");
            this.chkDelete.Properties.DisplayValueGrayed = resources.GetString("chkDelete.Properties.DisplayValueGrayed");
            this.chkDelete.Properties.DisplayValueUnchecked = resources.GetString("chkDelete.Properties.DisplayValueUnchecked");
            this.chkDelete.CheckedChanged += new System.EventHandler(this.chkCondtion_CheckedChanged);
            // 
            // chkCategorize
            // 
            resources.ApplyResources(this.chkCategorize, "chkCategorize");
            this.chkCategorize.BackgroundImage = null;
            this.chkCategorize.Name = "chkCategorize";
            this.chkCategorize.Properties.AccessibleDescription = null;
            this.chkCategorize.Properties.AccessibleName = null;
            this.chkCategorize.Properties.AutoHeight = ((bool)(resources.GetObject("chkCategorize.Properties.AutoHeight")));
            this.chkCategorize.Properties.Caption = resources.GetString("chkCategorize.Properties.Caption");
            this.chkCategorize.Properties.DisplayValueChecked = resources.GetString("chkCategorize.Properties.DisplayValueChecked");
            this.chkCategorize.Properties.DisplayValueGrayed = resources.GetString("chkCategorize.Properties.DisplayValueGrayed");
            this.chkCategorize.Properties.DisplayValueUnchecked = resources.GetString("chkCategorize.Properties.DisplayValueUnchecked");
            this.chkCategorize.CheckedChanged += new System.EventHandler(this.chkCondtion_CheckedChanged);
            // 
            // chkMarkRead
            // 
            resources.ApplyResources(this.chkMarkRead, "chkMarkRead");
            this.chkMarkRead.BackgroundImage = null;
            this.chkMarkRead.Name = "chkMarkRead";
            this.chkMarkRead.Properties.AccessibleDescription = null;
            this.chkMarkRead.Properties.AccessibleName = null;
            this.chkMarkRead.Properties.AutoHeight = ((bool)(resources.GetObject("chkMarkRead.Properties.AutoHeight")));
            this.chkMarkRead.Properties.Caption = resources.GetString("chkMarkRead.Properties.Caption");
            this.chkMarkRead.Properties.DisplayValueChecked = resources.GetString("chkMarkRead.Properties.DisplayValueChecked");
            this.chkMarkRead.Properties.DisplayValueGrayed = resources.GetString("chkMarkRead.Properties.DisplayValueGrayed");
            this.chkMarkRead.Properties.DisplayValueUnchecked = resources.GetString("chkMarkRead.Properties.DisplayValueUnchecked");
            this.chkMarkRead.CheckedChanged += new System.EventHandler(this.chkCondtion_CheckedChanged);
            // 
            // chkMoveTo
            // 
            resources.ApplyResources(this.chkMoveTo, "chkMoveTo");
            this.chkMoveTo.BackgroundImage = null;
            this.chkMoveTo.Name = "chkMoveTo";
            this.chkMoveTo.Properties.AccessibleDescription = null;
            this.chkMoveTo.Properties.AccessibleName = null;
            this.chkMoveTo.Properties.AutoHeight = ((bool)(resources.GetObject("chkMoveTo.Properties.AutoHeight")));
            this.chkMoveTo.Properties.Caption = resources.GetString("chkMoveTo.Properties.Caption");
            this.chkMoveTo.Properties.DisplayValueChecked = resources.GetString("chkMoveTo.Properties.DisplayValueChecked");
            this.chkMoveTo.Properties.DisplayValueGrayed = resources.GetString("chkMoveTo.Properties.DisplayValueGrayed");
            this.chkMoveTo.Properties.DisplayValueUnchecked = resources.GetString("chkMoveTo.Properties.DisplayValueUnchecked");
            this.chkMoveTo.CheckedChanged += new System.EventHandler(this.chkCondtion_CheckedChanged);
            // 
            // btCancel
            // 
            this.btCancel.AccessibleDescription = null;
            this.btCancel.AccessibleName = null;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.BackgroundImage = null;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            // 
            // btOK
            // 
            this.btOK.AccessibleDescription = null;
            this.btOK.AccessibleName = null;
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.BackgroundImage = null;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            // 
            // SimpleRuleCreator
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SimpleRuleCreator";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SimpleRuleCreator_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkDelete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategorize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMarkRead.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMoveTo.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit chkSent;
        private DevExpress.XtraEditors.CheckEdit chkSubject;
        private DevExpress.XtraEditors.CheckEdit chkFrom;
        private DevExpress.XtraEditors.CheckEdit chkMoveTo;
        private DevExpress.XtraEditors.CheckEdit chkDelete;
        private DevExpress.XtraEditors.CheckEdit chkCategorize;
        private DevExpress.XtraEditors.CheckEdit chkMarkRead;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private System.Windows.Forms.ComboBox comboAddress;
        private DevExpress.XtraEditors.TextEdit teSubject;
        private System.Windows.Forms.ComboBox comboCat;
        private System.Windows.Forms.ComboBox comboFolder;
    }
}
