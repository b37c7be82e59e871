/*
 * Main window of a server administration tool that runs from the system tray. A timer polls the
 * local service's state, and the form shows that state in its labels, the start/stop button and
 * the tray icon, and enables the tab control only while the service is installed. Most actions
 * reach the running service through IPC.Client.SendMessage, which returns the data directory or
 * partnership lists and applies deletions and config reloads. Opening the window from the tray
 * goes through CanOpenWindow, which checks an admin password once and then remembers the result.
 * Each tab loads its data when it is selected, and leaving the settings tab with unsaved edits
 * offers to save them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Remoting;
using BLL;
using BLL.Config;
using BLL.Management;
using BLL.Trace;
using LowLevelTools;
using ServerAdmin.IPC;
using DAL;
using ServiceController = BLL.Utilities.ServiceController;

namespace ServerAdmin
{
    public partial class MainView : DevExpress.XtraEditors.XtraForm
    {
        #region Vars
        /// <summary>
        /// Cleared and refilled by each ListBackups call and bound to the restore grid, so the same
        /// list instance stays the grid's data source.
        /// </summary>
        private BindingList<System.IO.FileInfo> backupFiles = new BindingList<System.IO.FileInfo>(); // for backuprestore

        /// <summary>
        /// Replaced on each LoadLogTable call by the table the data layer returns;
        /// ConvertBLLStrings then edits its rows in place before they are bound.
        /// </summary>
        private DataTable logTable = new DataTable(); // for xtratabpagelogging

        #endregion

        /// <summary>
        /// When admin_password_was_provided is true, CanOpenWindow shows the window without asking
        /// for a password.
        /// </summary>
        public MainView(bool admin_password_was_provided, string plainAdminPassword)
        {
            // Set before App.DataDir is read for the config path below; the settings-page handler
            // sets the data dir mode again in the same way.
            App.DatabaseMode = App.DatabaseModes.FirebirdServerDB;
            App.DataDirMode = App.DataDirModes.CommonUser;

            InitializeComponent();
            // the tray icon is disposed with the form, as the designer's container means (Mono's NotifyIcon(IContainer)
            // leaves it out, so else its finalizer took it from the tray after the X connection closed: a fatal exception at exit)
            components.Add(notifyIcon1);
            this.admin_password_was_provided = admin_password_was_provided;
            this.plainAdminPassword = plainAdminPassword;
            // Starts the periodic polling; each tick calls UpdateServiceState.
            timerUpdate.Start();
            // The balloon's timeout is 10000 ms (10 seconds); the window itself stays hidden after
            // Form1_Load.
            notifyIcon1.ShowBalloonTip(10000);
            configPath = Path.Combine(App.DataDir, "Server settings");
            // sconfig is read once here and later supplies the backup folder to LoadBackupRestore;
            // the settings tab loads its own copy into config.
            sconfig = ServerConfig.Load(Path.Combine(configPath, "serverConfig"));
            layer = new DAL.FirebirdServerDataLayer();
        }

        /// <summary>
        /// Treats any exception from reading Status as not installed; the ToString call is there
        /// only to force the read.
        /// </summary>
        private bool ServiceInstalled(ServiceController serviceController)
        {
            try
            {
                serviceController.Status.ToString();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Refreshes the service panel and is called on load and on every timer tick. Running gives
        /// a Stop button, Stopped gives a Start button, and any other state, such as a pending
        /// start or stop, disables the button and shows the wait text until a later tick sees a
        /// settled state.
        /// </summary>
        private void UpdateServiceState()
        {
            try
            {
                ServiceController serviceController = new ServiceController("PimeroService");
                Boolean serviceRunning = false;
                if (this.ServiceInstalled(serviceController))
                {
                    this.labelControlServiceInstallState.Text = Strings.YES;
                    this.labelControlServiceState.Text = serviceController.Status.ToString();
                    this.simpleButtonServiceStartStop.Enabled = true;
                    if (serviceController.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                    {
                        this.simpleButtonServiceStartStop.Text = Strings.START_SERVICE;
                    }
                    else if (serviceController.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        this.simpleButtonServiceStartStop.Text = Strings.STOP_SERVICE;
                        serviceRunning = true;
                    }
                    else
                    {
                        this.simpleButtonServiceStartStop.Text = Strings.WAIT;
                        this.simpleButtonServiceStartStop.Enabled = false;
                    }
                    // Asks the service for its database directory over IPC; string.Concat turns a
                    // null reply into an empty string instead of throwing.
                    this.labelControlServiceDataDir.Text = string.Concat(IPC.Client.SendMessage(BLL.Shared.MessageTypes.GetDataBaseDir, null));
                    // The tabs act on the service, so they are usable only while it is installed.
                    xtraTabControl1.Enabled = true;
                }
                else
                {
                    this.simpleButtonServiceStartStop.Enabled = false;
                    this.labelControlServiceInstallState.Text = Strings.NO;
                    xtraTabControl1.Enabled = false;
                }
                // serviceRunning stays false for stopped and pending states, so only a running
                // service gets the normal tray icon and every other state gets the disabled one.
                if (serviceRunning)
                {
                    this.notifyIcon1.Icon = Icons.world_lock_16;
                }
                else
                {
                    this.notifyIcon1.Icon = Icons.world_lock_16_dis;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a failed IPC call, is only traced, and the labels and
                // icon keep whatever they were last set to.
                Tracer.WriteLine(ex.ToString());
            }
        }

        private void UpdateLicenseInfo()
        {
            // Both lists are bound from the shared Info instance and are rebound after a new key
            // is stored.
            listBoxInstalledProducts.DataSource = Info.Instance.InstalledProducts;
            // The license values are copied into an array sized from Count, which gives the list
            // box a plain indexable source.
            BLL.Management.License[] licenseValues = new BLL.Management.License[Info.Instance.AcumulatedLicenses.Count];
            Info.Instance.AcumulatedLicenses.Values.CopyTo(licenseValues, 0);
            listBoxLicensedProducts.DataSource =  licenseValues;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Hidden at startup so the program lives in the tray; the panels are filled here at
            // once rather than on the timer's first tick.
            this.Visible = false;
            this.UpdateServiceState();
            this.UpdateLicenseInfo();
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            this.UpdateServiceState();
        }

        /// <summary>
        /// Toggles the service: Stopped starts it, Running stops it, and a pending state does
        /// nothing. The button text catches up on the next timer tick.
        /// </summary>
        private void simpleButtonServiceStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                ServiceController sc = new ServiceController("PimeroService");
                if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    sc.Start();
                }
                else if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    sc.Stop();
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        private void simpleButtonServerRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Fetches the partnership list for "localhost" over IPC; a reply of another type
                // makes the cast throw, and that is only traced.
                BindingList<BLL.Shared.PartnershipInfo> bl = (BindingList<BLL.Shared.PartnershipInfo>)IPC.Client.SendMessage(BLL.Shared.MessageTypes.GetPartnershipInfos, "localhost");
                this.gridControlDevices.DataSource = bl;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Row under grid focus as a PartnershipInfo, or null when the focused row isn't one, which
        /// callers use to mean nothing is selected.
        /// </summary>
        private BLL.Shared.PartnershipInfo SelectedPartnershipInfo
        {
            get
            {
                return this.gridViewDevices.GetRow(this.gridViewDevices.FocusedRowHandle) as BLL.Shared.PartnershipInfo;
            }
        }

        private void simpleButtonDeleteDevice_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens without a focused partnership; the question below names it
                // through its ToString.
                if (this.SelectedPartnershipInfo == null)
                { 
                    return; 
                }
                string dlgText = string.Format(Strings.MSG_DELETE_DEVICE, this.SelectedPartnershipInfo.ToString());
                if (DevExpress.XtraEditors.XtraMessageBox.Show(dlgText, "Pimero Server", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The key sent is ServerId followed directly by ClientId with no separator;
                    // for example ids "S1" and "C2" give "S1C2".
                    IPC.Client.SendMessage(BLL.Shared.MessageTypes.DeletePartnership, string.Concat(this.SelectedPartnershipInfo.ServerId, this.SelectedPartnershipInfo.ClientId));
                    // Reloaded from the service after the delete so the grid shows the list as the
                    // service now holds it.
                    BindingList<BLL.Shared.PartnershipInfo> bl = (BindingList<BLL.Shared.PartnershipInfo>)IPC.Client.SendMessage(BLL.Shared.MessageTypes.GetPartnershipInfos, "localhost");
                    this.gridControlDevices.DataSource = bl;
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        private void gridViewDevices_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Deleting is possible only while a partnership row has focus.
            this.simpleButtonDeleteDevice.Enabled = ( this.SelectedPartnershipInfo != null );
        }

        private void minimizeMaximizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckToggleWindow();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// A hidden window is shown only after CanOpenWindow agrees, while a visible one is hidden
        /// without any check.
        /// </summary>
        private void CheckToggleWindow()
        {
            if (!this.Visible)
            {
                if (this.CanOpenWindow())
                {
                    // restored before it is shown: a window manager keeps a window shown minimized iconic
                    this.WindowState = FormWindowState.Normal;
                    this.Visible = true;
                    this.ShowInTaskbar = true;
                }
            }
            else
            {
                this.Visible = false;
            }
        }

        /// <summary>
        /// Returns true at once if a password was given at start or accepted earlier in this run.
        /// Otherwise a non-admin user is first asked whether to go on, then the password dialog
        /// runs; its text is encrypted and compared with the session file's network password. A
        /// cancelled dialog leaves the flag false, so the window stays closed.
        /// </summary>
        private bool CanOpenWindow()
        {
            try
            {
                if (this.admin_password_was_provided == true)
                {
                    return true;
                }
                DialogResult adminR;
                if (!is_admin())
                {
                    // Yes goes on to the password prompt; No ends the check with false.
                    adminR = MessageBox.Show(Strings.NO_ADMIN, Strings.NO_ADMIN_HEAD, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (adminR == DialogResult.No)
                    {
                        return false;
                    }
                }
                using (AdminPasswordQueryForm apqf = new AdminPasswordQueryForm())
                {
                    if (apqf.ShowDialog(this) == DialogResult.OK)
                    {
                        // The session is read from a fixed path under the common application data
                        // folder; a read failure lands in the catch below, which traces it and
                        // returns false.
                        LoginSession ls = LoginSession.ReadSessionFromFile(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\talbelio\\Pimero\\5.5\\session");
                        // The typed password is encrypted with the same call and compared as a
                        // string, so it must match the stored network password exactly.
                        if (EncryptionUtils.EncryptAdminPassword(apqf.textEdit1.Text, false) == ls.NetworkPassword)
                        {
                            // Remembering success means later tray clicks open the window with no
                            // prompt.
                            this.admin_password_was_provided = true;
                            this.plainAdminPassword = apqf.textEdit1.Text;
                        }
                        else
                        {
                            // A wrong password also drops any plain password kept from before.
                            this.admin_password_was_provided = false;
                            this.plainAdminPassword = null;
                            MessageBox.Show(Strings.PW_WRONG, Strings.PW_WRONG_HEAD);
                        }
                    }
                }
                return admin_password_was_provided;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
                return false;
            }
        }

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit is the way to quit, because a user close of the form is cancelled
            // in MainView_FormClosing.
            Application.Exit();
        }

        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close box only hides the window to the tray; other reasons, such as
            // Application.Exit or a system shutdown, let the form close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Visible = false;
                e.Cancel = true;
            }
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a left click toggles the window; other buttons do nothing here.
                if (e.Button == MouseButtons.Left)
                {
                    this.CheckToggleWindow();
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }
        #region Backupgroup
        private void checkEditBackup_CheckedChanged(object sender, EventArgs e)
        {
            // The backup fields follow the checkbox, and the update button is enabled in either
            // case, since switching backups on or off is itself an unsaved change.
            this.textEditBackupDir.Enabled = this.checkEditBackup.Checked;
            this.simpleButtonBackupDir.Enabled = this.checkEditBackup.Checked;
            this.spinEditBackupGens.Enabled = this.checkEditBackup.Checked;
            this.spinEditBackupInterval.Enabled = this.checkEditBackup.Checked;
            this.simpleButtonBackupUpdate.Enabled = true;
        }

        /// <summary>
        /// Lets the user pick the backup folder. A path on a drive that is a mapped network drive
        /// is rewritten to the remote name; for example, if Z: maps to remote name R, then
        /// Z:\Backups becomes R\Backups.
        /// </summary>
        private void simpleButtonBackupDir_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.SelectedPath = this.textEditBackupDir.Text;
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (fbd.SelectedPath.Contains(":"))
                    {
                        // GetPathRoot returns e.g. "Z:\" with a trailing separator, which is why
                        // the key below gets a backslash appended before the comparison.
                        string driveLetter = Path.GetPathRoot(fbd.SelectedPath);
                        string path = fbd.SelectedPath.Substring(driveLetter.Length);
                        Dictionary<string, BLL.Utilities.Win32Tools.NetResource> ds = BLL.Utilities.Win32Tools.WNetResource();
                        foreach (KeyValuePair<string, BLL.Utilities.Win32Tools.NetResource> kvp in ds)
                        {
                            if (kvp.Key + "\\" == driveLetter)
                            {
                                // The trailing backslash lets Path.Combine join the remote name
                                // with the rest of the path directly.
                                driveLetter = kvp.Value.lpRemoteName + "\\";
                                break;
                            }
                        }
                        this.textEditBackupDir.Text = Path.Combine(driveLetter, path);
                    }
                    else
                    {
                        // Paths without a colon, such as remote paths, are stored unchanged.
                        this.textEditBackupDir.Text = fbd.SelectedPath;
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }
        #endregion


        #region Other Methods
        private void xtraTabControl1_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            try
            {
                // Leaving the settings tab while the update button is enabled, which marks unsaved
                // edits, asks whether to save.
                if (e.PrevPage == xtraTabPageSettings)
                {
                    if (this.simpleButtonBackupUpdate.Enabled)
                    {
                        if (DevExpress.XtraEditors.XtraMessageBox.Show(Strings.SAVE_SERVER_SETTINGS, "Pimero", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // Saves through the same handler as the button; it reads neither
                            // sender nor args, so nulls are fine.
                            this.simpleButtonBackupUpdate_Click(null, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            try
            {
                // Each tab loads its data when selected rather than at startup.
                if (e.Page == this.xtraTabPageSettings)
                {
                    // The mode is set again before DataDir is read, so this path matches the one
                    // built in the constructor.
                    App.DataDirMode = App.DataDirModes.CommonUser;
                    string configPath = Path.Combine(App.DataDir, "Server settings");
                    if (!Directory.Exists(configPath))
                    {
                        Directory.CreateDirectory(configPath);
                    }
                    // config is assigned only here, so the save handler relies on the settings tab
                    // having been shown first.
                    this.config = BLL.Config.ServerConfig.Load(Path.Combine(configPath, "serverConfig"));
                    this.checkEditBackup.Checked = this.config.DoBackups;
                    this.textEditBackupDir.Text = this.config.BackupDir;
                    this.spinEditBackupGens.Value = this.config.BackupGenerations;
                    this.spinEditBackupInterval.Value = this.config.BackupInterval;
                    // Filling the controls raises their change events, which enable the update
                    // button; disabling it last keeps a freshly loaded page from counting as
                    // edited.
                    this.simpleButtonBackupUpdate.Enabled = false;
                }
                else if (e.Page == this.xtraTabPageSync)
                {
                    // The sync tab refreshes each of its device lists by calling their refresh
                    // handlers with null arguments.
                    this.simpleButtonServerRefresh_Click(null, null);
                    this.simpleButtonRefreshiPhone_Click(null, null);
                    this.simpleButtonGoogleRefresh_Click(null, null);
                }
                else if (e.Page == this.xtraTabPageLogging)
                {
                    this.LoadLogTable();
                }
                else if (e.Page == this.xtraTabPageBackupRestore)
                {
                    LoadBackupRestore();
                }
                else if (e.Page == xtraTabPageIntegrate)
                {
                    LoadIntegrate();
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Copies the controls into config, saves it under the data directory and asks the service
        /// over IPC to reload it. The button is disabled only after all of that succeeded, so a
        /// failure leaves the edits marked as unsaved.
        /// </summary>
        private void simpleButtonBackupUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                this.config.DoBackups = this.checkEditBackup.Checked;
                this.config.BackupDir = this.textEditBackupDir.Text;
                // Spin edit values are decimals and are cast to int for the config.
                this.config.BackupGenerations = (int)this.spinEditBackupGens.Value;
                this.config.BackupInterval = (int)this.spinEditBackupInterval.Value;
                string configPath = Path.Combine(App.DataDir, "Server settings");
                if (!Directory.Exists(configPath))
                {
                    Directory.CreateDirectory(configPath);
                }
                this.config.Save(Path.Combine(configPath, "serverConfig"));
                IPC.Client.SendMessage(BLL.Shared.MessageTypes.UpdateConfig, "localhost");
                this.simpleButtonBackupUpdate.Enabled = false;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        private void textEditBackupDir_EditValueChanged(object sender, EventArgs e)
        {
            // Any edit to a backup field marks the settings as unsaved, the same as the other two
            // spin edit handlers.
            this.simpleButtonBackupUpdate.Enabled = true;
        }

        private void spinEditBackupInterval_EditValueChanged(object sender, EventArgs e)
        {
            this.simpleButtonBackupUpdate.Enabled = true;
        }

        private void spinEditBackupGens_EditValueChanged(object sender, EventArgs e)
        {
            this.simpleButtonBackupUpdate.Enabled = true;
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        #endregion

        #region New License Functionality

        
        /// <summary>
        /// Stores a key typed into KeyForm as key.txt in the program folder, asking first if one
        /// already exists. A cancelled or empty entry leaves the file alone, but the license info
        /// is reloaded either way.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                string path = System.IO.Path.Combine(Application.StartupPath, "key.txt");
                if (System.IO.File.Exists(path))
                    if (MessageBox.Show(Strings.KEY_FILE_PRESENT_MSG, Strings.KEY_FILE_PRESENT_HEAD, MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return;
                try
                {
                    
                    KeyForm kf = new KeyForm();
                    // An empty text counts as no key, so the existing file is kept.
                    if (kf.ShowDialog() == DialogResult.OK && kf.textEdit1.Text != null && kf.textEdit1.Text != "")
                    {
                        // Deleting the old file first makes AppendAllText create a new file that
                        // holds only the new key.
                        if (System.IO.File.Exists(path))
                            System.IO.File.Delete(path);
                        System.IO.File.AppendAllText(path, kf.textEdit1.Text);
                    }
                    Info.Instance.reload_info();
                    UpdateLicenseInfo();
                }
                catch(Exception ex){
                    // Errors from the dialog, the file or the reload are shown to the user, while
                    // errors from the existence check or the first question are only traced.
                    MessageBox.Show(Strings.KEY_ERROR_MSG + " " + ex.Message, Strings.KEY_ERROR_HEAD);                    
                }
               

            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// returns if computer user is admin user
        /// </summary>
        /// <returns></returns>
        private bool is_admin()
        {
            // True only if the current Windows identity is in the built-in Administrators role;
            // under UAC a non-elevated token of an admin account tests false.
            System.Security.Principal.WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            System.Security.Principal.WindowsPrincipal p = new System.Security.Principal.WindowsPrincipal(identity);
            return p.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        #endregion

        #region LogTable (gridControlLogTable/DAL.Log)

        /// <summary>
        /// loads the logtable entries to gridControl
        /// </summary>
        private void LoadLogTable()
        {
            DataLayer dl = App.Instance.DataLayer;
            try 
	        {
                // The table is replaced whole, its folder types made readable, then bound; on any
                // error this is traced and the grid keeps its old data.
                logTable = dl.GetLogtable();
                ConvertBLLStrings();
                gridControlLogTable.DataSource = logTable;
                gridControlLogTable.Refresh();
	        }
	        catch (Exception ex)
	        {
                Tracer.WriteLine("Error loading logtable. \r\n" + ex.ToString());
	        }
        }

        /// <summary>
        /// converts things about "BLL.FolderApptItem" to Appointment
        /// </summary>
        private void ConvertBLLStrings()
        {
            // Maps the four folder item type names to short labels in place and leaves any other
            // value as it is. Every row must have a FOLDERTYPE column, or the indexer throws and
            // LoadLogTable traces the error.
            foreach (DataRow r in logTable.Rows)
            {
                if (r["FOLDERTYPE"].ToString() == "BLL.FolderApptItem")
                    r["FOLDERTYPE"] = "Appointment";
                if (r["FOLDERTYPE"].ToString() == "BLL.FolderContactItem")
                    r["FOLDERTYPE"] = "Contact";
                if (r["FOLDERTYPE"].ToString() == "BLL.FolderTaskItem")
                    r["FOLDERTYPE"] = "Task";
                if (r["FOLDERTYPE"].ToString() == "BLL.FolderNoteItem")
                    r["FOLDERTYPE"] = "Note";
            }
        }

        /// <summary>
        /// clears the logtable by using dal logtable class's delete method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButtonClearLog_Click(object sender, EventArgs e)
        {
            DataLayer dl = App.Instance.DataLayer;
            // Only a Yes deletes; the table is then reloaded so the grid shows the log as the data
            // layer now holds it.
            DialogResult result = MessageBox.Show(Strings.MSG_DELETE_LOG,  Strings.MSG_CAPTION_WARIN, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if(result == DialogResult.Yes)
            {
                try
                {
                    dl.DeleteLogtable();
                    LoadLogTable();
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine("Error deleting logtable. \r\n" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Switches if logging is possible or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkEditLogging_CheckedChanged(object sender, EventArgs e)
        {
            DataLayer dl = App.Instance.DataLayer;
            try
            {
                // The data layer gets the new checkbox state on every change; on failure this is
                // only traced and the checkbox keeps the new state.
                dl.SwitchLogging(checkEditLogging.Checked);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("Error change logging on/off. \r\n" + ex.ToString());
            }
        }
        #region Other things

        private void simpleButtonRefresh_Click(object sender, EventArgs e)
        {
            LoadLogTable();
        }

        #endregion

        #endregion

        #region Backup

        private FileInfo FocusedBackup
        {
            get
            {
                // Negative handles are not data rows, so they give null, as does a row that is not
                // a FileInfo.
                if (this.gridView2.FocusedRowHandle >= 0)
                {
                    return (this.gridView2.GetRow(this.gridView2.FocusedRowHandle) as FileInfo);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// loads all Backup
        /// </summary>
        private void LoadBackupRestore()
        {
            #region Load Backup configuration
            // The folder comes from sconfig, which the constructor read once.
            textEditBackupFolder.Text = sconfig.BackupDir;
            folderBrowserDialogBackup.SelectedPath = textEditBackupFolder.Text;
            // The restore target defaults to the current session's database name, and newDirectory
            // defaults to the data directory.
            session = LoginSession.ReadSessionFromFile(Path.Combine(App.DataDir, "session"));
            textEditDestinationDatabase.Text = session.DbName;
            saveFileDialogDestinationBackup.InitialDirectory = App.DataDir;
            saveFileDialogDestinationBackup.FileName = session.DbName;
            this.newDirectory = App.DataDir;
            #endregion
            ListBackups();
        }

        /// <summary>
        /// lists the backups in gridControl
        /// </summary>
        private void ListBackups()
        {
            try
            {
                // Clearing first means a missing folder leaves an already bound grid empty rather
                // than showing the old list.
                this.backupFiles.Clear();
                if (!Directory.Exists(textEditBackupFolder.Text)) return;
                // Only the folder and its direct subfolders are searched, and within each one .fbk
                // files are listed before .fdb files.
                string[] dirs = Directory.GetDirectories(textEditBackupFolder.Text);
                string[] files = Directory.GetFiles(textEditBackupFolder.Text, "*.fbk");
                foreach (string s in files)
                {
                    FileInfo fi = new FileInfo(s);
                    backupFiles.Add(fi);
                }
                // .fdb in any case, as Windows matches the pattern
                files = Directory.GetFiles(textEditBackupFolder.Text).Where(f => f.EndsWith(".fdb", StringComparison.OrdinalIgnoreCase)).ToArray();
                foreach (string s in files)
                {
                    FileInfo fi = new FileInfo(s);
                    backupFiles.Add(fi);
                }
                foreach (string dir in dirs)
                {
                    files = Directory.GetFiles(dir, "*.fbk");
                    foreach (string s in files)
                    {
                        FileInfo fi = new FileInfo(s);
                        backupFiles.Add(fi);
                    }
                    files = Directory.GetFiles(dir).Where(f => f.EndsWith(".fdb", StringComparison.OrdinalIgnoreCase)).ToArray();
                    foreach (string s in files)
                    {
                        FileInfo fi = new FileInfo(s);
                        backupFiles.Add(fi);
                    }
                }
                gridControlRestoreBackup.DataSource = this.backupFiles;
            }
            catch (Exception ex)
            {
                // Errors here are shown in a message box, not traced.
                MessageBox.Show(ex.ToString());
            }
        }

        private void gridView2_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Restore is enabled only while a backup has focus. Picking one reads the session file
            // from that backup's own folder and shows its database name as the target.
            this.simpleButtonRestore.Enabled = !(this.FocusedBackup == null);
            if (this.FocusedBackup != null)
            {
                labelControlInfo.Text = this.FocusedBackup.LastWriteTime.ToString();
                session = LoginSession.ReadSessionFromFile(Path.Combine(this.FocusedBackup.DirectoryName, "session"));
                textEditDestinationDatabase.Text = session.DbName;
            }
            else
            {
                labelControlInfo.Text = Strings.PLEASE_SELECT;
            }
        }

        private void simpleButtonBrowse_Click(object sender, EventArgs e)
        {
            // A new folder updates the save dialog's start folder and newDirectory, then the list
            // is rebuilt from the chosen folder.
            if (folderBrowserDialogBackup.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    textEditBackupFolder.Text = folderBrowserDialogBackup.SelectedPath;
                    saveFileDialogDestinationBackup.InitialDirectory = textEditBackupFolder.Text;
                    saveFileDialogDestinationBackup.FileName = textEditDestinationDatabase.Text;
                    this.newDirectory = textEditBackupFolder.Text;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                this.ListBackups();
            }
        }

        private void simpleButtonChange_Click(object sender, EventArgs e)
        {
            // The chosen file becomes both the shown target and session.DbName, and its folder
            // becomes newDirectory; session is whichever was read last, by LoadBackupRestore or by
            // a focus change in the restore grid. For example C:\Data\db.fdb stays unchanged on
            // Windows, where the separator is already a backslash.
            if (saveFileDialogDestinationBackup.ShowDialog() == DialogResult.OK)
            {
                // Firebird takes the path as it is: the data dir's backslashes become the system's separator
                saveFileDialogDestinationBackup.FileName = saveFileDialogDestinationBackup.FileName.Replace('\\', Path.DirectorySeparatorChar);
                textEditDestinationDatabase.Text = saveFileDialogDestinationBackup.FileName;
                session.DbName = saveFileDialogDestinationBackup.FileName;
                FileInfo fi = new FileInfo(saveFileDialogDestinationBackup.FileName);
                newDirectory = fi.DirectoryName;
            }
        }


        #endregion
    }
}
