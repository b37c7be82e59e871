/*
 * Shows the application's mail accounts in a grid and lets the user create them through
 * AccountWizard, edit them through the Konto dialog, delete them, and mark one as the default.
 * After each change the form reloads EmailApp.Instance.AccountList and binds the grid to it again;
 * Edit and Delete are enabled only while that list has entries. When a wizard run adds the first
 * account, or the first account of a type, it starts the matching polling timer. The owner is told
 * through events about IMAP changes, deletions and the first account. The imapAccCreated flag is
 * set by the wizard while its dialog is open and is read and reset once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EmailModule.Res;
using System.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace EmailModule
{
    public partial class AccountList : DevExpress.XtraEditors.XtraForm
    {
        #region Events

        /// <summary>
        /// Raised after an IMAP account is created by the wizard, edited and saved, or deleted
        /// without error, so listeners can start an IMAP request.
        /// </summary>
        public event EventHandler ImapAccountActionDone;
        /// <summary>
        /// Raised after every confirmed delete, even when removing the files failed and the error
        /// was only logged.
        /// </summary>
        public event EventHandler AccountDeleted;
        /// <summary>
        /// Raised when the wizard ends with OK and the grid then holds exactly one account.
        /// </summary>
        public event EventHandler FirstAccountCreated;

        #endregion

        /// <summary>
        /// Set only by the constructor; when true, Load opens the wizard right away and closes the
        /// form if there are still no accounts afterwards.
        /// </summary>
        private bool showWizard = false;
        /// <summary>
        /// Set by wizard_ImapAccountCreated while the wizard dialog is open; read after an OK
        /// result and reset at the end of every wizard run, so a cancelled run does not carry over
        /// into the next one.
        /// </summary>
        private bool imapAccCreated = false;

        #region Konstruktor

        /// <summary>
        /// Init AccountList.
        /// </summary>
        /// <param name="startWithWizard">true, to start the Accountwizard, when the List is displayed.</param>
        public AccountList(bool startWithWizard)
        {
            // Stored before the controls are built; it is read only in AccountList_Load.
            showWizard = startWithWizard;
            InitializeComponent();
        }

        #endregion

        #region bt Handlers

        /// <summary>
        /// Init the AccountList and the Wizard (if necessary).
        /// </summary>
        /// <param name="sender">Form Object.</param>
        /// <param name="e">EventArgs.</param>
        private void AccountList_Load(object sender, EventArgs e)
        {
            // The grid is filled first, so Accounts (the grid's row count) is current when the
            // wizard check below runs.
            this.fillAccountGrid();

            if (showWizard)
                this.startAccountWizard();

            // Example: on a first start the wizard is cancelled, RowCount is 0, and the list form
            // closes itself instead of staying open empty.
            if (this.showWizard && this.Accounts == 0)
                this.Close();
        }

        /// <summary>
        /// Start the Account Wizard.
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">EventArgs</param>
        private void btNewAccount_Click(object sender, EventArgs e)
        {
            this.startAccountWizard();
        }

        /// <summary>
        /// Let's the User change the accountsettings.
        /// </summary>
        /// <param name="sender">Button object.</param>
        /// <param name="e">EventArgs</param>
        private void btEditAccount_Click(object sender, EventArgs e)
        {
            this.openAccountInfo();
        }

        /// <summary>
        /// Deletes an account.
        /// </summary>
        /// <param name="sender">Button object.</param>
        /// <param name="e">EventArgs</param>
        private void btDeleteAccount_Click(object sender, EventArgs e)
        {
            this.deleteAccount();
        }

        #endregion

        #region Handling the Accounts

        /// <summary>
        /// Create the DataTable with the Accounts to be shown in the grid.
        /// </summary>
        private void fillAccountGrid()
        {
            // The grid is bound to the list returned by EmailApp.Instance.AccountList; PopAccounts
            // and ImapAccounts cast DataSource back to List<MailAccount>, so they depend on this
            // binding.
            List<MailAccount> mlist = EmailApp.Instance.AccountList;

            if (mlist.Count == 0)
                this.setButtonStatus(false);
            else
                this.setButtonStatus(true);

            this.gridControlAccounts.DataSource = mlist;

            // Makes the view re-read the bound list, which matters when the same list reference is
            // assigned again after it changed.
            gridViewAccounts.RefreshData();
        }

        /// <summary>
        /// Set the delete and edit button to the given status.
        /// </summary>
        /// <param name="status">True, to enable</param>
        private void setButtonStatus(bool status)
        {
            this.simpleButtonDelete.Enabled = status;
            this.simpleButtonEdit.Enabled = status;
        }

        /// <summary>
        /// Start the Account Wizard.
        /// </summary>
        private void startAccountWizard()
        {
            // The wait cursor only covers building the wizard and is reset before the modal dialog
            // opens.
            this.Cursor = Cursors.WaitCursor;
            AccountWizard wizard = new AccountWizard();
            // Subscribing before ShowDialog lets the wizard set imapAccCreated while it is still
            // running.
            wizard.ImapAccountCreated += new EventHandler(wizard_ImapAccountCreated);
            this.Cursor = Cursors.Default;
            wizard.ShowDialog();
            

            if (wizard.DialogResult == DialogResult.OK)
            {
                // Reloading picks up the newly written account before the grid is bound again and
                // the counts below are taken.
                EmailApp.Instance.ReloadAccountList();
                this.fillAccountGrid();

                // One account means the wizard made the first one, so the timer for its type
                // starts. Otherwise a timer starts only for the first account of a type: with one
                // POP3 account already present, a new IMAP account gives ImapAccounts 1 and starts
                // the IMAP timer, while a second POP3 account gives PopAccounts 2 and starts
                // nothing.
                if (this.Accounts == 1)
                {
                    if (FirstAccountCreated != null)
                        FirstAccountCreated(this, new EventArgs());

                    if (this.ImapAccounts == 1)
                        EmailApp.Instance.StartImapTimer();
                    else
                        EmailApp.Instance.StartEmailTimer();
                }
                else
                {
                    if (imapAccCreated)
                    {
                        if (this.ImapAccounts == 1)
                            EmailApp.Instance.StartImapTimer();
                    }
                    else
                    {
                        if (this.PopAccounts == 1)
                            EmailApp.Instance.StartEmailTimer();
                    }
                }


                //Start an imaprequest after creating an account...
                if (imapAccCreated && ImapAccountActionDone != null)
                    ImapAccountActionDone(this, new EventArgs());
            }

            // Reset whatever the dialog result was.
            this.imapAccCreated = false;

            // Brings the list back in front after the modal wizard closes.
            this.BringToFront();
        }

        void wizard_ImapAccountCreated(object sender, EventArgs e)
        {
            this.imapAccCreated = true;
        }

        /// <summary>
        /// Opens an existing account to let the user change the settings.
        /// </summary>
        private void openAccountInfo()
        {
            Konto f = new Konto();
            MailAccount acc = this.FocusedAccount;

            if (acc == null) //Can happen when double clicking somewhere in the datagrid, without selecting an account
                return;

            f.Account = acc;
            f.IsOpening = true;

            f.ShowDialog();

            // Values are copied back only on OK; a cancelled dialog leaves acc unchanged.
            if (f.DialogResult == DialogResult.OK)
            {
                // Ports and the interval come from text boxes; empty or non-numeric text falls
                // back to 110, 25 and 5, e.g. "abc" in the inbox port gives 110 for either account
                // type.
                int i;
                int o;
                int t;

                try
                {
                    i = int.Parse(f.tbInboxPort.Text);
                }
                catch
                {
                    i = 110;
                }

                try
                {
                    o = int.Parse(f.tbSmtpPort.Text);
                }
                catch
                {
                    o = 25;
                }

                try
                {
                    t = int.Parse(f.tbInterval.Text);
                }
                catch
                {
                    t = 5;
                }

                acc.AccountName = f.tbAccountName.Text;
                acc.OwnerName = f.tbOwnerName.Text;
                acc.MailAddress = f.tbAddress.Text;
                acc.Sig = f.Signature;
                acc.UseSigNew = f.chkSigNew.Checked;
                acc.UseSigReply = f.chkSigReply.Checked;
                acc.UseSigFwd = f.chkSigFwd.Checked;
                acc.UseHtml = f.chkUseHtml.Checked;

                // The type comes from the label text: exactly "Pop3" means POP3, and any other
                // text is treated as IMAP.
                if (f.lblType.Text == "Pop3")
                {
                    acc.IsImap = false;
                    acc.PopServer = f.tbInboxServer.Text;
                    acc.PopPort = i;
                    acc.PopUsername = f.tbInboxUser.Text;
                    acc.PopPassword = f.tbInboxPass.Text;
                    acc.PopLeaveOnServer = f.chkLeaveOnServer.Checked;
                    acc.PopGetAutomatically = f.chkInboxGetAuto.Checked;
                    acc.PopInterval = t;
                    acc.PopSecure = f.chkInboxSecure.Checked;
                }
                else
                {
                    acc.IsImap = true;
                    acc.ImapServer = f.tbInboxServer.Text;
                    acc.ImapPort = i;
                    acc.ImapUser = f.tbInboxUser.Text;
                    acc.ImapPass = f.tbInboxPass.Text;

                    acc.ImapSynchAuto = f.chkInboxGetAuto.Checked;
                    acc.ImapInterval = t;
                    acc.ImapSecure = f.chkInboxSecure.Checked;
                    acc.ImapSaveDraftsOnServer = f.chkImapSaveDraftsOnServer.Checked;
                    acc.ImapSaveSentOnServer = f.chkImapSaveSentOnServer.Checked;
                    // Folder names typed with "/" get the account's delimiter, e.g. with delimiter
                    // "." the name "Sent/Archive" becomes "Sent.Archive".
                    acc.ImapDraftFolderName = f.tbImapDraftsFolder.Text.Replace("/", acc.ImapDelimiter); ;
                    acc.ImapSentFolderName = f.tbImapSentFolder.Text.Replace("/", acc.ImapDelimiter); ;
                    acc.ImapDelFolderName = f.tbImapTrashFolder.Text.Replace("/", acc.ImapDelimiter);
                    acc.ImapOffline = f.chkImapOffline.Checked;
                }

                acc.SmtpServer = f.tbSmtpServer.Text;
                acc.SmtpPort = o;
                acc.SmtpNeedsAuth = f.chkSmtpNeedsAuth.Checked;

                // With radioSame checked, the SMTP login reuses the inbox user name and password,
                // and the SMTP fields are ignored.
                if (f.radioSame.Checked)
                {
                    acc.SmtpUserName = f.tbInboxUser.Text;
                    acc.SmtpPassword = f.tbInboxPass.Text;
                }
                else
                {
                    acc.SmtpUserName = f.tbSmtpUser.Text;
                    acc.SmtpPassword = f.tbSmtpPass.Text;
                }

                acc.SmtpSecure = f.chkSmtpSecure.Checked;

                acc.ReceiveOnStart = f.chkReceiveOnStart.Checked;

                acc.RequestReadReceipt = f.chkRequestReadReceipt.Checked;
                acc.RequestDeliveryReceipt = f.chkRequestDeliveryReceipt.Checked;
                acc.RespondReadReceipt = f.getTrackingResponse;

                // The server folders are checked before the file is written and before listeners
                // are told of the IMAP change.
                if (acc.IsImap)
                {
                    CheckImapSpecialFolders(acc);
                    if (ImapAccountActionDone != null)
                        ImapAccountActionDone(this, new EventArgs());
                }

                // Saved to disk, then reloaded into the app list and bound to the grid again so
                // the edits show.
                acc.WriteAccountFile();
                EmailApp.Instance.ReloadAccountList();
                this.fillAccountGrid();
            }
        }

        /// <summary>
        /// checks whether the Imap special folders exist on the server, 
        /// creates them if not.
        /// </summary>
        /// <param name="acc"></param>
        private void CheckImapSpecialFolders(MailAccount acc)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Each check has its own try, so a failure on one folder does not stop the others, and
            // errors are swallowed. The trash folder is always checked; the drafts and sent
            // folders are checked only when saving them on the server is enabled.
            Rebex.Net.Imap imap = EmailApp.GetImap(acc);

            try
            {
                if (!imap.FolderExists(acc.ImapDelFolderName))
                    imap.CreateFolder(acc.ImapDelFolderName);
            }
            catch
            {; }

            try
            {
                if (acc.ImapSaveDraftsOnServer && !imap.FolderExists(acc.ImapDraftFolderName))
                    imap.CreateFolder(acc.ImapDraftFolderName);
            }
            catch
            {; }

            try
            {
                if (acc.ImapSaveSentOnServer && !imap.FolderExists(acc.ImapSentFolderName))
                    imap.CreateFolder(acc.ImapSentFolderName);
            }
            catch
            {; }

            // Disconnects after all three checks, whatever their outcome.
            imap.Disconnect();
        }

        /// <summary>
        /// Delete the selected account.
        /// </summary>
        private void deleteAccount()
        {
            // Returns without prompting when no row is focused.
            MailAccount account = this.FocusedAccount;
            if (account == null)
                return;

            DialogResult result;
            result = MessageBox.Show(Strings.DELETE_ACCOUNT, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

            if (result != DialogResult.OK)
                return;

            this.Cursor = Cursors.WaitCursor;

            // Rules are removed first for both account types. It runs outside any catch here, so
            // an exception from it leaves this method before the account files are touched.
            this.deleteRules(account);

            if (account.IsImap)
            {
                this.deleteImapAccount(this.FocusedAccount);
            }
            else
            {
                // A POP3 account has two files named by AccountNr, e.g. 3 gives "3.pmac" in
                // ConfigAcc and "3.plm" in ConfigDownloaded. If the first delete throws, the
                // second delete, the reload and the refill are skipped and the error is logged.
                string filename = System.IO.Path.Combine(EmailApp.Instance.ConfigAcc, account.AccountNr.ToString() + ".pmac");
                string filename2 = System.IO.Path.Combine(EmailApp.Instance.ConfigDownloaded, account.AccountNr.ToString() + ".plm");


                try
                {
                    System.IO.File.Delete(filename);
                    System.IO.File.Delete(filename2);
                    EmailApp.Instance.ReloadAccountList();
                    this.fillAccountGrid();
                }
                catch (Exception ex)
                {
                    BLL.Trace.Tracer.WriteLine("AccountList_deleteAccount(): " + ex.ToString(), BLL.Trace.Tracer.MessageTypes.ERROR_MESSAGE);
                }
            }

            // Raised whether or not the file deletion above succeeded.
            if (AccountDeleted != null)
                AccountDeleted(this, new EventArgs());

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Delete all rules, that match to the account..
        /// </summary>
        /// <param name="account">MailAccount to which the rules apply.</param>
        private void deleteRules(MailAccount account)
        {
            // Rule files are named by RuleNr with the .pmr extension. The finally reloads the
            // rules list even when a delete throws partway through, and the exception then passes
            // to the caller.
            string temp;
            try
            {
                foreach (EmailModule.Rules.MailRule rule in EmailApp.Instance.RulesList)
                {
                    if (rule.AccountNr == account.AccountNr)
                    {
                        temp = System.IO.Path.Combine(EmailApp.Instance.ConfigRules, rule.RuleNr.ToString() + ".pmr");
                        System.IO.File.Delete(temp);
                    }
                }
            }
            finally
            {
                EmailApp.Instance.ReloadRulesList();
            }
        }

        /// <summary>
        /// delete all files associated with an imap account.
        /// </summary>
        /// <param name="account">MailAccount to be deleted</param>
        private void deleteImapAccount(MailAccount account)
        {
            string filename;
            string foldername;

            try
            {
                // An IMAP account has its settings file plus a local folder named after the mail
                // address under MailDataRoot, which is deleted with all its contents.
                filename = System.IO.Path.Combine(EmailApp.Instance.ConfigAcc, account.AccountNr.ToString() + ".pmac");
                foldername = System.IO.Path.Combine(EmailApp.Instance.MailDataRoot, account.MailAddress);

                System.IO.File.Delete(filename);
                // A folder that was never created is skipped, so the reload, the grid refill and
                // the notification below still run.
                if (System.IO.Directory.Exists(foldername))
                    System.IO.Directory.Delete(foldername, true);

                EmailApp.Instance.ReloadAccountList();
                this.fillAccountGrid();

                // Raised only when the deletes, the reload and the refill succeeded; any failure
                // is logged instead.
                if (ImapAccountActionDone != null)
                    ImapAccountActionDone( this, new EventArgs() );
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("AccountList_deleteImapAccount(): " + ex.ToString(), BLL.Trace.Tracer.MessageTypes.ERROR_MESSAGE);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// returns the selected MailAccount from the datagrid.
        /// </summary>
        private MailAccount FocusedAccount
        {
            get
            {
                // Any exception while reading or casting the focused row turns into null, which
                // callers treat as "nothing selected".
                try
                {
                    return (MailAccount)this.gridViewAccounts.GetFocusedRow();
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// number of accounts in the datagrid.
        /// </summary>
        private int Accounts
        {
            get
            {
                // Counts the rows the grid view shows, not entries read directly from the list.
                return this.gridViewAccounts.RowCount;
            }
        }

        /// <summary>
        /// number of Pop3 accounts
        /// </summary>
        private int PopAccounts
        {
            get
            {
                // Counts are taken from the bound list on every read, so fillAccountGrid must have
                // bound it first.
                List<MailAccount> mlist = (List<MailAccount>)this.gridViewAccounts.DataSource;
                int z = 0;

                foreach (MailAccount account in mlist)
                {
                    if (!account.IsImap)
                        z++;
                }

                return z;
            }
        }

        /// <summary>
        /// number of imap accounts.
        /// </summary>
        private int ImapAccounts
        {
            get
            {
                List<MailAccount> mlist = (List<MailAccount>)this.gridViewAccounts.DataSource;
                int z = 0;

                foreach (MailAccount account in mlist)
                {
                    if (account.IsImap)
                        z++;
                }

                return z;
            }
        }

        #endregion

        #region Datagrid Handlers

        private void gridViewAccounts_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // For the IsImap column the text "Imap" or "Pop3" is drawn at the cell's left edge, 2
            // pixels down; the cell value is read through its string form, "True" or "False".
            if (e.Column.FieldName == "IsImap")
            {
                Font f = e.Appearance.Font;
                Brush brush = new SolidBrush(Color.Black);
                PointF p = new PointF(e.Bounds.X, e.Bounds.Y + 2);
                bool isImap = bool.Parse(e.CellValue.ToString());

                if (isImap)
                    e.Graphics.DrawString("Imap", f, brush, p);
                else
                    e.Graphics.DrawString("Pop3", f, brush, p);
            }
        }

        private void gridViewAccounts_DoubleClick(object sender, EventArgs e)
        {
            this.openAccountInfo();
        }

        /// <summary>
        /// Checking the box saves this account as default, then clears IsDefault on every other
        /// default account and saves each one, so this path leaves at most one default. Unchecking
        /// only clears and saves this account. The refill redraws the bold styling.
        /// </summary>
        private void repositoryItemCheckEdit3_CheckedChanged(object sender, EventArgs e)
        {
            MailAccount account = this.FocusedAccount;

            account.IsDefault = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
            account.WriteAccountFile();

            if (account.IsDefault)
            {
                foreach (MailAccount acc in EmailApp.Instance.AccountList)
                {
                    if (acc != account && acc.IsDefault)
                    {
                        acc.IsDefault = false;
                        acc.WriteAccountFile();
                    }
                }
            }

            this.fillAccountGrid();
        }

        #endregion

        /// <summary>
        /// The default account's row is drawn in bold. Any exception, such as a handle with no row,
        /// is ignored and the row keeps its normal font.
        /// </summary>
        private void gridViewAccounts_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                MailAccount mailAccount = (MailAccount)view.GetRow(e.RowHandle);

                if (mailAccount.IsDefault == true)
                {
                    e.Appearance.Font = new Font(view.Appearance.Row.Font, FontStyle.Bold);
                }
            }
            catch
            {
            }
        }
    }
}
