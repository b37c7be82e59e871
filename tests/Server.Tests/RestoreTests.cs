using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLL;
using BLL.Utilities;
using DAL;
using DevExpress.XtraEditors;
using FirebirdSql.Data.FirebirdClient;
using ServerAdmin;
using Xunit;
using static Server.Tests.AdminTests;

namespace Server.Tests
{
    /// <summary>
    /// The admin window 012's restore and import of a database, its buttons' handlers called as their clicks call them.
    /// </summary>
    [Collection("server")]
    public class RestoreTests
    {
        readonly ServiceFixture fx;

        public RestoreTests(ServiceFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>Calls a handler while every modal dialog it opens is accepted; returns the dialogs' captions.</summary>
        static List<string> Accepting(object view, string handler)
        {
            var captions = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                    {
                        captions.Add(f.Text);
                        if (f.AcceptButton != null) f.AcceptButton.PerformClick();
                        else f.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                Call(view, handler, null, null);
            }
            return captions;
        }

        static string Dir()
        {
            string dir = Path.Combine("/tmp", "srvrestore_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Process.Start("chmod", "777 " + dir).WaitForExit();
            return dir;
        }

        static void Gbak(string args)
        {
            Process.Start(new ProcessStartInfo("gbak", "-user SYSDBA -password masterkey " + args) { UseShellExecute = false }).WaitForExit();
        }

        static object Scalar(string database, string sql, params object[] values)
        {
            using (var con = new FbConnection("User=SYSDBA;Password=masterkey;DataSource=127.0.0.1;Charset=UTF8;Pooling=false;Database=" + database))
            {
                con.Open();
                var cmd = new FbCommand(sql, con);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        static void Remove(string dir)
        {
            FbConnection.ClearAllPools();
            Directory.Delete(dir, true);
        }

        const string Count = "SELECT COUNT(*) FROM \"SyncronizableItem\"";

        [Fact]
        public void ARestoreAsksTheRunningServiceToStopAndReplacesTheDatabase()
        {
            string dir = Dir(), session = Path.Combine(fx.DataDir, "session"), requests = Path.Combine(dir, "stop-requests");
            string lockFile = Path.Combine(Path.GetTempPath(), "PimeroService.lock");
            byte[] savedSession = File.ReadAllBytes(session);
            // the running service: a process holding the lock file as mono-service does, slow to stop (it notes each request)
            Process running = Process.Start("bash", "-c \"echo $$ > " + lockFile + "; trap 'echo stop >> " + requests + "' TERM; while :; do sleep 1 & wait; done\"");
            try
            {
                // the backup folder as the service's backups lay it out: the data folder's files and the database's backup
                string backup = Path.Combine(dir, "Backup_0");
                Directory.CreateDirectory(backup);
                File.Copy(session, Path.Combine(backup, "session"));
                Gbak("-b 127.0.0.1:" + App.LoginSession.DbName + " " + Path.Combine(backup, "PIMEROSERVER_55.fbk"));
                File.Copy(Path.Combine(fx.DataDir, "PIMEROSERVER_55.FDB"), Path.Combine(backup, "PIMEROSERVER_55.FDB"));
                while (!File.Exists(lockFile)) System.Threading.Thread.Sleep(50);
                using (var view = new MainView(true, "admin-secret"))
                {
                    Call(view, "xtraTabControl1_SelectedPageChanged", null,
                        new DevExpress.XtraTab.TabPageChangedEventArgs(null, Field<DevExpress.XtraTab.XtraTabPage>(view, "xtraTabPageBackupRestore")));
                    Field<TextEdit>(view, "textEditBackupFolder").Text = dir;
                    Call(view, "ListBackups");
                    var backups = Field<BindingList<FileInfo>>(view, "backupFiles");
                    int restores = 0;
                    foreach (string extension in new[] { ".FDB", ".fbk" })
                    {
                        Field<DevExpress.XtraGrid.Views.Grid.GridView>(view, "gridView2").FocusedRowHandle = backups.IndexOf(backups.Single(f => f.Extension == extension));
                        if (extension == ".FDB")
                        {
                            // the window's own destination, the session's alias, is the data dir's file (the restore cancelled here)
                            using (new Dialogs(f => { f.DialogResult = DialogResult.Cancel; return true; }))
                                Call(view, "simpleButtonRestore_Click", null, null);
                            restores++; // it asked the service to stop
                            Assert.Equal(Path.Combine(fx.DataDir, App.LoginSession.DbName).Replace('\\', '/'), Field<TextEdit>(view, "textEditDestinationDatabase").Text);
                        }
                        string target = Path.Combine(dir, "restored" + extension.ToLower() + ".FDB");
                        File.WriteAllText(target, "the old database");
                        Field<TextEdit>(view, "textEditDestinationDatabase").Text = target;
                        Assert.Equal(new[] { "Restore", "" }, Accepting(view, "simpleButtonRestore_Click"));
                        Assert.Equal(++restores, File.ReadAllLines(requests).Length);
                        Assert.Equal(Scalar(App.LoginSession.DbName, Count), Scalar(target, Count));
                        Assert.Equal(App.LoginSession.DbName, BLL.Config.LoginSession.ReadSessionFromFile(session).DbName);
                        Assert.Equal(target, BLL.Config.LoginSession.ReadSessionFromFile(session).Sf_DbName);
                    }
                }
            }
            finally
            {
                running.Kill();
                File.Delete(lockFile);
                File.WriteAllBytes(session, savedSession);
                Remove(dir);
            }
        }

        [Fact]
        public void AnImportedDatabaseBringsItsItemsIntoTheServers()
        {
            string dir = Dir(), import = Path.Combine(dir, "IMPORT.FDB"), server = App.LoginSession.DbName;
            Guid oid;
            try
            {
                // a copy of the server's database holding a user that the server then loses
                using (var uow = new DevExpress.Xpo.UnitOfWork())
                {
                    var user = new User(uow) { Login = "imported" };
                    uow.CommitChanges();
                    oid = user.OID;
                }
                Gbak("-b 127.0.0.1:" + server + " " + Path.Combine(dir, "import.fbk"));
                Gbak("-c " + Path.Combine(dir, "import.fbk") + " 127.0.0.1:" + import);
                const string where = " WHERE \"OID\" = @p0";
                Scalar(server, "DELETE FROM \"User\"" + where, oid.ToString());
                Scalar(server, "DELETE FROM \"SyncronizableItem\"" + where, oid.ToString());
                using (var view = new MainView(true, "admin-secret"))
                {
                    Call(view, "xtraTabControl1_SelectedPageChanged", null,
                        new DevExpress.XtraTab.TabPageChangedEventArgs(null, Field<DevExpress.XtraTab.XtraTabPage>(view, "xtraTabPageIntegrate")));
                    Field<OpenFileDialog>(view, "openFileDialogIntegrateDb").FileName = import;
                    Assert.Equal(new[] { "Open" }, Accepting(view, "simpleButtonChooseImport_Click"));
                    string summary = null;
                    using (new Dialogs(f => { summary = BoxText(f); f.DialogResult = DialogResult.OK; return true; }))
                        Call(view, "simpleButtonStartImport_Click", null, null);
                    Assert.Matches(@"IMPORT_SUMMARY [1-9]\d* \d+", summary);
                }
                Assert.Equal("imported", Scalar(server, "SELECT \"Login\" FROM \"User\"" + where, oid.ToString()));
            }
            finally
            {
                Remove(dir);
            }
        }
    }
}
