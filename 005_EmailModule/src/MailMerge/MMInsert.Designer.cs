namespace EmailModule.MailMerge
{
    partial class MMInsert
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MMInsert));
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.btInsert = new DevExpress.XtraEditors.SimpleButton();
            this.lblFileds = new DevExpress.XtraEditors.LabelControl();
            this.lbFields = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.Name = "btClose";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btInsert
            // 
            resources.ApplyResources(this.btInsert, "btInsert");
            this.btInsert.Name = "btInsert";
            this.btInsert.Click += new System.EventHandler(this.btInsert_Click);
            // 
            // lblFileds
            // 
            resources.ApplyResources(this.lblFileds, "lblFileds");
            this.lblFileds.Name = "lblFileds";
            // 
            // lbFields
            // 
            resources.ApplyResources(this.lbFields, "lbFields");
            this.lbFields.FormattingEnabled = true;
            this.lbFields.Name = "lbFields";
            this.lbFields.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbFields_MouseDoubleClick);
            // 
            // MMInsert
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbFields);
            this.Controls.Add(this.lblFileds);
            this.Controls.Add(this.btInsert);
            this.Controls.Add(this.btClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MMInsert";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MMInsert_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraEditors.SimpleButton btInsert;
        private DevExpress.XtraEditors.LabelControl lblFileds;
        private System.Windows.Forms.ListBox lbFields;
    }
}
