namespace ActivityFeed.Forms
{
    partial class InfoFormEducation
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
            this.eiInfoBlock = new System.Windows.Forms.Panel();
            this.eiLabelDate = new System.Windows.Forms.Label();
            this.eiLabelConcentrations = new System.Windows.Forms.Label();
            this.eiLabelSchool = new System.Windows.Forms.Label();
            this.eiLabelDegree = new System.Windows.Forms.Label();
            this.eiInfoBlock.SuspendLayout();
            this.SuspendLayout();
            // 
            // eiInfoBlock
            // 
            this.eiInfoBlock.AutoSize = true;
            this.eiInfoBlock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.eiInfoBlock.BackColor = System.Drawing.Color.Transparent;
            this.eiInfoBlock.Controls.Add(this.eiLabelDate);
            this.eiInfoBlock.Controls.Add(this.eiLabelConcentrations);
            this.eiInfoBlock.Controls.Add(this.eiLabelSchool);
            this.eiInfoBlock.Controls.Add(this.eiLabelDegree);
            this.eiInfoBlock.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.eiInfoBlock.Location = new System.Drawing.Point(0, 2);
            this.eiInfoBlock.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.eiInfoBlock.MaximumSize = new System.Drawing.Size(330, 0);
            this.eiInfoBlock.MinimumSize = new System.Drawing.Size(200, 0);
            this.eiInfoBlock.Name = "eiInfoBlock";
            this.eiInfoBlock.Size = new System.Drawing.Size(200, 71);
            this.eiInfoBlock.TabIndex = 2;
            // 
            // eiLabelDate
            // 
            this.eiLabelDate.AutoSize = true;
            this.eiLabelDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.eiLabelDate.Location = new System.Drawing.Point(10, 9);
            this.eiLabelDate.Name = "eiLabelDate";
            this.eiLabelDate.Size = new System.Drawing.Size(0, 16);
            this.eiLabelDate.TabIndex = 4;
            // 
            // eiLabelConcentrations
            // 
            this.eiLabelConcentrations.AutoSize = true;
            this.eiLabelConcentrations.BackColor = System.Drawing.Color.Transparent;
            this.eiLabelConcentrations.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.eiLabelConcentrations.Location = new System.Drawing.Point(3, 50);
            this.eiLabelConcentrations.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.eiLabelConcentrations.MaximumSize = new System.Drawing.Size(330, 0);
            this.eiLabelConcentrations.Name = "eiLabelConcentrations";
            this.eiLabelConcentrations.Size = new System.Drawing.Size(0, 16);
            this.eiLabelConcentrations.TabIndex = 3;
            // 
            // eiLabelSchool
            // 
            this.eiLabelSchool.AutoSize = true;
            this.eiLabelSchool.BackColor = System.Drawing.Color.Transparent;
            this.eiLabelSchool.Font = new System.Drawing.Font("Arial", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.eiLabelSchool.ForeColor = System.Drawing.SystemColors.ControlText;
            this.eiLabelSchool.Location = new System.Drawing.Point(3, 9);
            this.eiLabelSchool.MaximumSize = new System.Drawing.Size(330, 0);
            this.eiLabelSchool.Name = "eiLabelSchool";
            this.eiLabelSchool.Size = new System.Drawing.Size(0, 19);
            this.eiLabelSchool.TabIndex = 2;
            // 
            // eiLabelDegree
            // 
            this.eiLabelDegree.AutoSize = true;
            this.eiLabelDegree.BackColor = System.Drawing.Color.Transparent;
            this.eiLabelDegree.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.eiLabelDegree.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.eiLabelDegree.Location = new System.Drawing.Point(3, 25);
            this.eiLabelDegree.Margin = new System.Windows.Forms.Padding(0);
            this.eiLabelDegree.MaximumSize = new System.Drawing.Size(330, 0);
            this.eiLabelDegree.MinimumSize = new System.Drawing.Size(0, 15);
            this.eiLabelDegree.Name = "eiLabelDegree";
            this.eiLabelDegree.Size = new System.Drawing.Size(0, 16);
            this.eiLabelDegree.TabIndex = 0;
            this.eiLabelDegree.UseMnemonic = false;
            // 
            // InfoFormEducation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.eiInfoBlock);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InfoFormEducation";
            this.Size = new System.Drawing.Size(200, 78);
            this.eiInfoBlock.ResumeLayout(false);
            this.eiInfoBlock.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel eiInfoBlock;
        private System.Windows.Forms.Label eiLabelConcentrations;
        private System.Windows.Forms.Label eiLabelSchool;
        private System.Windows.Forms.Label eiLabelDegree;
        private System.Windows.Forms.Label eiLabelDate;
    }
}
