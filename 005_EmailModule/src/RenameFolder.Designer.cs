namespace EmailModule
{
    partial class RenameFolder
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameFolder));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.teName = new DevExpress.XtraEditors.TextEdit();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.AccessibleDescription = null;
            this.labelControl1.AccessibleName = null;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // teName
            // 
            resources.ApplyResources(this.teName, "teName");
            this.teName.BackgroundImage = null;
            this.teName.EditValue = null;
            this.teName.Name = "teName";
            this.teName.Properties.AccessibleDescription = null;
            this.teName.Properties.AccessibleName = null;
            this.teName.Properties.AutoHeight = ((bool)(resources.GetObject("teName.Properties.AutoHeight")));
            this.teName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teName.Properties.Mask.AutoComplete")));
            this.teName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teName.Properties.Mask.BeepOnError")));
            this.teName.Properties.Mask.EditMask = resources.GetString("teName.Properties.Mask.EditMask");
            this.teName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teName.Properties.Mask.IgnoreMaskBlank")));
            this.teName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teName.Properties.Mask.MaskType")));
            this.teName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teName.Properties.Mask.PlaceHolder")));
            this.teName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teName.Properties.Mask.SaveLiteral")));
            this.teName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teName.Properties.Mask.ShowPlaceHolders")));
            this.teName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teName.Properties.NullValuePrompt = resources.GetString("teName.Properties.NullValuePrompt");
            this.teName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.teName_KeyDown);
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
            // btCancel
            // 
            this.btCancel.AccessibleDescription = null;
            this.btCancel.AccessibleName = null;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.BackgroundImage = null;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            // 
            // RenameFolder
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.teName);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "RenameFolder";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.RenameFolder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit teName;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
    }
}
