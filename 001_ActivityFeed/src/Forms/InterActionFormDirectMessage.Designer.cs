namespace ActivityFeed.Forms
{
    partial class InteractionFormDirectMessage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected DevExpress.XtraEditors.TextEdit tbMessage;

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
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionvalidationrule1 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            this.tbMessage = new DevExpress.XtraEditors.TextEdit();
            this.ValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject.Properties)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnReset
            // 
            this.btnReset.FlatAppearance.BorderSize = 0;
            this.btnReset.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.btnReset.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnClose
            // 
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaption;
            // 
            // btnSend
            // 
            this.btnSend.FlatAppearance.BorderSize = 0;
            this.btnSend.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // AddressbookListBox
            // 
            this.AddressbookListBox.DoubleClick += new System.EventHandler(this.addressbook_DoubleClick);
            // 
            // btnAddressbook
            // 
            this.btnAddressbook.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnAddressbook.FlatAppearance.BorderSize = 0;
            this.btnAddressbook.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.btnAddressbook.Click += new System.EventHandler(this.btnAddressbook_Click);
            // 
            // tbSubject
            // 
            this.tbSubject.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tbSubject.Properties.Appearance.Options.UseForeColor = true;
            this.tbSubject.Properties.Appearance.Options.UseTextOptions = true;
            this.tbSubject.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            // 
            // btnPhoto
            // 
            this.btnPhoto.FlatAppearance.BorderSize = 0;
            // 
            // btnEvent
            // 
            this.btnEvent.FlatAppearance.BorderSize = 0;
            // 
            // btnLink
            // 
            this.btnLink.FlatAppearance.BorderSize = 0;
            // 
            // btnNote
            // 
            this.btnNote.FlatAppearance.BorderSize = 0;
            // 
            // tbMessage
            // 
            this.tbMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbMessage.EditValue = "";
            this.tbMessage.Location = new System.Drawing.Point(13, 40);
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tbMessage.Properties.Appearance.Options.UseForeColor = true;
            this.tbMessage.Properties.Appearance.Options.UseTextOptions = true;
            this.tbMessage.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.tbMessage.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.tbMessage.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.tbMessage.Properties.AutoHeight = false;
            this.tbMessage.Properties.LookAndFeel.SkinName = "Seven";
            this.tbMessage.Properties.NullValuePrompt = "Nachricht einfügen";
            this.tbMessage.Size = new System.Drawing.Size(334, 105);
            this.tbMessage.TabIndex = 28;
            // 
            // ValidationProvider
            // 
            conditionvalidationrule1.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionvalidationrule1.ErrorText = "Please insert a message";
            this.ValidationProvider.SetValidationRule(this.tbMessage, conditionvalidationrule1);
            // 
            // InteractionFormDirectMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(359, 174);
            this.Controls.Add(this.tbMessage);
            this.Location = new System.Drawing.Point(0, 0);
            this.LookAndFeel.SkinName = "Seven";
            this.Name = "InteractionFormDirectMessage";
            this.Text = "Twitter Direct Message";
            this.Controls.SetChildIndex(this.btnAddressbook, 0);
            this.Controls.SetChildIndex(this.AddressbookListBox, 0);
            this.Controls.SetChildIndex(this.tbSubject, 0);
            this.Controls.SetChildIndex(this.panelButtons, 0);
            this.Controls.SetChildIndex(this.tbMessage, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject.Properties)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValidationProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider ValidationProvider;
    }
}
