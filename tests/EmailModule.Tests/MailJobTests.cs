/*
 * Runs whole mail jobs through the module's sender, POP receiver and IMAP worker against local
 * servers, and drives its wizard, ribbon page and mail windows as a user would. Each test writes
 * the two accounts afresh, sends with Write and SendOutbox, fetches with ReceivePop or the IMAP
 * worker, and checks the resulting .eml files or the server's IMAP inbox. The workers report
 * through window messages, so RunToEnd and Pump wait while calling Application.DoEvents, and
 * Settle drains them before a test ends. The hosted module is built once by ShowModule and kept in
 * static fields for later tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraWizard;
using EmailModule.Rules;
using Rebex.Mail;
using Xunit;

namespace EmailModule.Tests
{
    /// <summary>
    /// Ties every class marked Collection("mail") to one MailFixture, created once and disposed
    /// after the last of them; xUnit runs the classes of one collection one after another.
    /// </summary>
    [CollectionDefinition("mail")]
    public class MailCollection : ICollectionFixture<MailFixture> { }

    /// <summary>
    /// The mail jobs through the module's own classes against the servers of scripts/mailservers.sh:
    /// user "test" is a POP3 account, user "test2" an IMAP account, both sending over SMTP.
    /// </summary>
    [Collection("mail")]
    public partial class MailJobTests
    {
        const string PopAddress = "test@mail.test", ImapAddress = "test2@mail.test";
        /// <summary>
        /// Upper bound for every wait below: worker runs, list updates, search results and server
        /// polls.
        /// </summary>
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);
        readonly EmailApp app;
        readonly MailAccount pop, imap;

        public MailJobTests(MailFixture fx)
        {
            app = EmailApp.Instance;
            Assert.NotNull(app);
            pop = Account(1001, false, PopAddress, "test");
            imap = Account(2001, true, ImapAddress, "test2");
            app.ReloadAccountList();
            // Rules added by one test would otherwise also act on mail received in later ones.
            app.RulesList.Clear();
        }

        /// <summary>
        /// The file is written at once, so the module sees the account after ReloadAccountList; the
        /// password equals the user name, and both accounts send over SMTP on port 2525.
        /// </summary>
        internal static MailAccount Account(int nr, bool isImap, string address, string user)
        {
            MailAccount acc = new MailAccount
            {
                AccountNr = nr, AccountName = user, OwnerName = user, MailAddress = address, IsImap = isImap,
                PopServer = "127.0.0.1", PopPort = 110, PopUsername = user, PopPassword = user, PopInterval = 10,
                ImapServer = "127.0.0.1", ImapPort = 143, ImapUser = user, ImapPass = user, ImapInterval = 10,
                ImapDelimiter = "/", ImapSentFolderName = "Sent", ImapDraftFolderName = "Drafts", ImapDelFolderName = "Trash",
                ImapOffline = true, ImapSynchAuto = true,
                SmtpServer = "127.0.0.1", SmtpPort = 2525,
                RespondReadReceipt = MailAccount.receiptOptions.never
            };
            acc.WriteAccountFile();
            return acc;
        }

        /// <summary>A new mail written by the editor into the outbox, then the outbox sent.</summary>
        void Write(MailAccount from, string to, string subject)
        {
            using (MailDetail md = new MailDetail(from))
            {
                // Prefill comes after the predefined values, which it places into the editor's
                // fields.
                md.PreDefReceiver = to;
                md.PreDefSubject = subject;
                md.PreDefBody = "text of " + subject;
                md.Prefill();
                // Send puts the mail into the outbox; SendOutbox then delivers it, after which it
                // is found in the sent folder.
                Assert.True(md.Send());
            }
            SendOutbox();
        }

        void SendOutbox()
        {
            // The handler is attached before Send starts, so a run that ends quickly still
            // signals.
            RunToEnd<BoolDataEventRags>(h => app.MailSender.SendingComplete += h, h => app.MailSender.SendingComplete -= h,
                () => app.MailSender.Send());
            Thread.Sleep(500);  // the SMTP server hands the mail on to dovecot
        }

        void ReceivePop()
        {
            RunToEnd<IntDataEventArgs>(h => app.MailReciever.ReceivingComplete += h, h => app.MailReciever.ReceivingComplete -= h,
                () => app.MailReciever.Receive(-1));
        }

        /// <summary>Starts a run of the module's workers and waits for the event that ends it.</summary>
        static void RunToEnd<T>(Action<EventHandler<T>> add, Action<EventHandler<T>> remove, Action start)
        {
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                // The handler ignores its arguments; only the end of the run matters.
                EventHandler<T> h = delegate { done.Set(); };
                add(h);
                start();
                // A timeout fails the test here.
                Assert.True(Pump(done), "the run did not end");
                remove(h);
            }
        }

        /// <summary>Waits as the window's thread does, handling its messages (the workers report through them).</summary>
        static bool Pump(WaitHandle done)
        {
            DateTime end = DateTime.Now + Wait;
            // Each 50 ms wait is followed by a round of message handling, so workers reporting
            // through the window can finish; with Wait at 60 seconds that is about 1200 rounds
            // before giving up.
            while (!done.WaitOne(50))
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
            }
            return true;
        }

        static string[] Subjects(string dir)
        {
            // Each file is parsed with the mail library, so the subjects come from the saved
            // messages themselves.
            return Directory.GetFiles(dir, "*.eml").Select(f => { MailMessage m = new MailMessage(); m.Load(f); return m.Subject; }).ToArray();
        }

        [Fact]
        public void SentMailIsReceivedOverPop3()
        {
            string subject = "pop " + Guid.NewGuid();
            // Sent from the IMAP account to the POP user, so only the POP fetch can bring it in.
            Write(imap, PopAddress, subject);
            Assert.Contains(subject, Subjects(app.MailDataSent));
            // Delivery moves the mail from the outbox to the sent folder, leaving no .eml behind.
            Assert.Empty(Directory.GetFiles(app.MailDataOutbox, "*.eml"));

            ReceivePop();
            Assert.Contains(subject, Subjects(app.MailDataInbox));
            // not left on the server: a second run fetches nothing new
            int before = Directory.GetFiles(app.MailDataInbox, "*.eml").Length;
            ReceivePop();
            Assert.Equal(before, Directory.GetFiles(app.MailDataInbox, "*.eml").Length);
        }

        [Fact]
        public void RuleMovesReceivedMailToArchive()
        {
            // Match All with one condition: the subject must contain the tag.
            MailRule rule = new MailRule { RuleNr = 1, Name = "archive", Active = true, AccountNr = pop.AccountNr, Match = MailRule.Matching.All };
            rule.Conditions.Add(new MailRuleCondition { Field = MailRuleCondition.Fields.Subject, Operator = MailRuleCondition.Operators.Contains, Value = "[archive]" });
            rule.Actions.Add(new MailRuleAction { Action = MailRuleAction.Actions.Move, Value = app.MailDataArchive });
            app.RulesList.Add(rule);
            string subject = "[archive] " + Guid.NewGuid();
            Write(imap, PopAddress, subject);

            ReceivePop();
            // The move action's value is the archive folder's path; the mail must be there and not
            // in the inbox.
            Assert.Contains(subject, Subjects(app.MailDataArchive));
            Assert.DoesNotContain(subject, Subjects(app.MailDataInbox));
        }

        [Fact]
        public void ReplyReachesTheServerAndImapSyncFetchesIt()
        {
            string subject = "ask " + Guid.NewGuid();
            // The original goes from the IMAP account to the POP user and is fetched into the
            // local inbox, so the reply made from it goes back to the IMAP user.
            Write(imap, PopAddress, subject);
            ReceivePop();
            string inbox = app.MailDataInbox;
            Email original = new Email();
            original.ReadFromfile(Directory.GetFiles(inbox, "*.eml").First(f => { MailMessage m = new MailMessage(); m.Load(f); return m.Subject == subject; }));
            // The inbox folder is looked up through its special folder key and passed to the reply
            // window with the mail.
            MailFolder inboxFolder = app.MailFolderDict[app.SpecialFolderKeys["inbox"]];

            using (MailDetail md = new MailDetail(pop, original, inboxFolder, MailDetail.Actions.Reply))
            {
                md.Prefill();
                Assert.True(md.Send());
            }
            SendOutbox();

            using (Rebex.Net.Imap session = EmailApp.GetImap(imap))
            {
                session.SelectFolder("INBOX");
                // The reply's subject is the original's with Re: in front, found on the IMAP
                // user's server inbox.
                Assert.Contains(session.GetMessageList(Rebex.Net.ImapListFields.Envelope), i => i.Subject == "Re: " + subject);
            }
        }
    
        [Fact]
        public void ImapSyncFetchesTheMailIntoTheAccountsInbox()
        {
            string subject = "imap " + Guid.NewGuid();
            // Sent from POP to the IMAP user, so it lies only on the server until the IMAP worker
            // syncs.
            Write(pop, ImapAddress, subject);
            // The IMAP check and folder rebuild come before the worker, so the account's local
            // folders exist for it to fill.
            Utility.InitialCheckImap(app);
            Utility.ReInitializeFolders();

            RunToEnd<IntDataEventArgs>(h => app.ImapSlave.ReceivingComplete += h, h => app.ImapSlave.ReceivingComplete -= h,
                () => app.ImapSlave.DoWork(-1));
            // The account's local folders sit under the data root in a folder named by its
            // address, INBOX among them.
            string dir = Path.Combine(app.MailDataRoot, ImapAddress, "INBOX");
            MailFolder inbox = app.MailFolderList.FirstOrDefault(f => f.PathAbsolute == dir);
            Assert.NotNull(inbox);
            Assert.Contains(subject, Subjects(inbox.PathAbsolute));
            // Checks both the file on disk and the folder's mail list in memory.
            Assert.Contains(inbox.EmailList.Mails, m => m.Subject == subject);
        }

        [Fact]
        public void WizardRefusesAnEmptyOrMalformedAddress()
        {
            using (AccountWizard wizard = new AccountWizard())
            {
                wizard.Show();
                WizardControl wc = (WizardControl)wizard.Controls.Find("wizardControl1", true)[0];
                // Next is found among the wizard's nested Buttons by the caption the control uses,
                // its NextText.
                Button next = Buttons(wc).First(b => b.Text == wc.NextText);
                next.PerformClick();
                // The first Next must reach the address page, index 1.
                Assert.Equal(1, wc.SelectedPageIndex);
                Control address = wizard.Controls.Find("tbMailAddress", true)[0];
                // Each of the three must keep the wizard on page 1; only the well-formed address
                // below moves it on to page 2.
                foreach (string bad in new[] { "", "no address", "a@b" })
                {
                    address.Text = bad;
                    next.PerformClick();
                    Assert.Equal(1, wc.SelectedPageIndex);
                }
                address.Text = "new@mail.test";
                next.PerformClick();
                Assert.Equal(2, wc.SelectedPageIndex);
            }
        }

        static System.Collections.Generic.IEnumerable<Button> Buttons(Control c)
        {
            foreach (Control child in c.Controls)
            {
                // Depth first over all descendants, lazily.
                if (child is Button) yield return (Button)child;
                foreach (Button b in Buttons(child)) yield return b;
            }
        }
    
        [Fact]
        public void ModuleSearchesDeletesToTrashAndRestores()
        {
            // The token and the other mail's subject are new GUIDs, so only one mail in the inbox
            // can match the search.
            string token = Guid.NewGuid().ToString("N"), subject = "found " + token;
            Write(imap, PopAddress, subject);
            Write(imap, PopAddress, "other " + Guid.NewGuid());
            ReceivePop();
            ShowModule();
            TreeList tree = (TreeList)module.Controls.Find("treeList1", true)[0];
            GridView list = (GridView)((GridControl)module.Controls.Find("gridControl1", true)[0]).MainView;
            tree.FocusedNode = tree.FindNodeByFieldValue("FolderID", app.SpecialFolderKeys["inbox"]);
            // At least the two mails just received; earlier tests may have left more.
            Assert.True(list.DataRowCount >= 2);

            // quick search: typed into the search box, only the mail found stays listed
            TextBox search = ((DevExpress.XtraEditors.TextEdit)module.Controls.Find("buttonEditSearchMails", true)[0]).MaskBox;
            // Typing goes into the inner text box of the search editor, which needs focus for its
            // handlers to run.
            search.Focus();
            Application.DoEvents();
            // typed on while the first letter's search hands its result to the window: the whole word is searched too
            search.Text = "x";
            // One second for the single-letter search to be under way before the text changes.
            Thread.Sleep(1000);
            search.Text = token;
            DateTime end = DateTime.Now + Wait;
            // Handles messages until exactly one row is left or Wait has passed.
            while (list.DataRowCount != 1 && DateTime.Now < end)
                Application.DoEvents();
            Assert.Equal(1, list.DataRowCount);
            Assert.Equal(subject, ((Email)list.GetRow(0)).Subject);
            // searches run while the window's thread indexes files and reads results of other folders
            FileSearcher searcher = new FileSearcher(module);
            // Each i names folders under the data root that hold no mail; on i = 0 the results
            // asked for are those of searched-1, which was never searched.
            for (int i = 0; i < 200000; i++)
            {
                searcher.FindText(Path.Combine(app.MailDataRoot, "searched" + i), token);
                searcher.RemoveFile(Path.Combine(app.MailDataRoot, "indexed" + i), "none.eml");
                searcher.GetSearchResults(Path.Combine(app.MailDataRoot, "searched" + (i - 1)));
            }

            // Focus fails the test if the mail is no longer listed.
            Focus(list, subject);
            Button(modulePage, "Delete").PerformClick();
            // Delete on the ribbon moves the file from the inbox folder to the trash folder.
            Assert.DoesNotContain(subject, Subjects(app.MailDataInbox));
            Assert.Contains(subject, Subjects(app.MailDataTrash));
            // searched in the trash while the inbox's search still runs: the trash is searched too
            searcher = new FileSearcher(module);
            searcher.FindText(app.MailDataInbox, token);
            searcher.FindText(app.MailDataTrash, token);
            end = DateTime.Now + Wait;
            // The wait sleeps without handling messages, so the trash's results must arrive
            // without the window's thread.
            while (searcher.GetSearchResults(app.MailDataTrash) == null && DateTime.Now < end)
                Thread.Sleep(10);
            Assert.NotNull(searcher.GetSearchResults(app.MailDataTrash));
            // Exactly one result: the deleted mail is the only one in the trash with the token.
            Assert.Single(searcher.GetSearchResults(app.MailDataTrash));

            tree.FocusedNode = tree.FindNodeByFieldValue("FolderID", app.SpecialFolderKeys["trash"]);
            Focus(list, subject);
            // Restore moves the mail from the trash back to the inbox.
            Button(modulePage, "Restore").PerformClick();
            Assert.Contains(subject, Subjects(app.MailDataInbox));
            Assert.DoesNotContain(subject, Subjects(app.MailDataTrash));
            // No worker is left running into the next test.
            Settle();
        }

        [Fact]
        public void ModuleAnswersAReadReceiptWhenTheMailIsRead()
        {
            // POP always answers receipts and IMAP asks for them, so the mail from IMAP to POP
            // carries a request that POP answers once the mail is read.
            pop.RespondReadReceipt = MailAccount.receiptOptions.always;
            pop.WriteAccountFile();
            imap.RequestReadReceipt = true;
            imap.WriteAccountFile();
            app.ReloadAccountList();
            string subject = "receipt " + Guid.NewGuid();
            Write(imap, PopAddress, subject);
            ReceivePop();
            GridView list = ShowInbox();
            Focus(list, subject);
            // The mail's file name is the key of the inbox's unread set.
            string file = ((Email)list.GetRow(list.FocusedRowHandle)).FileName;
            MailFolder inbox = app.MailFolderDict[app.SpecialFolderKeys["inbox"]];

            // read for longer than the mark-as-read time: the mail counts as read, the receipt goes out
            DateTime end = DateTime.Now + Wait;
            // The row stays focused while messages are handled, until the file leaves the unread
            // set or Wait passes.
            while (inbox.UnreadHash.Contains(file) && DateTime.Now < end)
                Application.DoEvents();
            Assert.DoesNotContain(file, inbox.UnreadHash);
            end = DateTime.Now + Wait;
            bool arrived = false;
            // Each round handles messages so the module can send the receipt, then opens a new
            // IMAP session to look for it on the server.
            while (!arrived && DateTime.Now < end)
            {
                Application.DoEvents();
                using (Rebex.Net.Imap session = EmailApp.GetImap(imap))
                {
                    session.SelectFolder("INBOX");
                    // The receipt's subject is the original's with Read: in front.
                    arrived = session.GetMessageList(Rebex.Net.ImapListFields.Envelope).Any(m => m.Subject == "Read: " + subject);
                }
            }
            Assert.True(arrived, "no read receipt");
            // a delay of zero set while the module is open
            BLL.Config.UserLocalConfig config = BLL.App.Instance.GetUserLocalConfig(BLL.App.Instance.GetAppSession());
            // Kept so the finally can put the stored value back.
            int delay = config.EmailMarkAsReadTime;
            try { config.EmailMarkAsReadTime = 0; }
            finally { config.EmailMarkAsReadTime = delay; }
            Settle();
        }

        /// <summary>Lets the module's workers finish, handling the messages they report through.</summary>
        void Settle()
        {
            DateTime end = DateTime.Now + Wait;
            // Waits while any of the three workers is busy, up to Wait; the last DoEvents handles
            // what they posted on finishing.
            while ((app.MailSender.Busy || app.MailReciever.Busy || app.ImapSlave.Busy) && DateTime.Now < end)
                Application.DoEvents();
            Application.DoEvents();
        }

        /// <summary>
        /// Static, so the module built by the first test that needs it stays for later ones;
        /// ShowModule then returns it without building again.
        /// </summary>
        static ModuleEmail module;
        static RibbonPage modulePage;

        /// <summary>The module on its ribbon page, as the client hosts it; it lives on for the rest of the run.</summary>
        ModuleEmail ShowModule()
        {
            if (module != null)
                return module;
            Form form = new Form();
            RibbonControl ribbon = new RibbonControl { Dock = DockStyle.Top };
            modulePage = new RibbonPage();
            ribbon.Pages.Add(modulePage);
            // The Fill control is added before the Top one, so the ribbon takes the top edge and
            // the module the space left.
            module = new ModuleEmail { Dock = DockStyle.Fill };
            form.Controls.Add(module);
            form.Controls.Add(ribbon);
            // The ribbon page is passed in; the buttons the tests press are looked up on it with
            // Button.
            module.InitializeModule("en", modulePage, app.Config);
            module.LoadData();
            form.Show();
            return module;
        }

        /// <summary>The module shown with its local inbox focused: the inbox's mail list.</summary>
        GridView ShowInbox()
        {
            ShowModule();
            TreeList tree = (TreeList)module.Controls.Find("treeList1", true)[0];
            // Focusing the inbox node by its folder ID makes the grid list that folder's mails.
            tree.FocusedNode = tree.FindNodeByFieldValue("FolderID", app.SpecialFolderKeys["inbox"]);
            return (GridView)((GridControl)module.Controls.Find("gridControl1", true)[0]).MainView;
        }

        static void Focus(GridView list, string subject)
        {
            // Row handles 0 to DataRowCount minus one are used directly as positions in the list.
            for (int h = 0; h < list.DataRowCount; h++)
                if (((Email)list.GetRow(h)).Subject == subject)
                {
                    list.FocusedRowHandle = h;
                    return;
                }
            // Fails the test, naming the subject, when no row matches.
            Assert.True(false, "not listed: " + subject);
        }

        static BarItem Button(RibbonPage page, string caption)
        {
            // Only links in the page's groups are searched; the first with the caption wins.
            foreach (RibbonPageGroup group in page.Groups)
                foreach (BarItemLink link in group.ItemLinks)
                    if (link.Item.Caption == caption)
                        return link.Item;
            throw new InvalidOperationException("no button " + caption);
        }
    
        [Fact]
        public void WizardAddsAnImapAccountWithItsSpecialFolders()
        {
            // Files present before, so the one the wizard adds is found by difference afterwards.
            string[] before = Directory.GetFiles(app.ConfigAcc, "*.pmac");
            using (AccountWizard wizard = new AccountWizard())
            {
                wizard.Show();
                WizardControl wc = (WizardControl)wizard.Controls.Find("wizardControl1", true)[0];
                Button next = Buttons(wc).First(b => b.Text == wc.NextText);
                next.PerformClick();
                Set(wizard, "tbOwnerName", "Wizard User");
                Set(wizard, "tbAccName", "wizard");
                Set(wizard, "tbMailAddress", "wizard@mail.test");
                next.PerformClick();
                ((DevExpress.XtraEditors.RadioGroup)wizard.Controls.Find("radioGroupType", true)[0]).EditValue = "Imap";
                // Choosing IMAP fills in 143 as the incoming port.
                Assert.Equal("143", wizard.Controls.Find("tbInboxPort", true)[0].Text);
                Set(wizard, "tbInboxServer", "127.0.0.1");
                Set(wizard, "tbInboxUser", "test2");
                Set(wizard, "tbInboxPass", "test2");
                next.PerformClick();   // logs in to the IMAP server
                // Page 3 is reached only if the IMAP login with these values succeeded.
                Assert.Equal(3, wc.SelectedPageIndex);
                Set(wizard, "tbSmtpServer", "127.0.0.1");
                Set(wizard, "tbSmtpPort", "2525");
                next.PerformClick();
                next.PerformClick();
                Buttons(wc).First(b => b.Text == wc.FinishText).PerformClick();
            }
            // Single fails if the wizard wrote no account file or more than one.
            string file = Directory.GetFiles(app.ConfigAcc, "*.pmac").Except(before).Single();
            MailAccount acc = MailAccount.ReadAccountFromFile(file);
            Assert.True(acc.IsImap);
            Assert.True(acc.AccountNr >= 2000);
            Assert.Equal("wizard@mail.test", acc.MailAddress);
            // The special folder names must come out as Sent and Trash, the same as on the test
            // accounts.
            Assert.Equal("Sent", acc.ImapSentFolderName);
            Assert.Equal("Trash", acc.ImapDelFolderName);
            // Removed so later tests see only the two test accounts.
            File.Delete(file);
            app.ReloadAccountList();
        }

        static void Set(Form form, string name, string text)
        {
            form.Controls.Find(name, true)[0].Text = text;
        }

        /// <summary>
        /// The account wizard's two-line signature ends a reply, a forward and a new mail written in the E-mail page's
        /// windows without its [SIG] markers; the wizard's empty one adds nothing.
        /// </summary>
        [Fact]
        public void MailsFromThePageCarryTheWizardsSignatureWithoutItsMarkers()
        {
            string ask = "signature " + Guid.NewGuid(), news = "new " + ask, unsigned = "unsigned " + ask;
            Write(imap, PopAddress, ask);
            ReceivePop();
            // The signature is built by the wizard's own code, markers included, so the mails must
            // carry its text without them.
            pop.Sig = WizardSignature("Regards,\nTess");
            // Used for new mails, replies and forwards; the account is also made the default.
            pop.UseSigNew = pop.UseSigReply = pop.UseSigFwd = pop.IsDefault = true;
            pop.WriteAccountFile();
            app.ReloadAccountList();
            GridView list = ShowInbox();
            Focus(list, ask);
            SendFromPage("Reply", null);
            // Focused again so Forward acts on the same mail.
            Focus(list, ask);
            SendFromPage("Forward", null);
            SendFromPage("New Email", news);
            // The wizard's signature for empty text, stored before the last new mail.
            pop.Sig = WizardSignature("");
            pop.WriteAccountFile();
            app.ReloadAccountList();
            SendFromPage("New Email", unsigned);

            string[] subjects = { "Re: " + ask, "Fwd: " + ask, news, unsigned };
            string[] bodies = null;
            // Retries until all four bodies have arrived; bodies keeps the last result for the
            // assertions.
            Assert.True(Until(() => (bodies = Arrived(subjects)).All(b => b != null), 30), "not all arrived");
            Assert.All(bodies, b => Assert.DoesNotContain("SIG", b));
            // Replies and the forward must begin with the signature's two lines; the appended line
            // break lets a body that is exactly the signature match too.
            Assert.All(bodies.Take(3), b => Assert.StartsWith("Regards,\nTess\n", b.TrimStart() + "\n"));
            // The new mail has no other text, so its body is the signature alone.
            Assert.Equal("Regards,\nTess", bodies[2].Trim());
            // The empty signature adds nothing, so that mail's body is empty.
            Assert.Equal("", bodies[3].Trim());
        }

        /// <summary>The signature that the account wizard stores for the text typed into its signature editor.</summary>
        static string WizardSignature(string typed)
        {
            using (AccountWizard wizard = new AccountWizard())
            {
                // Shown so the form's controls are created before the signature text is set.
                wizard.Show();
                ((Control)Field(wizard, "recSig")).Text = typed;
                // createSig is private and reached by reflection; it builds the stored signature
                // from the editor text just set.
                return (string)typeof(AccountWizard).GetMethod("createSig", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(wizard, null);
            }
        }

        /// <summary>The form's field of that name (its controls are fields of the form).</summary>
        static object Field(object o, string name)
        {
            // Only private instance fields are found, which is how the form holds its controls.
            return o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>Opens the page's mail window by the button of that caption, addresses it to the IMAP user and sends it from there.</summary>
        void SendFromPage(string caption, string subject)
        {
            Button(modulePage, caption).PerformClick();
            // The window opened by the ribbon button is the single visible MailDetail; Single
            // fails if none or several are open.
            MailDetail md = Application.OpenForms.OfType<MailDetail>().Single(f => f.Visible);
            ((Control)Field(md, "teTo")).Text = ImapAddress;
            // Replies and forwards keep the subject the window made; only new mails get one here.
            if (subject != null)
                ((Control)Field(md, "teSubject")).Text = subject;
            // the page sends the outbox at once; its run ends before the next test's
            RunToEnd<BoolDataEventRags>(h => app.MailSender.SendingComplete += h, h => app.MailSender.SendingComplete -= h,
                () => md.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == "Send").PerformClick());
        }

        /// <summary>The bodies of the mails of these subjects in the IMAP user's inbox on the server, null for one not there.</summary>
        string[] Arrived(string[] subjects)
        {
            using (Rebex.Net.Imap session = EmailApp.GetImap(imap))
            {
                session.SelectFolder("INBOX");
                Rebex.Net.ImapMessageCollection infos = session.GetMessageList(Rebex.Net.ImapListFields.Envelope);
                // For each subject the first matching message on the server is fetched in full and
                // its line breaks turned into \n; a subject not found gives null.
                return subjects.Select(s => infos.Cast<Rebex.Net.ImapMessageInfo>().Where(i => i.Subject == s)
                    .Select(i => session.GetMailMessage(i.UniqueId).BodyText.Replace("\r\n", "\n")).FirstOrDefault()).ToArray();
            }
        }
    }
}
