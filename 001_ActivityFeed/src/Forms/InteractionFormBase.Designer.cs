namespace ActivityFeed.Forms
{
    partial class InteractionFormBase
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InteractionFormBase));
            this.btnReset = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.RecipientsFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.AddressbookListBox = new System.Windows.Forms.ListBox();
            this.btnAddressbook = new System.Windows.Forms.Button();
            this.btnPhoto = new System.Windows.Forms.Button();
            this.btnEvent = new System.Windows.Forms.Button();
            this.btnLink = new System.Windows.Forms.Button();
            this.labelAttachment = new System.Windows.Forms.Label();
            this.tbSubject = new DevExpress.XtraEditors.TextEdit();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnNote = new System.Windows.Forms.Button();
            this.loadingIcon = new System.Windows.Forms.PictureBox();
            this.labelRecipients = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject.Properties)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadingIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnReset
            // 
            this.btnReset.AccessibleDescription = null;
            this.btnReset.AccessibleName = null;
			resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.BackgroundImage = null;
            this.btnReset.FlatAppearance.BorderSize = 0;
            this.btnReset.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.btnReset.Font = null;
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
			resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.btnClose.Font = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSend
            // 
            this.btnSend.AccessibleDescription = null;
            this.btnSend.AccessibleName = null;
			resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.BackgroundImage = null;
            this.btnSend.FlatAppearance.BorderSize = 0;
            this.btnSend.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.btnSend.Font = null;
            this.btnSend.Name = "btnSend";
            this.btnSend.UseVisualStyleBackColor = true;
            // 
            // RecipientsFlowLayout
            // 
            this.RecipientsFlowLayout.AccessibleDescription = null;
            this.RecipientsFlowLayout.AccessibleName = null;
			resources.ApplyResources(this.RecipientsFlowLayout, "RecipientsFlowLayout");
            this.RecipientsFlowLayout.BackColor = System.Drawing.Color.White;
            this.RecipientsFlowLayout.BackgroundImage = null;
            this.RecipientsFlowLayout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RecipientsFlowLayout.Font = null;
            this.RecipientsFlowLayout.MaximumSize = new System.Drawing.Size(310, 500);
            this.RecipientsFlowLayout.MinimumSize = new System.Drawing.Size(310, 24);
            this.RecipientsFlowLayout.Name = "RecipientsFlowLayout";
            // 
            // AddressbookListBox
            // 
            this.AddressbookListBox.AccessibleDescription = null;
            this.AddressbookListBox.AccessibleName = null;
			resources.ApplyResources(this.AddressbookListBox, "AddressbookListBox");
            this.AddressbookListBox.BackgroundImage = null;
            this.AddressbookListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AddressbookListBox.Font = null;
            this.AddressbookListBox.FormattingEnabled = true;
            this.AddressbookListBox.Name = "AddressbookListBox";
            this.AddressbookListBox.Sorted = true;
            // 
            // btnAddressbook
            // 
            this.btnAddressbook.AccessibleDescription = null;
            this.btnAddressbook.AccessibleName = null;
			resources.ApplyResources(this.btnAddressbook, "btnAddressbook");
            this.btnAddressbook.BackColor = System.Drawing.Color.Transparent;
            this.btnAddressbook.BackgroundImage = null;
            this.btnAddressbook.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnAddressbook.FlatAppearance.BorderSize = 0;
            this.btnAddressbook.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.btnAddressbook.Font = null;
            this.btnAddressbook.Image = global::ActivityFeed.Properties.Resources.adressbook_16;
            this.btnAddressbook.Name = "btnAddressbook";
            this.btnAddressbook.UseVisualStyleBackColor = false;
            // 
            // btnPhoto
            // 
			resources.ApplyResources(this.btnPhoto, "btnPhoto");
            this.btnPhoto.AccessibleName = null;
            this.btnPhoto.BackgroundImage = null;
            this.btnPhoto.FlatAppearance.BorderSize = 0;
            this.btnPhoto.Font = null;
            this.btnPhoto.Image = global::ActivityFeed.Properties.Resources.fb_publish_foto;
            this.btnPhoto.Name = "btnPhoto";
            this.btnPhoto.UseVisualStyleBackColor = true;
            this.btnPhoto.Click += new System.EventHandler(this.btnPhoto_Click);
            // 
            // btnEvent
            // 
			resources.ApplyResources(this.btnEvent, "btnEvent");
            this.btnEvent.AccessibleName = null;
            this.btnEvent.BackgroundImage = null;
            this.btnEvent.FlatAppearance.BorderSize = 0;
            this.btnEvent.Font = null;
            this.btnEvent.Image = global::ActivityFeed.Properties.Resources.fb_publish_event;
            this.btnEvent.Name = "btnEvent";
            this.btnEvent.UseVisualStyleBackColor = true;
            this.btnEvent.Click += new System.EventHandler(this.btnEvent_Click);
            // 
            // btnLink
            // 
			resources.ApplyResources(this.btnLink, "btnLink");
            this.btnLink.AccessibleName = null;
            this.btnLink.BackgroundImage = null;
            this.btnLink.FlatAppearance.BorderSize = 0;
            this.btnLink.Font = null;
            this.btnLink.Image = global::ActivityFeed.Properties.Resources.fb_publish_link;
            this.btnLink.Name = "btnLink";
            this.btnLink.UseVisualStyleBackColor = true;
            this.btnLink.Click += new System.EventHandler(this.btnLink_Click);
            // 
            // labelAttachment
            // 
            this.labelAttachment.AccessibleDescription = null;
            this.labelAttachment.AccessibleName = null;
			resources.ApplyResources(this.labelAttachment, "labelAttachment");
            this.labelAttachment.Font = null;
            this.labelAttachment.Name = "labelAttachment";
            // 
            // tbSubject
            // 
			resources.ApplyResources(this.tbSubject, "tbSubject");
            this.tbSubject.BackgroundImage = null;
            this.tbSubject.EditValue = null;
            this.tbSubject.MinimumSize = new System.Drawing.Size(310, 24);
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.Properties.AccessibleDescription = null;
            this.tbSubject.Properties.AccessibleName = null;
			this.tbSubject.Properties.AutoHeight = ((bool)(resources.GetObject("tbSubject.Properties.AutoHeight")));
			this.tbSubject.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbSubject.Properties.Mask.AutoComplete")));
			this.tbSubject.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbSubject.Properties.Mask.BeepOnError")));
			this.tbSubject.Properties.Mask.EditMask = resources.GetString("tbSubject.Properties.Mask.EditMask");
			this.tbSubject.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbSubject.Properties.Mask.IgnoreMaskBlank")));
			this.tbSubject.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbSubject.Properties.Mask.MaskType")));
			this.tbSubject.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbSubject.Properties.Mask.PlaceHolder")));
			this.tbSubject.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbSubject.Properties.Mask.SaveLiteral")));
			this.tbSubject.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbSubject.Properties.Mask.ShowPlaceHolders")));
			this.tbSubject.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbSubject.Properties.Mask.UseMaskAsDisplayFormat")));
			this.tbSubject.Properties.NullValuePrompt = resources.GetString("tbSubject.Properties.NullValuePrompt");
            this.tbSubject.Leave += new System.EventHandler(this.tbMainMessage_Leave);
            // 
            // panelButtons
            // 
            this.panelButtons.AccessibleDescription = null;
            this.panelButtons.AccessibleName = null;
			resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.BackgroundImage = null;
            this.panelButtons.Controls.Add(this.btnReset);
            this.panelButtons.Controls.Add(this.btnSend);
            this.panelButtons.Controls.Add(this.btnClose);
            this.panelButtons.Controls.Add(this.labelAttachment);
            this.panelButtons.Controls.Add(this.btnPhoto);
            this.panelButtons.Controls.Add(this.btnNote);
            this.panelButtons.Controls.Add(this.btnLink);
            this.panelButtons.Controls.Add(this.btnEvent);
            this.panelButtons.Font = null;
            this.panelButtons.Name = "panelButtons";
            // 
            // btnNote
            // 
			resources.ApplyResources(this.btnNote, "btnNote");
            this.btnNote.AccessibleName = null;
            this.btnNote.BackgroundImage = null;
            this.btnNote.FlatAppearance.BorderSize = 0;
            this.btnNote.Font = null;
            this.btnNote.Image = global::ActivityFeed.Properties.Resources.fb_publish_note;
            this.btnNote.Name = "btnNote";
            this.btnNote.UseVisualStyleBackColor = true;
            this.btnNote.Click += new System.EventHandler(this.btnNote_Click);
            // 
            // loadingIcon
            // 
            this.loadingIcon.AccessibleDescription = null;
            this.loadingIcon.AccessibleName = null;
			resources.ApplyResources(this.loadingIcon, "loadingIcon");
            this.loadingIcon.BackgroundImage = null;
            this.loadingIcon.Font = null;
            this.loadingIcon.Image = global::ActivityFeed.Properties.Resources.ajax_loader01;
            this.loadingIcon.ImageLocation = null;
            this.loadingIcon.Name = "loadingIcon";
            this.loadingIcon.TabStop = false;
            // 
            // labelRecipients
            // 
            this.labelRecipients.AccessibleDescription = null;
            this.labelRecipients.AccessibleName = null;
			resources.ApplyResources(this.labelRecipients, "labelRecipients");
            this.labelRecipients.Font = null;
            this.labelRecipients.Name = "labelRecipients";
            // 
            // InteractionFormBase
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelRecipients);
            this.Controls.Add(this.loadingIcon);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.tbSubject);
            this.Controls.Add(this.RecipientsFlowLayout);
            this.Controls.Add(this.AddressbookListBox);
            this.Controls.Add(this.btnAddressbook);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InteractionFormBase";
            this.ResizeEnd += new System.EventHandler(this.InteractionFormBase_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject.Properties)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadingIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.Button btnReset;
        protected System.Windows.Forms.Button btnClose;
        protected System.Windows.Forms.Button btnSend;
        protected System.Windows.Forms.FlowLayoutPanel RecipientsFlowLayout;
        protected System.Windows.Forms.ListBox AddressbookListBox;
        protected System.Windows.Forms.Button btnAddressbook;
        protected DevExpress.XtraEditors.TextEdit tbSubject;
        protected System.Windows.Forms.Button btnPhoto;
        protected System.Windows.Forms.Button btnEvent;
        protected System.Windows.Forms.Button btnLink;
        protected System.Windows.Forms.Label labelAttachment;
        protected System.Windows.Forms.Panel panelButtons;
        protected System.Windows.Forms.Button btnNote;
        private System.Windows.Forms.PictureBox loadingIcon;
        private System.Windows.Forms.Label labelRecipients;
    }
}
