/*
 * Composes a direct message for a set of recipients chosen from an address book. Accounts move out
 * of AddressbookDataSource and into RecipientList, with a UserMiniPanel for each in
 * RecipientsFlowLayout, up to 20 at a time. ResizeLayout stacks the controls vertically, depending
 * on AddressbookOpen. Sending passes the message text and recipient IDs to Notify as a
 * "DirectMessage" event on a background thread, and sendResultCallback turns the Boolean result
 * into a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ActivityFeed.Base;
using ActivityFeed.Base.Observer;
using ActivityFeed.Resources;


namespace ActivityFeed.Forms
{
    public partial class InteractionFormDirectMessage : InteractionFormBase
    {
        /// <summary>
        /// The signature matches Notify, so Notify can be run through BeginInvoke and finished with
        /// EndInvoke.
        /// </summary>
        private delegate Boolean NotifyDelegate(ObserverEventArgs args);
        private NotifyDelegate notifyDelegate;        
        
        /// <summary>
        /// Preselects every contact whose UserID is in UserIds, stopping at 20 recipients, and
        /// removes each one from the address book list.
        /// </summary>
        public InteractionFormDirectMessage(List<String> UserIds, List<Account> ContactList)
        {
            Visible = false;
            InitializeComponent();

            InitializeUserComponents(ContactList);

            // Looping over a copy lets the body remove entries from AddressbookDataSource without
            // changing the sequence being enumerated.
            List<Account> tmpList = new List<Account>();
            tmpList.AddRange(AddressbookDataSource);

            foreach (Account account in tmpList)
            {
                //adding user to recipient list
                if (UserIds.Contains(account.UserID) && RecipientList.Count < 20)
                {
                    RecipientList.Add(account);
                    //also add as panel to recipient overview
                    RecipientsFlowLayout.Controls.Add(new UserMiniPanel(account.DisplayName, string.IsNullOrEmpty(account.UserID) ? account.UserID.ToString() : account.UserID, this));
                    // The bound list box keeps showing the removed account until its
                    // CurrencyManager is refreshed.
                    AddressbookDataSource.Remove(account);

                    ((CurrencyManager)AddressbookListBox.BindingContext[AddressbookListBox.DataSource]).Refresh();
                }
            }

            // InitializeUserComponents disables Send, so it is turned back on here.
            btnSend.Enabled = true;
            btnSend.ForeColor = System.Drawing.Color.Black;

            //Hide the addressbook
            AddressbookToggle();
            Visible = true;
            Focus();

        }

        /// <summary>
        /// Without contacts there is no preselection, and ResizeLayout is called directly instead
        /// of toggling, so AddressbookOpen keeps the state the base class gives it.
        /// </summary>
        public InteractionFormDirectMessage()
        {
            Visible = false;
            InitializeComponent();

            InitializeUserComponents();

            ResizeLayout();
            Visible = true;
            Focus();
        }
     
        private void btnSend_Click(object sender, EventArgs e)
        {
            // Validation applies the IsNotBlank rule the designer attaches to tbMessage; a blank
            // message sends nothing.
            if (ValidationProvider.Validate())
            {
                
                List<String> RecipientIDs = new List<String>();
                foreach(Account a in RecipientList)
                {
                    RecipientIDs.Add(a.UserID);
                }

                // The observer receives the text under "message" and the list of UserID strings
                // under "recipients".
                Dictionary<String, Object> dic = new Dictionary<String, Object>();
                dic.Add("message", tbMessage.Text);
                dic.Add("recipients", RecipientIDs);
                
                // Passed as the async state so sendResultCallback calls EndInvoke on the same
                // instance that began the call, even if a later send replaces the field.
                notifyDelegate = Notify;
                // call it async to not block the main thread
                notifyDelegate.BeginInvoke(new ObserverEventArgs("DirectMessage", dic), new AsyncCallback(sendResultCallback), notifyDelegate);
               
            }
        }

        /// <summary>
        /// Turns the base form into a text-only message form by hiding the attachment buttons, the
        /// attachment label, the subject box and the address book button; Send stays disabled until
        /// a recipient is added.
        /// </summary>
        protected override void InitializeUserComponents()
        {
            base.InitializeUserComponents();

            panelButtons.Visible = true;
            btnEvent.Visible = false;
            btnLink.Visible = false;
            btnNote.Visible = false;
            btnPhoto.Visible = false;
            labelAttachment.Visible = false;
            btnSend.Enabled = false;
            tbSubject.Visible = false;
            btnAddressbook.Visible = false;
            btnAddressbook.Enabled = false;

            tbSubject.Text = null;
            tbMessage.Text = null;

            btnClose.Focus();   // workaround to move focus away from textbox which looks like a posterior user input doesnt scroll to top

        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            ResetForm();
        }

        /// <summary>
        /// Clears the text and recipients, then raises "UpdateAddressbook" so observers can
        /// repopulate the address book before the list box is refreshed.
        /// </summary>
        private void ResetForm()
        {
            tbSubject.Text = null;
            tbMessage.Text = null;

            RecipientList.Clear();
            Notify(new ObserverEventArgs("UpdateAddressbook"));
            ((CurrencyManager)AddressbookListBox.BindingContext[AddressbookListBox.DataSource]).Refresh();
            RecipientsFlowLayout.Controls.Clear();

            ResizeLayout();
        }

        private void btnAddressbook_Click(object sender, EventArgs e)
        {
            AddressbookToggle();
        }

        /// <summary>
        /// Stacks the controls with 7-pixel gaps and sets the form height to at least 200. For
        /// example, with the address book open, a 30-pixel recipients panel puts tbMessage at 47;
        /// with its height of 105 the buttons go to 159, and 30-pixel buttons give 159+30+45=234 as
        /// the new Height.
        /// </summary>
        protected override void ResizeLayout()
        {
            if (AddressbookOpen)
            {
                AddressbookListBox.Top = 10;
                AddressbookListBox.Height = Height - (AddressbookListBox.Top + 45);

                RecipientsFlowLayout.Top = AddressbookListBox.Top;

                int top = RecipientsFlowLayout.Top + RecipientsFlowLayout.Height;
                tbMessage.Top = top + 7;
                panelButtons.Top = tbMessage.Top + tbMessage.Height + 7;
                top = panelButtons.Top + panelButtons.Height + 45;

                int height =  top > 200 ? top : 200;
                Height = height;

                tbMessage.Top = RecipientsFlowLayout.Top + RecipientsFlowLayout.Height + 7;
                // The list box height is computed again because Height has just changed; the
                // earlier value came from the old height.
                AddressbookListBox.Height = Height - (AddressbookListBox.Top + 45);

                RecipientsFlowLayout.Visible = true;
                AddressbookListBox.Visible = true;
            }
            else
            {
                // tbSubject is hidden but still acts as the top anchor, so the message box starts
                // below the space the subject box takes up.
                tbSubject.Top = 10;
                tbMessage.Top = tbSubject.Top + tbSubject.Height + 7;
                panelButtons.Top = tbMessage.Top + tbMessage.Height + 7;

                int height = panelButtons.Top + panelButtons.Height + 45;
                int newHeight = height > 200 ? height : 200;
                Height = newHeight;
                tbMessage.Top = tbSubject.Top + tbSubject.Height + 7;
                AddressbookListBox.Height = Height - (AddressbookListBox.Top + 45);

                RecipientsFlowLayout.Visible = false;
                AddressbookListBox.Visible = false;
            }
        }

        /// <summary>
        /// Opening the address book widens the form by 150 and first asks observers to refresh it;
        /// closing narrows it by 150 and discards all chosen recipients.
        /// </summary>
        protected override void AddressbookToggle()
        {
            if (AddressbookOpen)
            {
                Width -= 150;
                AddressbookOpen = false;

                RecipientList.Clear();
                RecipientsFlowLayout.Controls.Clear();
            }
            else
            {
                Notify(new ObserverEventArgs("UpdateAddressbook"));
                Width += 150;
                AddressbookOpen = true;
            } 
            ResizeLayout();
        }

        protected void addressbook_DoubleClick(object sender, EventArgs e)
        {
            Account account = (Account)((ListBox)sender).SelectedItem;

            // A null selection, a duplicate, or a 21st recipient is ignored, but the layout is
            // still recalculated.
            if (account != null && !RecipientList.Contains(account) && RecipientList.Count < 20)
            {
                RecipientList.Add(account);
                RecipientsFlowLayout.Controls.Add(new UserMiniPanel(account.DisplayName, string.IsNullOrEmpty(account.UserID) ? account.UserID.ToString() : account.UserID, this));

                btnSend.Enabled = true;
                btnSend.ForeColor = System.Drawing.Color.Black;

                //remove entry from addressbook list
                AddressbookDataSource.Remove(account);

                ((CurrencyManager)AddressbookListBox.BindingContext[AddressbookListBox.DataSource]).Refresh();
                AddressbookListBox.Refresh();
            }

            ResizeLayout();
        }

        //result of async call
        private void sendResultCallback(IAsyncResult ar)
        {
            try
            {
                // EndInvoke returns Notify's result, or rethrows any exception Notify raised on
                // the worker thread, which the catch below logs and reports as a failure.
                Boolean result = ((NotifyDelegate)ar.AsyncState).EndInvoke(ar);
                if (result)
                {
                    MessageBox.Show(String.Format(Strings.SUCESSFULLY_PUBLISHED_TO_X, "Twitter"), Strings.SUCCESS);
                }
                else
                {
                    MessageBox.Show(String.Format(Strings.PUBLISHING_TO_X_FAILED, "Twitter"), Strings.FAILURE);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "InteractionFormDirectMessage.sendResultCallback()");
                MessageBox.Show(String.Format(Strings.PUBLISHING_TO_X_FAILED, "Twitter"), Strings.FAILURE);

            }
        }

    }
}
