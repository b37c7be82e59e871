/*
 * Lets the user write a LinkedIn message with a subject, a body, up to 20 recipients picked from
 * an address book list, and an optional copy to self. A picked account moves from
 * AddressbookDataSource into RecipientList and shows as a UserMiniPanel in RecipientsFlowLayout.
 * Opening the address book widens the form by 150 and sends an "UpdateAddressbook" notification to
 * refill the list; closing it drops every picked recipient. Sending checks both text fields, packs
 * them into a dictionary and runs Notify asynchronously, and sendResultCallback reports the
 * result. ResizeLayout stacks the controls again after each change.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using ActivityFeed.Base;
using ActivityFeed.Resources;
using ActivityFeed.Base.Observer;


namespace ActivityFeed.Forms
{
    public partial class MailBoxFormLinkedIn : InteractionFormBase
    {
        public MailBoxFormLinkedIn()
        {
            InitializeComponent();
            InitializeUserComponents();
            ResizeLayout();
        }

        /// <summary>
        /// Preselects the accounts whose UserID is in UserIds, adding at most 20 in address book
        /// order; selfcopy checks getMailCopy first.
        /// </summary>
        public MailBoxFormLinkedIn(List<string> UserIds, List<Account> ContactList,bool selfcopy)
        {
            InitializeComponent();
            InitializeUserComponents(ContactList);
            if (selfcopy)
            {
                getMailCopy.Checked = true;
            }
                // Loops over a copy because the loop removes accounts from AddressbookDataSource,
                // and removing items from the list being enumerated would throw.
                List<Account> temp = new List<Account>();
            temp.AddRange(AddressbookDataSource);

            foreach(Account account in temp)
            {
                // With 25 matching accounts, the first 20 become recipients and the other 5 stay
                // in the address book.
                if (UserIds.Contains(account.UserID) && RecipientList.Count < 20)
                {
                    RecipientList.Add(account);
                    RecipientsFlowLayout.Controls.Add(new UserMiniPanel(account.DisplayName, string.IsNullOrEmpty(account.UserID) ? account.UserID.ToString() : account.UserID, this));
                    this.AddressbookDataSource.Remove(account);
                    (AddressbookListBox.BindingContext[AddressbookListBox.DataSource] as CurrencyManager).Refresh();
                }
            }
            btnSend.Enabled = true;
            btnSend.ForeColor = System.Drawing.Color.Black;
            // Called after recipients are added, so if the address book was already open this
            // closes it and clears those recipients again.
            AddressbookToggle();
            this.Visible = true;
            this.Focus();
        }


        protected override void InitializeUserComponents()
        {
            base.InitializeUserComponents();
            panelButtons.Visible   = true;
            btnEvent.Visible   = false;
            btnLink.Visible    = false;
            btnNote.Visible    = false;
            btnPhoto.Visible   = false;
            labelAttachment.Visible = false;

            // Send stays disabled until a recipient is added or getMailCopy is checked.
            btnSend.Enabled    = false;

            this.tbSubject.Text   = null;
            this.tbMessage.Text     = null;
            btnClose.Focus();
        }
        #region Events

        protected virtual void btnNew_Click(object sender, EventArgs e)
        {
            ResetForm();
        }
        /// <summary>
        /// The toggle closes an open address book and clears recipients. The "UpdateAddressbook"
        /// notification then refills the list, so accounts removed while picking become selectable
        /// again.
        /// </summary>
        protected virtual void ResetForm()
        {

            this.tbSubject.Text = null;
            this.tbMessage.Text = null;
            if (AddressbookOpen) AddressbookToggle();
            RecipientList.Clear();
            Notify(new ObserverEventArgs("UpdateAddressbook"));
            (AddressbookListBox.BindingContext[AddressbookListBox.DataSource] as CurrencyManager).Refresh();
            RecipientsFlowLayout.Controls.Clear();
            ResizeLayout();
        }

        /// <summary>
        /// Validate applies the IsNotBlank rules set on tbSubject and tbMessage; if either is
        /// blank, nothing is sent.
        /// </summary>
        protected virtual void btnSend_Click(object sender, EventArgs e)
        {
            if (ValidationProvider.Validate())
            {
                List<string> recipientIDs = new List<string>();
                foreach (Account recipient in RecipientList)
                {
                    recipientIDs.Add(recipient.UserID);
                }
                Dictionary<string, object> receiveArgs = new Dictionary<string, object>();
                receiveArgs.Add("subject", tbSubject.Text);
                receiveArgs.Add("message", tbMessage.Text);
                receiveArgs.Add("recipients", recipientIDs);
                // Sent as the string "true" or "false", not as a bool.
                receiveArgs.Add("getMailCopy", getMailCopy.Checked?"true":"false");
                // BeginInvoke runs Notify on a thread-pool thread. The delegate is passed as the
                // async state so the callback can call EndInvoke on it.
                notifyDelegate = new NotifyDelegate(Notify);
                notifyDelegate.BeginInvoke(new ObserverEventArgs("SendMessage", receiveArgs), new AsyncCallback(this.sendResultCallback), notifyDelegate);
            }
          
        }

        /// <summary>
        /// Send is enabled when there is at least one recipient, or when a copy to self is checked
        /// even with no recipients.
        /// </summary>
        protected void getMailCopy_CheckStateChanged(object sender, EventArgs e)
        {
            if (RecipientList.Count == 0)
            {
                if(!getMailCopy.Checked)
                {
                    btnSend.Enabled = false;
                    btnSend.ForeColor = System.Drawing.Color.Silver;
                }
                else
                {
                    btnSend.Enabled = true;
                    btnSend.ForeColor = System.Drawing.Color.Black;
                }
             }
            else
            {
                btnSend.Enabled = true;
                btnSend.ForeColor = System.Drawing.Color.Black;
            }
        }
      
        protected virtual void btnAddressbook_Click_LiMailbox(object sender, EventArgs e)
        {
            AddressbookToggle();
            tbSubject.Properties.NullValuePrompt   = Strings.MAILBOX_LI_INSERT_SUBJECT;
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Stacks the subject, message and button panel with 7-pixel gaps. The form height is the
        /// panel's bottom plus 45, with a floor of 200. For example, in the closed branch a subject
        /// 20 high puts the message at 37; a message 100 high puts the panel at 144; a panel 30
        /// high gives 144+30+45 = 219, which is above 200, so the form becomes 219 high.
        /// </summary>
        protected override void ResizeLayout()
        {
            if (AddressbookOpen)
            { 
                int height = 0;

                AddressbookListBox.Top  = 10;
                AddressbookListBox.Height    = this.Height - (AddressbookListBox.Top+45); 
                
                RecipientsFlowLayout.Top     = AddressbookListBox.Top;
                
                // With the address book open, the subject goes below the recipients panel instead
                // of at 10.
                height = (RecipientsFlowLayout.Top + RecipientsFlowLayout.Height);
                
                tbSubject.Top    = height + 7;
               
                tbMessage.Top      = (tbSubject.Top + tbSubject.Height + 7);
                
                panelButtons.Top   = (tbMessage.Top + tbMessage.Height + 7);
                
                height   = panelButtons.Top + panelButtons.Height + 45;
                              
                int minHeight = (height > 200 ? height : 200);

                this.Height = minHeight;

                tbMessage.Top     = (tbSubject.Top + tbSubject.Height + 7);
              
                getMailCopy.Top = panelButtons.Top + 1;
               
                // Recomputed after this.Height changes so the list box reaches 45 pixels above the
                // form's bottom.
                AddressbookListBox.Height   = this.Height - (AddressbookListBox.Top+45);
                RecipientsFlowLayout.Visible = true;
                AddressbookListBox.Visible   = true;
            }
            else
            {
                tbSubject.Top    = 10;

                tbMessage.Top      = (tbSubject.Top + tbSubject.Height + 7);

                panelButtons.Top   = (tbMessage.Top + tbMessage.Height + 7);

                int height = panelButtons.Top + panelButtons.Height + 45;

                int minHeight = (height > 200 ? height : 200);
            
                this.Height = minHeight;

                tbMessage.Top     = (tbSubject.Top + tbSubject.Height + 7);
              
                getMailCopy.Top = panelButtons.Top + 1;
               
                AddressbookListBox.Height   = this.Height - (AddressbookListBox.Top+45);
                RecipientsFlowLayout.Visible = false;
                AddressbookListBox.Visible   = false;
            }
        }

        protected override void AddressbookToggle()
        {
            if (AddressbookOpen)
            {
                // Closing discards the picked recipients without returning them to
                // AddressbookDataSource. The next opening refills the list through the
                // notification.
                this.Width -= 150;
                AddressbookOpen = false;
                RecipientList.Clear();
                RecipientsFlowLayout.Controls.Clear();
                // If a copy to self is checked, Send stays enabled with no recipients.
                if (!getMailCopy.Checked)
                {
                    btnSend.Enabled = false;
                }
            }
            else
            {
                Notify(new ObserverEventArgs("UpdateAddressbook"));
                this.Width += 150;
                AddressbookOpen = true;
            }
            ResizeLayout();
        }

        protected void addressbook_DoubleClick(object sender, EventArgs e)
        {
            // SelectedItem can be null when the double-click hits no item, so the check below
            // needs it.
            Account selectedUser = (Account)((ListBox)sender).SelectedItem;
            // Rejects duplicates and keeps the same 20-recipient cap as the constructor.
            if (selectedUser != null && !RecipientList.Contains(selectedUser) && RecipientList.Count < 20)
            {
                RecipientList.Add(selectedUser);
                RecipientsFlowLayout.Controls.Add(new UserMiniPanel(selectedUser.DisplayName, string.IsNullOrEmpty(selectedUser.UserID) ? selectedUser.UserID.ToString() : selectedUser.UserID, this));
                btnSend.Enabled = true;
                btnSend.ForeColor = System.Drawing.Color.Black;

                // Taking the account out of the data source stops it from being picked twice; the
                // CurrencyManager refresh makes the bound list box show the removal.
                AddressbookDataSource.Remove(selectedUser);
                (AddressbookListBox.BindingContext[AddressbookListBox.DataSource] as CurrencyManager).Refresh();

                AddressbookListBox.Refresh();
            }
            ResizeLayout();
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Matches Notify's signature; its bool result tells sendResultCallback whether sending
        /// succeeded.
        /// </summary>
        protected delegate bool NotifyDelegate(ObserverEventArgs args);
        protected NotifyDelegate notifyDelegate;
        
        #endregion


        #region Callbacks

        /// <summary>
        /// Runs on the worker thread once Notify returns. EndInvoke rethrows any exception Notify
        /// raised, and the catch below logs it and shows the failure message.
        /// </summary>
        protected virtual void sendResultCallback(IAsyncResult ar)
        {
            try
            {
                bool result = ((NotifyDelegate)ar.AsyncState).EndInvoke(ar);
                if (result)
                {
                    MessageBox.Show(string.Format(Strings.SUCESSFULLY_PUBLISHED_TO_X, "LinkedIn"), Strings.SUCCESS);
                }
                else
                {
                    MessageBox.Show(string.Format(Strings.PUBLISHING_TO_X_FAILED, "LinkedIn"), Strings.FAILURE);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "MailBoxFormLinkedIn.sendResultCallback()");
                MessageBox.Show(string.Format(Strings.PUBLISHING_TO_X_FAILED, "LinkedIn"), Strings.FAILURE);
            }
        }

        #endregion

    }
}
