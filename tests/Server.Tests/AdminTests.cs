/*
 * Drives the server admin window MainView against the service that ServiceFixture started. It
 * calls the window's private handlers and reads its private controls through reflection. Call and
 * Field reach nonpublic instance members. Dialogs runs a UI timer that answers modal forms opening
 * while a handler waits in one, and TypeAnd builds the usual answer. Exec and AddContact write
 * rows to the database directly. Each test opens its own view, acts on one tab, and checks the
 * grids, labels, settings or files the service and database end up with.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLL;
using BLL.Shared;
using DevExpress.Xpo;
using FirebirdSql.Data.FirebirdClient;
using DevExpress.XtraEditors;
using LowLevelTools;
using ServerAdmin;
using Xunit;

namespace Server.Tests
{
    /// <summary>
    /// The admin window 012 (MainView) against the service started by the fixture, its buttons' handlers called as their clicks call them.
    /// </summary>
    [Collection("server")]
    public class AdminTests
    {
        /// <summary>
        /// The shared fixture of the server collection: the running service instance, its data
        /// folder, and a way to call the service's private methods.
        /// </summary>
        readonly ServiceFixture fx;

        public AdminTests(ServiceFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>
        /// Only nonpublic instance methods are looked up by name, so a public or static handler is
        /// not found. An exception thrown inside the method reaches the test wrapped by Invoke.
        /// </summary>
        internal static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>
        /// Reads a nonpublic instance field by name and casts it to T; the cast throws if the field
        /// holds another type.
        /// </summary>
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>Answers the modal dialogs that open while it lives: answer returns false for the ones it leaves alone.</summary>
        internal sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// This is a Windows Forms timer, which ticks on the UI thread while messages are
            /// pumped, as ShowDialog does. So the answers come while the handler under test is
            /// blocked in its dialog.
            /// </summary>
            readonly Timer timer = new Timer { Interval = 100 };
            /// <summary>
            /// Forms already answered are listed here so that each one is answered at most once.
            /// </summary>
            public readonly List<Form> Answered = new List<Form>();

            public Dialogs(Func<Form, bool> answer)
            {
                timer.Tick += delegate
                {
                    // OpenForms is copied to an array first, because answering a form can close it
                    // and change the collection during the loop. A form the answer refuses is
                    // offered again on every tick.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f.Modal && f.Visible && !Answered.Contains(f) && answer(f))
                            Answered.Add(f);
                };
                timer.Start();
            }

            public void Dispose()
            {
                // Disposing stops the ticks; forms opened after this stay unanswered.
                timer.Dispose();
            }
        }

        /// <summary>A message box's text: Mono's box draws it itself, from its own string fields.</summary>
        internal static string BoxText(Form box)
        {
            // All nonpublic string fields of the box are joined with spaces. The result holds the
            // message along with any other strings the box keeps, so tests only check that it
            // contains a phrase.
            return string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
        }

        static Func<Form, bool> TypeAnd(string text)
        {
            return f =>
            {
                // The password query form and the key form get the text in their textEdit1 and are
                // closed with OK. Any other modal form, such as a confirmation box, is closed with
                // Yes. The answer always returns true, so every modal form is answered.
                TextEdit edit = f is AdminPasswordQueryForm ? ((AdminPasswordQueryForm)f).textEdit1 : f is KeyForm ? ((KeyForm)f).textEdit1 : null;
                if (edit != null)
                    edit.Text = text;
                f.DialogResult = edit != null ? DialogResult.OK : DialogResult.Yes;
                return true;
            };
        }

        static void Exec(string sql, params object[] values)
        {
            // Each statement opens its own connection with the default connection string. Values
            // bind by position to @p0, @p1 and so on, so the SQL must use exactly those names.
            using (var con = new FbConnection(App.GetDefaultConnectionString()))
            {
                con.Open();
                var cmd = new FbCommand(sql, con);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        static void AddContact(string lastname)
        {
            // The contact is committed in its own unit of work at once, so the database already
            // holds it, and any log row for it, before the log is read.
            using (UnitOfWork uow = new UnitOfWork())
            {
                new FolderContactItem(uow).Lastname = lastname;
                uow.CommitChanges();
            }
        }

        static string[] LogSubjects(MainView view)
        {
            // LoadLogTable refills the grid before it is read. Each row becomes
            // FOLDERTYPE:SUBJECT, for example Contact:Logged. A data source that is not a
            // DataTable gives null.
            Call(view, "LoadLogTable");
            return Field<DevExpress.XtraGrid.GridControl>(view, "gridControlLogTable").DataSource is DataTable t
                ? t.Rows.Cast<DataRow>().Select(r => r["FOLDERTYPE"] + ":" + r["SUBJECT"]).ToArray() : null;
        }

        [Fact]
        public void TheChangeLogIsSwitchedOffAndOnAndCleared()
        {
            using (var view = new MainView(true, "admin-secret"))
            {
                CheckEdit logging = Field<CheckEdit>(view, "checkEditLogging");
                // Switching logging on and then off makes the off state come from the checkbox's
                // change handler, whatever state the view opened in.
                logging.Checked = true;
                logging.Checked = false;
                AddContact("Unlogged");
                Assert.DoesNotContain("Contact:Unlogged", LogSubjects(view));
                logging.Checked = true;
                AddContact("Logged");
                Assert.Contains("Contact:Logged", LogSubjects(view));
                // The clear handler asks for confirmation first, which Dialogs answers with Yes.
                using (new Dialogs(TypeAnd(null)))
                    Call(view, "simpleButtonClearLog_Click", null, null);
                Assert.Empty(LogSubjects(view));
            }
        }

        [Fact]
        public void ASyncDeviceDeletedHereIsGoneFromTheServicesList()
        {
            string client = Guid.NewGuid().ToString();
            // A device row is inserted directly, with the Guid's hash code and a last login stored
            // as text.
            Exec("INSERT INTO \"REGISTEREDCLIENTS\" (CLIENTID, CLIENTIDHASH, CLIENTINFORMATION, LASTLOGIN) VALUES (@p0, @p1, @p2, @p3)",
                client, new Guid(client).GetHashCode(), "laptop of Anna", DateTime.Now.ToString());
            using (var view = new MainView(true, "admin-secret"))
            {
                Call(view, "simpleButtonServerRefresh_Click", null, null);
                var devices = (BindingList<PartnershipInfo>)Field<DevExpress.XtraGrid.GridControl>(view, "gridControlDevices").DataSource;
                // The new device's row is focused by its index in the bound list, so the delete
                // handler acts on that device.
                Field<DevExpress.XtraGrid.Views.Grid.GridView>(view, "gridViewDevices").FocusedRowHandle = devices.IndexOf(devices.Single(d => d.ClientId.ToString() == client));
                string question = null;
                // The question's text is recorded before the box is answered with Yes, so the test
                // can check that it names the device's information.
                using (new Dialogs(f => { question = BoxText(f); return TypeAnd(null)(f); }))
                    Call(view, "simpleButtonDeleteDevice_Click", null, null);
                Assert.Contains("laptop of Anna", question);
                // The list is fetched again after the delete, because the handler rebinds the
                // grid.
                devices = (BindingList<PartnershipInfo>)Field<DevExpress.XtraGrid.GridControl>(view, "gridControlDevices").DataSource;
                Assert.DoesNotContain(devices, d => d.ClientId.ToString() == client);
            }
        }

        [Fact]
        public void TheWindowOpensOnlyWithTheAdminPassword()
        {
            using (var view = new MainView(false, null))
            {
                // Each password is answered in its own Dialogs scope, so CanOpenWindow is checked
                // once with a wrong password and once with the right one.
                using (new Dialogs(TypeAnd("wrong")))
                    Assert.False((bool)Call(view, "CanOpenWindow"));
                using (new Dialogs(TypeAnd("admin-secret")))
                    Assert.True((bool)Call(view, "CanOpenWindow"));
            }
        }

        [Fact]
        public void ServiceStateShowsTheRunningServiceAndItsDataDir()
        {
            string lockFile = Path.Combine(Path.GetTempPath(), "PimeroService.lock");
            // A lock file already present would mean a real service runs here, and the Stopped
            // check could not hold.
            Assert.False(File.Exists(lockFile), "a service runs on this machine");
            using (var view = new MainView(true, "admin-secret"))
            {
                Call(view, "UpdateServiceState");
                Assert.Equal("Stopped", Field<LabelControl>(view, "labelControlServiceState").Text);
                // what mono-service writes for the running service: its process id
                File.WriteAllText(lockFile, Process.GetCurrentProcess().Id.ToString());
                try
                {
                    Call(view, "UpdateServiceState");
                    Assert.Equal("Running", Field<LabelControl>(view, "labelControlServiceState").Text);
                    Assert.Equal(fx.DataDir, Field<LabelControl>(view, "labelControlServiceDataDir").Text);
                }
                finally
                {
                    File.Delete(lockFile);
                }
            }
        }

        [Fact]
        public void SyncDevicesAreFetchedFromTheServiceOverIpc()
        {
            using (var view = new MainView(true, "admin-secret"))
            {
                Call(view, "simpleButtonServerRefresh_Click", null, null);
                // Only the type of the bound list is checked: the IPC call returned and its result
                // was bound, whatever devices exist.
                Assert.IsType<BindingList<PartnershipInfo>>(Field<DevExpress.XtraGrid.GridControl>(view, "gridControlDevices").DataSource);
            }
        }

        [Fact]
        public void BackupSettingsSavedHereMakeTheServiceWriteABackup()
        {
            string backupDir = Path.Combine("/tmp", "srvbackup_" + Guid.NewGuid().ToString("N"));
            int count;
            using (var view = new MainView(true, "admin-secret"))
            {
                // the settings page is opened: its settings are loaded
                Call(view, "xtraTabControl1_SelectedPageChanged", null,
                    new DevExpress.XtraTab.TabPageChangedEventArgs(null, Field<DevExpress.XtraTab.XtraTabPage>(view, "xtraTabPageSettings")));
                Field<CheckEdit>(view, "checkEditBackup").Checked = true;
                Field<TextEdit>(view, "textEditBackupDir").Text = backupDir;
                Field<SpinEdit>(view, "spinEditBackupInterval").Value = 60; // minutes
                Field<SpinEdit>(view, "spinEditBackupGens").Value = 2;
                // Saving applies the backup settings. The backup count is read right after the
                // save, before the service writes any backup.
                Call(view, "simpleButtonBackupUpdate_Click", null, null);
                count = Field<BLL.Config.ServerConfig>(view, "config").BackupCount;
            }
            // lastBackup set to the minimum date makes the interval look over on the next tick.
            // The backup folder is Backup_ plus the count modulo the 2 generations; for example, a
            // count of 5 gives Backup_1.
            try
            {
                // the interval is over: the service's own timer may have made a backup already, by the default settings
                // (backups on, in the data dir), 30 s after its start
                typeof(PimeroService.PimeroService).GetField("lastBackup", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(fx.Service, DateTime.MinValue);
                // the timer ticks again while the backup still copies the data folder: the second tick starts no backup over the first one
                Assert.True(BackupTicks.SecondReturnsWhileTheFirstCopies(fx.DataDir, () => fx.Call("backupTimer_Elapsed", null, null)),
                    "the second tick started a backup while the first one still ran");
                // the data folder is copied, and gbak writes the database's backup in the background, logging its end
                string backup = Path.Combine(backupDir, "Backup_" + count % 2);
                // Polls every 100 ms, for about 10 s at most, until the backup folder holds
                // exactly one log and that log contains closing file.
                string[] logs = new string[0];
                for (int i = 0; i < 100 && !(logs.Length == 1 && File.ReadAllText(logs[0]).Contains("closing file")); i++)
                {
                    System.Threading.Thread.Sleep(100);
                    logs = Directory.GetFiles(backup, "*.log");
                }
                Assert.True(File.Exists(Path.Combine(backup, "session")));
                // The database backup has the log's name with the .fbk extension, and it must not
                // be empty.
                Assert.True(new FileInfo(Path.ChangeExtension(logs.Single(), ".fbk")).Length > 0);
            }
            finally
            {
                if (Directory.Exists(backupDir)) Directory.Delete(backupDir, true);
            }
        }

        [Fact]
        public void LicencesListTheInstalledProductsAndAKeyIsWrittenForInfo()
        {
            // The key file is written beside the program, so it must not exist before the test,
            // and it is deleted afterwards.
            string keyFile = Path.Combine(Application.StartupPath, "key.txt");
            Assert.False(File.Exists(keyFile));
            using (var view = new MainView(true, "admin-secret"))
            {
                Call(view, "UpdateLicenseInfo");
                // The installed products list must not be empty once the licence info has been
                // loaded.
                Assert.NotEqual(0, Field<ListBox>(view, "listBoxInstalledProducts").Items.Count);
                try
                {
                    // The key form gets a text that is not a valid key; the handler still writes
                    // it unchanged to key.txt, as the next check reads back.
                    using (new Dialogs(TypeAnd("NOT-A-KEY")))
                        Call(view, "simpleButton1_Click", null, null);
                    Assert.Equal("NOT-A-KEY", File.ReadAllText(keyFile));
                }
                finally
                {
                    File.Delete(keyFile);
                }
            }
        }

        [Fact]
        public void TheChangeLogListsItsRows()
        {
            using (var view = new MainView(true, "admin-secret"))
            {
                // Logging is switched on before the contact is added, so the contact gets a log
                // row.
                Field<CheckEdit>(view, "checkEditLogging").Checked = true;
                AddContact("Listed");
                Call(view, "xtraTabControl1_SelectedPageChanged", null,
                    new DevExpress.XtraTab.TabPageChangedEventArgs(null, Field<DevExpress.XtraTab.XtraTabPage>(view, "xtraTabPageLogging")));
                // Display texts are read per cell through the column fields named after the
                // table's columns; any row may match.
                var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(view, "gridView1");
                // the cells as the grid shows them
                Assert.Contains(Enumerable.Range(0, grid.RowCount), h => grid.GetRowCellDisplayText(h, Field<DevExpress.XtraGrid.Columns.GridColumn>(view, "FOLDERTYPE")) == "Contact"
                    && grid.GetRowCellDisplayText(h, Field<DevExpress.XtraGrid.Columns.GridColumn>(view, "SUBJECT")) == "Listed");
            }
        }

        [Fact]
        public void TheNetworkPasswordIsShown()
        {
            string shown = null;
            using (var view = new MainView(true, "admin-secret"))
            using (new Dialogs(f =>
            {
                // Only the password form is answered; every other modal form is left open.
                if (!(f is ShowPwdForm)) return false;
                shown = Field<TextEdit>(f, "textEditPwd").Text;
                f.DialogResult = DialogResult.OK;
                return true;
            }))
                Call(view, "simpleButtonNetPwd_Click", null, null);
            // The shown value must equal the admin password run through EncryptAdminPassword with
            // false.
            Assert.Equal(EncryptionUtils.EncryptAdminPassword("admin-secret", false), shown);
        }

        [Fact]
        public void IPhoneTabListsPartnershipsAndChecksItsPort()
        {
            using (var view = new MainView(true, "admin-secret"))
            {
                Call(view, "simpleButtonRefreshiPhone_Click", null, null);
                Assert.IsType<DataTable>(Field<DevExpress.XtraGrid.GridControl>(view, "gridControliPhone").DataSource);
                // the fixture's server has the phone sync off: nothing answers on its port
                Field<SpinEdit>(view, "spinEditServreSyncServicePort").Value = 18084;
                Call(view, "simpleButtonICheck_Click", null, null);
                Assert.Contains("18084", Field<LabelControl>(view, "labelControliCheck").Text);
                Assert.Contains("no server", Field<LabelControl>(view, "labelControliCheck").Text);
            }
        }

        [Fact]
        public void GoogleTabListsAndDeletesPartnershipsSavesEnableAndPortAndChecksTheService()
        {
            string folder = Guid.NewGuid().ToString();
            // The partnership gets a new Guid as its folder id, so its row can be picked out among
            // others.
            Exec("INSERT INTO SYNCRES_APPT (RID, LID, CONFIRMED, RHOST, RTYPE, FOLDEROID) VALUES ('r1', 'l1', 1, 'anna@example.com', 'GOOGLE', @p0)", folder);
            string serviceExe = Path.Combine(Application.StartupPath, "PimeroService.exe"), hidden = serviceExe + ".hidden";
            using (var view = new MainView(true, "admin-secret"))
            {
                Call(view, "simpleButtonGoogleRefresh_Click", null, null);
                DataTable partnerships = (DataTable)Field<DevExpress.XtraGrid.GridControl>(view, "gridControlSyncGoogle").DataSource;
                Assert.Equal(folder, partnerships.Rows.Cast<DataRow>().Single(r => (string)r["RHOST"] == "anna@example.com")["FOLDEROID"]);
                // Row 0 is focused; since the grid must be empty after the delete, the inserted
                // row is expected to be the only one.
                Field<DevExpress.XtraGrid.Views.Grid.GridView>(view, "gridViewSyncGoogle").FocusedRowHandle = 0;
                using (new Dialogs(TypeAnd(null)))
                    Call(view, "simpleButtonGoogleDelete_Click", null, null);
                Assert.Empty(((DataTable)Field<DevExpress.XtraGrid.GridControl>(view, "gridControlSyncGoogle").DataSource).Rows);

                // enable and port are saved for the service's next start; here no service is installed to restart
                Field<CheckEdit>(view, "checkEditSyncGoogle").Checked = true;
                Field<SpinEdit>(view, "spinEditSyncGoogle").Value = 18285;
                // The service executable is moved aside only for the apply call, and finally moves
                // it back even if the handler throws.
                File.Move(serviceExe, hidden);
                try
                {
                    using (new Dialogs(TypeAnd(null)))
                        Call(view, "simpleButtonSyncGoogleApply_Click", null, null);
                }
                finally
                {
                    File.Move(hidden, serviceExe);
                }
                // The saved settings are read back from localConfig in the fixture's data folder.
                string localConfig = Path.Combine(fx.DataDir, "Local settings", "localConfig");
                BLL.Config.LocalConfig config = BLL.Config.LocalConfig.Load(localConfig);
                Assert.True(config.EnableGoogleSyncService);
                Assert.Equal(18285, config.ServerGoogleSyncServicePort);

                Call(view, "simpleButtonGTestAvail_Click", null, null);
                // Nothing listens on the saved port yet, so the check reports that no server
                // answers.
                Assert.Equal("Port 18285: no server answers.", Field<LabelControl>(view, "labelControlGAvail").Text);
                // the service starts 010 on that port as its start does, from the web app laid out by the build
                string bin = Path.GetDirectoryName(typeof(AdminTests).Assembly.Location);
                // The path climbs four levels from the test output folder into 011_PimeroService,
                // then repeats the output folder's last two names. For example, an output folder
                // ending in X/Y gives 011_PimeroService/X/Y/GoogleSyncService.
                string app = Path.Combine(bin, "..", "..", "..", "..", "011_PimeroService", Path.GetFileName(Path.GetDirectoryName(bin)), Path.GetFileName(bin), "GoogleSyncService");
                // The web server serves the app under /GoogleSyncService/ on the saved port. It is
                // stopped in finally even when the check fails.
                var google = new WebServer.Server(config.ServerGoogleSyncServicePort, "/GoogleSyncService/", Path.GetFullPath(app));
                google.Start();
                try
                {
                    Call(view, "simpleButtonGTestAvail_Click", null, null);
                    Assert.Equal("Port 18285: the service answers.", Field<LabelControl>(view, "labelControlGAvail").Text);
                }
                finally
                {
                    google.Stop();
                }
            }
        }
    }
}
