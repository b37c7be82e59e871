/*
 * Lets the user pick an account of one network (snKey) to tie to a host contact, leaving all
 * loading and saving to its observers. Its buttons raise named ObserverEventArgs: a keyword
 * search, a request for accounts matching the contact, and a full reload. The list shows whatever
 * SetDataSourceMergeUser last supplied, and it names linked contacts from the list given to
 * SetGartarelContacts. Linking needs both a selected account and InitialGartarelContact. It
 * optionally asks for confirmation, then raises FreeSnAccount when the account is already linked,
 * then SetGartarelId, records InitialUserId and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ActivityFeed.Base;
using ActivityFeed.Base.Observer;
using BLL;

namespace ActivityFeed.Forms
{
    /// <summary>
    /// Links a contact of the host with an account of one network: lists the accounts (first
    /// those whose names match the contact), lets the user search, reload or show all, and on
    /// "Link" asks for confirmation (UserMergeConfirmForm), frees the account from the contact
    /// it was linked with and links it with this one. InitialUserId is the chosen account's id.
    /// Its observers get fbUpdateContactList/liUpdateContactList/twUpdateContactList, Search,
    /// GetFilteredAccounts, FreeSnAccount and SetGartarelId.
    /// </summary>
    public class UserMergeForm : DevExpress.XtraEditors.XtraForm, IObservable
    {
        private readonly string snKey;
        private readonly List<IObserver> observers = new List<IObserver>();
        /// <summary>
        /// Used only to show the linked contact's name next to an account, matched by comparing the
        /// contact's OID as a string with Account.GartarelID.
        /// </summary>
        private List<FolderContactItem> gartarelContacts = new List<FolderContactItem>();
        private readonly ListBox accountList = new ListBox();
        private readonly TextBox searchText = new TextBox();
        private readonly CheckBox hideConfirm = new CheckBox();

        public UserMergeForm(string snKey)
        {
            this.snKey = snKey;
            // Any key other than "fb" or "li" is titled Twitter.
            Text = snKey == "fb" ? "Facebook" : snKey == "li" ? "LinkedIn" : "Twitter";
            ClientSize = new Size(420, 400);
            StartPosition = FormStartPosition.CenterScreen;

            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            searchText.Width = 150;
            top.Controls.Add(searchText);
            top.Controls.Add(MakeButton("Search", Search_Click));
            // Sends the current InitialGartarelContact, which may still be null if it was not set
            // before the click.
            top.Controls.Add(MakeButton("Matching", (s, e) => Notify(new ObserverEventArgs("GetFilteredAccounts",
                new Dictionary<string, object> { { "snKey", this.snKey }, { "contact", InitialGartarelContact } }))));
            // The event name is built from the key, so "li" sends "liUpdateContactList".
            top.Controls.Add(MakeButton("All", (s, e) => Notify(new ObserverEventArgs(this.snKey + "UpdateContactList"))));

            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30, FlowDirection = FlowDirection.RightToLeft };
            bottom.Controls.Add(MakeButton("Cancel", (s, e) => Close()));
            bottom.Controls.Add(MakeButton("Link", Link_Click));
            hideConfirm.Text = "Don't confirm";
            hideConfirm.AutoSize = true;
            bottom.Controls.Add(hideConfirm);

            accountList.Dock = DockStyle.Fill;
            accountList.FormattingEnabled = true;
            // Runs for every shown item and casts it to Account, so the data source must hold only
            // Account objects.
            accountList.Format += (s, e) => e.Value = Describe((Account)e.ListItem);
            // Double-clicking an item works the same as pressing Link.
            accountList.DoubleClick += Link_Click;
            Controls.Add(accountList);
            Controls.Add(top);
            Controls.Add(bottom);
        }

        private static Button MakeButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        /// <summary>The host's contact to link.</summary>
        public FolderContactItem InitialGartarelContact { get; set; }

        /// <summary>The id of the account linked, null when none was.</summary>
        public string InitialUserId { get; set; }

        public bool HideConfirmWindow
        {
            get { return hideConfirm.Checked; }
            set { hideConfirm.Checked = value; }
        }

        public void SetGartarelContacts(List<FolderContactItem> contacts)
        {
            gartarelContacts = contacts ?? new List<FolderContactItem>();
        }

        public void SetDataSourceMergeUser(List<Account> accounts)
        {
            // Clearing the source first forces the ListBox to rebind. The accounts are copied into
            // a new list, so later changes to the caller's list do not reach the display.
            accountList.DataSource = null;
            accountList.DataSource = accounts == null ? new List<Account>() : new List<Account>(accounts);
        }

        /// <summary>Name of the account and, when it is linked, of the contact it is linked with.</summary>
        private string Describe(Account account)
        {
            // string.Format turns a null name part into empty text, so FirstName "Ann" with a null
            // LastName gives "Ann " and, after Trim, "Ann".
            string text = string.Format("{0} {1}", account.FirstName, account.LastName).Trim();
            if (!string.IsNullOrEmpty(account.GartarelID))
            {
                // If no contact in gartarelContacts has that id, the account is shown by its own
                // name only.
                FolderContactItem linked = gartarelContacts.Find(c => c.OID.ToString() == account.GartarelID);
                if (linked != null) text += string.Format(" ({0} {1})", linked.Firstname, linked.Lastname).TrimEnd();
            }
            return text;
        }

        private void Search_Click(object sender, EventArgs e)
        {
            // Searching works only for "fb" with non-blank text. The text is split on spaces with
            // empty pieces dropped, so "  Ann  Lee " sends the keywords "Ann" and "Lee".
            if (snKey != "fb" || string.IsNullOrEmpty(searchText.Text.Trim())) return;
            Notify(new ObserverEventArgs("Search", new Dictionary<string, object> {
                { "keywords", new List<string>(searchText.Text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) } }));
        }

        private void Link_Click(object sender, EventArgs e)
        {
            Account account = accountList.SelectedItem as Account;
            // Without a selected account or a contact to link, the click does nothing and the form
            // stays open.
            if (account == null || InitialGartarelContact == null) return;
            if (!HideConfirmWindow)
            {
                using (UserMergeConfirmForm confirm = new UserMergeConfirmForm(account, snKey, InitialGartarelContact))
                {
                    confirm.ShowDialog(this);
                    // Closing the confirmation without confirming leaves this form open and
                    // nothing linked.
                    if (!confirm.ConfirmChanges) return;
                }
            }
            Link(account);
            Close();
        }

        /// <summary>Frees the account from its former contact and links it with this one.</summary>
        public void Link(Account account)
        {
            // FreeSnAccount is sent only for an account that is already linked, and observers run
            // synchronously, so the old link is handled before SetGartarelId is sent.
            if (!string.IsNullOrEmpty(account.GartarelID))
                Notify(new ObserverEventArgs("FreeSnAccount", new Dictionary<string, object> { { "snKey", snKey }, { "userId", account.UserID } }));
            Notify(new ObserverEventArgs("SetGartarelId", new Dictionary<string, object> {
                { "snKey", snKey }, { "Account", account.UserID }, { "Contact", InitialGartarelContact.OID.ToString() } }));
            // Set whatever the observers return, because Link ignores the results of Notify.
            InitialUserId = account.UserID;
        }

        public void AddObserver(IObserver observer)
        {
            // Adding the same observer twice has no effect, so each observer is notified at most
            // once per event.
            if (!observers.Contains(observer)) observers.Add(observer);
        }

        public void RemoveObserver(IObserver observer)
        {
            observers.Remove(observer);
        }

        public bool Notify(ObserverEventArgs args)
        {
            bool result = true;
            // Iterates a snapshot, so an observer may add or remove observers during Update. The
            // non-short-circuit &= calls every observer even after one returns false. The result
            // is true only if all observers returned true, and it is true when there are none.
            foreach (IObserver observer in observers.ToArray()) result &= observer.Update(this, args);
            return result;
        }
    }
}
