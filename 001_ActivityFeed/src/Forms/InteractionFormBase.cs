/*
 * Runs a dialog for composing an interaction: a subject editor, an address book list, a recipient
 * panel and at most one attachment control (link, photo, event or note) shown below the button
 * panel. The attachment buttons toggle, replace or add that control and grow or shrink the form to
 * fit it, then call the virtual ResizeLayout and AddressbookToggle hooks. These hooks do nothing
 * in this class. The form also acts as an observable: it sends string-named actions such as
 * "UpdateAddressbook" and "GetAlbums" to its registered observers. The address book list box stays
 * bound to AddressbookDataSource, so that list is edited in place and its binding refreshed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ActivityFeed.Base;
using ActivityFeed.Base.Observer;
using ActivityFeed.Forms.AttachmentPanels;
using ActivityFeed.Resources;
using ActivityFeed.SocialNetworks.Facebook;

namespace ActivityFeed.Forms
{
    /// <summary>
    /// This class represents the form from which the user can sends interactions to Facebook.
    /// </summary>
    public partial class InteractionFormBase : DevExpress.XtraEditors.XtraForm, IObservable
    {
        /// <summary>
        /// Cached delegate used by SetLoadingIcon to call itself on the UI thread.
        /// </summary>
        private SetLoadingIconDelegate setLoadingIconDelegate;

        #region Properties

        /// <summary>
        /// True while the address book is shown; it picks the subject prompt and whether Send is
        /// disabled when recipients run out.
        /// </summary>
        protected bool AddressbookOpen { get; set; }
        protected List<IObserver> ObserverList { get; set; }
        protected List<Account> RecipientList { get; set; }
        protected List<Account> AddressbookDataSource { get; set; }
        protected bool Attachment { get; set; }
        protected UserControl AttachmentControl { get; set; }
        protected Account CurrentUser { get; set; }
        /// <summary>
        /// Address book state saved by btnLink_Click, so that removing a link attachment can reopen
        /// the address book.
        /// </summary>
        protected bool OldAdressbookState { get; set; }
        public bool DEBUG { get; private set; }
        #endregion
        #region Constructors
        public InteractionFormBase()
        {
            InitializeComponent();
            
            AddressbookOpen = false;
            
            OldAdressbookState = false;
            
            ObserverList = new List<IObserver>();

            RecipientList = new List<Account>();

            AddressbookDataSource = new List<Account>();

            // A blank FacebookAccount with an empty name, so CurrentUser is never null before a
            // real user is known.
            CurrentUser = new FacebookAccount();
            CurrentUser.Name = "";

            Attachment = false;
            
            // Binds the list box to the same list instance that SetAddressbook and RemoveRecipient
            // later change in place.
            AddressbookListBox.DataSource = AddressbookDataSource;
            
            AddressbookListBox.ValueMember = "UserID";

            AddressbookListBox.DisplayMember = "DisplayName";
            
            AddressbookListBox.Refresh();
            
            Top = MousePosition.Y;
            
            Left = MousePosition.X;

            Height = Height;
            
            Focus();
        }
        #endregion

        protected virtual void InitializeUserComponents()
        {
            DEBUG = false;

            // Observers are asked to refresh the address book before the list box is rebound
            // below; ObserverList is replaced with a new empty list further down.
            Notify(new ObserverEventArgs("UpdateAddressbook"));

            if (AddressbookDataSource == null)
            {
                AddressbookDataSource = new List<Account>();
            }

            AddressbookListBox.DataSource = AddressbookDataSource;

            AddressbookListBox.ValueMember = "UserID";

            // Replaces the "DisplayName" display member set in the constructor, so entries show by
            // Name from here on.
            AddressbookListBox.DisplayMember = "Name";

            AddressbookListBox.Refresh();

            MinimizeBox = false;

            MaximizeBox = false;

            AddressbookOpen = false;

            ObserverList = new List<IObserver>();

            RecipientList = new List<Account>();

            tbSubject.Properties.NullValuePrompt = Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS;
            
            StartPosition = FormStartPosition.CenterScreen;
        }

        protected void InitializeUserComponents(List<Account> ContactList)
        {
            AddressbookDataSource = new List<Account>();

            // List<T>.Remove matches by Equals, so this newly built account removes an entry only
            // if Account equality treats it as equal to one in ContactList.
            FacebookAccount forToRemove = new FacebookAccount()
                                              {
                                                  UserID = "0",
                                                  FirstName = "Facebook",
                                                  LastName = "Pages"
                                              };
            
            ContactList.Remove(forToRemove);
            
            AddressbookDataSource.AddRange(ContactList);
            
            InitializeUserComponents();
        }

        #region Events

        /// <summary>
        /// Close the form.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        private void btnLink_Click(object sender, EventArgs e)
        {
            // Saved before the address book is closed, so RestoreAddressbookState can reopen it
            // when the link is toggled off.
            OldAdressbookState = AddressbookOpen;

            // Clicking the type that is already attached removes it; a different type replaces it;
            // with nothing attached, a new control is added.
            if (Attachment)
            {
                if (AttachmentControl.GetType() == new AttachmentLink().GetType())
                {
                    RemoveAttachment();

                    RestoreAddressbookState();
                }
                else
                {
                    CloseAddressbookForAttachment(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_LINK_MESSAGE);
                    
                    OverrideAttachment(new AttachmentLink());

                    // Unlike photo, event and note, a link attachment leaves the address book
                    // usable.
                    btnAddressbook.Enabled = true;
                }
            }
            else
            {
                CloseAddressbookForAttachment(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_LINK_MESSAGE);

                AddAttachment(new AttachmentLink());
            }

            ResizeLayout();
        }

        private void btnPhoto_Click(object sender, EventArgs e)
        {
            if (Attachment)
            {
                if (AttachmentControl.GetType() == new AttachmentPhoto().GetType())
                {
                    RemoveAttachment();

                    SetNullValueText(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS);
                }
                else
                {
                    // SetNullValueText changes the prompt only while the subject is empty; the
                    // call on the next step then sets the photo title prompt over it.
                    SetNullValueText(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS);

                    CloseAddressbookForAttachment(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_PHOTO_TITLE);
                    
                    OverrideAttachment(new AttachmentPhoto());

                    // Observers are asked to supply albums for the new photo control.
                    Notify(new ObserverEventArgs("GetAlbums"));

                    btnAddressbook.Enabled = false;
                }
            }
            else
            {
                CloseAddressbookForAttachment(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_PHOTO_TITLE);
                
                AddAttachment(new AttachmentPhoto());

                Notify(new ObserverEventArgs("GetAlbums"));

                btnAddressbook.Enabled = false;
            }

            ResizeLayout();
        }

        private void btnEvent_Click(object sender, EventArgs e)
        {
            if (Attachment)
            {
                if (AttachmentControl.GetType() == new AttachmentEvent().GetType())
                {
                    RemoveAttachment();

                    SetNullValueText(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS);
                }
                else
                {
                    SetNullValueText(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS);
                    
                    CloseAddressbookForAttachment(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_PUBLISH_MESSAGE);
                    
                    OverrideAttachment(new AttachmentEvent());
                    
                    btnAddressbook.Enabled = false;
                }
            }
            else
            {
                SetNullValueText(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS);
                
                CloseAddressbookForAttachment(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_PUBLISH_MESSAGE);
                
                AddAttachment(new AttachmentEvent());
                
                btnAddressbook.Enabled = false;
            }

            ResizeLayout();
        }

        private void btnNote_Click(object sender, EventArgs e)
        {
            if (Attachment)
            {
                if (AttachmentControl.GetType() == new AttachmentNote().GetType())
                {
                    RemoveAttachment();

                    SetNullValueText(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS);
                }
                else
                {
                    SetNullValueText(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS);

                    CloseAddressbookForAttachment(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_NOTE_TITLE);

                    OverrideAttachment(new AttachmentNote());

                    btnAddressbook.Enabled = false;
                }
            }
            else
            {
                CloseAddressbookForAttachment(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_NOTE_TITLE);

                AddAttachment(new AttachmentNote());

                btnAddressbook.Enabled = false;
            }

            ResizeLayout();
        }
        
        private void InteractionFormBase_ResizeEnd(object sender, EventArgs e)
        {
            // Reassigns the form's own size after a user resize ends.
            Height = Height; Width = Width;
        }

        protected void tbMainMessage_Leave(object sender, EventArgs e)
        {
            // An empty subject is set to null so the editor can show the prompt chosen below,
            // which depends on whether the address book is open.
            if (tbSubject.Text.Equals(String.Empty))
            {
                tbSubject.Text = null;

                if (AddressbookOpen)
                {
                    tbSubject.Properties.NullValuePrompt = Strings.INTERACTIONFORM_SUBJECTNULLVALUE_MESSAGE;
                }
                else
                {
                    tbSubject.Properties.NullValuePrompt = Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS;
                }
            }
        }
        
        /// <summary>
        /// Does nothing in this class; every attachment handler and RemoveRecipient calls it after
        /// changing the layout.
        /// </summary>
        protected virtual void ResizeLayout()
        {
        }

        public void SetNullValueText(string txt)
        {
            // The prompt is changed only when the subject is empty, so typed text is never
            // overwritten.
            if (String.IsNullOrEmpty(tbSubject.Text))
            {
                tbSubject.Text = null;

                tbSubject.Properties.NullValuePrompt = txt;
            }
        }

        private void CloseAddressbookForAttachment(string message)
        {
            if (AddressbookOpen)
            {
                // The address book is closed through the toggle hook before an attachment is
                // shown.
                AddressbookToggle();
            }
            
            SetNullValueText(message);
        }

        private void RestoreAddressbookState()
        {
            // Reopens the address book only if it was open before the link click and is closed
            // now; otherwise the status prompt is restored.
            if (OldAdressbookState && !AddressbookOpen)
            {
                SetNullValueText(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_MESSAGE);
                AddressbookToggle();
            }
            else
            {
                SetNullValueText(Strings.INTERACTIONFORM_SUBJECTNULLVALUE_STATUS);
            }
        }
        protected virtual void AddressbookToggle()
        {
        }

        public void SetAddressbook(List<Account> accounts, Account connectedUser)
        {
            if (accounts != null)
            {
                // The list is cleared and refilled rather than replaced, so the existing binding
                // keeps pointing at the same instance.
                AddressbookDataSource.Clear();

                AddressbookDataSource.AddRange(accounts);

                // Removal uses Account equality; a connectedUser not found in the list leaves it
                // unchanged.
                AddressbookDataSource.Remove(connectedUser);

                foreach (Account account in AddressbookDataSource)
                {
                    // Only the first account with UserID "0" is removed; the break ends the
                    // foreach right after the removal, before the enumerator can see the modified
                    // list.
                    if (account.UserID == "0")
                    {
                        AddressbookDataSource.Remove(account);
                        break;
                    }
                }

                // The list box rereads the list only after its binding's CurrencyManager is
                // refreshed on the next line, since the list was changed in place.
                AddressbookListBox.DataSource = AddressbookDataSource;

                ((CurrencyManager)AddressbookListBox.BindingContext[AddressbookListBox.DataSource]).Refresh();
            }
        }

        internal void RemoveRecipient(UserMiniPanel userMiniPanel)
        {
            RecipientsFlowLayout.Controls.Remove(userMiniPanel);

            // Loops over a copy so RecipientList can be changed inside the loop.
            List<Account> test = new List<Account>();

            test.AddRange(RecipientList);

            foreach (Account recipient in test)
            {
                // The removed recipient goes back into the address book, and only the first match
                // by UserID is moved.
                if (recipient.UserID != null && recipient.UserID.Equals(userMiniPanel.Id))
                {
                    RecipientList.Remove(recipient);
                    AddressbookDataSource.Add(recipient);
                    ((CurrencyManager)AddressbookListBox.BindingContext[AddressbookListBox.DataSource]).Refresh();
                    break;
                }
            }

            // Send is disabled and greyed only when no recipients remain and the address book is
            // closed.
            if (RecipientList.Count == 0 && !AddressbookOpen)
            {
                btnSend.Enabled = false;
                btnSend.ForeColor = System.Drawing.Color.Silver;
            }

            ResizeLayout();
        }

        protected void AddAttachment(UserControl uc)
        {
            AttachmentControl = uc;

            // Kept hidden while it is positioned and the form grows, then shown at the end.
            AttachmentControl.Visible = false;
            
            Controls.Add(AttachmentControl);

            // Places the control 10 pixels below the button panel, aligned with the subject box.
            AttachmentControl.Top = panelButtons.Top + panelButtons.Height + 10;

            AttachmentControl.Left = tbSubject.Left;

            // The form grows by the control height plus the 10-pixel gap; for example, a 120-pixel
            // control adds 130, and RemoveAttachment later subtracts the same 130.
            Height += AttachmentControl.Height + 10;

            Attachment = true;

            AttachmentControl.Visible = true;
        }

        protected void OverrideAttachment(UserControl uc)
        {
            // Needs an existing AttachmentControl; the handlers call this only while Attachment is
            // true.
            int OldHeight = AttachmentControl.Height;

            Controls.Remove(AttachmentControl);

            AttachmentControl = null;

            AttachmentControl = uc;

            AttachmentControl.Visible = false;

            Controls.Add(AttachmentControl);

            AttachmentControl.Top = panelButtons.Top + panelButtons.Height + 10;

            AttachmentControl.Left = tbSubject.Left;

            // Only the difference in height is applied, since the 10-pixel gap was already added;
            // for example, replacing a 120-pixel control with an 80-pixel one lowers Height by 40.
            Height += AttachmentControl.Height - OldHeight;

            Attachment = true;

            AttachmentControl.Visible = true;
        }

        protected void RemoveAttachment()
        {
            AttachmentControl.Visible = false;
            
            Controls.Remove(AttachmentControl);

            // Reverses AddAttachment's growth, so it has to run before AttachmentControl is
            // cleared on the next line.
            Height -= AttachmentControl.Height + 10;

            AttachmentControl = null;

            Attachment = false;

            // Photo, event and note attachments disable the address book button, so it is enabled
            // again once no attachment remains.
            btnAddressbook.Enabled = true;
        }
        delegate void SetLoadingIconDelegate(bool show);
        public void SetLoadingIcon(bool show)
        {
            // Calls from other threads are marshalled to the UI thread with Invoke, which waits
            // until the call completes.
            if (InvokeRequired)
            {
                setLoadingIconDelegate = SetLoadingIcon;
                Invoke(setLoadingIconDelegate, show);
            }
            else
            {
                if (show)
                {
                    if (AttachmentControl != null)
                    {
                        // Aligns the icon's bottom edge with the attachment's bottom edge; for
                        // example, attachment Top 200 and Height 120 with a 16-pixel icon gives
                        // Top 304. Without an attachment the icon is not shown.
                        loadingIcon.Top = AttachmentControl.Top + AttachmentControl.Height - loadingIcon.Height;
                        loadingIcon.Visible = true;
                    }
                }
                else
                {
                    loadingIcon.Visible = false;
                }

                Invalidate();
            }
        }
        #region IObservable Members

        public void AddObserver(IObserver Observer)
        {
            ObserverList.Add(Observer);
        }

        public void RemoveObserver(IObserver Observer)
        {
            ObserverList.Remove(Observer);
        }

        /// <summary>
        /// Returns true if at least one observer's Update returns true, and false when there are no
        /// observers; every observer is called either way.
        /// </summary>
        public bool Notify(ObserverEventArgs action)
        {
            //Return true if anyone is listening else false.
            bool returnValue = false;

            //Loop through all observer and notify them
            foreach (IObserver Observer in ObserverList)
            {
                if (Observer.Update(this, action))
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }
        
        #endregion
    }
}
