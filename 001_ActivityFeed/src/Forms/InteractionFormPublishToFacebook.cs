/*
 * Composes a Facebook post (a plain message, or a link, photo, event or note attachment) and
 * passes it to observers through Notify as a "PublishToFacebook" event. Recipients are picked by
 * double-clicking the address book list box, which moves them from its data source into
 * RecipientList, capped at 20. Opening or closing the address book shifts controls by 30 pixels
 * and changes the width by 150. ResizeLayout then recomputes heights from the Attachment and
 * AddressbookOpen flags. Sending runs Notify asynchronously and reports its boolean result in a
 * message box. SetAlbums passes album lists to a photo attachment on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ActivityFeed.Base;
using ActivityFeed.Base.Observer;
using ActivityFeed.Forms.AttachmentPanels;
using ActivityFeed.Resources;
using ActivityFeed.SocialNetworks.Facebook;
using ActivityFeed.SocialNetworks.Facebook.Connection;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace ActivityFeed.Forms
{
    public class InteractionFormPublishToFacebook : InteractionFormBase, IObservable
    {
        #region Members

        /// <summary>
        /// Matches Notify's signature, so Notify can run on a thread-pool thread through
        /// BeginInvoke and its bool result can be read back with EndInvoke.
        /// </summary>
        private delegate bool NotifyDelegate(ObserverEventArgs args);
        /// <summary>
        /// Lets SetAlbums re-enter itself on the form's UI thread through Control.BeginInvoke when
        /// it is called from another thread.
        /// </summary>
        private delegate void SetAlbumsDelegate(List<FacebookAlbum> list);

        private System.ComponentModel.IContainer components = null;
        private DXValidationProvider ValidationProvider;
        /// <summary>
        /// Latest album list from SetAlbums. It is cleared and refilled on each call, and it is the
        /// list handed to a photo attachment as its data source.
        /// </summary>
        private List<FacebookAlbum> albums;
        /// <summary>
        /// Holds the delegate of the most recent send. Each click on Send overwrites it.
        /// </summary>
        private NotifyDelegate notifyDelegate;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Opens the form with a note attachment prefilled from NodeContent.
        /// </summary>
        public InteractionFormPublishToFacebook(string NodeContent)
        {
            InitializeComponent();
            InitializeUserComponents();
            // The form stays hidden while the note is attached, so the layout changes made by
            // AddAttachment happen before it is shown.
            this.Visible = false;
            AddAttachment(new AttachmentNote(NodeContent));
            this.Visible = true;
            Focus();
        }

        /// <summary>
        /// Opens the form with the address book loaded from ContactList and the accounts whose
        /// UserID is in UserIds already added as recipients.
        /// </summary>
        public InteractionFormPublishToFacebook(List<string> UserIds, List<Account> ContactList)
        {
            InitializeComponent();
            InitializeUserComponents(ContactList);

            // The loop walks a copy because matching accounts are removed from
            // AddressbookDataSource inside it.
            List<Account> tmp = new List<Account>();
            tmp.AddRange(AddressbookDataSource);

            foreach (Account account in tmp)
            {
                // Only the first 20 matches are added; later matching accounts stay in the address
                // book.
                if (UserIds.Contains(account.UserID) && RecipientList.Count < 20)
                {
                    this.RecipientList.Add(account);
                    this.RecipientsFlowLayout.Controls.Add(new UserMiniPanel(account.DisplayName, string.IsNullOrEmpty(account.UserID) ? account.UserID.ToString() : account.UserID, this));
                    // Moving the account out of the data source keeps it from being offered twice.
                    // The CurrencyManager refresh makes the list box show the removal.
                    this.AddressbookDataSource.Remove(account);
                    ((System.Windows.Forms.CurrencyManager)this.AddressbookListBox.BindingContext[this.AddressbookListBox.DataSource]).Refresh();
                }
            }
            btnSend.Enabled = true;
            btnSend.ForeColor = System.Drawing.Color.Black;
            // Toggles the address book, which also re-runs ResizeLayout around the recipients just
            // added.
            AddressbookToggle();
            Visible = true;
            Focus();
        }

        /// <summary>
        /// Opens an empty form for a plain message with no attachment or preselected recipients.
        /// </summary>
        public InteractionFormPublishToFacebook()
        {
            InitializeComponent();
            InitializeUserComponents();
            Focus();
        }

        #endregion Constructors

        #region Methods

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
        /// Designer generated code
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InteractionFormPublishToFacebook));
            this.ValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject.Properties)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.AccessibleDescription = null;
            this.btnReset.AccessibleName = null;
            this.btnReset.BackgroundImage = null;
            this.btnReset.Font = null;
            this.btnReset.FlatAppearance.BorderSize = 0;
            this.btnReset.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            this.btnClose.BackgroundImage = null;
            this.btnClose.Font = null;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaption;
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.AccessibleDescription = null;
            this.btnSend.AccessibleName = null;
            this.btnSend.BackgroundImage = null;
            this.btnSend.Font = null;
            this.btnSend.FlatAppearance.BorderSize = 0;
            this.btnSend.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // AddressbookListBox
            // 
            resources.ApplyResources(this.AddressbookListBox, "AddressbookListBox");
            this.AddressbookListBox.AccessibleDescription = null;
            this.AddressbookListBox.AccessibleName = null;
            this.AddressbookListBox.BackgroundImage = null;
            this.AddressbookListBox.Font = null;
            this.AddressbookListBox.DoubleClick += new System.EventHandler(this.addressbook_DoubleClick);
            // 
            // btnAddressbook
            // 
            resources.ApplyResources(this.btnAddressbook, "btnAddressbook");
            this.btnAddressbook.AccessibleDescription = null;
            this.btnAddressbook.AccessibleName = null;
            this.btnAddressbook.BackgroundImage = null;
            this.btnAddressbook.Font = null;
            this.btnAddressbook.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnAddressbook.FlatAppearance.BorderSize = 0;
            this.btnAddressbook.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.btnAddressbook.Click += new System.EventHandler(this.btnAddressbook_Click_1);
            // 
            // tbSubject
            // 
            resources.ApplyResources(this.tbSubject, "tbSubject");
            this.tbSubject.BackgroundImage = null;
            this.tbSubject.EditValue = null;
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
            // 
            // btnPhoto
            // 
            resources.ApplyResources(this.btnPhoto, "btnPhoto");
            this.btnPhoto.AccessibleDescription = null;
            this.btnPhoto.AccessibleName = null;
            this.btnPhoto.BackgroundImage = null;
            this.btnPhoto.Font = null;
            this.btnPhoto.FlatAppearance.BorderSize = 0;
            // 
            // btnEvent
            // 
            resources.ApplyResources(this.btnEvent, "btnEvent");
            this.btnEvent.AccessibleDescription = null;
            this.btnEvent.AccessibleName = null;
            this.btnEvent.BackgroundImage = null;
            this.btnEvent.Font = null;
            this.btnEvent.FlatAppearance.BorderSize = 0;
            // 
            // btnLink
            // 
            resources.ApplyResources(this.btnLink, "btnLink");
            this.btnLink.AccessibleDescription = null;
            this.btnLink.AccessibleName = null;
            this.btnLink.BackgroundImage = null;
            this.btnLink.Font = null;
            this.btnLink.FlatAppearance.BorderSize = 0;
            // 
            // labelAttachment
            // 
            resources.ApplyResources(this.labelAttachment, "labelAttachment");
            this.labelAttachment.AccessibleDescription = null;
            this.labelAttachment.AccessibleName = null;
            this.labelAttachment.Font = null;
            // 
            // panelButtons
            // 
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.AccessibleDescription = null;
            this.panelButtons.AccessibleName = null;
            this.panelButtons.BackgroundImage = null;
            this.panelButtons.Font = null;
            // 
            // btnNote
            // 
            resources.ApplyResources(this.btnNote, "btnNote");
            this.btnNote.AccessibleDescription = null;
            this.btnNote.AccessibleName = null;
            this.btnNote.BackgroundImage = null;
            this.btnNote.Font = null;
            this.btnNote.FlatAppearance.BorderSize = 0;
            // 
            // InteractionFormPublishToFacebook
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InteractionFormPublishToFacebook";
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject.Properties)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValidationProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Initializes all user related components in this class.
        /// </summary>
        protected void InitializeUserComponents()
        {
            // Runs the base setup first, then creates the album list so SetAlbums and a photo
            // attachment find a non-null list.
            base.InitializeUserComponents();
            albums = new List<FacebookAlbum>();
        }

        /// <summary>
        /// Handles the event when the reset
        /// button is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> instance that contains the event data.</param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Puts the form back to its starting state. The subject is cleared with the status
            // prompt, recipients and their panels are removed, and observers are asked to update
            // the address book. Any attachment is removed and an open address book is closed.
            ValidationProvider.Validate();
            this.tbSubject.Text = null;
            this.tbSubject.Properties.NullValuePrompt = Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS;
            RecipientList.Clear();
            Notify(new ObserverEventArgs("UpdateAddressbook"));
            ((System.Windows.Forms.CurrencyManager)this.AddressbookListBox.BindingContext[this.AddressbookListBox.DataSource]).Refresh();
            RecipientsFlowLayout.Controls.Clear();
            // Removing the attachment and closing the address book come before ResizeLayout, so
            // the final layout falls into its branch for no attachment and a closed address book.
            if (Attachment)
                RemoveAttachment();
            if (AddressbookOpen)
                AddressbookToggle();
            // Cleared because the toggle above records the pre-toggle state into
            // OldAdressbookState.
            OldAdressbookState = false;
            ResizeLayout();
        }

        /// <summary>
        /// Handles the event when the send button is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> instance that contains the event data.</param>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // Builds the event payload as a dictionary with "type" (the GraphPublish kind),
            // "uniqueIDs" (target user IDs) and "parameter" (the name/value pairs for the post).
            List<string> contacts = new List<string>();
            Dictionary<string, object> obj = new Dictionary<string, object>();
            System.Collections.Specialized.NameValueCollection param = new System.Collections.Specialized.NameValueCollection();

            // Recipient IDs are collected only while the address book is open; otherwise contacts
            // stays empty.
            if (AddressbookOpen)
            {
                foreach (Account account in RecipientList)
                {
                    contacts.Add(account.UserID.ToString());
                }
            }
            if (Attachment)
            {
                // The attachment kind is chosen by the control's Name. Only links and plain
                // messages carry the chosen recipients; photos, events and notes get an empty ID
                // list.
                if (this.AttachmentControl.Name.Equals("links"))
                {
                    SetLoadingIcon(true);
                    obj.Add("uniqueIDs", contacts);
                    param.Add("message", this.tbSubject.Text);
                    obj.Add("type", GraphAPI.GraphPublish.links);
                    AttachmentLink link = (AttachmentLink)this.AttachmentControl;
                    if (!string.IsNullOrEmpty(link.LinkPictureUrl))
                        param.Add("picture", link.LinkPictureUrl);
                    if (!string.IsNullOrEmpty(link.LinkUrl))
                        param.Add("link", link.LinkUrl);
                    param.Add("persistent", link.LinkPersistent.ToString());
                }
                else if (this.AttachmentControl.Name.Equals("photos"))
                {
                    obj.Add("uniqueIDs", new List<string>());
                    param.Add("message", this.tbSubject.Text);
                    obj.Add("type", GraphAPI.GraphPublish.photos);
                    AttachmentPhoto photo = (AttachmentPhoto)this.AttachmentControl;
                    // When photo or event validation fails the method returns before the loading
                    // icon is set and before anything is sent.
                    if (photo.dxValidate())
                    {
                        SetLoadingIcon(true);
                        photo.Refresh();
                        if (!string.IsNullOrEmpty(photo.PhotoBitmapPath))
                            param.Add("media", photo.PhotoBitmapPath);
                        if (!string.IsNullOrEmpty(photo.PhotoAlbumId))
                            param.Add("album", photo.PhotoAlbumId);
                    }
                    else return;
                }
                else if (this.AttachmentControl.Name.Equals("events"))
                {
                    obj.Add("uniqueIDs", new List<string>());
                    AttachmentEvent _event = (AttachmentEvent)this.AttachmentControl;
                    obj.Add("type", GraphAPI.GraphPublish.events);
                    if (_event.dxValidate())
                    {
                        SetLoadingIcon(true);
                        // The subject goes in as the description first. Set replaces it with the
                        // event's own description when that is not empty, so the subject is used
                        // only as a fallback.
                        param.Add("description", this.tbSubject.Text);
                        if (!string.IsNullOrEmpty(_event.EventName))
                            param.Add("name", _event.EventName);
                        if (!string.IsNullOrEmpty(_event.EventDescription))
                            param.Set("description", _event.EventDescription);
                        if (!string.IsNullOrEmpty(_event.EventLocation))
                            param.Add("location", _event.EventLocation);

                        DateTime start = _event.EventStart;
                        // Both times are formatted with Tools.GetFBDateTime.
                        param.Add("start_time", Tools.GetFBDateTime(start));
                        DateTime end = _event.EventEnd;
                        param.Add("end_time", Tools.GetFBDateTime(end));
                    }
                    else return;
                }
                else if (this.AttachmentControl.Name.Equals("notes"))
                {
                    
                    SetLoadingIcon(true);
                    obj.Add("uniqueIDs", new List<string>());
                    param.Add("subject", this.tbSubject.Text);
                    obj.Add("type", GraphAPI.GraphPublish.notes);

                    AttachmentNote note = (AttachmentNote)this.AttachmentControl;
                    if (!string.IsNullOrEmpty(note.NoteMessage))
                        param.Add("message", note.NoteMessage);

                }
            }
            else
            {
                SetLoadingIcon(true);
                obj.Add("type", GraphAPI.GraphPublish.feed);
                obj.Add("uniqueIDs", contacts);
                param.Add("message", this.tbSubject.Text);
            }
            // Every branch stores its name/value pairs under the same "parameter" key.
            obj.Add("parameter", param);
            // Passed as the async state because the callback needs this same delegate instance
            // for EndInvoke; each send replaces the field.
            notifyDelegate = new NotifyDelegate(Notify);
            notifyDelegate.BeginInvoke(new ObserverEventArgs("PublishToFacebook", obj), new AsyncCallback(sendResultCallback), notifyDelegate);
        }

        /// <summary>
        /// Runs on the thread-pool thread that executed Notify. It clears the loading icon and
        /// shows success or failure according to Notify's return value.
        /// </summary>
        private void sendResultCallback(IAsyncResult ar)
        {
            // The icon is cleared before EndInvoke, so an exception that EndInvoke rethrows from
            // Notify does not leave it spinning.
            SetLoadingIcon(false);
            bool result = ((NotifyDelegate)ar.AsyncState).EndInvoke(ar);
            if (result)
                MessageBox.Show(Strings.SUCCESSFULLY_PUBLISHED_TO, Strings.SUCCESS);
            else
                MessageBox.Show(Strings.PUBLISHING_TO_FACEBOOK_FAILED, Strings.FAILURE);
        }

        /// <summary>
        /// Stores the albums and, if the current attachment is a photo attachment, sets them as its
        /// data source. Off the UI thread it only stores them and queues itself with the same list
        /// through BeginInvoke; the queued call stores them again and sets the data source.
        /// </summary>
        internal void SetAlbums(List<FacebookAlbum> list)
        {
            if (albums == null)
                albums = new List<FacebookAlbum>();
            albums.Clear();
            albums.AddRange(list);
            try
            {
                // Only a photo attachment uses albums; for any other attachment, or none, the list
                // is just kept for later.
                if (AttachmentControl != null && AttachmentControl.GetType().Equals(new AttachmentPhoto().GetType()))
                {
                    if (!this.InvokeRequired)
                    {
                        ((AttachmentPhoto)AttachmentControl).setDataSource(albums);
                    }
                    else
                    {
                        try
                        {
                            SetAlbumsDelegate setAlbums = new SetAlbumsDelegate(SetAlbums);
                            this.BeginInvoke(setAlbums, new object[] { list });
                        }
                        catch (Exception e)
                        {
                            if (DEBUG)
                                Logger.InfoInstance.WriteLog(e.Message, e.StackTrace, "InteractionFormPublishToFacebook.SetAlbums()");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (DEBUG)
                    Logger.InfoInstance.WriteLog(e.Message, e.StackTrace, "InteractionFormPublishToFacebook.SetAlbums() [AUSSEN]");
            }
        }
        /// <summary>
        /// Opens or closes the addressbook.
        /// </summary>
        protected override void AddressbookToggle()
        {
            // Records the state before toggling, so OldAdressbookState always holds the previous
            // value.
            OldAdressbookState = AddressbookOpen;
            int controlPositionDifference = 30;
            // Closing reverses the opening steps: the width shrinks by 150, the form moves down 30
            // and the subject, buttons and address book button move up 30. The recipients are
            // dropped and Send is re-enabled for a plain post.
            if (AddressbookOpen)
            {
                AddressbookOpen = false;
                this.Width -= 150;
                if (!Attachment)
                {
                    // Without an attachment the height is set to 100 here, but ResizeLayout at the
                    // end sets it to 102.
                    this.Height = 100;
                }
                else
                {
                    this.AttachmentControl.Top -= controlPositionDifference;
                    this.Height = this.Height = this.Height - controlPositionDifference;
                }
                this.Top += controlPositionDifference;
                RecipientsFlowLayout.Visible = false;
                tbSubject.Top -= controlPositionDifference;
                panelButtons.Top -= controlPositionDifference;
                btnAddressbook.Top -= controlPositionDifference;
                // An empty subject gets the link prompt when a link is attached and the status
                // prompt otherwise.
                if (string.IsNullOrEmpty(this.tbSubject.Text))
                {
                    this.tbSubject.Text = null;
                    if (Attachment && AttachmentControl.GetType().Equals(new AttachmentLink().GetType()))
                    {
                        this.tbSubject.Properties.NullValuePrompt = Strings.INTERACTIONFORM_SUBJECTNULLVALUE_LINK_MESSAGE;
                    }
                    else
                    {
                        this.tbSubject.Properties.NullValuePrompt = Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS;
                    }
                }
                btnSend.Enabled = true;
                btnSend.ForeColor = System.Drawing.Color.Black;
                RecipientsFlowLayout.Controls.Clear();
                RecipientList.Clear();
            }
            else
            {
                // Opening first asks observers to refresh the address book, then widens the form
                // by 150 and moves it up 30 while moving controls down 30. The button panel stays
                // hidden while it is moved.
                Notify(new ObserverEventArgs("UpdateAddressbook"));
                AddressbookOpen = true;
                panelButtons.Visible = false;
                this.Top -= controlPositionDifference;
                if (!Attachment)
                {
                    this.Height = 200;
                }
                this.Width += 150;
                RecipientsFlowLayout.Visible = true;
                tbSubject.Top += controlPositionDifference;
                panelButtons.Top += controlPositionDifference;
                btnAddressbook.Top += controlPositionDifference;
                if (string.IsNullOrEmpty(this.tbSubject.Text))
                {
                    this.tbSubject.Text = null;
                    this.tbSubject.Properties.NullValuePrompt = Strings.INTERACTIONFORM_SUBJECTNULLVALUE_MESSAGE;
                }
                panelButtons.Visible = true;
                if (Attachment)
                    this.AttachmentControl.Top += controlPositionDifference;
            }
            // Runs after both branches. Its per-case heights replace the ones set above; for
            // example, opening without an attachment ends at no less than 200.
            ResizeLayout();
        }

        #endregion Methods
        private void btnAddressbook_Click_1(object sender, EventArgs e)
        {
            AddressbookToggle();
        }
        /// <summary>
        /// Hanles the event when double-clicking an item of
        /// the addressbook.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> instance that contains the event data.</param>
        protected void addressbook_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with nothing selected gives null and is ignored. So are accounts
            // already chosen and any add past 20 recipients.
            Account identity = (Account)((ListBox)sender).SelectedItem;
            if (identity != null && !RecipientList.Contains(identity) && RecipientList.Count < 20)
            {
                RecipientList.Add(identity);
                RecipientsFlowLayout.Controls.Add(new UserMiniPanel(identity.DisplayName, identity.UserID, this));
                btnSend.Enabled = true;
                btnSend.ForeColor = System.Drawing.Color.Black;
                // The account leaves the address book list as it joins the recipients; the refresh
                // updates the list box's binding.
                AddressbookDataSource.Remove(identity);
                ((System.Windows.Forms.CurrencyManager)AddressbookListBox.BindingContext[AddressbookListBox.DataSource]).Refresh();
            }
            ResizeLayout();
        }

        /// <summary>
        /// Resizes the layout of this form.
        /// </summary>
        protected override void ResizeLayout()
        {
            // Chooses one of four layouts from Attachment and AddressbookOpen, using 7-pixel gaps
            // between stacked controls.
            if (Attachment && !AddressbookOpen)
            {
                // Closed address book with an attachment: the height follows the attachment. For
                // example, a 150-pixel attachment gives 110 + 150 = 260.
                this.Height = 110 + this.AttachmentControl.Height;
                this.tbSubject.Top = 10;
                this.panelButtons.Top = tbSubject.Top + tbSubject.Height + 7;
            }
            else if (!Attachment && AddressbookOpen)
            {
                // Open address book without an attachment: the subject sits 7 below the recipient
                // panels. For example, panels ending at 60, a 20-high subject and 30-high buttons
                // give subject 67, buttons 94, and 94 + 30 + 45 = 169, raised to the 200 minimum.
                int contactsFlowLayoutEndPos = RecipientsFlowLayout.Top + RecipientsFlowLayout.Height;
                this.tbSubject.Top = contactsFlowLayoutEndPos + 7;
                this.panelButtons.Top = tbSubject.Top + tbSubject.Height + 7;

                int formHeight = panelButtons.Top + panelButtons.Height + 45;
                formHeight = formHeight > 200 ? formHeight : 200;
                this.Height = formHeight;
                // The address book list box is stretched to end 45 pixels above the form's bottom
                // edge.
                this.AddressbookListBox.Height = this.Height - this.AddressbookListBox.Top - 45;
            }
            else if (Attachment && AddressbookOpen)
            {
                int contactsFlowLayoutEndPos = RecipientsFlowLayout.Top + RecipientsFlowLayout.Height;
                this.tbSubject.Top = contactsFlowLayoutEndPos + 7;
                this.panelButtons.Top = tbSubject.Top + tbSubject.Height + 7;
                // With both open, the attachment is stacked 7 below the buttons. The form ends 40
                // below it, with no minimum height.
                this.AttachmentControl.Top = panelButtons.Top + panelButtons.Height + 7;
                int formHeight = AttachmentControl.Top + AttachmentControl.Height + 40;
                this.Height = formHeight;
                this.AddressbookListBox.Height = this.Height - this.AddressbookListBox.Top - 45;
            }
            else
            {
                // Neither open: fixed height 102, with the subject at 10 and the buttons 7 below
                // it.
                this.Height = 102;
                this.tbSubject.Top = 10;
                this.panelButtons.Top = tbSubject.Top + tbSubject.Height + 7;
            }
        }
    }
}
