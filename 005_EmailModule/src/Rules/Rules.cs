/*
 * Implements a dialog for listing, creating, editing, duplicating, deleting and running mail rules
 * for the account chosen in the combo box. Each rule is stored as a file named after its RuleNr
 * with a .pmr extension in EmailApp.Instance.ConfigRules. After every change the global rule list
 * is reloaded and the grid is rebound. Running a rule stops mail reception and hands the rule and
 * its account to a BackgroundWorker. The worker processes the inbox through a POP or an IMAP path,
 * reports a percentage to the progress bar, and returns whether forwards are waiting. The
 * completion handler raises ruleExecuted, starts sending if needed and unlocks reception.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Text;
using BLL.Trace;
using System.Data;
using Rebex.Mail;
using Rebex.Net;

namespace EmailModule.Rules
{
    public class Rules : XtraForm
    {
        /// <summary>
        /// Carries the rule and its resolved account through RunWorkerAsync; DoWork unpacks both
        /// from e.Argument.
        /// </summary>
        internal class ExecuteRuleWorkerArgument
        {
            public MailRule rule { get; set; }
            public MailAccount acc { get; set; }

            public ExecuteRuleWorkerArgument(MailRule ru, MailAccount ma)
            {
                this.rule = ru;
                this.acc = ma;
            }
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControlRules;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRules;
        private DevExpress.XtraEditors.SimpleButton btNew;
        private DevExpress.XtraEditors.SimpleButton btEdit;
        private DevExpress.XtraEditors.SimpleButton btDuplicate;
        private DevExpress.XtraEditors.SimpleButton btDelete;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.ComboBox comboAccounts;
        private DevExpress.XtraEditors.LabelControl lblRules;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Raised on the UI thread at the end of every worker run with null sender and null args,
        /// including runs that were cancelled or failed.
        /// </summary>
        public event EventHandler ruleExecuted;

        public Rules()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null whenever the focused row cannot be read or cast to MailRule, so a thrown
        /// exception becomes a null result.
        /// </summary>
        private MailRule SelectedRule
        {
            get
            {
                try
                {
                    return (MailRule)this.gridViewRules.GetFocusedRow();
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The combo is bound with ValueMember "Account", so SelectedValue is the MailAccount
        /// object itself rather than a key.
        /// </summary>
        private MailAccount SelectedAccount
        {
            get
            {
                return (MailAccount)this.comboAccounts.SelectedValue;
            }
        }

        private int RuleCount
        {
            get
            {
                return this.gridViewRules.RowCount;
            }
        }

        /// <summary>
        /// Builds a new list on each read by filtering EmailApp.Instance.RulesList on AccountNr; it
        /// is empty when no account is selected. The entries are the same objects held in the
        /// global list.
        /// </summary>
        private List<MailRule> RulesOfAccount
        {
            get
            {
                List<MailRule> ret = new List<MailRule>();
                MailAccount acc = SelectedAccount;
                if (acc == null)
                    return ret;
                foreach (MailRule m in EmailApp.Instance.RulesList)
                {
                    if (m.AccountNr == acc.AccountNr)
                        ret.Add(m);
                }
                return ret;
            }
        }

        private void btNew_Click(object sender, EventArgs e)
        {
            CreateRule();
        }

        private void btEdit_Click(object sender, EventArgs e)
        {
            EditRule();
        }

        private void btDuplicate_Click(object sender, EventArgs e)
        {
            DuplicateRule();
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            DeleteRule();
        }

        #region initialisation

        /// <summary>
        /// Accounts must be bound first, because RulesOfAccount depends on the combo's selection.
        /// </summary>
        private void Rules_Load(object sender, EventArgs e)
        {
            fillAccounts();
            fillRulesGrid();
        }

        /// <summary>
        /// A two-column DataTable lets the combo display AccountName while handing back the full
        /// MailAccount object as its value.
        /// </summary>
        private void fillAccounts()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Account", typeof(MailAccount));

            foreach (MailAccount m in EmailApp.Instance.AccountList)
                dt.Rows.Add(new object[] { m.AccountName, m });
            this.comboAccounts.DisplayMember = "Name";
            this.comboAccounts.ValueMember = "Account";
            comboAccounts.DataSource = dt;
        }

        /// <summary>
        /// Binds a fresh filtered list each time, then enables or disables Edit, Duplicate and
        /// Delete depending on whether the grid shows any rows.
        /// </summary>
        private void fillRulesGrid()
        {
            List<MailRule> rulesOfAccount = RulesOfAccount;

            gridControlRules.DataSource = rulesOfAccount;
            gridViewRules.RefreshData();

            if (RuleCount < 1)
                this.setButtonStatus(false);
            else
                this.setButtonStatus(true);
        }

        #endregion

        /// <summary>
        /// The focused rule is the same object stored in the global rule list, so setting Active
        /// updates memory directly and no reload is needed. The file is rewritten under the rule's
        /// existing number.
        /// </summary>
        private void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            string filename, fullname;
            MailRule rule = SelectedRule;

            rule.Active = (sender as CheckEdit).Checked;
            filename = rule.RuleNr.ToString() + ".pmr";
            fullname = Path.Combine(EmailApp.Instance.ConfigRules, filename);
            Utility.serializeIt(SelectedRule, fullname);
            fillRulesGrid();
        }

        private void gridViewRules_DoubleClick(object sender, EventArgs e)
        {
            EditRule();
        }

        #region create, edit, duplicate, delete
        /// <summary>
        /// Rules that are not confirmed with OK are discarded. Otherwise the rule gets a new
        /// number, is marked active and is assigned to the current account. It is written to disk
        /// before any cloning, so the clones receive higher numbers. ExecuteRule only starts the
        /// worker, so the reload in finally runs while the worker may still be using r.
        /// </summary>
        private void CreateRule()
        {
            RuleCreator rc = new RuleCreator(this.SelectedAccount);
            DialogResult res = rc.ShowDialog();

            if (res == DialogResult.OK)
            {
                try
                {
                    MailRule r = rc.CurrentRule;
                    r.RuleNr = getNewRuleNr();
                    r.Active = true;
                    r.AccountNr = this.SelectedAccount.AccountNr;
                    string filename = r.RuleNr.ToString() + ".pmr";
                    string fullname = Path.Combine(EmailApp.Instance.ConfigRules, filename);
                    Utility.serializeIt(r, fullname);
                    if (rc.CreateForAllAccounts) this.cloneRuleForAllAccounts(r);
                    if (rc.ExecuteNow) ExecuteRule(r);
                }
                finally
                {
                    EmailApp.Instance.ReloadRulesList();
                    fillRulesGrid();
                }
            }
        }

        /// <summary>
        /// Copies the rule to every other account of the same kind (IMAP or POP) as the source
        /// account. Each clone calls getNewRuleNr only after the previous file has been written, so
        /// numbers climb. For example, a source rule 1004 with two matching accounts yields 1005
        /// and 1006. Actions and Conditions are assigned by reference, not copied, but each clone
        /// is saved to its own file.
        /// </summary>
        private void cloneRuleForAllAccounts(MailRule rule)
        {
            string filename, fullname;
            MailAccount acc = EmailApp.Instance.GetMailAccount(rule.AccountNr);

            foreach (MailAccount m in EmailApp.Instance.AccountList)
            {
                if (m.IsImap == acc.IsImap && m.AccountNr != rule.AccountNr)
                {
                    MailRule clone = new MailRule();
                    clone.AccountNr = m.AccountNr;
                    clone.Actions = rule.Actions;
                    clone.Active = rule.Active;
                    clone.Conditions = rule.Conditions;
                    clone.Match = rule.Match;
                    clone.Name = rule.Name;
                    clone.RuleNr = getNewRuleNr();
                    filename = clone.RuleNr.ToString() + ".pmr";
                    fullname = Path.Combine(EmailApp.Instance.ConfigRules, filename);
                    Utility.serializeIt(clone, fullname);
                }
            }
        }

        /// <summary>
        /// RuleCreator receives the existing rule, and the result is written under the same RuleNr,
        /// which overwrites that rule's file in place.
        /// </summary>
        private void EditRule()
        {
            MailRule rule = SelectedRule;
            RuleCreator rc = new RuleCreator(rule);
            DialogResult res = rc.ShowDialog();

            if (res == DialogResult.OK)
            {
                try
                {
                    rule = rc.CurrentRule;
                    string filename = rule.RuleNr.ToString() + ".pmr";
                    string fullname = Path.Combine(EmailApp.Instance.ConfigRules, filename);
                    Utility.serializeIt(rule, fullname);
                    if (rc.ExecuteNow) ExecuteRule(rule);
                }
                finally
                {
                    EmailApp.Instance.ReloadRulesList();
                    fillRulesGrid();
                }
            }
        }

        /// <summary>
        /// Gives the focused rule object a new number and writes it to a new file. The old file is
        /// left untouched, so both versions exist on disk before the reload.
        /// </summary>
        private void DuplicateRule()
        {
            MailRule rule = SelectedRule;
            try
            {
                rule.RuleNr = getNewRuleNr();
                string filename = rule.RuleNr.ToString() + ".pmr";
                string fullname = Path.Combine(EmailApp.Instance.ConfigRules, filename);
                Utility.serializeIt(rule, fullname);
            }
            finally
            {
                EmailApp.Instance.ReloadRulesList();
                fillRulesGrid();
            }
        }

        /// <summary>
        /// Removes only the rule's file. The rule disappears from the grid once the global list is
        /// reloaded in finally.
        /// </summary>
        private void DeleteRule()
        {
            MailRule rule = SelectedRule;
            string filename = rule.RuleNr.ToString() + ".pmr";
            string fullname = Path.Combine(EmailApp.Instance.ConfigRules, filename);
            try
            {
                File.Delete(fullname);
            }
            finally
            {
                EmailApp.Instance.ReloadRulesList();
                fillRulesGrid();
            }
        }

        /// <summary>
        /// While the worker runs, Edit, Duplicate and Delete stay disabled regardless of the
        /// argument. This matters because CreateRule and EditRule call fillRulesGrid right after
        /// starting the worker. The New button is not touched here.
        /// </summary>
        private void setButtonStatus(bool enabled)
        {
            if (this.backgroundWorker1.IsBusy)
            {
                this.btEdit.Enabled = false;
                this.btDuplicate.Enabled = false;
                this.btDelete.Enabled = false;
            }
            else
            {
                this.btEdit.Enabled = enabled;
                this.btDuplicate.Enabled = enabled;
                this.btDelete.Enabled = enabled;
            }
        }

        /// <summary> 
        /// Laedt alle .pmr-Files aus dem Regel-Verzeichnis und nimmt 
        /// aus dem Dateinamen der letzten Datei den RuleNr. Gibt den naechsthoeheren
        /// RuleNr zurueck.
        /// </summary>
        internal static int getNewRuleNr()
        {
            // Returns 1000 when the directory is empty or holds no .pmr files.
            int i, newNr;

            string path = EmailApp.Instance.ConfigRules;
            string[] dir = Directory.GetFiles(path);

            // Im Regelverzeichnis gibt es keine Dateien?
            if (dir.Length == 0)
                return 1000;

            List<string> list = new List<string>();
            foreach (string s in dir)
            {
                if (s.EndsWith(".pmr"))
                    list.Add(s);
            }

            if (list.Count == 0)
                return 1000;

            // The highest number counts, whatever order Directory.GetFiles gives; a last name that
            // is not numeric falls back to 1000.
            list.Sort((x, y) => Rules.stripRulesNrFromPath(x).CompareTo(Rules.stripRulesNrFromPath(y)));
            // Example: files 1000.pmr, 1002.pmr and abc.pmr parse to 1000, 1002 and -1. They sort
            // to -1, 1000, 1002, so the last entry is 1002 and the result is 1003.
            i = Rules.stripRulesNrFromPath(list[list.Count - 1]);
            if (i == -1)
                newNr = 1000;
            else
                newNr = i + 1;

            return newNr;
        }

        /// <summary>
        /// Takes the file name after the last backslash or slash and drops the four-character
        /// ".pmr" suffix before parsing. For example, "...\1005.pmr" becomes "1005", which parses
        /// to 1005. Names that do not end with ".pmr" in exactly that case, or that are not
        /// integers, return -1.
        /// </summary>
        private static int stripRulesNrFromPath(string path)
        {
            if (!path.EndsWith(".pmr"))
                return -1;

            int j = path.LastIndexOfAny(new[] { '\\', '/' });
            string s = path.Substring(j + 1);
            s = s.Remove(s.Length - 4, 4);

            try
            {
                return int.Parse(s);
            }
            catch
            {
                return -1;
            }
        }

        #endregion

        /// <summary>
        /// Switching accounts rebinds the grid to the rules of the newly selected account.
        /// </summary>
        private void comboAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.fillRulesGrid();
        }

        /// <summary>
        /// Switches between two mutually exclusive states. In the editing state, the account, grid
        /// and rule buttons are enabled. In the running state, the label, progress bar and Cancel
        /// button are enabled instead.
        /// </summary>
        private void setControlStatus(bool status)
        {
            this.comboAccounts.Enabled = status;
            this.gridControlRules.Enabled = status;
            this.btNew.Enabled = status;
            this.btEdit.Enabled = status;
            this.btDuplicate.Enabled = status;
            this.btDelete.Enabled = status;
            this.btClose.Enabled = status;

            this.lblRules.Enabled = !status;
            this.progressBarControl1.Enabled = !status;
            this.btCancel.Enabled = !status;
        }

        /// <summary>
        /// Aborts the receiver and the IMAP worker and sets ReceiverLocked so that mail handling
        /// does not run alongside the rule. The backgroundWorker1_RunWorkerCompleted finally block
        /// clears the lock. The bar's range of 0 to 100 matches the percentages the worker reports.
        /// RunWorkerAsync throws if the worker is already busy, which is one reason the controls
        /// are disabled first.
        /// </summary>
        private void ExecuteRule(MailRule rule)
        {
            EmailApp.Instance.MailReciever.AbortMission();
            EmailApp.Instance.ImapSlave.DoAbort();
            EmailApp.Instance.ReceiverLocked = true;

            this.progressBarControl1.Properties.Minimum = 0;
            this.progressBarControl1.Properties.Maximum = 100;
            this.progressBarControl1.Position = 0;
            this.setControlStatus(false);

            MailAccount acc = EmailApp.Instance.GetMailAccount(rule.AccountNr);
            ExecuteRuleWorkerArgument arg = new ExecuteRuleWorkerArgument(rule, acc);
            this.backgroundWorker1.RunWorkerAsync(arg);
        }

        /// <summary>
        /// For IMAP accounts the folder is looked up under MailDataRoot/MailAddress/Inbox, and a
        /// missing folder ends the run with Result false, so nothing is sent. POP accounts share
        /// one special inbox, so the mails are filtered by AccountNr later.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            ExecuteRuleWorkerArgument arg = e.Argument as ExecuteRuleWorkerArgument;
            MailFolder folder;
            
            // Hole die Regel
            MailRule rule = arg.rule;
            MailAccount acc = arg.acc;

            // Hole den Ordner mit den zu pruefenden Emails
            if (acc.IsImap)
            {
                // Bei IMAP-Konten nur den INBOX-Ordner pruefen
                string path = Path.Combine(EmailApp.Instance.MailDataRoot, acc.MailAddress);
                path = Path.Combine(path, "Inbox");
                folder = EmailApp.Instance.GetMailFolderByPath(path);
                if (folder == null)
                {
                    e.Result = false;
                    return;
                }
            }
            else
            {
                // Pruefe alle Emails im Ordner Posteingang
                Guid id = EmailApp.Instance.SpecialFolderKeys["inbox"];
                folder = EmailApp.Instance.MailFolderDict[id];
            }

            // POP oder IMAP: Regeln ausfuehren
            if (acc.IsImap)
                ExecuteImapRule(e, worker, folder, rule, acc);
            else
                ExecutePopRule(e, worker, folder, rule, acc);
        }


        /// <summary>
        /// Loads each message of the rule's account from its file and checks it against the rule.
        /// Copy, MarkRead, Fwd and Categorize actions run immediately, while Move targets are
        /// collected. Any exception ends the loop and is traced, but the list and unread hash are
        /// still saved.
        /// </summary>
        private void ExecutePopRule(DoWorkEventArgs e, BackgroundWorker worker, MailFolder folder, MailRule rule, MailAccount acc)
        {
            string emailPath;
            bool match;

            bool sendPending = false;

            List<MailFolder> possibleTargetFolders = new List<MailFolder>();

            int progress = 0;
            try
            {
                // The loop runs from the last index down. If an action removes the current entry
                // from Mails, the indices still to be visited remain valid.
                for (int i = folder.EmailList.Mails.Count - 1; i >= 0; i--) 
                {
                    Email x = folder.EmailList.Mails[i];

                    if (x.AccountNr == rule.AccountNr)
                    {
                        emailPath = Path.Combine(folder.PathAbsolute, x.FileName);
                        MailMessage mail = new MailMessage();
                        mail.Load(emailPath);
                        match = RulesHandling.checkRule(mail, rule);

                        if (match)
                        {
                            // Only one move happens per mail: the last target collected wins. For
                            // example, [Move A, Copy B, Move C] copies to B and then moves to C.
                            possibleTargetFolders.Clear();
                            foreach (MailRuleAction a in rule.Actions)
                            {
                                if (a.Action == MailRuleAction.Actions.Move)
                                {
                                    MailFolder target = RulesHandling.getTargetFolder(a);
                                    if (target != null)
                                        possibleTargetFolders.Add(target);
                                }
                                else if (a.Action == MailRuleAction.Actions.Copy)
                                {
                                    MailFolder target = RulesHandling.getTargetFolder(a);
                                    if (target != null)
                                        RulesHandling.doCopyAction(mail, acc, target);
                                }
                                else if (a.Action == MailRuleAction.Actions.MarkRead)
                                    RulesHandling.doMarkReadAction(x, folder.FolderID);
                                else if (a.Action == MailRuleAction.Actions.Fwd)
                                {
                                    sendPending = true;
                                    RulesHandling.doFwdAction(mail, acc, a);
                                }
                                else if (a.Action == MailRuleAction.Actions.Categorize)
                                    RulesHandling.doCategorizeAction(x, a);
                                else if (a.Action == MailRuleAction.Actions.Delete)
                                {
                                    Guid id = EmailApp.Instance.SpecialFolderKeys["trash"];
                                    MailFolder target = EmailApp.Instance.MailFolderDict[id];
                                    possibleTargetFolders.Add(target);
                                    // This break leaves only the action loop. Any actions listed
                                    // after Delete are skipped, and trash becomes the final move
                                    // target.
                                    break;
                                }
                            }
                            if (possibleTargetFolders.Count > 0)
                            {
                                MailFolder targetFolder = possibleTargetFolders[possibleTargetFolders.Count - 1];
                                RulesHandling.doMoveAction(x, acc, folder.FolderID, targetFolder);
                            }
                        }

                        // Die Regex-Analyse kann sehr lange dauern, ProgressBar aktualisieren
                        progress++;
                        // The counter grows only for mails of the rule's account but is divided by
                        // the total count. For example, 50 matching mails out of 200 bring the bar
                        // to 25.
                        worker.ReportProgress(Convert.ToInt32(progress * (100.0 / folder.EmailList.Mails.Count)));
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("Rules_ExecutePopRule(): " + ex.Message, Tracer.MessageTypes.Error);
            }

            // Die Emaillisten werden komplett neu gespeichert, um die durch Regeln veraenderten
            // .progress-Dateien und .UnreadHash-Tabellen zu speichern.
            // Zeitaufwendig, ist aber sicher

            EmailApp.Instance.SaveList(folder.EmailList);
            // This runs even after cancellation or an exception, so every action already applied
            // is persisted.
            string path = Path.Combine(folder.PathAbsolute, "list.uhs");
            Utility.serializeIt(folder.UnreadHash, path);
            e.Result = sendPending;
        }

        /// <summary>
        /// Einfacher Regel-Handler fuer IMAP-Konten, der die Move-Action nicht berücksichtigt.
        /// </summary>
        private void ExecuteImapRule(DoWorkEventArgs e, BackgroundWorker worker, MailFolder folder, MailRule rule, MailAccount acc)
        {
            // Checks rules against the cached Email entries rather than loading message files.
            // Only Fwd, Categorize and MarkRead are handled. Forwards go out immediately, while
            // flags and categories are collected and applied in one batch per kind after the loop.
            bool match;
            int progress = 0;

            bool sendPending = false;

            Imap imap = EmailApp.GetImap(acc);
            // GetImap and SelectFolder are outside the try block, so a failure here ends the
            // worker with an error rather than being traced in this method.
            imap.SelectFolder(folder.FolderName);

            List<Email> setFlagList = new List<Email>();
            List<Email> categorizeList = new List<Email>();
            int category = 0;

            try
            {
                foreach (Email x in folder.EmailList.Mails)
                {
                    if (x.AccountNr == rule.AccountNr)
                    {
                        match = RulesHandling.checkRule(x, rule);
                        if (match)
                        {
                            foreach (MailRuleAction a in rule.Actions)
                            {
                                if (a.Action == MailRuleAction.Actions.Fwd)
                                {
                                    sendPending = true;
                                    RulesHandling.doFwdAction(x, folder.PathAbsolute, acc, a, imap);
                                }
                                else if (a.Action == MailRuleAction.Actions.Categorize)
                                {
                                    // This variable is overwritten on each match. All collected
                                    // mails receive the category of the last Categorize action
                                    // handled.
                                    category = RulesHandling.getCategory(a);
                                    categorizeList.Add(x);
                                }
                                else if (a.Action == MailRuleAction.Actions.MarkRead)
                                {
                                    setFlagList.Add(x);
                                }
                            }
                        }

                        progress++;
                        worker.ReportProgress(Convert.ToInt32(progress * (100.0 / folder.EmailList.Mails.Count)));
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("Rules_ExecuteImapRule(): " + ex.Message, Tracer.MessageTypes.Error);
            }

            e.Result = sendPending;
            // On cancellation the collected flags and categories are dropped and the connection is
            // simply closed. Forwards already sent are not undone.
            if (worker.CancellationPending)
            {
                imap.Disconnect();
            }
            else
            {
                if (setFlagList.Count > 0)
                    RulesHandling.doMarkReadAction(setFlagList, folder, imap);
                if (categorizeList.Count > 0)
                    RulesHandling.doCategorizeAction(categorizeList, category, folder, imap);
                imap.Disconnect();
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.progressBarControl1.Position = e.ProgressPercentage;
        }
    
        /// <summary>
        /// BackgroundWorker throws when Result is read after a cancelled or failed run. In that
        /// case the catch traces the exception and Send is not started, but the finally block still
        /// resets the bar, restores the controls and clears ReceiverLocked.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (ruleExecuted != null)
                    ruleExecuted(null, null);

                bool sendPending = (bool)e.Result;
                if (sendPending)
                    EmailApp.Instance.MailSender.Send();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("Rules_WorkerComplete(): " + ex.Message, Tracer.MessageTypes.Error);
            }
            finally
            {
                this.progressBarControl1.Position = 0;
                this.setControlStatus(true);
                EmailApp.Instance.ReceiverLocked = false;
            }

        }

        /// <summary>
        /// Only requests cancellation. The execute methods check CancellationPending after each
        /// processed mail of the account and stop there.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.backgroundWorker1.CancelAsync();
        }

        /// <summary>
        /// Disposes the designer container along with the form.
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
        /// Builds the controls and reads texts and positions from the form's resources. It binds
        /// the check column to Active and the name column to Name, and wires all handlers. The
        /// worker is configured for progress reporting and cancellation, which ExecuteRule and
        /// btCancel_Click rely on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Rules));
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridControlRules = new DevExpress.XtraGrid.GridControl();
            this.gridViewRules = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btNew = new DevExpress.XtraEditors.SimpleButton();
            this.btEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btDuplicate = new DevExpress.XtraEditors.SimpleButton();
            this.btDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.comboAccounts = new System.Windows.Forms.ComboBox();
            this.lblRules = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AccessibleDescription = null;
            this.repositoryItemCheckEdit1.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit1_CheckedChanged);
            // 
            // gridControlRules
            // 
            this.gridControlRules.AccessibleDescription = null;
            this.gridControlRules.AccessibleName = null;
            resources.ApplyResources(this.gridControlRules, "gridControlRules");
            this.gridControlRules.BackgroundImage = null;
            this.gridControlRules.EmbeddedNavigator.AccessibleDescription = null;
            this.gridControlRules.EmbeddedNavigator.AccessibleName = null;
            this.gridControlRules.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlRules.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlRules.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlRules.EmbeddedNavigator.Anchor")));
            this.gridControlRules.EmbeddedNavigator.BackgroundImage = null;
            this.gridControlRules.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlRules.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlRules.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlRules.EmbeddedNavigator.ImeMode")));
            this.gridControlRules.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlRules.EmbeddedNavigator.TextLocation")));
            this.gridControlRules.EmbeddedNavigator.ToolTip = resources.GetString("gridControlRules.EmbeddedNavigator.ToolTip");
            this.gridControlRules.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlRules.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlRules.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlRules.EmbeddedNavigator.ToolTipTitle");
            this.gridControlRules.Font = null;
            this.gridControlRules.MainView = this.gridViewRules;
            this.gridControlRules.Name = "gridControlRules";
            this.gridControlRules.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewRules});
            // 
            // gridViewRules
            // 
            this.gridViewRules.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.gridViewRules, "gridViewRules");
            this.gridViewRules.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colActive,
            this.colName});
            this.gridViewRules.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewRules.GridControl = this.gridControlRules;
            this.gridViewRules.Name = "gridViewRules";
            this.gridViewRules.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewRules.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewRules.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewRules.OptionsView.ShowGroupPanel = false;
            this.gridViewRules.OptionsView.ShowIndicator = false;
            this.gridViewRules.DoubleClick += new System.EventHandler(this.gridViewRules_DoubleClick);
            // 
            // colActive
            // 
            this.colActive.AppearanceHeader.Options.UseTextOptions = true;
            this.colActive.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.colActive, "colActive");
            this.colActive.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colActive.FieldName = "Active";
            this.colActive.Name = "colActive";
            this.colActive.OptionsFilter.AllowAutoFilter = false;
            this.colActive.OptionsFilter.AllowFilter = false;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsFilter.AllowAutoFilter = false;
            this.colName.OptionsFilter.AllowFilter = false;
            // 
            // btNew
            // 
            this.btNew.AccessibleDescription = null;
            this.btNew.AccessibleName = null;
            resources.ApplyResources(this.btNew, "btNew");
            this.btNew.BackgroundImage = null;
            this.btNew.Name = "btNew";
            this.btNew.Click += new System.EventHandler(this.btNew_Click);
            // 
            // btEdit
            // 
            this.btEdit.AccessibleDescription = null;
            this.btEdit.AccessibleName = null;
            resources.ApplyResources(this.btEdit, "btEdit");
            this.btEdit.BackgroundImage = null;
            this.btEdit.Name = "btEdit";
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // btDuplicate
            // 
            this.btDuplicate.AccessibleDescription = null;
            this.btDuplicate.AccessibleName = null;
            resources.ApplyResources(this.btDuplicate, "btDuplicate");
            this.btDuplicate.BackgroundImage = null;
            this.btDuplicate.Name = "btDuplicate";
            this.btDuplicate.Click += new System.EventHandler(this.btDuplicate_Click);
            // 
            // btDelete
            // 
            this.btDelete.AccessibleDescription = null;
            this.btDelete.AccessibleName = null;
            resources.ApplyResources(this.btDelete, "btDelete");
            this.btDelete.BackgroundImage = null;
            this.btDelete.Name = "btDelete";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btClose
            // 
            this.btClose.AccessibleDescription = null;
            this.btClose.AccessibleName = null;
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.BackgroundImage = null;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Name = "btClose";
            // 
            // comboAccounts
            // 
            this.comboAccounts.AccessibleDescription = null;
            this.comboAccounts.AccessibleName = null;
            resources.ApplyResources(this.comboAccounts, "comboAccounts");
            this.comboAccounts.BackgroundImage = null;
            this.comboAccounts.Font = null;
            this.comboAccounts.FormattingEnabled = true;
            this.comboAccounts.Name = "comboAccounts";
            this.comboAccounts.SelectedIndexChanged += new System.EventHandler(this.comboAccounts_SelectedIndexChanged);
            // 
            // lblRules
            // 
            this.lblRules.AccessibleDescription = null;
            this.lblRules.AccessibleName = null;
            resources.ApplyResources(this.lblRules, "lblRules");
            this.lblRules.Name = "lblRules";
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.BackgroundImage = null;
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.AccessibleDescription = null;
            this.progressBarControl1.Properties.AccessibleName = null;
            this.progressBarControl1.Properties.AutoHeight = ((bool)(resources.GetObject("progressBarControl1.Properties.AutoHeight")));
            // 
            // labelControl1
            // 
            this.labelControl1.AccessibleDescription = null;
            this.labelControl1.AccessibleName = null;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // btCancel
            // 
            this.btCancel.AccessibleDescription = null;
            this.btCancel.AccessibleName = null;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.BackgroundImage = null;
            this.btCancel.Name = "btCancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // Rules
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.lblRules);
            this.Controls.Add(this.comboAccounts);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btDuplicate);
            this.Controls.Add(this.btEdit);
            this.Controls.Add(this.btNew);
            this.Controls.Add(this.gridControlRules);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Rules";
            this.Load += new System.EventHandler(this.Rules_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
