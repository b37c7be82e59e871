using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BLL;
using BLL.Config;
using BLL.SyncClient;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using ModuleBase;

namespace Client
{
    /// <summary>
    /// The sync page. A client of a server syncs with it through 018 in the background every
    /// SyncIntervall minutes and on "Sync now", and with Google through the server's 010, with the
    /// Google account the user enters saved on the user (User.XConfigGoogle, which the server sync
    /// carries to the server). Any client syncs with the mobile device through 003's controller, in
    /// a unit of work committed when the sync has succeeded. The page shows progress and results;
    /// after a sync that brought items into this client's data it raises ItemsSynced. A Google sync
    /// changes the server's data, so the page syncs with the server when it is done.
    /// </summary>
    public class SyncPage : UserControl, IRibbonPage
    {
        readonly ProgressBar progress = new ProgressBar { Dock = DockStyle.Top };
        readonly Label status = new Label { Dock = DockStyle.Top, Height = 40 };
        readonly TextBox results = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        readonly PimeroMobile.Controller mobile = new PimeroMobile.Controller();
        readonly BLL.GoogleSyncClient.Client google = new BLL.GoogleSyncClient.Client();
        readonly Control uiThread = new Control(); // made on the window's thread: it carries the reports while the hidden page has no handle yet
        EvvaBex.Client server;
        UnitOfWork mobileWork;

        public string ModuleName { get { return "ModuleSync"; } }
        public string DisplayName { get { return "Sync"; } }

        /// <summary>Raised on the page's thread after a server or device sync that changed this client's items.</summary>
        public event EventHandler ItemsSynced;

        void OnItemsSynced()
        {
            if (ItemsSynced != null)
                ItemsSynced(this, EventArgs.Empty);
        }

        public SyncPage()
        {
            Controls.Add(results);
            Controls.Add(status);
            Controls.Add(progress);
            uiThread.CreateControl();
            google.StatusChanged += (s, e) => {
                Report(e.Progress, e.Message, null);
                if (e.Complete && e.Message == "Done") // an error stays shown
                    new Thread(SyncNow) { IsBackground = true }.Start(); };
            mobile.SyncProgressChanged += (s, e) => Report(e.CurrentValue, e.Message, delegate {
                if (!e.Completed || mobileWork == null)
                    return;
                if (e.Success)
                {
                    mobileWork.CommitChanges();
                    OnItemsSynced();
                }
                mobileWork.Dispose();
                mobileWork = null;
                results.Text = e.Success ? "Mobile device synced." : e.Message; });
            mobile.NewDeviceFound += (s, e) => e.m_bContinue = (bool)Invoke(new Func<bool>(() => MessageBox.Show(this,
                "A new mobile device was found. Sync it with your data?", "Pimero", MessageBoxButtons.YesNo) == DialogResult.Yes));
        }

        public void InitializeModule(string culture, RibbonPage ribbonPage, string pathToUserSettingsDir)
        {
            LocalConfig config = App.Instance.CurrentLocalConfig;
            if (config.SyncWithServer)
            {
                server = new EvvaBex.Client(config.ServerAddress, config.ServerPort, App.GetSfConnectionString(),
                    App.Instance.GetActingUser(App.Instance.GetAppSession()).Login);
                server.SyncProgressChanged += delegate { Report(server.CurrentSyncTableNum * 100 / EvvaBex.Client.SyncTableCount, null, null); };
                server.StatusChanged += delegate { Report(-1, server.LocalizedReadableState, server.ClientState == EvvaBex.Client.ClientStates.CompleteSuccess
                    && server.SyncStats.DownloadChangesApplied > 0 ? OnItemsSynced : (MethodInvoker)null); };
                server.StartBackgroundSync(config.SyncIntervall * 60);
                Disposed += delegate { server.SuspendBackgroundSync(); };
                Button(Group(ribbonPage, "Server"), "Sync now", delegate { new Thread(SyncNow) { IsBackground = true }.Start(); });
                RibbonPageGroup group = Group(ribbonPage, "Google");
                Button(group, "Google account", delegate { EditGoogleAccount(); });
                Button(group, "Sync with Google", delegate { google.SyncAsync(); });
            }
            Button(Group(ribbonPage, "Mobile device"), "Sync with device", delegate {
                if (mobileWork != null)
                    return;
                mobileWork = new UnitOfWork();
                mobile.SyncWithDevice(mobileWork); });
        }

        readonly object syncingNow = new object();

        /// <summary>
        /// One server sync now, after a running background sync has ended (it is paused meanwhile,
        /// which aborts its thread); then its statistics.
        /// </summary>
        void SyncNow()
        {
            lock (syncingNow)
            {
                while (server.ClientState == EvvaBex.Client.ClientStates.Initializing || server.ClientState == EvvaBex.Client.ClientStates.Connecting
                    || server.ClientState == EvvaBex.Client.ClientStates.Synchronizing)
                    Thread.Sleep(200);
                server.SuspendBackgroundSync();
                bool ok = server.Sync();
                string text = server.LocalizedReadableState;
                if (ok)
                {
                    SynchronizationSummary summary = server.GetCompleteStats();
                    text += string.Format("\r\nUploaded {0} ({1} failed), downloaded {2} ({3} failed).", server.SyncStats.TotalChangesUploaded,
                        server.SyncStats.UploadChangesFailed, server.SyncStats.TotalChangesDownloaded, server.SyncStats.DownloadChangesFailed) +
                        Line("Added here", summary.AddedFromHere) + Line("Changed here", summary.ChangedFromHere) + Line("Deleted here", summary.DeletedFromHere) +
                        Line("Added on the server", summary.AddedFromRemote) + Line("Changed on the server", summary.ChangedFromRemote) +
                        Line("Deleted on the server", summary.DeletedFromRemote);
                }
                Report(ok ? 100 : 0, null, delegate { results.Text = text; });
                server.ResumeBackgroundSync();
            }
        }

        static string Line(string caption, List<ItemSummary> items)
        {
            return string.Format("\r\n{0}: {1} {2}", caption, items.Count, string.Join(", ", items.Select(i => i.Name)));
        }

        /// <summary>Shows progress (none: -1) and message (none: null) on the page's thread, then runs then.</summary>
        void Report(int value, string message, MethodInvoker then)
        {
            if (IsDisposed)
                return;
            uiThread.BeginInvoke(new MethodInvoker(delegate {
                if (value >= 0)
                    progress.Value = Math.Max(0, Math.Min(100, value));
                if (message != null)
                    status.Text = message;
                if (then != null)
                    then(); }));
        }

        /// <summary>
        /// The Google account as 010 reads it from the user: Google user and password, the calendar
        /// sync (on, weeks back and ahead, 54 = no limit, Pimero folder and Google calendar) and the
        /// contact sync (on, Pimero folder and Google group), joined by "---"; OK saves it on the user.
        /// </summary>
        void EditGoogleAccount()
        {
            Session session = App.Instance.GetAppSession();
            User user = App.Instance.GetActingUser(session);
            string[] parts = (user.XConfigGoogle ?? "").Split(new[] { "---" }, StringSplitOptions.None);
            if (parts.Length != 8)
                parts = new[] { "", "", "1", "4", "4", "", "1", "" };
            using (ItemDialog dialog = new ItemDialog("Google account"))
            {
                TextBox login = dialog.TextField("Google user:", parts[0]);
                TextBox password = dialog.TextField("Password:", parts[1], true);
                CheckBox appts = (CheckBox)dialog.Field("Calendar:", new CheckBox { Checked = parts[2] == "1", Text = "sync" });
                ComboBox apptFolder = FolderField<ApptFolder>(dialog, "Pimero calendar:", parts[5], FolderTypes.AppointmentFolder);
                TextBox calendar = dialog.TextField("Google calendar:", Pair(parts[5])[1]);
                NumericUpDown back = dialog.NumberField("Weeks back:", Weeks(parts[3]), 0, 54);
                NumericUpDown ahead = dialog.NumberField("Weeks ahead:", Weeks(parts[4]), 0, 54);
                CheckBox contacts = (CheckBox)dialog.Field("Contacts:", new CheckBox { Checked = parts[6] == "1", Text = "sync" });
                ComboBox contactFolder = FolderField<ContactFolder>(dialog, "Pimero contacts:", parts[7], FolderTypes.ContactFolder);
                TextBox group = dialog.TextField("Google group:", Pair(parts[7])[1]);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                user.XConfigGoogle = string.Join("---", login.Text, password.Text, appts.Checked ? "1" : "0", back.Value.ToString("0"), ahead.Value.ToString("0"),
                    ((Folder)apptFolder.SelectedItem).OID + "%%%" + calendar.Text, contacts.Checked ? "1" : "0", ((Folder)contactFolder.SelectedItem).OID + "%%%" + group.Text);
                user.Save();
            }
        }

        /// <summary>The first pair of a folder list "pimero%%%google$$$…".</summary>
        static string[] Pair(string folders)
        {
            return (folders.Split(new[] { "$$$" }, StringSplitOptions.None)[0] + "%%%").Split(new[] { "%%%" }, StringSplitOptions.None);
        }

        static int Weeks(string value)
        {
            int weeks;
            return int.TryParse(value, out weeks) ? weeks : 4;
        }

        /// <summary>The folders of the type the user may add to; chosen: the stored one, else the user's own.</summary>
        static ComboBox FolderField<T>(ItemDialog dialog, string caption, string stored, FolderTypes type) where T : Folder
        {
            Session session = App.Instance.GetAppSession();
            ComboBox box = (ComboBox)dialog.Field(caption, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" });
            List<Folder> folders = App.Instance.GetFoldersWithTypeAndRight(session, typeof(T), App.AccessRightTypes.Create).ToList();
            box.Items.AddRange(folders.ToArray());
            Folder own = App.Instance.GetActingUser(session).GetFirstFolderOfType(type);
            box.SelectedItem = folders.FirstOrDefault(f => f.OID.ToString() == Pair(stored)[0])
                ?? folders.FirstOrDefault(f => own != null && f.OID == own.OID) ?? folders.FirstOrDefault();
            return box;
        }

        static RibbonPageGroup Group(RibbonPage page, string caption)
        {
            RibbonPageGroup group = new RibbonPageGroup(caption);
            page.Groups.Add(group);
            return group;
        }

        static void Button(RibbonPageGroup group, string caption, ItemClickEventHandler click)
        {
            BarButtonItem item = new BarButtonItem(group.Ribbon.Manager, caption);
            item.ItemClick += click;
            group.ItemLinks.Add(item);
        }

        public void LoadLayout(string pathToUserSettingsDir) { }
        public void SaveLayout(string pathToUserSettingsDir) { }
        public void LoadData() { }
        public void UnloadModule(bool programExit) { }
    }
}
