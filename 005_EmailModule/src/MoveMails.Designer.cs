namespace EmailModule
{
    partial class MoveMails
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoveMails));
            this.folderBrowser1 = new FolderBrowser();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // folderBrowser1
            // 
            this.folderBrowser1.AccessibleDescription = null;
            this.folderBrowser1.AccessibleName = null;
            resources.ApplyResources(this.folderBrowser1, "folderBrowser1");
            this.folderBrowser1.BackgroundImage = null;
            this.folderBrowser1.IsImap = false;
            this.folderBrowser1.Name = "folderBrowser1";
            this.folderBrowser1.RootDirectoryPath = "";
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
            // MoveMails
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.folderBrowser1);
            this.Name = "MoveMails";
            this.ResumeLayout(false);
        }

        #endregion

        private FolderBrowser folderBrowser1;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.SimpleButton btOK;
    }
}
