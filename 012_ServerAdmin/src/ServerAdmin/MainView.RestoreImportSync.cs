/*
 * Handles the server admin window's restore, import, network-password, phone-sync and Google-sync
 * tabs. A restore takes the focused backup: a .fbk is first restored through the data layer into a
 * temp database, while a .fdb is read in place. The client program and the service must be stopped
 * first. After the user confirms, the handler copies the database over the destination, sets up
 * users, roles and the session file, and restarts the service. Import enables its start button
 * only after both the server database and a chosen file yield their details. The sync tabs load
 * partnerships and local-config settings, reveal Apply once the user edits loaded values, and
 * restart the service to apply them.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;
using BLL;
using BLL.Config;
using DAL;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using BLL.Trace;
using LowLevelTools;
using DevExpress.XtraGrid.Views.Grid;
using System.ServiceProcess;
using ServerAdmin.Resources;
using BLL.Utilities;
using ServiceController = BLL.Utilities.ServiceController;

namespace ServerAdmin
{
    public partial class MainView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Outcome of GetServerStatus. Avail means the page downloaded. WrongServer means something
        /// answered but with an HTTP error or a broken reply. NoServer covers every other web
        /// failure, such as nothing listening. UnknownError covers any non-web exception.
        /// </summary>
        enum ServerStatus { UnknownError, Avail, WrongServer, NoServer }

        #region Buttons
        /// <summary>
        /// Both file branches run the same order: refuse if the client program runs, stop the
        /// service, close this window's connections, show the details and options, overwrite the
        /// destination, fix users and the session, then restart the service. Any exception ends the
        /// restore with the full exception text shown, and the wait cursor is reset in finally.
        /// </summary>
        private void simpleButtonRestore_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // A destination without a folder (the session's alias) is the data dir's file; Firebird takes the
                // path as it is, so the data dir's backslashes become the system's separator.
                this.textEditDestinationDatabase.Text = Path.Combine(App.DataDir, this.textEditDestinationDatabase.Text).Replace('\\', Path.DirectorySeparatorChar);
                // Restoring onto the backup file itself is refused because the destination is
                // deleted before the copy, which would destroy the source. The check compares the
                // two full paths without regard to letter case.
                if (string.Equals(Path.GetFullPath(FocusedBackup.FullName), Path.GetFullPath(this.textEditDestinationDatabase.Text), StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show(Strings.SOURCE_TARGET_ID);
                    return;
                }
                // The .fbk test is case-sensitive while the .fdb branch accepts both cases, so a
                // file ending in ".FBK" matches neither branch and the handler does nothing beyond
                // the path handling above.
                if (FocusedBackup.Extension == ".fbk")
                {
                    Exception InstallException = null;
                    // The out-parameter receives any exception from the check, but only the
                    // boolean result decides here.
                    if (Install.GartarelProgramRunning(ref InstallException))
                    {
                        XtraMessageBox.Show(Strings.CLOSE_BEFORE_RESTORE);
                        return;
                    }
                    // The service has to be stopped before any file work, so that it releases the
                    // destination database.
                    if (!Install.StopGartarelService(ref InstallException))
                    {
                        XtraMessageBox.Show(Strings.CLOSE_SERVICE_BEFORE_RESTORE);
                        return;
                    }
                    // Firebird lets go of a database file once no one is attached: this window's pooled connections
                    // (the change log's, the sync tab's, an earlier restore's temp file) are closed too
                    layer.CloseAllConnections();
                    // The confirmation text lists source, destination and login, then the
                    // database's own details, then the overwrite warning.
                    string strInfo = "";
                    strInfo += Strings.SOURCE + FocusedBackup.FullName + "\r\n\r\n";
                    strInfo += Strings.DEST + this.textEditDestinationDatabase.Text + "\r\n\r\n";
                    strInfo += Strings.USER + session.DbUserLogin + "\r\n";
                    // The backup is restored into a file in the temp folder first, so its details
                    // can be read and shown before the destination is touched. Path.GetTempPath
                    // ends with a separator, so this concatenation names the same file as the
                    // Path.Combine used for the copy below.
                    layer.RestoreUserDatabase(FocusedBackup.FullName, Path.GetTempPath() + "pimerotmp.fdb");
                    strInfo += GetDatabaseInfos(Path.GetTempPath() + "pimerotmp.fdb");
                    strInfo += "\r\n\r\n" + Strings.OVERWRITTEN + "\r\n";
                    // The dialog receives this array and the code reads it back afterwards. Index
                    // 0 pushes anchors (on by default), index 1 gives the database a new GUID, and
                    // index 2 converts a stand-alone database to a server one using NewPassword.
                    bool[] Output = { true, false, false };
                    string NewPassword = "";
                    DialogResult newRes = InfoDialogRestore.ShowInfoDialog(Output, strInfo, ref NewPassword);
                    // Cancelling leaves the destination untouched and only restarts the service if
                    // it is stopped.
                    if (newRes == DialogResult.OK)
                    {
                        // A failed delete only shows a message; the copy below still runs with
                        // overwrite set, and if it also fails the outer catch reports it.
                        if (File.Exists(this.textEditDestinationDatabase.Text))
                        {
                            try
                            {
                                File.Delete(this.textEditDestinationDatabase.Text);
                            }
                            catch (Exception ex2)
                            {
                                XtraMessageBox.Show(Strings.CANT_OVERWRITE);
                            }
                        }
                        File.Copy(Path.Combine(Path.GetTempPath(), "pimerotmp.fdb"), this.textEditDestinationDatabase.Text, true);
                        // Runs before the first server access to the copied file, so that on Unix
                        // the Firebird server can open it.
                        OpenToServer(this.textEditDestinationDatabase.Text);
                        // The session's login is created in the restored database so the current
                        // credentials work against it.
                        layer.CreateDatabaseUser(this.textEditDestinationDatabase.Text, session.DbUserLogin, session.DbUserPassword);
                        if (Output[1])
                            ChangeDatabaseGuid(this.textEditDestinationDatabase.Text);
                        if (Output[2])
                        {
                            // The conversion works on the destination path, while the new admin
                            // user, the role grants and the role membership go to session.DbName.
                            // The stored network password is the encrypted NewPassword, and it
                            // doubles as the database password.
                            ConvertStandAloneToServer(this.textEditDestinationDatabase.Text);
                            session.NetworkPassword = EncryptionUtils.EncryptAdminPassword(NewPassword, false);
                            session.DbUserLogin = "pimeroadmin";
                            session.DbUserPassword = session.NetworkPassword;
                            layer.CreateDatabaseUser(session.DbName, session.DbUserLogin, session.DbUserPassword);
                            layer.GrantAllTo("PIMEROROLE", session.DbName);
                            layer.AddUserToPimeroRole(session.DbName, session.DbUserLogin);
                        }
                        // The fixed SF user, its password and the destination are written into the
                        // session, and that user is added to the role in the session's database.
                        session.Sf_User = "SF_SERVER";
                        session.Sf_Password = "masterkey";
                        session.Sf_DbName = this.textEditDestinationDatabase.Text;
                        layer.AddUserToPimeroRole(session.DbName, session.Sf_User);
                        // A non-empty new password replaces the stored network password even when
                        // no conversion was chosen; after a conversion it stores the same value
                        // again.
                        if (!string.IsNullOrEmpty(NewPassword))
                            session.NetworkPassword = EncryptionUtils.EncryptAdminPassword(NewPassword, false);
                        // The session is saved only after every user and role change, so the file
                        // matches the database it names.
                        session.WriteSessionNew(Path.Combine(newDirectory, "session"));

                        // Anchors are pushed into the destination last, and the boolean result is
                        // ignored.
                        if (Output[0])
                            PushAnchorsInServerDB();
                        StartServiceIfStopped();
                        XtraMessageBox.Show(Strings.RESTORE_SUCC);
                    }
                    else
                        StartServiceIfStopped();
                }
                else if (FocusedBackup.Extension == ".fdb" ||
                    FocusedBackup.Extension == ".FDB")
                {
                    Exception InstallException = null;
                    if (Install.GartarelProgramRunning(ref InstallException))
                    {
                        XtraMessageBox.Show(Strings.CLOSE_BEFORE_RESTORE);
                        return;
                    }
                    if (!Install.StopGartarelService(ref InstallException))
                    {
                        XtraMessageBox.Show(Strings.CLOSE_SERVICE_BEFORE_RESTORE);
                        return;
                    }
                    // Firebird lets go of a database file once no one is attached: this window's pooled connections
                    // (the change log's, the sync tab's, an earlier restore's temp file) are closed too
                    layer.CloseAllConnections();
                    string strInfo = "";
                    strInfo += Strings.SOURCE + FocusedBackup.FullName + "\r\n\r\n";
                    strInfo += Strings.DEST + this.textEditDestinationDatabase.Text + "\r\n\r\n";
                    strInfo += Strings.USER + session.DbUserLogin + "\r\n";
                    // Unlike the .fbk branch, there is no temp restore: the chosen .fdb itself is
                    // opened to the server so its details can be read in place.
                    OpenToServer(FocusedBackup.FullName);
                    strInfo += GetDatabaseInfos(FocusedBackup.FullName);
                    // The details here are followed by a single line break before the warning,
                    // where the .fbk branch uses two.
                    strInfo += "\r\n" + Strings.OVERWRITTEN + "\r\n";
                    bool[] Output = { true, false, false };
                    string NewPassword = "";
                    DialogResult newRes = InfoDialogRestore.ShowInfoDialog(Output, strInfo, ref NewPassword);
                    if (newRes == DialogResult.OK)
                    {
                        if (File.Exists(this.textEditDestinationDatabase.Text))
                        {
                            try
                            {
                                File.Delete(this.textEditDestinationDatabase.Text);
                            }
                            catch (Exception ex2)
                            {
                                XtraMessageBox.Show(Strings.CANT_OVERWRITE);
                            }
                        }
                        // The source file is copied directly onto the destination; the source
                        // stays where it is.
                        File.Copy(FocusedBackup.FullName, this.textEditDestinationDatabase.Text, true);
                        OpenToServer(this.textEditDestinationDatabase.Text);
                        layer.CreateDatabaseUser(this.textEditDestinationDatabase.Text, session.DbUserLogin, session.DbUserPassword);
                        if (Output[1])
                            ChangeDatabaseGuid(this.textEditDestinationDatabase.Text);
                        if (Output[2])
                        {
                            ConvertStandAloneToServer(this.textEditDestinationDatabase.Text);
                            session.NetworkPassword = EncryptionUtils.EncryptAdminPassword(NewPassword, false);
                            session.DbUserLogin = "pimeroadmin";
                            session.DbUserPassword = session.NetworkPassword;
                            layer.CreateDatabaseUser(session.DbName, session.DbUserLogin, session.DbUserPassword);
                            layer.GrantAllTo("PIMEROROLE", session.DbName);
                            layer.AddUserToPimeroRole(session.DbName, session.DbUserLogin);
                        }
                        // The order differs from the .fbk branch, but the password step and the SF
                        // fields touch separate session members, so the result is the same.
                        if (!string.IsNullOrEmpty(NewPassword))
                            session.NetworkPassword = EncryptionUtils.EncryptAdminPassword(NewPassword, false);
                        session.Sf_User = "SF_SERVER";
                        session.Sf_Password = "masterkey";
                        session.Sf_DbName = this.textEditDestinationDatabase.Text;
                        layer.AddUserToPimeroRole(session.DbName, session.Sf_User);
                        session.WriteSessionNew(Path.Combine(newDirectory, "session"));
                        if (Output[0])
                            PushAnchorsInServerDB();
                        StartServiceIfStopped();
                        XtraMessageBox.Show(Strings.RESTORE_SUCC);
                    }
                    else
                        StartServiceIfStopped();
                }
            }
            catch (Exception ex)
            {
                // The full exception text becomes the message body, and the failure title plus the
                // short message become the caption.
                MessageBox.Show(ex.ToString(), Strings.RESTORE_FAIL + ":\r\n\r\n" + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Reads the destination text box, so it must run after the restore has rewritten that box
        /// to the full path.
        /// </summary>
        bool PushAnchorsInServerDB()
        {
            return layer.UpdateAnchorsInServerDB(this.textEditDestinationDatabase.Text);
        }
        /// <summary>
        /// Under Mono a database file copied here (or by the service's backup) belongs to that program's user, with the
        /// source's mode: it is opened to the Firebird server's user, as the folder's rights give it to the server on Windows.
        /// </summary>
        static void OpenToServer(string database)
        {
            // On Windows nothing is done; only a Unix platform runs the two commands.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Mode 666 gives read and write to every user. Backslashes are turned into slashes
                // and the path is quoted so spaces survive. WaitForExit makes sure the mode is set
                // before the next step opens the file.
                System.Diagnostics.Process.Start("chmod", "666 \"" + database.Replace('\\', '/') + "\"").WaitForExit();
                // and Firebird's own, as a file it made: a later setup (CreateNewData) makes the database anew over it (root only)
                System.Diagnostics.Process.Start("chown", "firebird:firebird \"" + database.Replace('\\', '/') + "\"").WaitForExit();
            }
        }
        /// <summary>
        /// The returned text is appended into the restore confirmation.
        /// </summary>
        string GetDatabaseInfos(string database)
        {
            return layer.GetDatabaseInfosForRestore(database);
        }
        void ChangeDatabaseGuid(string database)
        {
            layer.ChangeDatabaseGuid(database);
        }

        void ConvertStandAloneToServer(string database)
        {
            layer.ConvertStandAloneToServer(database);
        }
        #endregion

        #region Integrate
        /// <summary>
        /// Reads the session file from the common application-data folder rather than using this
        /// window's session. It also changes global App state: it disconnects, then switches to the
        /// common-user data directory and server-database mode. Any exception is only traced.
        /// </summary>
        void LoadIntegrate()
        {
            try
            {
                labelControlServerItemCount.Text = "";
                labelControlServerLastMod.Text = "";
                labelControlServerError.Visible = false;
                progressBarControlImport.Visible = false;
                labelControlImportProgress.Visible = false;

                string appdata = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "talbelio\\Pimero\\5.5");
                string session = Path.Combine(appdata, "session");
                LoginSession s = LoginSession.ReadSessionFromFile(session);
                textEditServerLocation.Text = s.DbName;

                // Disconnecting comes before the mode switch, so no connection stays open under
                // the old mode.
                App.DisconnectDatabase();
                App.DataDirMode = App.DataDirModes.CommonUser;
                App.DatabaseMode = App.DatabaseModes.FirebirdServerDB;
                // This local layer shadows the window's layer field and is used only to read the
                // details.
                FirebirdServerDataLayer layer = new FirebirdServerDataLayer();
                int itemCount;
                DateTime dateTime;
                // On failure the error label is shown and moduleIntegrateServerOk keeps its
                // earlier value.
                if (!layer.GetDatabaseInfos(s.DbName, out itemCount, out dateTime))
                {
                    labelControlServerError.Text = Strings.CANT_READ_SERVERDB;
                    labelControlServerError.Visible = true;
                    return;
                }
                labelControlServerItemCount.Text = "" + itemCount;
                labelControlServerLastMod.Text = "" + dateTime;

                groupControlIntegrate.Enabled = true;
                labelControlServerError.Visible = false;
                // This flag is combined with moduleIntegrateImportOk to enable and guard the
                // import start.
                moduleIntegrateServerOk = true;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }
        private void simpleButtonChooseImport_Click(object sender, EventArgs e)
        {
            try
            {
                // The filter allows .FDB, .FBK and .MDB files; on Windows the dialog matches these
                // without regard to case.
                this.openFileDialogIntegrateDb.Filter = "Pimero (*.FDB;*.FBK;*.MDB)|*.FDB;*.FBK;*.MDB";
                if (openFileDialogIntegrateDb.ShowDialog(this) == DialogResult.OK)
                {
                    this.textEditImportLocation.Text = openFileDialogIntegrateDb.FileName;
                    progressBarControlImport.Visible = false;
                    labelControlImportProgress.Visible = false;
                }
                else
                    return;
                // Reached only after a file was chosen; cancelling returned above and kept the
                // earlier labels.
                labelControlImportItemCount.Text = "";
                labelControlImportLastMod.Text = "";
                labelControlImportError.Visible = false;

                FirebirdServerDataLayer layer = new FirebirdServerDataLayer();
                int itemCount;
                DateTime dateTime;
                if (!layer.GetDatabaseInfos(this.textEditImportLocation.Text, out itemCount, out dateTime))
                {
                    labelControlImportError.Text = Strings.CANT_READ_IMPORTDB;
                    labelControlImportError.Visible = true;
                    return;
                }
                labelControlImportItemCount.Text = "" + itemCount;
                labelControlImportLastMod.Text = "" + dateTime;
                labelControlImportError.Visible = false;
                moduleIntegrateImportOk = true;
                // Start is enabled only when both the server database and the chosen file were
                // read.
                simpleButtonStartImport.Enabled = moduleIntegrateServerOk && moduleIntegrateImportOk;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }
        private void simpleButtonStartImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Guards again, in case the button is clicked while either side is unread.
                if (!moduleIntegrateServerOk || !moduleIntegrateImportOk) return;
                Cursor = Cursors.WaitCursor;
                progressBarControlImport.Visible = true;
                labelControlImportProgress.Visible = true;
                FirebirdServerDataLayer serverLayer = new FirebirdServerDataLayer();
                // A new layer is created on each click, so the progress handler is attached only
                // once per import.
                serverLayer.ImportProgressChanged += new EventHandler<ProgressEventArgs>(serverLayer_ImportProgressChanged);
                // The import runs synchronously on the UI thread, and its returned text is shown
                // as the result.
                string result = serverLayer.ImportDatabase(textEditServerLocation.Text, textEditImportLocation.Text);
                // There is no finally block, so the cursor is reset here and again in the catch.
                Cursor = Cursors.Default;
                XtraMessageBox.Show(result);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
                Cursor = Cursors.Default;
                XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sets the minimum and maximum before the position, so the position is judged against the
        /// new range. DoEvents lets the window repaint while the synchronous import keeps the UI
        /// thread busy.
        /// </summary>
        void serverLayer_ImportProgressChanged(object sender, ProgressEventArgs e)
        {
            progressBarControlImport.Properties.Minimum = e.MinValue;
            progressBarControlImport.Properties.Maximum = e.MaxValue;
            progressBarControlImport.Position = e.CurrentValue;
            labelControlImportProgress.Text = e.Message;
            Application.DoEvents();
        }
        #endregion
        #region NetPwd
        private void simpleButtonNetPwd_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a plain admin password the button does nothing.
                if (plainAdminPassword == null)
                {
                    return;
                }
                ShowPwdForm dlg = new ShowPwdForm();
                // The dialog gets the password in the same encrypted form the restore stores as
                // the network password.
                dlg.pwd = EncryptionUtils.EncryptAdminPassword(plainAdminPassword, false);
                dlg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }
        #endregion NetPwd
        #region iPhone
        private void simpleButtonRefreshiPhone_Click(object sender, EventArgs e)
        {
            try
            {
                // Only partnerships of type "IOS" are listed in the phone grid.
                DataTable dt = this.layer.GetPhonePartnerhips("IOS");
                this.gridControliPhone.DataSource = dt;
                
                // The settings file is DataDir/Local settings/localConfig. If it is missing, both
                // controls are disabled rather than filled.
                string settingsPath = System.IO.Path.Combine(App.DataDir, "Local settings");
                settingsPath = System.IO.Path.Combine(settingsPath, "localConfig");
                if (System.IO.File.Exists(settingsPath))
                {
                    LocalConfig config = LocalConfig.Load(settingsPath);
                    this.checkEditiPhoneOn.Checked = config.EnableSyncService;
                    this.spinEditServreSyncServicePort.Value = config.ServerSyncServicePort;
                }
                else
                {
                    this.checkEditiPhoneOn.Enabled = false;
                    this.spinEditServreSyncServicePort.Enabled = false;
                }
                // Setting Checked and Value above fires the change handlers, but the flag is still
                // false on the first load, so Apply stays hidden. On later refreshes the flag is
                // already true, so Apply is hidden again below.
                m_biPhoneLoaded = true;
                this.simpleButtoniPhoneApply.Visible = false;
            }
            catch (Exception exc) { Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.ERROR); }
        }

        private void simpleButtonDeleteiPhone_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridViewiPhone.IsDataRow(this.gridViewiPhone.FocusedRowHandle))
                {
                    // The default button is the second one (No), so pressing Enter does not
                    // delete.
                    DialogResult result = XtraMessageBox.Show(this, Strings.DELIPHONE, Strings.DELIPHONE_HEAD, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    if (result != DialogResult.Yes)
                        return;
                    DataRow dataRow = ((System.Data.DataRowView)(this.gridViewiPhone.GetRow(this.gridViewiPhone.FocusedRowHandle))).Row;
                    // Concatenating with "" turns null or DBNull values into an empty string
                    // instead of throwing.
                    this.layer.DeletePhonePartnership(dataRow["RHOST"] + "", dataRow["FOLDEROID"] + "");
                    // A refresh reloads the grid and the settings after the delete.
                    this.simpleButtonRefreshiPhone_Click(null, null);
                }
            }
            catch (Exception exc){ Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.ERROR);}
        }

        private void gridViewiPhone_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Delete is enabled only while a real data row is focused, not a group row or no row.
            this.simpleButtonDeleteiPhone.Enabled = this.gridViewiPhone.IsDataRow(this.gridViewiPhone.FocusedRowHandle);
        }

        private void checkEditiPhoneOn_CheckedChanged(object sender, EventArgs e)
        {
            // Values set during loading do not count as edits, because the flag is set only after
            // they are loaded.
            if(m_biPhoneLoaded)
                this.simpleButtoniPhoneApply.Visible = true;
        }

        private void spinEditServreSyncServicePort_EditValueChanged(object sender, EventArgs e)
        {
            if (m_biPhoneLoaded)
                this.simpleButtoniPhoneApply.Visible = true;
        }

        private void simpleButtoniPhoneApply_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                string settingsPath = System.IO.Path.Combine(App.DataDir, "Local settings");
                settingsPath = System.IO.Path.Combine(settingsPath, "localConfig");
                if (System.IO.File.Exists(settingsPath))
                {
                    LocalConfig config = LocalConfig.Load(settingsPath);
                    config.EnableSyncService = this.checkEditiPhoneOn.Checked;
                    // The spin value is a decimal; the cast to int drops any fraction.
                    config.ServerSyncServicePort = (int)this.spinEditServreSyncServicePort.Value;
                    config.Save(settingsPath);
                }
                // The service is restarted so it picks up the new settings. A running service is
                // stopped and awaited first. Waiting for the stop has no timeout and blocks the UI
                // until the state is reached; the start is awaited only while it is pending and
                // fails if the service does not end up running. If the service is in a pending state, Start can throw and
                // the error message is shown.
                ServiceController c = new ServiceController("PimeroService");
                if (c.Status == ServiceControllerStatus.Running)
                {
                    c.Stop();
                    c.WaitForStatus(ServiceControllerStatus.Stopped);
                }
                c.Start();
                WaitWhileStartPending(c);
                this.simpleButtoniPhoneApply.Visible = false;
            }
            catch (Exception exc)
            {
                Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.ERROR); MessageBox.Show("Cannot update server settings. (iPhone)");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion IPhone

        #region GoogleSync
        private void simpleButtonGoogleRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Only partnerships of type "GOOGLE" are listed in this grid.
                DataTable dt = this.layer.GetPhonePartnerhips("GOOGLE");
                this.gridControlSyncGoogle.DataSource = dt;

                // The same settings file as the phone tab, but with the Google enable flag and
                // port. A missing file disables both controls.
                string settingsPath = System.IO.Path.Combine(App.DataDir, "Local settings");
                settingsPath = System.IO.Path.Combine(settingsPath, "localConfig");
                if (System.IO.File.Exists(settingsPath))
                {
                    LocalConfig config = LocalConfig.Load(settingsPath);
                    this.checkEditSyncGoogle.Checked = config.EnableGoogleSyncService;
                    this.spinEditSyncGoogle.Value = config.ServerGoogleSyncServicePort;
                }
                else
                {
                    this.checkEditSyncGoogle.Enabled = false;
                    this.spinEditSyncGoogle.Enabled = false;
                }
                // As on the phone tab, the flag is set after the values so loading does not reveal
                // Apply.
                m_bGoogleLoaded = true;
                this.simpleButtonSyncGoogleApply.Visible = false;
            }
            catch (Exception exc) { Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.ERROR); }
        }

        private void simpleButtonGoogleDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridViewSyncGoogle.IsDataRow(this.gridViewSyncGoogle.FocusedRowHandle))
                {
                    // No is the default button here too.
                    DialogResult result = XtraMessageBox.Show(this, Strings.DELGOOGLE, Strings.DELGOOGLE_HEAD, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    if (result != DialogResult.Yes)
                        return;
                    DataRow dataRow = ((System.Data.DataRowView)(this.gridViewSyncGoogle.GetRow(this.gridViewSyncGoogle.FocusedRowHandle))).Row;
                    // Phone and Google partnerships are removed through the same call, keyed by
                    // host and folder id.
                    this.layer.DeletePhonePartnership(dataRow["RHOST"] + "", dataRow["FOLDEROID"] + "");
                    this.simpleButtonGoogleRefresh_Click(null, null);
                }
            }
            catch (Exception exc) { Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.ERROR); }
        }

        private void simpleButtonSyncGoogleApply_Click(object sender, EventArgs e)
        { 
            try
            {
                Cursor = Cursors.WaitCursor;
                string settingsPath = System.IO.Path.Combine(App.DataDir, "Local settings");
                settingsPath = System.IO.Path.Combine(settingsPath, "localConfig");
                // The config is saved only if the file exists, but the service restart below runs
                // either way.
                if (System.IO.File.Exists(settingsPath))
                {
                    LocalConfig config = LocalConfig.Load(settingsPath);
                    config.EnableGoogleSyncService = this.checkEditSyncGoogle.Checked;
                    // The spin value's fraction is dropped by the int cast.
                    config.ServerGoogleSyncServicePort = (int)this.spinEditSyncGoogle.Value;
                    config.Save(settingsPath);
                }
                // Same restart sequence as the phone apply. It blocks without a timeout until the
                // service is stopped, and then while its start is pending.
                ServiceController c = new ServiceController("PimeroService");
                if (c.Status == ServiceControllerStatus.Running)
                {
                    c.Stop();
                    c.WaitForStatus(ServiceControllerStatus.Stopped);
                }
                c.Start();
                WaitWhileStartPending(c);
                this.simpleButtonSyncGoogleApply.Visible = false;
            }
            catch (Exception exc)
            {
                Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.ERROR); MessageBox.Show("Cannot update server settings (Google).");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void checkEditSyncGoogle_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bGoogleLoaded)
                this.simpleButtonSyncGoogleApply.Visible = true;
        }

        private void spinEditSyncGoogle_EditValueChanged(object sender, EventArgs e)
        {
            if (m_bGoogleLoaded)
                this.simpleButtonSyncGoogleApply.Visible = true;
        }

        private void gridViewSyncGoogle_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            this.simpleButtonGoogleDelete.Enabled = this.gridViewSyncGoogle.IsDataRow(this.gridViewSyncGoogle.FocusedRowHandle);
        }

        private void simpleButtonGTestAvail_Click(object sender, EventArgs e)
        {
            try
            {
                string url = string.Format("http://localhost:{0}/GoogleSyncService/Service.aspx", (int)this.spinEditSyncGoogle.Value);
                ServerStatus status = GetServerStatus(url);
                if (status == ServerStatus.Avail)
                    this.labelControlGAvail.Text = string.Format(Resource1.AVAILCHECK_OK, (int)this.spinEditSyncGoogle.Value);
                else if (status == ServerStatus.WrongServer)
                    this.labelControlGAvail.Text = string.Format(Resource1.AVAILCHECK_USED, (int)this.spinEditSyncGoogle.Value);
                else if(status == ServerStatus.NoServer)
                    this.labelControlGAvail.Text = string.Format(Resource1.AVAILCHECK_NO, (int)this.spinEditSyncGoogle.Value);
                else 
                    this.labelControlGAvail.Text = Resource1.AVAILCHECK_UNKNOWN;
            }
            catch (Exception exc) { Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.ERROR); this.labelControlGAvail.Text = exc.Message; }
        }

        /// <summary>
        /// Only a Stopped service is started, and the start is not awaited. Running or pending
        /// states are left as they are.
        /// </summary>
        private static void StartServiceIfStopped()
        {
            ServiceController sc = new ServiceController("PimeroService");
            if (sc.Status == ServiceControllerStatus.Stopped)
                sc.Start();
        }

        private static void WaitWhileStartPending(ServiceController c)
        {
            // Refresh is needed because ServiceController keeps the status it last read, here from
            // before Start.
            c.Refresh();
            // Polls every 250 ms with no limit; a start pending for about one second takes about
            // four rounds.
            while (c.Status == ServiceControllerStatus.StartPending)
            {
                System.Threading.Thread.Sleep(250);
                c.Refresh();
            }
            // Any state other than Running once the start stops pending is turned into an
            // exception, which the apply handlers catch and report.
            if (c.Status != ServiceControllerStatus.Running)
                throw new InvalidOperationException("PimeroService did not start.");
        }

        private ServerStatus GetServerStatus(string url)
        {
            try
            {
                System.Net.WebClient s = new WebClient();
                s.DownloadString(url);
                return ServerStatus.Avail;
            }
            catch (System.Net.WebException ex)
            {
                // ProtocolError means an HTTP error reply, such as 404, and ReceiveFailure means
                // the connection opened but the reply broke. Both count as some other program on
                // the port. Failures such as a refused connection mean nothing is listening.
                if (ex.Status == WebExceptionStatus.ProtocolError || ex.Status == WebExceptionStatus.ReceiveFailure)
                    return ServerStatus.WrongServer;
                else
                    return ServerStatus.NoServer;
            }
            catch (Exception exc)
            {
                Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.ERROR);
                return ServerStatus.UnknownError;
            }
        }

        private void simpleButtonICheck_Click(object sender, EventArgs e)
        {
            try
            {
                // The same check as the Google test, against the phone sync port and its own
                // service path.
                string url = string.Format("http://localhost:{0}/PimeroSyncService/Service.aspx", (int)this.spinEditServreSyncServicePort.Value);
                ServerStatus status = GetServerStatus(url);
                if (status == ServerStatus.Avail)
                    this.labelControliCheck.Text = string.Format(Resource1.AVAILCHECK_OK, (int)this.spinEditServreSyncServicePort.Value);
                else if (status == ServerStatus.WrongServer)
                    this.labelControliCheck.Text = string.Format(Resource1.AVAILCHECK_USED, (int)this.spinEditServreSyncServicePort.Value);
                else if (status == ServerStatus.NoServer)
                    this.labelControliCheck.Text = string.Format(Resource1.AVAILCHECK_NO, (int)this.spinEditServreSyncServicePort.Value);
                else
                    this.labelControliCheck.Text = Resource1.AVAILCHECK_UNKNOWN;
            }
            catch (Exception exc) { Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.ERROR); this.labelControliCheck.Text = exc.Message; }
        }
        #endregion GoogleSync
    }
}
