namespace UIControls
{
    partial class CustomFieldsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "CustomFieldsControl";
            this.Size = new System.Drawing.Size(578, 288);
            this.Load += new System.EventHandler(this.CustomFieldsControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CustomFieldsControl_Paint);
            this.ResumeLayout(false);
        }
    }
}
