namespace EmailModule.MailMerge
{
    partial class MMInsertTestAddress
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MMInsertTestAddress));
            this.lblHelp1 = new DevExpress.XtraEditors.LabelControl();
            this.teAddress = new DevExpress.XtraEditors.TextEdit();
            this.btOk = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.teAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHelp1
            // 
            this.lblHelp1.AccessibleDescription = null;
            this.lblHelp1.AccessibleName = null;
            resources.ApplyResources(this.lblHelp1, "lblHelp1");
            this.lblHelp1.Name = "lblHelp1";
            // 
            // teAddress
            // 
            resources.ApplyResources(this.teAddress, "teAddress");
            this.teAddress.BackgroundImage = null;
            this.teAddress.EditValue = null;
            this.teAddress.Name = "teAddress";
            this.teAddress.Properties.AccessibleDescription = null;
            this.teAddress.Properties.AccessibleName = null;
            this.teAddress.Properties.AutoHeight = ((bool)(resources.GetObject("teAddress.Properties.AutoHeight")));
            this.teAddress.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teAddress.Properties.Mask.AutoComplete")));
            this.teAddress.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teAddress.Properties.Mask.BeepOnError")));
            this.teAddress.Properties.Mask.EditMask = resources.GetString("teAddress.Properties.Mask.EditMask");
            this.teAddress.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teAddress.Properties.Mask.IgnoreMaskBlank")));
            this.teAddress.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teAddress.Properties.Mask.MaskType")));
            this.teAddress.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teAddress.Properties.Mask.PlaceHolder")));
            this.teAddress.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teAddress.Properties.Mask.SaveLiteral")));
            this.teAddress.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teAddress.Properties.Mask.ShowPlaceHolders")));
            this.teAddress.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teAddress.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teAddress.Properties.NullValuePrompt = resources.GetString("teAddress.Properties.NullValuePrompt");
            // 
            // btOk
            // 
            this.btOk.AccessibleDescription = null;
            this.btOk.AccessibleName = null;
            resources.ApplyResources(this.btOk, "btOk");
            this.btOk.BackgroundImage = null;
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Name = "btOk";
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
            // MMInsertTestAddress
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.teAddress);
            this.Controls.Add(this.lblHelp1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MMInsertTestAddress";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.MMInsertTestAddress_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MMInsertTestAddress_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.teAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblHelp1;
        private DevExpress.XtraEditors.SimpleButton btOk;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        public DevExpress.XtraEditors.TextEdit teAddress;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
    }
}
