/*
 * Shows a fixed-size dialog that places a local contact beside a social-network account and asks
 * the user whether to connect them. The short constructor unpacks a FolderContactItem and forwards
 * to the full constructor. The full constructor fills both panels according to the network key
 * "fb", "li" or "tw". The two image buttons set ConfirmChanges and close the form; that flag stays
 * false until the confirm button is clicked and is the only result the form exposes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ActivityFeed.Base;
using BLL;

namespace ActivityFeed.Forms
{
    public class UserMergeConfirmForm : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PictureEdit peGartarel;
        private DevExpress.XtraEditors.PictureEdit peSn;
        private DevExpress.XtraEditors.LabelControl labelGartarelFirstName;
        private DevExpress.XtraEditors.LabelControl labelGartarelLastName;
        private DevExpress.XtraEditors.LabelControl labelGartarelData;
        private DevExpress.XtraEditors.LabelControl labelSnFirstName;
        private DevExpress.XtraEditors.LabelControl labelSnLastName;
        private DevExpress.XtraEditors.LabelControl labelSnData;
        private DevExpress.XtraEditors.PictureEdit pictureEdit3;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.LabelControl labelHeadline;

        /// <summary>
        /// Held so the constructor can read the account's names, picture and, for "fb", its
        /// birthday; nothing else in the form reads it.
        /// </summary>
        private Account SocialUser { get; set; }
		public bool ConfirmChanges { get; set; }
		
		/// <summary>
		/// Forwards the contact's picture, birthday and names; contact must not be null, or reading
		/// PictureOrDefault throws.
		/// </summary>
		public UserMergeConfirmForm(ActivityFeed.Base.Account socialUser, string snKey, FolderContactItem contact)
			:this(snKey, socialUser, contact.PictureOrDefault, contact.Birthday, contact.Firstname, contact.Lastname)
		{
		}
		
        public UserMergeConfirmForm(string snKey, ActivityFeed.Base.Account socialUser, System.Drawing.Image UserImage, DateTime UserBirthday, string UserFirstname, string UserLastname)
        {
            InitializeComponent();
		    this.StartPosition = FormStartPosition.Manual;
            // Centres the form horizontally on the cursor and puts the cursor two thirds of the
            // way down it: with a 240-pixel-high form and the cursor at Y 500, Top is 500 - 240 +
            // 80 = 340, so the cursor sits 160 pixels below the top edge.
            this.Left = Cursor.Position.X - this.Width / 2;
            this.Top = Cursor.Position.Y - this.Height + (this.Height / 3);
            // Runs after Left and Top are set, so it receives the cursor-based position.
            Tools.SetControlToWorkingArea(this);
			
			ConfirmChanges = false;
			SocialUser = socialUser;
			
			labelSnFirstName.Text = SocialUser.FirstName;
			labelSnLastName.Text = SocialUser.LastName;
			
			if (SocialUser.Picture == null)
			{
				peSn.Image = ActivityFeed.Properties.Resources.user_male64;
			} else {
				peSn.Image = (System.Drawing.Image) SocialUser.Picture;
			}
			
			// snKey must not be null, since Equals is called on it; for "fb" the account must be a
			// FacebookAccount or the cast throws InvalidCastException.
			if(snKey.Equals("fb"))
			{
				// default(DateTime) stands for an unknown birthday; the label then stays empty.
				if(((ActivityFeed.SocialNetworks.Facebook.FacebookAccount)SocialUser).Birthday != default(DateTime))
				{
					labelSnData.Text = ((ActivityFeed.SocialNetworks.Facebook.FacebookAccount)SocialUser).Birthday.ToShortDateString();
				}
				groupControl2.Text = "Facebook Account";
			}
			else if(snKey.Equals("li"))
			{
				groupControl2.Text = "LinkedIn Account";
			}
			else if(snKey.Equals("tw"))
			{
				labelSnData.Text = SocialUser.Name;
				
				groupControl2.Text = "Twitter Account";
			}
			
			labelGartarelFirstName.Text = UserFirstname;
			labelGartarelLastName.Text = UserLastname;
			
			if(UserImage == null)
			{
				peGartarel.Image = ActivityFeed.Properties.Resources.user_male64;
			} else {
				
				peGartarel.Image = UserImage;
			}
			
			// Contact-side data is the birthday for "fb" and "li" and blank for "tw"; any other
			// key leaves this label empty and the right-hand caption at its designer value
			// "Facebook Account".
			if(snKey.Equals("fb"))
			{
				if(UserBirthday != default(DateTime))
				{
					labelGartarelData.Text = UserBirthday.ToShortDateString();
				}
			} else if(snKey.Equals("li")) {
				if(UserBirthday != default(DateTime))
				{
					labelGartarelData.Text = UserBirthday.ToShortDateString();
				}
			} else if(snKey.Equals("tw"))
			{
				labelGartarelData.Text = "";
			}
        }	
        /// <summary>
        /// Confirm button: the only place ConfirmChanges becomes true.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
			ConfirmChanges = true;
			this.Close();
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
			ConfirmChanges = false;
			this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: contact panel on the left, account panel on the right, and the confirm
        /// and deny image buttons between them, all in a fixed dialog with no control box and no
        /// taskbar entry.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserMergeConfirmForm));
            this.peGartarel = new DevExpress.XtraEditors.PictureEdit();
            this.peSn = new DevExpress.XtraEditors.PictureEdit();
            this.labelGartarelFirstName = new DevExpress.XtraEditors.LabelControl();
            this.labelGartarelLastName = new DevExpress.XtraEditors.LabelControl();
            this.labelGartarelData = new DevExpress.XtraEditors.LabelControl();
            this.labelSnFirstName = new DevExpress.XtraEditors.LabelControl();
            this.labelSnLastName = new DevExpress.XtraEditors.LabelControl();
            this.labelSnData = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit3 = new DevExpress.XtraEditors.PictureEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.labelHeadline = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.peGartarel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peSn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // peGartarel
            // 
            this.peGartarel.Location = new System.Drawing.Point(5, 25);
            this.peGartarel.Name = "peGartarel";
            this.peGartarel.Properties.AllowFocused = false;
            this.peGartarel.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peGartarel.Properties.Appearance.Options.UseBackColor = true;
            this.peGartarel.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peGartarel.Properties.ReadOnly = true;
            this.peGartarel.Properties.ShowMenu = false;
            this.peGartarel.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.peGartarel.Size = new System.Drawing.Size(64, 64);
            this.peGartarel.TabIndex = 0;
            // 
            // peSn
            // 
            this.peSn.Location = new System.Drawing.Point(5, 25);
            this.peSn.Name = "peSn";
            this.peSn.Properties.AllowFocused = false;
            this.peSn.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peSn.Properties.Appearance.Options.UseBackColor = true;
            this.peSn.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peSn.Properties.ReadOnly = true;
            this.peSn.Properties.ShowMenu = false;
            this.peSn.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.peSn.Size = new System.Drawing.Size(64, 64);
            this.peSn.TabIndex = 1;
            // 
            // labelGartarelFirstName
            // 
            this.labelGartarelFirstName.Location = new System.Drawing.Point(85, 31);
            this.labelGartarelFirstName.Name = "labelGartarelFirstName";
            this.labelGartarelFirstName.Size = new System.Drawing.Size(0, 13);
            this.labelGartarelFirstName.TabIndex = 2;
            // 
            // labelGartarelLastName
            // 
            this.labelGartarelLastName.Location = new System.Drawing.Point(85, 50);
            this.labelGartarelLastName.Name = "labelGartarelLastName";
            this.labelGartarelLastName.Size = new System.Drawing.Size(0, 13);
            this.labelGartarelLastName.TabIndex = 3;
            // 
            // labelGartarelData
            // 
            this.labelGartarelData.Location = new System.Drawing.Point(85, 69);
            this.labelGartarelData.Name = "labelGartarelData";
            this.labelGartarelData.Size = new System.Drawing.Size(0, 13);
            this.labelGartarelData.TabIndex = 4;
            // 
            // labelSnFirstName
            // 
            this.labelSnFirstName.Location = new System.Drawing.Point(86, 31);
            this.labelSnFirstName.Name = "labelSnFirstName";
            this.labelSnFirstName.Size = new System.Drawing.Size(0, 13);
            this.labelSnFirstName.TabIndex = 5;
            // 
            // labelSnLastName
            // 
            this.labelSnLastName.Location = new System.Drawing.Point(86, 50);
            this.labelSnLastName.Name = "labelSnLastName";
            this.labelSnLastName.Size = new System.Drawing.Size(0, 13);
            this.labelSnLastName.TabIndex = 6;
            // 
            // labelSnData
            // 
            this.labelSnData.Location = new System.Drawing.Point(86, 69);
            this.labelSnData.Name = "labelSnData";
            this.labelSnData.Size = new System.Drawing.Size(0, 13);
            this.labelSnData.TabIndex = 7;
            // 
            // pictureEdit3
            // 
            this.pictureEdit3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureEdit3.EditValue = ActivityFeed.Properties.Resources.usermerge_confirm;
            this.pictureEdit3.Location = new System.Drawing.Point(238, 64);
            this.pictureEdit3.Name = "pictureEdit3";
            this.pictureEdit3.Properties.AllowFocused = false;
            this.pictureEdit3.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit3.Properties.ReadOnly = true;
            this.pictureEdit3.Properties.ShowMenu = false;
            this.pictureEdit3.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit3.ShowToolTips = false;
            this.pictureEdit3.Size = new System.Drawing.Size(64, 64);
            this.pictureEdit3.TabIndex = 8;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.groupControl1.Appearance.Options.UseBackColor = true;
            this.groupControl1.Controls.Add(this.peGartarel);
            this.groupControl1.Controls.Add(this.labelGartarelFirstName);
            this.groupControl1.Controls.Add(this.labelGartarelLastName);
            this.groupControl1.Controls.Add(this.labelGartarelData);
            this.groupControl1.Location = new System.Drawing.Point(12, 39);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(220, 120);
            this.groupControl1.TabIndex = 9;
            this.groupControl1.Text = "Gartarel Contact";
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupControl2.Controls.Add(this.peSn);
            this.groupControl2.Controls.Add(this.labelSnFirstName);
            this.groupControl2.Controls.Add(this.labelSnLastName);
            this.groupControl2.Controls.Add(this.labelSnData);
            this.groupControl2.Location = new System.Drawing.Point(308, 39);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(220, 120);
            this.groupControl2.TabIndex = 10;
            this.groupControl2.Text = "Facebook Account";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.simpleButton1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButton1.Image = ActivityFeed.Properties.Resources.usermerge_btn_confirm;
            this.simpleButton1.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.simpleButton1.Location = new System.Drawing.Point(240, 164);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(24, 24);
            this.simpleButton1.TabIndex = 11;
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.simpleButton2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButton2.Image = ActivityFeed.Properties.Resources.usermerge_btn_deny;
            this.simpleButton2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButton2.Location = new System.Drawing.Point(272, 165);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(22, 22);
            this.simpleButton2.TabIndex = 12;
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // labelHeadline
            // 
            this.labelHeadline.Appearance.Font = new System.Drawing.Font("Tahoma", 10.25F);
            this.labelHeadline.Appearance.Options.UseFont = true;
            this.labelHeadline.Appearance.Options.UseTextOptions = true;
            this.labelHeadline.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelHeadline.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelHeadline.Location = new System.Drawing.Point(12, 12);
            this.labelHeadline.Name = "labelHeadline";
            this.labelHeadline.Size = new System.Drawing.Size(516, 17);
            this.labelHeadline.TabIndex = 13;
            this.labelHeadline.Text = "Connect these contacts?";
            // 
            // UserMergeConfirmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 212);
            this.ControlBox = false;
            this.Controls.Add(this.labelHeadline);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.pictureEdit3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserMergeConfirmForm";
            this.ShowInTaskbar = false;
            this.Text = "Confirm connection ";
            ((System.ComponentModel.ISupportInitialize)(this.peGartarel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peSn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
