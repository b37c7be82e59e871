/*
 * Exercises the admin window's restore and import against the live database server by calling its
 * private handlers through the shared Call and Field helpers, and answering the modal dialogs
 * those handlers open. The restore tests first run StartService, which writes a bash script named
 * xvfb-run into a folder placed first on PATH. The window's stop and start of the service
 * therefore reach that script, which holds the lock file and logs each start and stop to a notes
 * file that the tests compare. Each test saves the fixture's session file first.
 * StopServiceAndCleanUp in finally restores PATH, ends the script, writes the session back and
 * deletes the test folder.
 */
using System;
using System.Collections.Generic;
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
        /// <summary>
        /// The collection's single fixture; its DataDir holds the session file and the server
        /// database that every test here changes.
        /// </summary>
        readonly ServiceFixture fx;

        /// <summary>
        /// xUnit injects the one ServiceFixture of the "server" collection, so these tests never
        /// run in parallel with ServiceTests and share its database.
        /// </summary>
        public RestoreTests(ServiceFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>Calls a handler while every modal dialog it opens is accepted; returns the dialogs' captions.</summary>
        static List<string> Accepting(object view, string handler)
        {
            // Captions are added in the order the timer meets the dialogs, so callers can compare
            // the whole sequence.
            var captions = new List<string>();
            // A WinForms timer ticks on the UI thread's message loop, and a modal dialog runs its
            // own loop, so the tick fires while the handler is blocked inside ShowDialog. The
            // timer is disposed when the handler returns, so no tick reaches a later call's
            // dialogs.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // ToArray takes a snapshot because accepting a dialog closes it and changes
                    // OpenForms during the loop; the main view itself is not modal and is skipped.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                    {
                        captions.Add(f.Text);
                        // Clicking the accept button runs the dialog's own OK logic; a dialog
                        // without one is closed by setting its DialogResult.
                        if (f.AcceptButton != null) f.AcceptButton.PerformClick();
                        else f.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                // Sender and event arguments are passed as null, as the click handlers do not read
                // them.
                Call(view, handler, null, null);
            }
            return captions;
        }

        static string Dir()
        {
            // A new GUID per call keeps folders from separate tests and earlier runs apart.
            string dir = Path.Combine("/tmp", "srvrestore_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Process.Start("chmod", "777 " + dir).WaitForExit();
            return dir;
        }

        static void Gbak(string args)
        {
            // WaitForExit makes the backup or restore complete before the next step reads its
            // file.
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
            // Pooled connections opened elsewhere keep database files in the folder attached, so
            // the pools are cleared before the delete.
            FbConnection.ClearAllPools();
            Directory.Delete(dir, true);
        }

        /// <summary>A backup folder as the service's backups lay it out: the data folder's files and the database's backup.</summary>
        static string BackupFolder(string dir, string session)
        {
            // The folder holds what ListBackups lists: the session copy and a gbak backup of the
            // server database. The first test adds a raw .FDB beside it.
            string backup = Path.Combine(dir, "Backup_0");
            Directory.CreateDirectory(backup);
            File.Copy(session, Path.Combine(backup, "session"));
            // gbak -b backs up the live database by its session name through the server at
            // 127.0.0.1.
            Gbak("-b 127.0.0.1:" + App.LoginSession.DbName + " " + Path.Combine(backup, "PIMEROSERVER_55.fbk"));
            return backup;
        }

        /// <summary>isql's answer to one query, its last line.</summary>
        static string Isql(string database, string sql)
        {
            // The statement is fed on standard input, and closing input ends isql's session so
            // ReadToEnd and WaitForExit return.
            var isql = Process.Start(new ProcessStartInfo("isql-fb", "-user SYSDBA -password masterkey -q 127.0.0.1:" + database)
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            isql.StandardInput.WriteLine(sql);
            isql.StandardInput.Close();
            string output = isql.StandardOutput.ReadToEnd();
            isql.WaitForExit();
            // The result comes after the column header and separator lines. For example, output
            // ending "COUNT", "=====", "0" and a blank line yields "0".
            return output.Split('\n').Select(l => l.Trim()).Last(l => l.Length > 0);
        }

        /// <summary>
        /// Its existence means the service runs, and it holds the script's process id for the
        /// clean-up's kill.
        /// </summary>
        static readonly string LockFile = Path.Combine(Path.GetTempPath(), "PimeroService.lock");

        /// <summary>
        /// Starts the running service as 012 sees it: a process holding the lock file as mono-service does, slow to stop.
        /// It is also the xvfb-run in the PATH that 012's start of the service runs. It notes each start and stop in the file returned.
        /// </summary>
        static string StartService(string dir)
        {
            string bin = Path.Combine(dir, "bin"), requests = Path.Combine(dir, "requests"), service = Path.Combine(bin, "xvfb-run");
            Directory.CreateDirectory(bin);
            // The script logs "start" and writes its PID ($$) to the lock file. On TERM it waits a
            // second, logs "stop" and removes the lock, so a stopper must wait for the lock to
            // disappear. "sleep 1 & wait" lets bash run the trap at once instead of after a
            // foreground sleep.
            File.WriteAllText(service, "#!/bin/bash\necho start >> " + requests + "; echo $$ > " + LockFile +
                "\ntrap 'sleep 1; echo stop >> " + requests + "; rm " + LockFile + "; exit' TERM\nwhile :; do sleep 1 & wait; done\n");
            Process.Start("chmod", "755 " + service).WaitForExit();
            // Child processes the window starts inherit this PATH and so find this xvfb-run before
            // any other.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            // Not awaited; the loop below blocks until the script has written the lock file, so
            // every notes file starts with "start".
            Process.Start("bash", service);
            while (!File.Exists(LockFile)) System.Threading.Thread.Sleep(50);
            return requests;
        }

        /// <summary>The service's notes, once it runs again (012 starts it and goes on).</summary>
        static string[] Notes(string requests)
        {
            // Waits up to 10 seconds (100 × 100 ms) for the lock file to come back, because the
            // window starts the service again without waiting. If it never returns, the file is
            // still read and the caller's assert fails.
            for (int i = 0; i < 100 && !File.Exists(LockFile); i++) System.Threading.Thread.Sleep(100);
            return File.ReadAllLines(requests);
        }

        /// <summary>Stops the service started above, puts the server's session back and removes the test's folder.</summary>
        static void StopServiceAndCleanUp(string dir, string session, byte[] savedSession)
        {
            // Removes exactly the "bin:" prefix StartService added, so later tests resolve
            // xvfb-run normally.
            Environment.SetEnvironmentVariable("PATH", Environment.GetEnvironmentVariable("PATH").Replace(Path.Combine(dir, "bin") + ":", ""));
            if (File.Exists(LockFile))
                Process.GetProcessById(int.Parse(File.ReadAllText(LockFile).Trim())).Kill();
            // Deleted here too, so the next StartService waits for its own script's lock rather
            // than a leftover one.
            File.Delete(LockFile);
            // Restores write new database names into the session, so the bytes saved before the
            // test are written back.
            File.WriteAllBytes(session, savedSession);
            Remove(dir);
        }

        /// <summary>
        /// Row count used to compare a restored database with the live one.
        /// </summary>
        const string Count = "SELECT COUNT(*) FROM \"SyncronizableItem\"";

        [Fact]
        public void ARestoreStopsTheRunningServiceAndReplacesTheDatabase()
        {
            string dir = Dir(), session = Path.Combine(fx.DataDir, "session");
            // Saved before anything can change the session.
            byte[] savedSession = File.ReadAllBytes(session);
            string requests = StartService(dir);
            try
            {
                // A raw copy of the database file beside the .fbk, so the folder lists one backup
                // of each kind.
                File.Copy(Path.Combine(fx.DataDir, "PIMEROSERVER_55.FDB"), Path.Combine(BackupFolder(dir, session), "PIMEROSERVER_55.FDB"));
                using (var view = new MainView(true, "admin-secret"))
                {
                    // Switching to the backup page runs the page's set-up as a tab click would,
                    // including filling the destination box.
                    Call(view, "xtraTabControl1_SelectedPageChanged", null,
                        new DevExpress.XtraTab.TabPageChangedEventArgs(null, Field<DevExpress.XtraTab.XtraTabPage>(view, "xtraTabPageBackupRestore")));
                    Field<TextEdit>(view, "textEditBackupFolder").Text = dir;
                    // ListBackups reads the folder from the text box just set.
                    Call(view, "ListBackups");
                    var backups = Field<DevExpress.XtraGrid.Views.Grid.GridView>(view, "gridView2");
                    foreach (string extension in new[] { ".FDB", ".fbk" })
                    {
                        // the grid lists the newest first
                        backups.FocusedRowHandle = Enumerable.Range(0, backups.RowCount).Single(h => ((FileInfo)backups.GetRow(h)).Extension == extension);
                        if (extension == ".FDB")
                        {
                            // the window's own destination, the session's alias, is the data dir's file (the restore cancelled here)
                            using (new Dialogs(f => { f.DialogResult = DialogResult.Cancel; return true; }))
                                Call(view, "simpleButtonRestore_Click", null, null);
                            // the service has stopped, and started again as the restore was cancelled
                            Assert.Equal(new[] { "start", "stop", "start" }, Notes(requests));
                            // The default destination is the data folder's database file, written
                            // with forward slashes.
                            Assert.Equal(Path.Combine(fx.DataDir, App.LoginSession.DbName).Replace('\\', '/'), Field<TextEdit>(view, "textEditDestinationDatabase").Text);
                        }
                        // Gives "restored.fdb.FDB" and "restored.fbk.FDB", one target per backup
                        // kind.
                        string target = Path.Combine(dir, "restored" + extension.ToLower() + ".FDB");
                        // An existing file at the target makes the restore replace a database
                        // rather than create one.
                        File.WriteAllText(target, "the old database");
                        Field<TextEdit>(view, "textEditDestinationDatabase").Text = target;
                        // Two dialogs are expected, captioned "Restore" and empty, and both are
                        // accepted.
                        Assert.Equal(new[] { "Restore", "" }, Accepting(view, "simpleButtonRestore_Click"));
                        Assert.Equal(Scalar(App.LoginSession.DbName, Count), Scalar(target, Count));
                        // The session keeps its DbName and points Sf_DbName at the restored file.
                        Assert.Equal(App.LoginSession.DbName, BLL.Config.LoginSession.ReadSessionFromFile(session).DbName);
                        Assert.Equal(target, BLL.Config.LoginSession.ReadSessionFromFile(session).Sf_DbName);
                    }
                }
                // each restore stopped the service and started it again
                Assert.Equal(new[] { "start", "stop", "start", "stop", "start", "stop", "start" }, Notes(requests));
            }
            finally
            {
                StopServiceAndCleanUp(dir, session, savedSession);
            }
        }

        [Fact]
        public void AFbkRestoreIsWhatTheServerServesThoughTheChangeLogWasOpen()
        {
            // The client id is a new GUID, so the later count cannot match rows left by other
            // tests.
            string dir = Dir(), session = Path.Combine(fx.DataDir, "session"), server = App.LoginSession.DbName, client = Guid.NewGuid().ToString();
            byte[] savedSession = File.ReadAllBytes(session);
            string requests = StartService(dir);
            try
            {
                // The backup is taken before the insert below, so it lacks that row.
                BackupFolder(dir, session);
                // a device registered after the backup: the restored database has none
                Scalar(server, "INSERT INTO REGISTEREDCLIENTS (CLIENTID, CLIENTIDHASH, CLIENTINFORMATION, LASTLOGIN) VALUES (@p0, 1, 'after the backup', 'now')", client);
                using (var view = new MainView(true, "admin-secret"))
                {
                    // the change log's page opened, then the restore's, with the window's own destination: the server's database
                    foreach (string page in new[] { "xtraTabPageLogging", "xtraTabPageBackupRestore" })
                        Call(view, "xtraTabControl1_SelectedPageChanged", null,
                            new DevExpress.XtraTab.TabPageChangedEventArgs(null, Field<DevExpress.XtraTab.XtraTabPage>(view, page)));
                    Field<TextEdit>(view, "textEditBackupFolder").Text = dir;
                    Call(view, "ListBackups");
                    // Row 0 is the only backup in the folder, the .fbk.
                    Field<DevExpress.XtraGrid.Views.Grid.GridView>(view, "gridView2").FocusedRowHandle = 0;
                    // Both dialogs are accepted, so the restore writes over the server's own
                    // database.
                    Assert.Equal(new[] { "Restore", "" }, Accepting(view, "simpleButtonRestore_Click"));
                }
                // A count of zero shows that the database now served by the server is the one
                // restored from the backup.
                Assert.Equal("0", Isql(server, "SELECT COUNT(*) FROM REGISTEREDCLIENTS WHERE CLIENTID = '" + client + "';"));
                Assert.Equal(new[] { "start", "stop", "start" }, Notes(requests));
            }
            finally
            {
                StopServiceAndCleanUp(dir, session, savedSession);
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
                // Backup and create (-c) make a separate database file that still holds the new
                // user.
                Gbak("-b 127.0.0.1:" + server + " " + Path.Combine(dir, "import.fbk"));
                Gbak("-c " + Path.Combine(dir, "import.fbk") + " 127.0.0.1:" + import);
                const string where = " WHERE \"OID\" = @p0";
                // The user's rows in both tables, keyed by the same OID, are deleted so only the
                // import can bring them back.
                Scalar(server, "DELETE FROM \"User\"" + where, oid.ToString());
                Scalar(server, "DELETE FROM \"SyncronizableItem\"" + where, oid.ToString());
                using (var view = new MainView(true, "admin-secret"))
                {
                    Call(view, "xtraTabControl1_SelectedPageChanged", null,
                        new DevExpress.XtraTab.TabPageChangedEventArgs(null, Field<DevExpress.XtraTab.XtraTabPage>(view, "xtraTabPageIntegrate")));
                    // The file name is preset on the dialog, which Accepting then confirms under
                    // the caption "Open".
                    Field<OpenFileDialog>(view, "openFileDialogIntegrateDb").FileName = import;
                    Assert.Equal(new[] { "Open" }, Accepting(view, "simpleButtonChooseImport_Click"));
                    string summary = null;
                    // The box text is captured before the box is closed with OK.
                    using (new Dialogs(f => { summary = BoxText(f); f.DialogResult = DialogResult.OK; return true; }))
                        Call(view, "simpleButtonStartImport_Click", null, null);
                    // For example "IMPORT_SUMMARY 3 0" matches: the first number must be at least
                    // 1 with no leading zero, and the second any digits.
                    Assert.Matches(@"IMPORT_SUMMARY [1-9]\d* \d+", summary);
                }
                Assert.Equal("imported", Scalar(server, "SELECT \"Login\" FROM \"User\"" + where, oid.ToString()));
            }
            finally
            {
                // No service was started here, so only the folder is removed.
                Remove(dir);
            }
        }
    }
}
