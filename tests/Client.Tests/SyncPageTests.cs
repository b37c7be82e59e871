/*
 * Runs a server side and a client side started by the sync fixture. ItemServer writes items
 * straight into the server's data. WindowClient opens the client's main window and works its Sync
 * page, dialogs and message boxes, pumping the window's messages while it waits. WindowSyncFixture
 * also hosts the GoogleSyncService and SyncService web apps, copied into a temporary folder. The
 * Google data is kept in an XML file that the tests read and edit. The fixture logs the client's
 * user in. All SyncPageTests share that one fixture, so each test opens the window and closes it
 * in a finally, and each test uses item subjects of its own.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BLL;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using MobileSync.Tests;
using Sync.Tests;
using Xunit;
using Contact = Microsoft.WindowsMobile.PocketOutlook.Contact;
using OutlookSession = Microsoft.WindowsMobile.PocketOutlook.OutlookSession;
using static Client.Tests.ClientTests;

namespace Client.Tests
{
    /// <summary>The server's side, with an item of the server's own.</summary>
    public class ItemServer : ServerSide
    {
        /// <summary>
        /// Puts the task into the first TaskFolder the server's session finds, whichever user owns
        /// it.
        /// </summary>
        public void AddTask(string subject)
        {
            Session session = App.Instance.GetAppSession();
            FolderTaskItem task = new FolderTaskItem(session);
            task.Subject = subject;
            task.Folders.Add(new XPCollection<TaskFolder>(session).First());
            task.Save();
        }

        /// <summary>An appointment tomorrow, a task due tomorrow and a contact, of that name, in the user's own folders.</summary>
        public void AddToUser(string login, string name)
        {
            Session session = App.Instance.GetAppSession();
            User user = session.FindObject<User>(CriteriaOperator.Parse("Login = ?", login));
            // The appointment runs tomorrow from 9 to 10. The task starts today and is due
            // tomorrow. The contact's last name is the name, which is the column the tests look
            // for.
            FolderApptItem appt = new FolderApptItem(session) { Subject = name, Start = DateTime.Today.AddDays(1).AddHours(9), End = DateTime.Today.AddDays(1).AddHours(10) };
            appt.Folders.Add((ApptFolder)user.GetFirstFolderOfType(FolderTypes.AppointmentFolder));
            appt.Save();
            FolderTaskItem task = new FolderTaskItem(session) { Subject = name, Start = DateTime.Today, Deadline = DateTime.Today.AddDays(1) };
            task.Folders.Add((TaskFolder)user.GetFirstFolderOfType(FolderTypes.TaskFolder));
            task.Save();
            FolderContactItem contact = new FolderContactItem(session) { Firstname = "Olga", Lastname = name };
            contact.Folders.Add((ContactFolder)user.GetFirstFolderOfType(FolderTypes.ContactFolder));
            contact.Save();
        }
    }

    /// <summary>
    /// The client's side: its user logged in, the client's window open on its Sync page, the page's
    /// buttons clicked and the window worked until the page shows the result.
    /// </summary>
    public class WindowClient : ClientSide
    {
        /// <summary>
        /// Set by Open: page is always the Sync ribbon page, whose buttons Click searches, and sync
        /// is the SyncPage control that Status and Results read.
        /// </summary>
        MainWindow window;
        RibbonPage page;
        SyncPage sync;

        /// <summary>A new user of the client (with the folders it owns), logged in; the server's 010 is at googlePort.</summary>
        public void LogIn(string login, int googlePort)
        {
            // Keeps controls from installing their own synchronization context when created; Open
            // installs one explicitly.
            WindowsFormsSynchronizationContext.AutoInstall = false; // as Program.Main
            App.Instance.CreateUser(App.Instance.GetAppSession(), login, "pw");
            App.Instance.Login(login, "pw");
            // The port the client asks for the Google sync service; the fixture passes Port + 3,
            // where it hosts that service.
            App.Instance.CurrentLocalConfig.ServerGoogleSyncServicePort = googlePort;
        }

        /// <summary>The client's window, on the page of the caption (the Sync page's buttons are clicked whatever is shown).</summary>
        public void Open(string caption = "Sync")
        {
            // Work the window posts back to its own thread runs on this test thread when messages
            // are pumped.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext()); // as Program.Main
            window = new MainWindow();
            window.Show();
            RibbonControl ribbon = window.Controls.OfType<RibbonControl>().Single();
            // page is the Sync page whatever caption is selected, so Click can reach the Sync
            // buttons while another page shows.
            page = ribbon.Pages.Cast<RibbonPage>().Single(p => p.Text == "Sync");
            ribbon.SelectedPage = ribbon.Pages.Cast<RibbonPage>().Single(p => p.Text == caption);
            Application.DoEvents();
            // Single throws unless exactly one SyncPage is among the panel's controls, whichever
            // page is selected.
            sync = window.Controls.OfType<Panel>().Single().Controls.OfType<SyncPage>().Single();
        }

        public void Close()
        {
            // The pump lets the window's closing messages run before the next test opens a new
            // window.
            window.Close();
            Application.DoEvents();
        }

        /// <summary>The page's module, shown (its data loaded when first shown).</summary>
        Control Show(string caption)
        {
            RibbonControl ribbon = window.Controls.OfType<RibbonControl>().Single();
            ribbon.SelectedPage = ribbon.Pages.Cast<RibbonPage>().Single(p => p.Text == caption);
            Application.DoEvents();
            // The module is the panel's only visible control; Single throws if none or more than
            // one is visible.
            return window.Controls.OfType<Panel>().Single().Controls.Cast<Control>().Single(c => c.Visible);
        }

        /// <summary>Shows the pages in turn.</summary>
        public void ShowPages(params string[] captions)
        {
            foreach (string caption in captions)
                Show(caption);
        }

        /// <summary>Whether the window, working meanwhile, is still open and, within the seconds, a grid of the page holds the value in the column.</summary>
        public bool ShowsWithin(int seconds, string caption, string column, string value)
        {
            // Visible is checked after the wait, so a window that has closed meanwhile counts as a
            // failure even when the value showed.
            return Until(() => Shows(caption, column, value), seconds) && window.Visible;
        }

        public string AppointmentFolder
        {
            // The acting user's first appointment folder OID as text, which PhoneSync sends as
            // folderId.
            get { return App.Instance.GetActingUser(App.Instance.GetAppSession()).GetFirstFolderOfType(FolderTypes.AppointmentFolder).OID.ToString(); }
        }

        /// <summary>Whether a grid of the page (not shown anew) holds a row with the value in the column.</summary>
        public bool Shows(string caption, string column, string value)
        {
            // Picks the module by DisplayName without selecting its page, so it reads the grids as
            // they were last loaded or refreshed.
            Control module = window.Controls.OfType<Panel>().Single().Controls.OfType<ModuleBase.IRibbonPage>().Cast<Control>()
                .Single(c => ((ModuleBase.IRibbonPage)c).DisplayName == caption);
            // Every grid's main view that is a ColumnView is searched row by row. Equals compares
            // values, so a string cell matches by its text, and a null cell never matches.
            return All(module).OfType<DevExpress.XtraGrid.GridControl>().Select(g => g.MainView).OfType<DevExpress.XtraGrid.Views.Base.ColumnView>()
                .Any(v => Enumerable.Range(0, v.DataRowCount).Any(h => Equals(v.GetRowCellValue(h, column), value)));
        }

        /// <summary>
        /// Clicks the BarItem kept in a non-public instance field of owner; a missing field throws.
        /// </summary>
        static void ClickField(object owner, string name)
        {
            ((BarItem)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner)).PerformClick();
        }

        /// <summary>Today's "New Appointment": the dialog's text fields (subject, location, description) filled in order, OK.</summary>
        public void NewAppointment(params string[] texts)
        {
            // The answers are queued before the click so the dialog it opens finds them;
            // Show("Sync") then brings the Sync page back.
            Control today = Show("Today");
            ClientTests.Answer(texts);
            ClickField(today, "bbi_new");
            Show("Sync");
        }

        /// <summary>Today's "Edit" on the appointment of the subject: the dialog's text fields filled in order, OK.</summary>
        public void EditAppointment(string subject, params string[] texts)
        {
            Control today = Show("Today");
            DevExpress.XtraGrid.Views.Grid.GridView grid = (DevExpress.XtraGrid.Views.Grid.GridView)today.GetType()
                .GetField("gridViewTodayAppts", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(today);
            // Focuses the row whose Subject is the subject; Single throws unless exactly one row
            // has it.
            grid.FocusedRowHandle = Enumerable.Range(0, grid.DataRowCount).Single(h => (string)grid.GetRowCellValue(h, "Subject") == subject);
            ClientTests.Answer(texts);
            ClickField(today, "bbi_edit");
            Show("Sync");
        }

        /// <summary>
        /// The page's only label and only text box; Results shows the statistics after a sync.
        /// </summary>
        string Status { get { return sync.Controls.OfType<Label>().Single().Text; } }
        TextBox Results { get { return sync.Controls.OfType<TextBox>().Single(); } }

        void Click(string caption)
        {
            // Searches every group of the Sync page for the caption, whichever page is selected.
            page.Groups.Cast<RibbonPageGroup>().SelectMany(g => g.ItemLinks.Cast<BarItemLink>()).Single(l => l.Caption == caption).Item.PerformClick();
        }

        /// <summary>
        /// Pumps messages and checks every 50 ms, 120 seconds unless given. Unlike WaitFor, there
        /// is no last check after the timeout: false means the condition never held in time.
        /// </summary>
        static bool Until(Func<bool> done, int seconds = 120)
        {
            for (Stopwatch watch = Stopwatch.StartNew(); watch.Elapsed.TotalSeconds < seconds; System.Threading.Thread.Sleep(50))
            {
                Application.DoEvents();
                if (done())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Texts of the boxes answered by Answer's timer; SyncWithGoogle clears them before each
        /// run.
        /// </summary>
        readonly System.Collections.Generic.List<string> boxes = new System.Collections.Generic.List<string>();

        /// <summary>Answers each message box (shown on any thread) with the button, until stopped; their texts are kept, marked when the box is on another thread than the window's.</summary>
        Timer Answer(string button)
        {
            // The timer ticks on the window's thread every 200 ms, so it keeps answering while
            // Until pumps messages.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToArray())
                {
                    // InvokeRequired is true when the box was created on a thread other than this
                    // one; its text is then marked.
                    string thread = box.InvokeRequired ? "(box on another thread) " : "";
                    // BeginInvoke runs on the box's thread. The box's non-public string fields,
                    // its message among them, are joined with spaces and kept.
                    box.BeginInvoke(new MethodInvoker(delegate {
                        boxes.Add(thread + string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box))));
                        // The button is matched with its ampersand removed, so "&Yes" matches
                        // "Yes".
                        Button yes = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
                        // A box without that button is closed instead.
                        if (yes != null) yes.PerformClick(); else box.Close(); }));
                }
            };
            timer.Start();
            // Disposing the timer stops it, which the callers do with using.
            return timer;
        }

        /// <summary>"Sync now": the statistics the page shows after it (null: none came).</summary>
        public string SyncNow()
        {
            // Cleared first, so any text afterwards is the new result; null means nothing came
            // within 120 seconds.
            Results.Text = "";
            Click("Sync now");
            return Until(() => Results.Text != "") ? Results.Text : null;
        }

        /// <summary>"Google account": the dialog's text fields filled in order, OK; what the user then holds.</summary>
        public string EnterGoogleAccount(params string[] texts)
        {
            ClientTests.Answer(texts);
            Click("Google account");
            // Returns the stored setting as the dialog wrote it; the tests check its fields, which
            // are separated by "---" and "%%%".
            return App.Instance.GetActingUser(App.Instance.GetAppSession()).XConfigGoogle;
        }

        /// <summary>"Sync with Google", then the server sync that follows a done one: the Google sync's last status and the result's message box, closed.</summary>
        public string SyncWithGoogle()
        {
            boxes.Clear();
            Results.Text = "";
            string last = null;
            Label status = sync.Controls.OfType<Label>().Single();
            // Only a final status is recorded, "Done" or anything starting with "Error";
            // intermediate texts are ignored.
            EventHandler seen = delegate { if (status.Text == "Done" || status.Text.StartsWith("Error")) last = status.Text; };
            status.TextChanged += seen;
            using (Answer("OK"))
            {
                Click("Sync with Google");
                // Waits for an error, or for "Done" and then the results text of the server sync
                // that follows it.
                Until(() => last != null && (last != "Done" || Results.Text != ""));
                // Then waits up to 20 seconds for the result's message box to be answered.
                Until(() => boxes.Count > 0, 20);
                status.TextChanged -= seen;
                // last is null if no final status came, which concatenates as empty. A run that
                // succeeded gives "Done" followed by the boxes' texts.
                return last + " " + string.Join(" ", boxes);
            }
        }

        /// <summary>"Sync with device", the new device taken: the page's result.</summary>
        public string SyncWithDevice()
        {
            Results.Text = "";
            // "Yes" accepts the question the page asks about the new device.
            using (Answer("Yes"))
            {
                Click("Sync with device");
                Until(() => Results.Text != "");
                // Gives, for example, "Mobile device synced. / Done": the results text, then the
                // status label.
                return Results.Text + " / " + Status;
            }
        }

        /// <summary>
        /// Written straight into the acting user's first appointment folder as a one-hour item,
        /// without a dialog.
        /// </summary>
        public void AddAppointment(string subject, DateTime start)
        {
            Session session = App.Instance.GetAppSession();
            FolderApptItem item = new FolderApptItem(session);
            item.Subject = subject;
            item.Start = start;
            item.End = start.AddHours(1);
            item.Folders.Add(App.Instance.GetActingUser(session).GetFirstFolderOfType(FolderTypes.AppointmentFolder));
            item.Save();
        }

        /// <summary>
        /// The E-mail page shown while the user has no mail account: its first load opens the account wizard, left open
        /// through two background syncs a minute apart that bring the server's items (the second those the server gets after
        /// the first); then a POP3 account made in it. The most wizards open at once, and the accounts the list then shows.
        /// </summary>
        public string MailAccountThroughTwoBackgroundSyncs(ItemServer server, string login)
        {
            // SyncIntervall is set to 1 for the run and set back to the saved value at the end.
            int interval = App.Instance.CurrentLocalConfig.SyncIntervall;
            App.Instance.CurrentLocalConfig.SyncIntervall = 1;
            // The first item is on the server before the window opens, so the first background
            // sync brings it.
            server.AddToUser(login, "Firstsync");
            Open("Today");
            // most is the highest count of visible wizards seen in any tick. synced is how many of
            // the two background syncs have arrived. since restarts at each arrival.
            int most = 0, synced = 0;
            string listed = "";
            Stopwatch since = Stopwatch.StartNew();
            // The timer's ticks do every step. It starts before Show("Email") and is disposed as
            // soon as that call returns, so the steps must finish within that call.
            using (Timer steps = new Timer { Interval = 500 })
            {
                steps.Tick += delegate
                {
                    Form[] wizards = Application.OpenForms.OfType<EmailModule.AccountWizard>().Where(w => w.Visible).ToArray();
                    most = Math.Max(most, wizards.Length);
                    // An arrival is seen as the task Firstsync, then Secondsync, in the client's
                    // data. The first arrival (synced 0 to 1) puts Secondsync on the server, and
                    // the second arrival sets synced to 2.
                    if (synced < 2 && Has<FolderTaskItem>("Subject = '" + (synced == 0 ? "Firstsync" : "Secondsync") + "'"))
                    {
                        if (++synced == 1)
                            server.AddToUser(login, "Secondsync");
                        since.Restart();
                    }
                    // once the second sync's reload has run (or none came), the account is made in the wizard, and the list is read
                    else if (since.Elapsed.TotalSeconds < (synced == 2 ? 3 : 240))
                        return;
                    else if (wizards.Length == 1)
                    {
                        // Reached only once 3 seconds have passed since the second arrival, or 240
                        // seconds since the last restart when it did not come. With exactly one
                        // wizard open, the account is made in it.
                        DevExpress.XtraWizard.WizardControl wizard = (DevExpress.XtraWizard.WizardControl)wizards[0].Controls.Find("wizardControl1", true)[0];
                        Action<string> click = text => All(wizard).OfType<Button>().First(b => b.Text == text).PerformClick();
                        Action<string, string> type = (name, text) => wizards[0].Controls.Find(name, true)[0].Text = text;
                        // Each Next and the final Finish are clicked by the wizard's own button
                        // texts, found among all its buttons.
                        click(wizard.NextText);
                        type("tbOwnerName", "Anna");
                        type("tbAccName", "Anna's mail");
                        type("tbMailAddress", "anna@example.org");
                        click(wizard.NextText);
                        type("tbInboxServer", "127.0.0.1");
                        type("tbInboxUser", "test");
                        type("tbInboxPass", "test");
                        click(wizard.NextText);
                        type("tbSmtpServer", "127.0.0.1");
                        click(wizard.NextText);
                        click(wizard.NextText);
                        // Finish ends the wizard, so a later tick sees no wizard and falls into
                        // the branch below.
                        click(wizard.FinishText);
                    }
                    else
                    {
                        // With no wizard or more than one, the extra wizards are closed, in
                        // reverse order of OpenForms. Each visible AccountList's account names are
                        // then added to listed, and the list is closed.
                        foreach (Form extra in wizards.Reverse())
                            extra.Close();
                        foreach (EmailModule.AccountList list in Application.OpenForms.OfType<EmailModule.AccountList>().Where(l => l.Visible).ToArray())
                        {
                            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)list.Controls.Find("gridControlAccounts", true)[0]).MainView;
                            listed += string.Join(", ", Enumerable.Range(0, view.DataRowCount).Select(h => view.GetRowCellValue(h, "AccountName")));
                            list.Close();
                        }
                    }
                };
                steps.Start();
                Show("Email");
            }
            // Deletes every account's .pmac file and reloads the list, so the account made here is
            // gone for later tests.
            foreach (EmailModule.MailAccount account in EmailModule.EmailApp.Instance.AccountList)
                File.Delete(Path.Combine(EmailModule.EmailApp.Instance.ConfigAcc, account.AccountNr + ".pmac"));
            EmailModule.EmailApp.Instance.ReloadAccountList();
            App.Instance.CurrentLocalConfig.SyncIntervall = interval;
            // A run that works gives "1 wizard(s), listed: Anna's mail".
            return most + " wizard(s), listed: " + listed;
        }

        public void AddTask(string subject)
        {
            ClientTests.Answer(subject);
            Dialogs.EditTask(null);
        }

        public bool Has<T>(string criteria) where T : XPBaseObject
        {
            // A fresh UnitOfWork on each call reads what is stored now, not objects the app
            // session already holds.
            return new UnitOfWork().FindObject<T>(CriteriaOperator.Parse(criteria)) != null;
        }

        /// <summary>Puts a contact on the device; tells whether an appointment of that subject is there.</summary>
        public bool OnDevice(string contactLastName, string appointment)
        {
            using (OutlookSession pim = new OutlookSession())
            {
                // A null last name adds no contact, so the call only checks for the appointment.
                if (contactLastName != null)
                {
                    Contact c = pim.Contacts.Items.AddNew();
                    c.FirstName = "Pia";
                    c.LastName = contactLastName;
                    c.Update();
                }
                // True only if some appointment's subject equals the given subject exactly.
                return pim.Appointments.Items.Cast<Microsoft.WindowsMobile.PocketOutlook.Appointment>().Any(a => a.Subject == appointment);
            }
        }
    }

    /// <summary>
    /// A server (007 in an AppDomain of its own, 010 and the phone's 013 served by 011's WebServer.Server,
    /// with the Google stand-in's store a file of the test) and a client of it in another AppDomain,
    /// whose first sync is done and whose user is logged in.
    /// </summary>
    public class WindowSyncFixture : SyncFixture, IDisposable
    {
        /// <summary>
        /// Login is the user the fixture logs in, and the Google account and password match the
        /// account in the store file written below.
        /// </summary>
        public const string GoogleUser = "anna@example.com", GooglePassword = "g-secret", Login = "anna";
        public readonly string Store, App010, Phone;
        readonly WebServer.Server google, phone;

        /// <summary>
        /// The server and the client sides are started by name through the base fixture.
        /// </summary>
        public WindowSyncFixture() : base(() => Side.Start<ItemServer>("server"), () => Side.Start<WindowClient>("client"))
        {
            // A fresh folder per fixture holds both web apps and the store, so Dispose can delete
            // it all at once.
            App010 = Path.Combine("/tmp", "googleapp_" + Guid.NewGuid().ToString("N"));
            Store = Path.Combine(App010, "google.xml");
            string bin = Path.GetDirectoryName(typeof(WindowSyncFixture).Assembly.Location);
            // The GoogleSyncService build output is found four levels above this assembly's
            // folder.
            WebApps.Tests.WebAppFixture.Copy(Path.Combine(bin, "..", "..", "..", "..", "011_PimeroService", "bin", "Debug", "GoogleSyncService"), App010);
            string config = Path.Combine(App010, "web.config");
            // The empty GoogleDataStore setting is pointed at Store; if web.config lacks that
            // exact text, Replace changes nothing.
            File.WriteAllText(config, File.ReadAllText(config).Replace("key=\"GoogleDataStore\" value=\"\"", "key=\"GoogleDataStore\" value=\"" + Store + "\""));
            // The store holds one account with a "work" calendar and a "friends" group. The "Gym"
            // event runs three days from today, 18 to 19 local time, saved as UTC round-trip text.
            DateTime day = DateTime.Today.AddDays(3);
            new XDocument(new XElement("google", new XElement("account", new XAttribute("user", GoogleUser), new XAttribute("password", GooglePassword),
                new XElement("calendar", new XAttribute("id", "work"), new XAttribute("title", "Work"),
                    new XElement("event", new XAttribute("id", "ev1"), new XAttribute("title", "Gym"), new XAttribute("content", ""), new XAttribute("location", "Hall"),
                        new XAttribute("start", day.AddHours(18).ToUniversalTime().ToString("o")), new XAttribute("end", day.AddHours(19).ToUniversalTime().ToString("o")), new XAttribute("allDay", "false"))),
                new XElement("group", new XAttribute("id", "friends"), new XAttribute("title", "Friends"))))).Save(Store);
            // Port + 3 is also what LogIn gets as googlePort, so the client reaches this server.
            google = new WebServer.Server(Port + 3, "/GoogleSyncService/", App010);
            google.Start();
            // SyncService is copied inside App010, so the same Directory.Delete removes it.
            string app013 = Path.Combine(App010, "SyncService");
            WebApps.Tests.WebAppFixture.Copy(Path.Combine(bin, "..", "..", "..", "..", "011_PimeroService", "bin", "Debug", "SyncService"), app013);
            phone = new WebServer.Server(Port + 2, "/PimeroSyncService/", app013);
            phone.Start();
            // PhoneSync posts to this URL.
            Phone = phone.RootUrl + "Service.aspx";
            // The user is logged in only when the base fixture created the data; otherwise the
            // tests fail in their constructor.
            if (Created)
                ((WindowClient)Client).LogIn(Login, Port + 3);
        }

        public new void Dispose()
        {
            // Both web servers stop before the sides are disposed.
            google.Stop();
            phone.Stop();
            try
            {
                base.Dispose();
            }
            finally
            {
                // The folder is deleted even when base.Dispose throws.
                Directory.Delete(App010, true);
            }
        }
    }

    [CollectionDefinition("window sync")]
    public class WindowSyncCollection : ICollectionFixture<WindowSyncFixture> { }

    /// <summary>The client window's Sync page: server, Google and mobile device sync through the page's buttons.</summary>
    [Collection("window sync")]
    public class SyncPageTests
    {
        readonly WindowSyncFixture f;
        readonly WindowClient client;

        public SyncPageTests(WindowSyncFixture f)
        {
            // Every test fails here with the base fixture's message when setup failed.
            Assert.True(f.Created, "Install.CreateNewData failed");
            Assert.True(f.FirstSync.Ok, f.FirstSync.Text);
            this.f = f;
            client = (WindowClient)f.Client;
        }

        /// <summary>
        /// Counts the rows of the side's FolderItem table whose Subject equals the subject.
        /// </summary>
        static int Count(Side side, string subject)
        {
            return Convert.ToInt32(side.Scalar("SELECT COUNT(*) FROM \"FolderItem\" WHERE \"Subject\" = '" + subject + "'"));
        }

        [Fact]
        public void SyncNowTakesTheClientsTaskToTheServerAndBringsTheServersAndShowsTheStatistics()
        {
            client.Open();
            try
            {
                client.AddTask("Task from the client");
                ((ItemServer)f.Server).AddTask("Task from the server");
                // One "Sync now" takes the client's task to the server and brings the server's
                // task back.
                string statistics = client.SyncNow();
                Assert.NotNull(statistics);
                Assert.Contains("Uploaded", statistics);
                // Exactly one copy on each side.
                Assert.Equal(1, Count(f.Server, "Task from the client"));
                Assert.Equal(1, Count(f.Client, "Task from the server"));
                Assert.True(client.Has<FolderTaskItem>("Subject = 'Task from the server'"));
            }
            finally
            {
                client.Close();
            }
        }

        [Fact]
        public void GoogleAccountEnteredIsCarriedToTheServerAndTheGoogleSyncRunsBothWays()
        {
            client.Open();
            try
            {
                // The four answers fill the dialog's fields in order: user, password, calendar id
                // and group id.
                string account = client.EnterGoogleAccount(WindowSyncFixture.GoogleUser, WindowSyncFixture.GooglePassword, "work", "friends");
                // The setting begins with the user and password, then "1", "4" and "4", with the
                // calendar's entry and then the group's after "%%%".
                Assert.StartsWith(WindowSyncFixture.GoogleUser + "---" + WindowSyncFixture.GooglePassword + "---1---4---4---", account);
                Assert.Contains("%%%work---1---", account);
                Assert.EndsWith("%%%friends", account);
                client.AddAppointment("Client lunch", DateTime.Today.AddDays(2).AddHours(12));
                Assert.NotNull(client.SyncNow());
                // After "Sync now", the server holds the same setting for the user.
                Assert.Equal(account, f.Server.Scalar("SELECT \"XConfigGoogle\" FROM \"User\" WHERE \"Login\" = '" + WindowSyncFixture.Login + "'"));

                string done = client.SyncWithGoogle();
                Assert.StartsWith("Done", done);
                // The appointment made in the client reached the Google store.
                Assert.True(XDocument.Load(f.Store).Descendants("event").Any(e => (string)e.Attribute("title") == "Client lunch"), done);
                // The store's "Gym" event is now on the server exactly once.
                Assert.Equal(1, Count(f.Server, "Gym"));
                Assert.NotNull(client.SyncNow());
                // The following "Sync now" brings it to the client.
                Assert.True(client.Has<FolderApptItem>("Subject = 'Gym'"));
            }
            finally
            {
                client.Close();
            }
        }

        [Fact]
        public void AnAppointmentTaskAndContactSyncedIntoTheClientShowOnItsOpenPages()
        {
            client.Open();
            try
            {
                // The first sync is done before the server item exists, so the check below can
                // only pass through the second.
                Assert.NotNull(client.SyncNow());
                ((ItemServer)f.Server).AddToUser(WindowSyncFixture.Login, "Fromtheoffice");
                // The pages are shown, and their data loaded, before the item comes.
                client.ShowPages("Today", "Tasks", "Contacts", "Sync");
                // Not yet there before the second sync.
                Assert.False(client.Shows("Today", "Subject", "Fromtheoffice"));
                Assert.NotNull(client.SyncNow());
                // The shown pages are refreshed by the sync without being shown anew.
                Assert.True(client.Shows("Today", "Subject", "Fromtheoffice"));
                Assert.True(client.Shows("Tasks", "Subject", "Fromtheoffice"));
                Assert.True(client.Shows("Contacts", "Lastname", "Fromtheoffice"));
            }
            finally
            {
                client.Close();
            }
        }

        [Fact]
        public void AnAppointmentMadeAndChangedInTheClientGoesToGoogleAndBackOverThreeGoogleSyncs()
        {
            client.Open();
            try
            {
                client.EnterGoogleAccount(WindowSyncFixture.GoogleUser, WindowSyncFixture.GooglePassword, "work", "friends");
                // the dialog's location and description left empty
                client.NewAppointment("Budget talk");
                Assert.NotNull(client.SyncNow());
                string done = client.SyncWithGoogle();
                Assert.StartsWith("Done", done);
                // The answers replace the subject and the location.
                client.EditAppointment("Budget talk", "Budget review", "Room 4");
                Assert.NotNull(client.SyncNow());
                done = client.SyncWithGoogle();
                Assert.StartsWith("Done", done);
                // Single: still one Budget event in the store after two Google syncs.
                XElement budget = XDocument.Load(f.Store).Descendants("event").Single(e => ((string)e.Attribute("title")).StartsWith("Budget"));
                Assert.Equal("Budget review", (string)budget.Attribute("title"));
                Assert.Equal("Room 4", (string)budget.Attribute("location"));

                // changed in Google: back in the client
                XDocument store = XDocument.Load(f.Store);
                // The event is changed in the store directly, found by its id.
                store.Descendants("event").Single(e => (string)e.Attribute("id") == (string)budget.Attribute("id")).SetAttributeValue("title", "Budget review moved");
                store.Save(f.Store);
                done = client.SyncWithGoogle();
                Assert.StartsWith("Done", done);
                Assert.True(client.Has<FolderApptItem>("Subject = 'Budget review moved' And Location = 'Room 4'"), done);
                Assert.True(client.Shows("Today", "Subject", "Budget review moved"));
                Assert.Equal(1, Count(f.Client, "Budget review moved"));
                // Still one Budget event after the change came back.
                Assert.Single(XDocument.Load(f.Store).Descendants("event").Where(e => ((string)e.Attribute("title")).StartsWith("Budget")));
            }
            finally
            {
                client.Close();
            }
        }

        [Fact]
        public void ABackgroundSyncShowsTheServersItemsOnTheOpenPagesWhileTheSyncPageWasNeverShown()
        {
            client.Open("Today");
            try
            {
                Assert.True(client.Sync().Ok); // the user's folders on the server
                ((ItemServer)f.Server).AddToUser(WindowSyncFixture.Login, "Frombackground");
                client.ShowPages("Tasks", "Contacts", "Today");
                // The background sync must bring it within 90 seconds while the Today page is
                // shown.
                Assert.True(client.ShowsWithin(90, "Today", "Subject", "Frombackground"));
                Assert.True(client.Shows("Tasks", "Subject", "Frombackground"));
                Assert.True(client.Shows("Contacts", "Lastname", "Frombackground"));
            }
            finally
            {
                client.Close();
            }
        }

        [Fact]
        public void AMailAccountWizardLeftOpenThroughTwoBackgroundSyncsIsTheOnlyOneAndItsAccountIsListed()
        {
            try
            {
                Assert.True(client.Sync().Ok); // the user's folders on the server
                // Only one wizard may have been visible at any time, and its account must be the
                // one listed.
                Assert.Equal("1 wizard(s), listed: Anna's mail", client.MailAccountThroughTwoBackgroundSyncs((ItemServer)f.Server, WindowSyncFixture.Login));
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary>The phone's appointment on the day, 12 to 13, without location or notes, synced through 013.</summary>
        void PhoneSync(string id, string title, DateTime day)
        {
            // Seconds since 1970 UTC as text; for example, 1970-01-02 00:00 UTC gives "86400".
            Func<DateTime, string> unix = t => ((long)(t.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
            // Key and value are joined by "{__}" and the fields by "{--}". The title is escaped,
            // so "Dentist moved" is sent as "Dentist%20moved".
            string item = "id{__}" + id + "{--}sd{__}" + unix(day.AddHours(12)) + "{--}ed{__}" + unix(day.AddHours(13)) + "{--}ttl{__}" + Uri.EscapeDataString(title) + "{--}ad{__}0{--}av{__}0";
            // Posted to the phone's SyncService as the user, into the client user's appointment
            // folder.
            WebApps.Tests.WebAppFixture.Post(f.Phone, new System.Collections.Specialized.NameValueCollection { { "command", "SYNC_APPTS" }, { "remoteHost", "annas-phone" },
                { "user", WindowSyncFixture.Login }, { "pass", "pw" }, { "folderId", client.AppointmentFolder }, { "version", "3" },
                { "SCOPEFROM", "11" }, { "SCOPETO", "13" }, { "apptCount", "1" }, { "appt_0", item } });
        }

        [Fact]
        public void APhoneAppointmentWithoutLocationOrNotesChangedOnThePhoneGoesToGoogle()
        {
            client.Open();
            try
            {
                client.EnterGoogleAccount(WindowSyncFixture.GoogleUser, WindowSyncFixture.GooglePassword, "work", "friends");
                Assert.NotNull(client.SyncNow());
                DateTime day = DateTime.Today.AddDays(12);
                // The same id P43 is sent both times, so the second post changes the appointment
                // rather than adding one.
                PhoneSync("P43", "Dentist", day);
                Assert.Equal(1, Count(f.Server, "Dentist"));
                Assert.StartsWith("Done", client.SyncWithGoogle());
                // Exactly one event with that title in the store.
                Assert.Single(XDocument.Load(f.Store).Descendants("event"), e => (string)e.Attribute("title") == "Dentist");
                PhoneSync("P43", "Dentist moved", day);
                Assert.StartsWith("Done", client.SyncWithGoogle());
                Assert.Single(XDocument.Load(f.Store).Descendants("event"), e => (string)e.Attribute("title") == "Dentist moved");
            }
            finally
            {
                client.Close();
            }
        }

        [Fact]
        public void FiveGoogleSyncsInARowShowTheirResultOnTheWindowsThreadAndLeaveTheWindowAnswering()
        {
            client.Open();
            try
            {
                client.EnterGoogleAccount(WindowSyncFixture.GoogleUser, WindowSyncFixture.GooglePassword, "work", "friends");
                Assert.NotNull(client.SyncNow());
                // Five Google syncs in a row must each end "Done".
                for (int i = 0; i < 5; i++)
                {
                    string done = client.SyncWithGoogle();
                    Assert.StartsWith("Done", done);
                    // Every result box must have been shown on the window's thread.
                    Assert.DoesNotContain("(box on another thread)", done);
                }
                // A last "Sync now" must still get a result from the window.
                Assert.NotNull(client.SyncNow());
            }
            finally
            {
                client.Close();
            }
        }

        [Fact]
        public void SyncWithDeviceTakesTheNewDeviceAndSyncsBothWays()
        {
            // The device is disposed only after the window has closed.
            using (Device device = new Device())
            {
                client.Open();
                try
                {
                    client.AddAppointment("Desk meeting", DateTime.Today.AddDays(1).AddHours(10));
                    // Puts the contact "Pia Device" on the device only; the appointment check is
                    // skipped.
                    client.OnDevice("Device", null);
                    Assert.Contains("Mobile device synced.", client.SyncWithDevice());
                    Assert.True(client.OnDevice(null, "Desk meeting"));
                    Assert.True(client.Has<FolderContactItem>("Lastname = 'Device'"));
                }
                finally
                {
                    client.Close();
                }
            }
        }
    }
}
