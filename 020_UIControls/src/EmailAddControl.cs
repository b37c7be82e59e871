using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace UIControls
{
    /// <summary>
    /// User control with a button for adding a new email address.
    /// </summary>
    public class EmailAddControl : XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBoxNew;
        private System.Windows.Forms.Label labelInfo;

        /// <summary>
        /// Constructor that constructs an instance of EmailAddControl.
        /// </summary>
        public EmailAddControl()
        {
            InitializeComponent();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailAddControl));
            this.pictureBoxNew = new System.Windows.Forms.PictureBox();
            this.labelInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNew)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxNew
            // 
            this.pictureBoxNew.AccessibleDescription = null;
            this.pictureBoxNew.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxNew, "pictureBoxNew");
            this.pictureBoxNew.BackgroundImage = null;
            this.pictureBoxNew.Font = null;
            this.pictureBoxNew.ImageLocation = null;
            this.pictureBoxNew.Name = "pictureBoxNew";
            this.pictureBoxNew.TabStop = false;
            this.pictureBoxNew.Click += new System.EventHandler(this.pictureBox1New_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.AccessibleDescription = null;
            this.labelInfo.AccessibleName = null;
            this.labelInfo.AllowDrop = true;
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Font = null;
            this.labelInfo.Name = "labelInfo";
            // 
            // EmailAddControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.pictureBoxNew);
            this.Name = "EmailAddControl";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNew)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Clicking does nothing when no one has subscribed to NewButtonClicked.
        /// </summary>
        private void pictureBox1New_Click(object sender, EventArgs e)
        {
            if (this.NewButtonClicked != null)
                NewButtonClicked(this, new EventArgs());
        }

        /// <summary>
        /// This function is used to set the control in the read 
        /// only mode so that user will not be able to make any changes.
        /// </summary>
        public void SetInReadOnlyMode()
        {
            isInEditMode = false;
            this.Visible = false;
        }

        /// <summary>
        /// This function is used to set the control in the edit mode so that
        /// user can make the changes.
        /// </summary>
        public void SetInEditMode()
        {
            this.isInEditMode = true;
            this.Visible = true;
        }

        //default email id for this control = -1
        private int emailId = -1;


        public event EventHandler NewButtonClicked;

        private bool isInEditMode = true;

        /// <summary>
        /// This property is used to set and retrieve email id for the email address.
        /// </summary>
        public int EmailId
        {
            get
            {
                return this.emailId;
            }
            set
            {
                this.emailId = value;
            }
        }


    }

}
