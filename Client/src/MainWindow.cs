using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLL;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using EmailModule;
using ModuleBase;
using StandardModules;

namespace Client
{
    /// <summary>
    /// The client's main window: one ribbon page per module; the selected page shows its module,
    /// whose data is loaded when it is first shown (the e-mail module then asks for an account).
    /// Closing saves each module's layout and unloads it.
    /// </summary>
    public class MainWindow : RibbonForm
    {
        readonly RibbonControl ribbon = new RibbonControl();
        readonly Panel content = new Panel();
        readonly Dictionary<RibbonPage, IRibbonPage> modules = new Dictionary<RibbonPage, IRibbonPage>();
        readonly string settingsDir;

        public MainWindow()
        {
            Text = "Pimero";
            Width = 1100;
            Height = 760;
            settingsDir = App.Instance.GetLocalUserSettingsPath(null);
            content.Dock = DockStyle.Fill;
            ribbon.Dock = DockStyle.Top;
            Controls.Add(content);
            Controls.Add(ribbon);

            ModuleToday today = new ModuleToday();
            today.CreateAppointment += delegate { Dialogs.EditAppointment(null); today.LoadData(); };
            today.TodayAptDoubleClicked += delegate(object s, TodayAptEventArgs e) {
                Dialogs.EditAppointment(App.Instance.GetAppSession().GetObjectByKey<FolderApptItem>(e.AppointmentOid)); today.LoadData(); };
            today.DeleteAppointment += delegate(object s, TodayAptEventArgs e) {
                FolderApptItem item = App.Instance.GetAppSession().GetObjectByKey<FolderApptItem>(e.AppointmentOid);
                if (item != null) item.Delete();
                today.LoadData(); };
            today.CreateTask += delegate { Dialogs.EditTask(null); today.LoadData(); };
            today.EditTask += delegate(object s, TaskEventArgs e) { Dialogs.EditTask(e.Task); today.LoadData(); };
            Add(today);

            ModuleTasks tasks = new ModuleTasks();
            tasks.CreateTaskDialog += delegate { Dialogs.EditTask(null); tasks.LoadData(); };
            tasks.EditTaskDialog += delegate(object s, TaskEventArgs e) { Dialogs.EditTask(e.Task); tasks.LoadData(); };
            tasks.OpenSearchDialog += delegate { Dialogs.Search(); };
            tasks.OpenPageSetupDialog += delegate { Dialogs.PageSetup(); };
            // the ribbon's clipboard acts on the selected tasks, unless a text box has the focus
            tasks.Cut += delegate {
                if (Edit(box => box.Cut())) return;
                List<FolderTaskItem> selected = tasks.SelectedTasks;
                CopyEntries(selected);
                foreach (FolderTaskItem task in selected) task.Delete(true);
                tasks.LoadData(); };
            tasks.Copy += delegate { if (!Edit(box => box.Copy())) CopyEntries(tasks.SelectedTasks); };
            tasks.Paste += delegate {
                if (Edit(box => box.Paste())) return;
                foreach (string entry in PastedEntries())
                    Dialogs.PasteTask(FolderTaskItem.FromMimeString(App.Instance.GetAppSession(), entry, "text/xml"));
                tasks.LoadData(); };
            Add(tasks);

            ModuleNotes notes = new ModuleNotes();
            notes.OpenSearchDialog += delegate { Dialogs.Search(); };
            notes.OpenPageSetupDialog += delegate { Dialogs.PageSetup(); };
            // the page's Copy and Cut are for its focused note (Cut where it may be removed), and a note's text box keeps
            // its own keys; the box is left first, which saves a text typed into it (a ribbon click takes no focus)
            notes.Copy += delegate { content.Focus(); CopyEntries(notes.SelectedNotes); };
            notes.Cut += delegate {
                content.Focus();
                List<FolderNoteItem> cut = notes.SelectedNotes;
                CopyEntries(cut);
                notes.FocusedNote = null;
                foreach (FolderNoteItem note in cut)
                    note.Delete();
                notes.LoadData(); };
            notes.Paste += delegate {
                content.Focus();
                List<Guid> added = PastedEntries().Select(entry => Dialogs.PasteNote(FolderNoteItem.FromMimeString(App.Instance.GetAppSession(), entry, "text/xml")))
                    .Where(note => note != null).Select(note => note.OID).ToList();
                notes.LoadData();
                // a pasted note comes to the front, focused, as a new one does
                foreach (NoteForm form in notes.Controls.OfType<NoteForm>().Where(form => added.Contains(form.Oid)).ToList())
                    form.IsActive = true; };
            Add(notes);
            FeedPage social = App.Instance.CurrentLocalConfig.AllowSocial ? new FeedPage() : null;
            Add(new ModuleContacts(social == null ? null : social.Feed));
            SyncPage sync = new SyncPage();
            // the pages already shown show what a sync brought
            sync.ItemsSynced += delegate { foreach (IRibbonPage module in loaded) module.LoadData(); };
            Add(sync);

            if (social != null)
                Add(social);
            if (!App.Instance.CurrentLocalConfig.AllowEmail)
                return;
            email = new ModuleEmail();
            email.CreateContact += delegate(object s, ModuleBase.StringDataEventArgs e) { Dialogs.EditContact(null, e.Data); };
            email.OpenAttachment += delegate(object s, ModuleBase.StringDataEventArgs e) { Dialogs.ImportAttachment(e.Data); };
            email.OptionsClicked += delegate { new AccountList(false).ShowDialog(this); };
            EmailApp.EmailTimerNeeded += delegate { Every(receiveTimer, delegate {
                if (!EmailApp.Instance.MailReciever.Busy) EmailApp.Instance.MailReciever.Receive();
                if (!EmailApp.Instance.MailSender.Busy) EmailApp.Instance.MailSender.Send(); }); };
            EmailApp.ImapTimerNeeded += delegate { Every(imapTimer, delegate {
                if (!EmailApp.Instance.ImapSlave.Busy) EmailApp.Instance.ImapSlave.DoWork(-1); }); };
            Add(email);
            EmailApp.Instance.NewMailsReceived += delegate(object s, IntDataEventArgs e) { Text = "Pimero (" + e.IntData + " new)"; };
        }

        WCFChatClient.ChatClient chat;
        ModuleEmail email;

        /// <summary>The argument the client was started with (015 registers it as mail handler): a .eml file or a mailto: link.</summary>
        public string Argument { get; set; }
        readonly Backups backups = new Backups();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // a client of a server chats with the server's other users
            BLL.Config.LocalConfig config = App.Instance.CurrentLocalConfig;
            if (config.SyncWithServer)
            {
                chat = new WCFChatClient.ChatClient(config.ServerAddress, config.ServerChatPort, App.Instance.GetActingUser(App.Instance.GetAppSession()));
                chat.Start();
            }

            backups.Start();
            BarButtonItem report = new BarButtonItem(ribbon.Manager, "System report");
            report.ItemClick += delegate { using (SystemReportView view = new SystemReportView()) view.ShowDialog(this); };
            ribbon.Toolbar.ItemLinks.Add(report);
            ribbon.SelectedPageChanged += delegate { ShowSelected(); };
            ShowSelected();
            if (email == null || Argument == null)
                return;
            bool mailto = Argument.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase);
            if (!mailto && !Argument.EndsWith(".eml", StringComparison.OrdinalIgnoreCase))
                return;
            foreach (KeyValuePair<RibbonPage, IRibbonPage> pair in modules)
                if (pair.Value == email)
                    ribbon.SelectedPage = pair.Key;
            ShowSelected();
            if (mailto)
                OpenMailto(Argument);
            else
                email.OpenEmlMail(Path.GetFullPath(Argument));
        }

        /// <summary>A new mail from a mailto: link (RFC 6068): its addresses, then the to, cc, bcc, subject and body of its query.</summary>
        void OpenMailto(string link)
        {
            string[] parts = link.Substring("mailto:".Length).Split(new[] { '?' }, 2);
            Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            fields["to"] = Uri.UnescapeDataString(parts[0]);
            foreach (string pair in parts.Length > 1 ? parts[1].Split('&') : new string[0])
            {
                string[] field = pair.Split(new[] { '=' }, 2);
                string value = field.Length > 1 ? Uri.UnescapeDataString(field[1]) : "", old;
                fields[field[0]] = fields.TryGetValue(field[0], out old) && old.Length > 0 ? old + ", " + value : value;
            }
            Func<string, string> get = name => fields.ContainsKey(name) ? fields[name] : null;
            email.OpenEmailEditor(get("to"), get("cc"), get("bcc"), get("subject"), get("body"));
        }

        void Add(IRibbonPage module)
        {
            RibbonPage page = new RibbonPage();
            ribbon.Pages.Add(page);
            Control control = (Control)module;
            control.Dock = DockStyle.Fill;
            control.Visible = false;
            content.Controls.Add(control);
            module.InitializeModule(CultureInfo.CurrentUICulture.Name, page, settingsDir);
            page.Text = module.DisplayName;
            module.LoadLayout(settingsDir);
            modules.Add(page, module);
        }

        /// <summary>Cut, copy or paste in the text box that has the focus; false when none has it.</summary>
        bool Edit(Action<TextBoxBase> action)
        {
            Control focused = ActiveControl;
            while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
                focused = ((ContainerControl)focused).ActiveControl;
            if (focused is TextBoxBase)
                action((TextBoxBase)focused);
            return focused is TextBoxBase;
        }

        /// <summary>Puts the entries' "text/xml" mime strings on the clipboard, one a line.</summary>
        static void CopyEntries(IEnumerable<SyncronizableItem> entries)
        {
            DataObject data = new DataObject();
            data.SetData("text/xml", string.Join("\n", entries.Select(entry => entry.ToMimeString("text/xml"))));
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>The "text/xml" mime strings of the entries on the clipboard; none where it holds other data.</summary>
        static string[] PastedEntries()
        {
            IDataObject data = Clipboard.GetDataObject();
            return data != null && data.GetDataPresent("text/xml") ? ((string)data.GetData("text/xml")).Split('\n') : new string[0];
        }

        readonly Timer receiveTimer = new Timer(), imapTimer = new Timer();

        /// <summary>The module's receive timers: started once, every five minutes.</summary>
        static void Every(Timer timer, EventHandler tick)
        {
            if (timer.Enabled)
                return;
            timer.Interval = 5 * 60 * 1000;
            timer.Tick += tick;
            timer.Start();
        }

        readonly HashSet<IRibbonPage> loaded = new HashSet<IRibbonPage>();

        /// <summary>Shows the selected page's module, loading its data when it is first shown; it counts as loaded once that load has ended.</summary>
        void ShowSelected()
        {
            foreach (KeyValuePair<RibbonPage, IRibbonPage> pair in modules)
            {
                bool selected = pair.Key == ribbon.SelectedPage;
                ((Control)pair.Value).Visible = selected;
                if (selected && !loaded.Contains(pair.Value))
                {
                    pair.Value.LoadData();
                    loaded.Add(pair.Value);
                }
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            backups.Stop();
            if (chat != null)
                chat.Stop(true);
            foreach (IRibbonPage module in loaded)
            {
                module.SaveLayout(settingsDir);
                module.UnloadModule(true);
            }
            base.OnFormClosed(e);
        }
    }
}
