namespace ActivityFeed.Forms
{
    partial class MailBoxFormLinkedIn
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailBoxFormLinkedIn));
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule1 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule2 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            this.getMailCopy = new System.Windows.Forms.CheckBox();
            this.ValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.tbMessage = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject.Properties)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValidationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMessage.Properties)).BeginInit();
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
            this.btnReset.Click += new System.EventHandler(this.btnNew_Click);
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
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // AddressbookListBox
            // 
            this.AddressbookListBox.AccessibleDescription = null;
            this.AddressbookListBox.AccessibleName = null;
            resources.ApplyResources(this.AddressbookListBox, "AddressbookListBox");
            this.AddressbookListBox.BackgroundImage = null;
            this.AddressbookListBox.Font = null;
            this.AddressbookListBox.DoubleClick += new System.EventHandler(this.addressbook_DoubleClick);
            // 
            // btnAddressbook
            // 
            this.btnAddressbook.AccessibleDescription = null;
            this.btnAddressbook.AccessibleName = null;
            resources.ApplyResources(this.btnAddressbook, "btnAddressbook");
            this.btnAddressbook.BackgroundImage = null;
            this.btnAddressbook.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnAddressbook.FlatAppearance.BorderSize = 0;
            this.btnAddressbook.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.btnAddressbook.Font = null;
            this.btnAddressbook.Click += new System.EventHandler(this.btnAddressbook_Click_LiMailbox);
            // 
            // tbSubject
            // 
            resources.ApplyResources(this.tbSubject, "tbSubject");
            this.tbSubject.BackgroundImage = null;
            this.tbSubject.EditValue = null;
            this.ValidationProvider.SetIconAlignment(this.tbSubject, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.tbSubject.Properties.AccessibleDescription = null;
            this.tbSubject.Properties.AccessibleName = null;
            this.tbSubject.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tbSubject.Properties.Appearance.Options.UseForeColor = true;
            this.tbSubject.Properties.Appearance.Options.UseTextOptions = true;
            this.tbSubject.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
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
            conditionValidationRule1.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            resources.ApplyResources(conditionValidationRule1, "conditionValidationRule1");
            this.ValidationProvider.SetValidationRule(this.tbSubject, conditionValidationRule1);
            // 
            // btnPhoto
            // 
            this.btnPhoto.AccessibleDescription = null;
            this.btnPhoto.AccessibleName = null;
            resources.ApplyResources(this.btnPhoto, "btnPhoto");
            this.btnPhoto.BackgroundImage = null;
            this.btnPhoto.FlatAppearance.BorderSize = 0;
            this.btnPhoto.Font = null;
            // 
            // btnEvent
            // 
            this.btnEvent.AccessibleDescription = null;
            this.btnEvent.AccessibleName = null;
            resources.ApplyResources(this.btnEvent, "btnEvent");
            this.btnEvent.BackgroundImage = null;
            this.btnEvent.FlatAppearance.BorderSize = 0;
            this.btnEvent.Font = null;
            // 
            // btnLink
            // 
            this.btnLink.AccessibleDescription = null;
            this.btnLink.AccessibleName = null;
            resources.ApplyResources(this.btnLink, "btnLink");
            this.btnLink.BackgroundImage = null;
            this.btnLink.FlatAppearance.BorderSize = 0;
            this.btnLink.Font = null;
            // 
            // labelAttachment
            // 
            this.labelAttachment.AccessibleDescription = null;
            this.labelAttachment.AccessibleName = null;
            resources.ApplyResources(this.labelAttachment, "labelAttachment");
            this.labelAttachment.Font = null;
            // 
            // panelButtons
            // 
            this.panelButtons.AccessibleDescription = null;
            this.panelButtons.AccessibleName = null;
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.BackgroundImage = null;
            this.panelButtons.Font = null;
            // 
            // btnNote
            // 
            this.btnNote.AccessibleDescription = null;
            this.btnNote.AccessibleName = null;
            resources.ApplyResources(this.btnNote, "btnNote");
            this.btnNote.BackgroundImage = null;
            this.btnNote.FlatAppearance.BorderSize = 0;
            this.btnNote.Font = null;
            // 
            // getMailCopy
            // 
            this.getMailCopy.AccessibleDescription = null;
            this.getMailCopy.AccessibleName = null;
            resources.ApplyResources(this.getMailCopy, "getMailCopy");
            this.getMailCopy.BackgroundImage = null;
            this.getMailCopy.Font = null;
            this.getMailCopy.Name = "getMailCopy";
            this.getMailCopy.UseVisualStyleBackColor = true;
            this.getMailCopy.CheckStateChanged += new System.EventHandler(this.getMailCopy_CheckStateChanged);
            // 
            // tbMessage
            // 
            resources.ApplyResources(this.tbMessage, "tbMessage");
            this.tbMessage.BackgroundImage = null;
            this.tbMessage.EditValue = null;
            this.ValidationProvider.SetIconAlignment(this.tbMessage, System.Windows.Forms.ErrorIconAlignment.TopRight);
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.Properties.AccessibleDescription = null;
            this.tbMessage.Properties.AccessibleName = null;
            this.tbMessage.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tbMessage.Properties.Appearance.Options.UseForeColor = true;
            this.tbMessage.Properties.Appearance.Options.UseTextOptions = true;
            this.tbMessage.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.tbMessage.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.tbMessage.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.tbMessage.Properties.AutoHeight = ((bool)(resources.GetObject("tbMessage.Properties.AutoHeight")));
            this.tbMessage.Properties.LookAndFeel.SkinName = "Seven";
            this.tbMessage.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbMessage.Properties.Mask.AutoComplete")));
            this.tbMessage.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbMessage.Properties.Mask.BeepOnError")));
            this.tbMessage.Properties.Mask.EditMask = resources.GetString("tbMessage.Properties.Mask.EditMask");
            this.tbMessage.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbMessage.Properties.Mask.IgnoreMaskBlank")));
            this.tbMessage.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbMessage.Properties.Mask.MaskType")));
            this.tbMessage.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbMessage.Properties.Mask.PlaceHolder")));
            this.tbMessage.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbMessage.Properties.Mask.SaveLiteral")));
            this.tbMessage.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbMessage.Properties.Mask.ShowPlaceHolders")));
            this.tbMessage.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbMessage.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbMessage.Properties.NullValuePrompt = resources.GetString("tbMessage.Properties.NullValuePrompt");
            conditionValidationRule2.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            resources.ApplyResources(conditionValidationRule2, "conditionValidationRule2");
            conditionValidationRule2.Values.Add(null);
            conditionValidationRule2.Values.Add("Insert Message");
            this.ValidationProvider.SetValidationRule(this.tbMessage, conditionValidationRule2);
            // 
            // MailBoxFormLinkedIn
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.getMailCopy);
            this.LookAndFeel.SkinName = "Seven";
            this.Name = "MailBoxFormLinkedIn";
            this.Controls.SetChildIndex(this.tbSubject, 0);
            this.Controls.SetChildIndex(this.panelButtons, 0);
            this.Controls.SetChildIndex(this.btnAddressbook, 0);
            this.Controls.SetChildIndex(this.AddressbookListBox, 0);
            this.Controls.SetChildIndex(this.getMailCopy, 0);
            this.Controls.SetChildIndex(this.tbMessage, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject.Properties)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValidationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMessage.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        protected System.Windows.Forms.CheckBox getMailCopy;
        protected DevExpress.XtraEditors.TextEdit tbMessage;
        protected DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider ValidationProvider;
    }
}
