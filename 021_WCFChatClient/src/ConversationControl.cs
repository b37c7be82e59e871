/*
 * Provides a tab page for one chat conversation: a read-only history box on top, and below it an
 * input box, a buzz button and the partner's picture. A null partner makes it the shared all-users
 * tab. When SendShortcutPressed fires, the owner reads the typed RTF with GetSendMessageRtf; it
 * appends received or sent RTF with SetMessageTextRtf. SetOnline and SetOffline switch the input
 * box on and off, and IsOnline reads that state back. A tab that gets a message while not selected
 * gains a trailing star and a bold header until HideUnreadMarker is called.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTab;
using BLL;
using BLL.Utilities;
using DevExpress.Utils;
using DevExpress.Xpo;
using BLL.Resources;
using System.Drawing;
using BLL.Trace;

namespace WCFChatClient
{
    public class ConversationControl : XtraTabPage
    {
        private DevExpress.XtraEditors.SimpleButton simpleButtonBuzz;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Null means the all-users conversation. Otherwise the partner's Changed event refreshes
        /// the tab's name, title and picture.
        /// </summary>
        private User partner;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConversationControl));
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.simpleButtonBuzz = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureEdit2.EditValue = ((object)(resources.GetObject("pictureEdit2.EditValue")));
            this.pictureEdit2.Location = new System.Drawing.Point(436, -1);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.AllowFocused = false;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Properties.ReadOnly = true;
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.pictureEdit2.Size = new System.Drawing.Size(142, 179);
            this.pictureEdit2.TabIndex = 10;
            // 
            // richTextBox2
            // 
            this.richTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox2.Location = new System.Drawing.Point(0, 0);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.Size = new System.Drawing.Size(430, 178);
            this.richTextBox2.TabIndex = 5;
            this.richTextBox2.Text = "";
            this.richTextBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBox2_KeyDown);
            this.richTextBox2.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBox_LinkClicked);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextBox1.Size = new System.Drawing.Size(578, 192);
            this.richTextBox1.TabIndex = 4;
            this.richTextBox1.Text = "";
            this.richTextBox1.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBox_LinkClicked);
            // 
            // simpleButtonBuzz
            // 
            this.simpleButtonBuzz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonBuzz.Location = new System.Drawing.Point(534, 152);
            this.simpleButtonBuzz.Name = "simpleButtonBuzz";
            this.simpleButtonBuzz.Size = new System.Drawing.Size(41, 23);
            this.simpleButtonBuzz.TabIndex = 1;
            this.simpleButtonBuzz.Text = "Buzz!";
            this.simpleButtonBuzz.Click += new System.EventHandler(this.simpleButtonBuzz_Click);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.richTextBox1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.richTextBox2);
            this.splitContainerControl1.Panel2.Controls.Add(this.simpleButtonBuzz);
            this.splitContainerControl1.Panel2.Controls.Add(this.pictureEdit2);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(578, 376);
            this.splitContainerControl1.SplitterPosition = 192;
            this.splitContainerControl1.TabIndex = 2;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // ConversationControl
            // 
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "ConversationControl";
            this.Size = new System.Drawing.Size(578, 376);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Events

        public event KeyEventHandler SendShortcutPressed;
        public event EventHandler SendBuzz;

        #endregion

        public ConversationControl(User partner)
        {
            InitializeComponent();
            this.partner = partner;
            UpdatePartnerInfo();
            // The Changed handler is attached only when there is a real partner.
            if(this.partner != null)
            {
                this.partner.Changed += new ObjectChangeEventHandler(partner_Changed);
            }
            //Remove context menu for picture
            this.pictureEdit2.ContextMenu = null;
            //Hide close button
            this.ShowCloseButton = DevExpress.Utils.DefaultBoolean.False;
            //ReadOnly for history control
            this.richTextBox1.ReadOnly = true;
            // Gives the read-only history the same background as the input box.
            this.richTextBox1.BackColor = this.richTextBox2.BackColor;
        }

        void partner_Changed(object sender, ObjectChangeEventArgs e)
        {
            UpdatePartnerInfo();
        }

        private delegate void UpdatePartnerDel();
        private void UpdatePartnerInfo()
        {
            try
            {
                // Changed may be raised off the UI thread; in that case Invoke re-enters this
                // method synchronously on the control's thread.
                if(InvokeRequired)
                {
                    UpdatePartnerDel del = new UpdatePartnerDel(UpdatePartnerInfo);
                    Invoke(del);
                }
                else
                {
                    if (partner == null)
                    {
                        // Name holds the partner's id string, or the empty Guid's string for the
                        // shared tab.
                        this.Name = Guid.Empty.ToString();
                        this.Text = "All Users";
                    }
                    else
                    {
                        // A partner without a picture leaves the designer's default image in
                        // place.
                        if(partner.Picture != null)
                        {
                            this.pictureEdit2.Image = partner.Picture;
                        }
                        this.Name = partner.OidString;
                        this.Text = partner.FullName;
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Both inputs are complete RTF documents. Removing rtf2's first six characters (its
        /// "{\rtf1" opening) and rtf1's last five characters lets rtf2's body continue inside
        /// rtf1's group, with textBetween placed at the join. If either string is shorter than six
        /// characters, the other one is returned unchanged.
        /// </summary>
        private string ConcateRtf(string rtf1, string rtf2, string textBetween)
        {
            if (rtf2.Length < 6)
            {
                return rtf1;
            }
            if (rtf1.Length < 6)
            {
                return rtf2;
            }
            string rtf2Trimmed = textBetween + rtf2.Substring(6);
            string rtf1Trimmed = rtf1.Substring(0, rtf1.Length - 5);
            return rtf1Trimmed + rtf2Trimmed;
        }

        public string GetSendMessageRtf()
        {
            string text = this.richTextBox2.Rtf;
            // Reading and then clearing means each message is returned once; a second call returns
            // the RTF of an empty box.
            this.richTextBox2.Text = "";
            return text;
        }

        public void SetMessageTextRtf(string messageText, bool incoming)
        {
            if (string.IsNullOrEmpty(messageText))
            {
                return;
            }
            // ">> " marks incoming and "<< " outgoing text. The prefix is inserted as raw text at
            // the RTF join.
            String prefix = "";
            if (incoming)
            {
                prefix = ">> ";
            }
            else
            {
                prefix = "<< ";
            }
            // The whole history RTF is rebuilt and reassigned for every message.
            this.richTextBox1.Rtf = ConcateRtf(this.richTextBox1.Rtf, messageText, prefix);
            this.ScrollToEnd();

            SetUnreadMarker();
        }

        private void ScrollToEnd()
        {
            // Moving the caret to the end before ScrollToCaret brings the newest line into view.
            this.richTextBox1.Select(this.richTextBox1.Text.Length, 0);
            this.richTextBox1.ScrollToCaret();
        }

        private void SetUnreadMarker()
        {
            // No marker is added without a tab control, on the selected tab, or when a star is
            // already present, so at most one star is ever added.
            if (TabControl == null)
            {
                return;
            }
            if (TabControl.SelectedTabPage == this)
            {
                return;
            }
            if (this.Text.EndsWith("*"))
            {
                return;
            }
            this.Text += "*";
            Appearance.Header.Font = new Font(this.Font, FontStyle.Bold);
        }

        public void HideUnreadMarker()
        {
            if (this.Text.EndsWith("*"))
            {
                // Removes a single trailing star only; the header font goes back to regular in
                // every case.
                this.Text = this.Text.Substring(0, this.Text.Length - 1);
            }
            this.Appearance.Header.Font = new Font(this.Font, FontStyle.Regular);
        }

        internal void SetOffline()
        {
            // Disabling the input box is what makes IsOnline false; the offline notice is written
            // into the disabled box.
            this.richTextBox2.Enabled = false;
            this.richTextBox2.Text = string.Format(Strings.CHAT_USER_OFFLINE, this.Text = (partner == null) ? "" : partner.FullName);
        }

        internal void SetOnline()
        {
            // Clears the offline notice as well as enabling input again.
            this.richTextBox2.Enabled = true;
            this.richTextBox2.Text = "";
        }

        public bool IsOnline
        {
            get
            {
                return this.richTextBox2.Enabled;
            }
        }

        private void richTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Networking.OpenWebsiteAsync(e.LinkText);
        }

        private void richTextBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if(SendShortcutPressed != null)
            {
                // Acts only when a handler is attached. Handled and SuppressKeyPress stop
                // Ctrl+Enter from inserting a newline into the message.
                if (e.Control && e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    //The user pressed Ctrl + Enter -> Send message
                    SendShortcutPressed(this, e);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
        }

        private void simpleButtonBuzz_Click(object sender, EventArgs e)
        {
            if (SendBuzz != null)
            {
                // Raised with this page as sender, so the owner can tell which conversation asked
                // for the buzz.
                SendBuzz(this, e);
            }
        }
    }

}
