using System;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using DevExpress.LookAndFeel;
namespace ServerAdmin
{
    partial class MainView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControlServiceDataDir = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonServiceStartStop = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlServiceInstallState = new DevExpress.XtraEditors.LabelControl();
            this.labelControlServiceState = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.insert_key_button = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxLicensedProducts = new System.Windows.Forms.ListBox();
            this.listBoxInstalledProducts = new System.Windows.Forms.ListBox();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.simpleButtonDeleteDevice = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlDevices = new DevExpress.XtraGrid.GridControl();
            this.gridViewDevices = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.simpleButtonServerRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.minimizeMaximizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageState = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageSync = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageSyncPim = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageSyncIPhone = new DevExpress.XtraTab.XtraTabPage();
            this.labelControliCheck = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonICheck = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonRefreshiPhone = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDeleteiPhone = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtoniPhoneApply = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditiPhoneOn = new DevExpress.XtraEditors.CheckEdit();
            this.gridControliPhone = new DevExpress.XtraGrid.GridControl();
            this.gridViewiPhone = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditServreSyncServicePort = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageGoogle = new DevExpress.XtraTab.XtraTabPage();
            this.labelControlGAvail = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonGTestAvail = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonGoogleRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonGoogleDelete = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonSyncGoogleApply = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditSyncGoogle = new DevExpress.XtraEditors.CheckEdit();
            this.gridControlSyncGoogle = new DevExpress.XtraGrid.GridControl();
            this.gridViewSyncGoogle = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditSyncGoogle = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageSettings = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.layoutControl5 = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonNetPwd = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonBackupUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.spinEditBackupGens = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditBackupInterval = new DevExpress.XtraEditors.SpinEdit();
            this.simpleButtonBackupDir = new DevExpress.XtraEditors.SimpleButton();
            this.textEditBackupDir = new DevExpress.XtraEditors.TextEdit();
            this.checkEditBackup = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem12 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem13 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem14 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPageLogging = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl6 = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClearLog = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditLogging = new DevExpress.XtraEditors.CheckEdit();
            this.gridControlLogTable = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CHANGEDATE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LASTMODIFIED = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SUBJECT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FOLDERTYPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.USERNAME = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DOINGACTION = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPageBackupRestore = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl7 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControlInfo = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonRestore = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonChange = new DevExpress.XtraEditors.SimpleButton();
            this.textEditDestinationDatabase = new DevExpress.XtraEditors.TextEdit();
            this.gridControlRestoreBackup = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Filename = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BackupTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Compressed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.textEditBackupFolder = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.xtraTabPageIntegrate = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlImportProgress = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControlImport = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonStartImport = new DevExpress.XtraEditors.SimpleButton();
            this.groupControlIntegrate = new DevExpress.XtraEditors.GroupControl();
            this.labelControlImportError = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonChooseImport = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlImportLastMod = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlImportItemCount = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.textEditImportLocation = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.labelControlServerError = new DevExpress.XtraEditors.LabelControl();
            this.labelControlServerLastMod = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlServerItemCount = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textEditServerLocation = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.folderBrowserDialogBackup = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileDialogDestinationBackup = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialogIntegrateDb = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDevices)).BeginInit();
            this.contextMenuStripNotify.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageState.SuspendLayout();
            this.xtraTabPageSync.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPageSyncPim.SuspendLayout();
            this.xtraTabPageSyncIPhone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditiPhoneOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControliPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewiPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditServreSyncServicePort.Properties)).BeginInit();
            this.xtraTabPageGoogle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncGoogle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSyncGoogle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSyncGoogle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSyncGoogle.Properties)).BeginInit();
            this.xtraTabPageSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl5)).BeginInit();
            this.layoutControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBackupGens.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBackupInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBackupDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            this.xtraTabPageLogging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl6)).BeginInit();
            this.layoutControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLogging.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlLogTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            this.xtraTabPageBackupRestore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl7)).BeginInit();
            this.layoutControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDestinationDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRestoreBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBackupFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            this.xtraTabPageIntegrate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlImport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlIntegrate)).BeginInit();
            this.groupControlIntegrate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImportLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            this.groupControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditServerLocation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.AccessibleDescription = null;
            this.groupControl1.AccessibleName = null;
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.layoutControl1);
            this.groupControl1.Name = "groupControl1";
            // 
            // layoutControl1
            // 
            this.layoutControl1.AccessibleDescription = null;
            this.layoutControl1.AccessibleName = null;
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.BackgroundImage = null;
            this.layoutControl1.Controls.Add(this.labelControlServiceDataDir);
            this.layoutControl1.Controls.Add(this.simpleButtonServiceStartStop);
            this.layoutControl1.Controls.Add(this.labelControlServiceInstallState);
            this.layoutControl1.Controls.Add(this.labelControlServiceState);
            this.layoutControl1.Font = null;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // labelControlServiceDataDir
            // 
            this.labelControlServiceDataDir.AccessibleDescription = null;
            this.labelControlServiceDataDir.AccessibleName = null;
            resources.ApplyResources(this.labelControlServiceDataDir, "labelControlServiceDataDir");
            this.labelControlServiceDataDir.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControlServiceDataDir.Appearance.Options.UseFont = true;
            this.labelControlServiceDataDir.Name = "labelControlServiceDataDir";
            this.labelControlServiceDataDir.StyleController = this.layoutControl1;
            // 
            // simpleButtonServiceStartStop
            // 
            this.simpleButtonServiceStartStop.AccessibleDescription = null;
            this.simpleButtonServiceStartStop.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonServiceStartStop, "simpleButtonServiceStartStop");
            this.simpleButtonServiceStartStop.BackgroundImage = null;
            this.simpleButtonServiceStartStop.Name = "simpleButtonServiceStartStop";
            this.simpleButtonServiceStartStop.StyleController = this.layoutControl1;
            this.simpleButtonServiceStartStop.Click += new System.EventHandler(this.simpleButtonServiceStartStop_Click);
            // 
            // labelControlServiceInstallState
            // 
            this.labelControlServiceInstallState.AccessibleDescription = null;
            this.labelControlServiceInstallState.AccessibleName = null;
            resources.ApplyResources(this.labelControlServiceInstallState, "labelControlServiceInstallState");
            this.labelControlServiceInstallState.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControlServiceInstallState.Appearance.Options.UseFont = true;
            this.labelControlServiceInstallState.Name = "labelControlServiceInstallState";
            this.labelControlServiceInstallState.StyleController = this.layoutControl1;
            // 
            // labelControlServiceState
            // 
            this.labelControlServiceState.AccessibleDescription = null;
            this.labelControlServiceState.AccessibleName = null;
            resources.ApplyResources(this.labelControlServiceState, "labelControlServiceState");
            this.labelControlServiceState.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControlServiceState.Appearance.Options.UseFont = true;
            this.labelControlServiceState.Name = "labelControlServiceState";
            this.labelControlServiceState.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.emptySpaceItem1,
            this.layoutControlItem9});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(762, 90);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem2.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlItem2.Control = this.labelControlServiceState;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(216, 26);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(156, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem4.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlItem4.Control = this.labelControlServiceInstallState;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(742, 17);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(156, 13);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.simpleButtonServiceStartStop;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(216, 17);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(121, 26);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(337, 17);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(405, 26);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem9.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlItem9.Control = this.labelControlServiceDataDir;
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 43);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(742, 27);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(156, 13);
            this.layoutControlItem9.TextToControlDistance = 5;
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 2000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // groupControl2
            // 
            this.groupControl2.AccessibleDescription = null;
            this.groupControl2.AccessibleName = null;
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Controls.Add(this.layoutControl2);
            this.groupControl2.Name = "groupControl2";
            // 
            // layoutControl2
            // 
            this.layoutControl2.AccessibleDescription = null;
            this.layoutControl2.AccessibleName = null;
            resources.ApplyResources(this.layoutControl2, "layoutControl2");
            this.layoutControl2.BackgroundImage = null;
            this.layoutControl2.Controls.Add(this.insert_key_button);
            this.layoutControl2.Controls.Add(this.listBoxLicensedProducts);
            this.layoutControl2.Controls.Add(this.listBoxInstalledProducts);
            this.layoutControl2.Font = null;
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup2;
            // 
            // insert_key_button
            // 
            this.insert_key_button.AccessibleDescription = null;
            this.insert_key_button.AccessibleName = null;
            resources.ApplyResources(this.insert_key_button, "insert_key_button");
            this.insert_key_button.BackgroundImage = null;
            this.insert_key_button.Name = "insert_key_button";
            this.insert_key_button.StyleController = this.layoutControl2;
            this.insert_key_button.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // listBoxLicensedProducts
            // 
            this.listBoxLicensedProducts.AccessibleDescription = null;
            this.listBoxLicensedProducts.AccessibleName = null;
            resources.ApplyResources(this.listBoxLicensedProducts, "listBoxLicensedProducts");
            this.listBoxLicensedProducts.BackgroundImage = null;
            this.listBoxLicensedProducts.Font = null;
            this.listBoxLicensedProducts.FormattingEnabled = true;
            this.listBoxLicensedProducts.Name = "listBoxLicensedProducts";
            // 
            // listBoxInstalledProducts
            // 
            this.listBoxInstalledProducts.AccessibleDescription = null;
            this.listBoxInstalledProducts.AccessibleName = null;
            resources.ApplyResources(this.listBoxInstalledProducts, "listBoxInstalledProducts");
            this.listBoxInstalledProducts.BackgroundImage = null;
            this.listBoxInstalledProducts.Font = null;
            this.listBoxInstalledProducts.FormattingEnabled = true;
            this.listBoxInstalledProducts.Name = "listBoxInstalledProducts";
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem17,
            this.emptySpaceItem4,
            this.emptySpaceItem5});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(762, 409);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.listBoxInstalledProducts;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(367, 363);
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(97, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.listBoxLicensedProducts;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(367, 26);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(375, 363);
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(97, 13);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.insert_key_button;
            resources.ApplyResources(this.layoutControlItem17, "layoutControlItem17");
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(205, 26);
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextToControlDistance = 0;
            this.layoutControlItem17.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            resources.ApplyResources(this.emptySpaceItem4, "emptySpaceItem4");
            this.emptySpaceItem4.Location = new System.Drawing.Point(367, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(375, 26);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            resources.ApplyResources(this.emptySpaceItem5, "emptySpaceItem5");
            this.emptySpaceItem5.Location = new System.Drawing.Point(205, 0);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(162, 26);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Seven";
            // 
            // simpleButtonDeleteDevice
            // 
            this.simpleButtonDeleteDevice.AccessibleDescription = null;
            this.simpleButtonDeleteDevice.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonDeleteDevice, "simpleButtonDeleteDevice");
            this.simpleButtonDeleteDevice.BackgroundImage = null;
            this.simpleButtonDeleteDevice.Name = "simpleButtonDeleteDevice";
            this.simpleButtonDeleteDevice.Click += new System.EventHandler(this.simpleButtonDeleteDevice_Click);
            // 
            // gridControlDevices
            // 
            this.gridControlDevices.AccessibleDescription = null;
            this.gridControlDevices.AccessibleName = null;
            resources.ApplyResources(this.gridControlDevices, "gridControlDevices");
            this.gridControlDevices.BackgroundImage = null;
            // 
            // 
            // 
            this.gridControlDevices.EmbeddedNavigator.AccessibleDescription = null;
            this.gridControlDevices.EmbeddedNavigator.AccessibleName = null;
            this.gridControlDevices.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlDevices.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlDevices.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlDevices.EmbeddedNavigator.Anchor")));
            this.gridControlDevices.EmbeddedNavigator.BackgroundImage = null;
            this.gridControlDevices.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlDevices.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlDevices.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlDevices.EmbeddedNavigator.ImeMode")));
            this.gridControlDevices.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlDevices.EmbeddedNavigator.TextLocation")));
            this.gridControlDevices.EmbeddedNavigator.ToolTip = resources.GetString("gridControlDevices.EmbeddedNavigator.ToolTip");
            this.gridControlDevices.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlDevices.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlDevices.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlDevices.EmbeddedNavigator.ToolTipTitle");
            this.gridControlDevices.Font = null;
            this.gridControlDevices.MainView = this.gridViewDevices;
            this.gridControlDevices.Name = "gridControlDevices";
            this.gridControlDevices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDevices});
            // 
            // gridViewDevices
            // 
            resources.ApplyResources(this.gridViewDevices, "gridViewDevices");
            this.gridViewDevices.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gridViewDevices.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewDevices.GridControl = this.gridControlDevices;
            this.gridViewDevices.Name = "gridViewDevices";
            this.gridViewDevices.OptionsMenu.EnableFooterMenu = false;
            this.gridViewDevices.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewDevices.OptionsView.ShowFooter = true;
            this.gridViewDevices.OptionsView.ShowGroupPanel = false;
            this.gridViewDevices.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn2, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridViewDevices.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewDevices_FocusedRowChanged);
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "Name";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.SummaryItem.DisplayFormat = resources.GetString("gridColumn1.SummaryItem.DisplayFormat");
            this.gridColumn1.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.DisplayFormat.FormatString = "f";
            this.gridColumn2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn2.FieldName = "LastSynced";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            // 
            // simpleButtonServerRefresh
            // 
            this.simpleButtonServerRefresh.AccessibleDescription = null;
            this.simpleButtonServerRefresh.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonServerRefresh, "simpleButtonServerRefresh");
            this.simpleButtonServerRefresh.BackgroundImage = null;
            this.simpleButtonServerRefresh.Name = "simpleButtonServerRefresh";
            this.simpleButtonServerRefresh.Click += new System.EventHandler(this.simpleButtonServerRefresh_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStripNotify;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStripNotify
            // 
            this.contextMenuStripNotify.AccessibleDescription = null;
            this.contextMenuStripNotify.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStripNotify, "contextMenuStripNotify");
            this.contextMenuStripNotify.BackgroundImage = null;
            this.contextMenuStripNotify.Font = null;
            this.contextMenuStripNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.minimizeMaximizeToolStripMenuItem,
            this.toolStripMenuItem1,
            this.quitToolStripMenuItem});
            this.contextMenuStripNotify.Name = "contextMenuStripNotify";
            // 
            // minimizeMaximizeToolStripMenuItem
            // 
            this.minimizeMaximizeToolStripMenuItem.AccessibleDescription = null;
            this.minimizeMaximizeToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.minimizeMaximizeToolStripMenuItem, "minimizeMaximizeToolStripMenuItem");
            this.minimizeMaximizeToolStripMenuItem.BackgroundImage = null;
            this.minimizeMaximizeToolStripMenuItem.Name = "minimizeMaximizeToolStripMenuItem";
            this.minimizeMaximizeToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.minimizeMaximizeToolStripMenuItem.Click += new System.EventHandler(this.minimizeMaximizeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.AccessibleDescription = null;
            this.toolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.AccessibleDescription = null;
            this.quitToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.quitToolStripMenuItem, "quitToolStripMenuItem");
            this.quitToolStripMenuItem.BackgroundImage = null;
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.AccessibleDescription = null;
            this.xtraTabControl1.AccessibleName = null;
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.BackgroundImage = null;
            this.xtraTabControl1.Font = null;
            this.xtraTabControl1.Images = null;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageState;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageState,
            this.xtraTabPageSync,
            this.xtraTabPageSettings,
            this.xtraTabPageLogging,
            this.xtraTabPageBackupRestore,
            this.xtraTabPageIntegrate});
            this.xtraTabControl1.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl1_SelectedPageChanging);
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPageState
            // 
            this.xtraTabPageState.AccessibleDescription = null;
            this.xtraTabPageState.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPageState, "xtraTabPageState");
            this.xtraTabPageState.BackgroundImage = null;
            this.xtraTabPageState.Controls.Add(this.groupControl2);
            this.xtraTabPageState.Controls.Add(this.groupControl1);
            this.xtraTabPageState.Font = null;
            this.xtraTabPageState.Name = "xtraTabPageState";
            // 
            // xtraTabPageSync
            // 
            this.xtraTabPageSync.AccessibleDescription = null;
            this.xtraTabPageSync.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPageSync, "xtraTabPageSync");
            this.xtraTabPageSync.BackgroundImage = null;
            this.xtraTabPageSync.Controls.Add(this.xtraTabControl2);
            this.xtraTabPageSync.Font = null;
            this.xtraTabPageSync.Name = "xtraTabPageSync";
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.AccessibleDescription = null;
            this.xtraTabControl2.AccessibleName = null;
            resources.ApplyResources(this.xtraTabControl2, "xtraTabControl2");
            this.xtraTabControl2.BackgroundImage = null;
            this.xtraTabControl2.Font = null;
            this.xtraTabControl2.Images = null;
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPageSyncPim;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageSyncPim,
            this.xtraTabPageSyncIPhone,
            this.xtraTabPageGoogle});
            // 
            // xtraTabPageSyncPim
            // 
            this.xtraTabPageSyncPim.AccessibleDescription = null;
            this.xtraTabPageSyncPim.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPageSyncPim, "xtraTabPageSyncPim");
            this.xtraTabPageSyncPim.BackgroundImage = null;
            this.xtraTabPageSyncPim.Controls.Add(this.labelControl14);
            this.xtraTabPageSyncPim.Controls.Add(this.gridControlDevices);
            this.xtraTabPageSyncPim.Controls.Add(this.simpleButtonDeleteDevice);
            this.xtraTabPageSyncPim.Controls.Add(this.simpleButtonServerRefresh);
            this.xtraTabPageSyncPim.Font = null;
            this.xtraTabPageSyncPim.Name = "xtraTabPageSyncPim";
            // 
            // labelControl14
            // 
            this.labelControl14.AccessibleDescription = null;
            this.labelControl14.AccessibleName = null;
            resources.ApplyResources(this.labelControl14, "labelControl14");
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labelControl14.Appearance.Options.UseFont = true;
            this.labelControl14.Appearance.Options.UseForeColor = true;
            this.labelControl14.Name = "labelControl14";
            // 
            // xtraTabPageSyncIPhone
            // 
            this.xtraTabPageSyncIPhone.AccessibleDescription = null;
            this.xtraTabPageSyncIPhone.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPageSyncIPhone, "xtraTabPageSyncIPhone");
            this.xtraTabPageSyncIPhone.BackgroundImage = null;
            this.xtraTabPageSyncIPhone.Controls.Add(this.labelControliCheck);
            this.xtraTabPageSyncIPhone.Controls.Add(this.simpleButtonICheck);
            this.xtraTabPageSyncIPhone.Controls.Add(this.labelControl12);
            this.xtraTabPageSyncIPhone.Controls.Add(this.simpleButtonRefreshiPhone);
            this.xtraTabPageSyncIPhone.Controls.Add(this.simpleButtonDeleteiPhone);
            this.xtraTabPageSyncIPhone.Controls.Add(this.simpleButtoniPhoneApply);
            this.xtraTabPageSyncIPhone.Controls.Add(this.checkEditiPhoneOn);
            this.xtraTabPageSyncIPhone.Controls.Add(this.gridControliPhone);
            this.xtraTabPageSyncIPhone.Controls.Add(this.labelControl15);
            this.xtraTabPageSyncIPhone.Controls.Add(this.spinEditServreSyncServicePort);
            this.xtraTabPageSyncIPhone.Controls.Add(this.labelControl13);
            this.xtraTabPageSyncIPhone.Font = null;
            this.xtraTabPageSyncIPhone.Name = "xtraTabPageSyncIPhone";
            // 
            // labelControliCheck
            // 
            this.labelControliCheck.AccessibleDescription = null;
            this.labelControliCheck.AccessibleName = null;
            resources.ApplyResources(this.labelControliCheck, "labelControliCheck");
            this.labelControliCheck.Name = "labelControliCheck";
            // 
            // simpleButtonICheck
            // 
            this.simpleButtonICheck.AccessibleDescription = null;
            this.simpleButtonICheck.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonICheck, "simpleButtonICheck");
            this.simpleButtonICheck.BackgroundImage = null;
            this.simpleButtonICheck.Name = "simpleButtonICheck";
            this.simpleButtonICheck.Click += new System.EventHandler(this.simpleButtonICheck_Click);
            // 
            // labelControl12
            // 
            this.labelControl12.AccessibleDescription = null;
            this.labelControl12.AccessibleName = null;
            resources.ApplyResources(this.labelControl12, "labelControl12");
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl12.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labelControl12.Appearance.Options.UseFont = true;
            this.labelControl12.Appearance.Options.UseForeColor = true;
            this.labelControl12.Name = "labelControl12";
            // 
            // simpleButtonRefreshiPhone
            // 
            this.simpleButtonRefreshiPhone.AccessibleDescription = null;
            this.simpleButtonRefreshiPhone.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonRefreshiPhone, "simpleButtonRefreshiPhone");
            this.simpleButtonRefreshiPhone.BackgroundImage = null;
            this.simpleButtonRefreshiPhone.Name = "simpleButtonRefreshiPhone";
            this.simpleButtonRefreshiPhone.Click += new System.EventHandler(this.simpleButtonRefreshiPhone_Click);
            // 
            // simpleButtonDeleteiPhone
            // 
            this.simpleButtonDeleteiPhone.AccessibleDescription = null;
            this.simpleButtonDeleteiPhone.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonDeleteiPhone, "simpleButtonDeleteiPhone");
            this.simpleButtonDeleteiPhone.BackgroundImage = null;
            this.simpleButtonDeleteiPhone.Name = "simpleButtonDeleteiPhone";
            this.simpleButtonDeleteiPhone.Click += new System.EventHandler(this.simpleButtonDeleteiPhone_Click);
            // 
            // simpleButtoniPhoneApply
            // 
            this.simpleButtoniPhoneApply.AccessibleDescription = null;
            this.simpleButtoniPhoneApply.AccessibleName = null;
            resources.ApplyResources(this.simpleButtoniPhoneApply, "simpleButtoniPhoneApply");
            this.simpleButtoniPhoneApply.BackgroundImage = null;
            this.simpleButtoniPhoneApply.Name = "simpleButtoniPhoneApply";
            this.simpleButtoniPhoneApply.Click += new System.EventHandler(this.simpleButtoniPhoneApply_Click);
            // 
            // checkEditiPhoneOn
            // 
            resources.ApplyResources(this.checkEditiPhoneOn, "checkEditiPhoneOn");
            this.checkEditiPhoneOn.BackgroundImage = null;
            this.checkEditiPhoneOn.Name = "checkEditiPhoneOn";
            this.checkEditiPhoneOn.Properties.AccessibleDescription = null;
            this.checkEditiPhoneOn.Properties.AccessibleName = null;
            this.checkEditiPhoneOn.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditiPhoneOn.Properties.AutoHeight")));
            this.checkEditiPhoneOn.Properties.Caption = resources.GetString("checkEditiPhoneOn.Properties.Caption");
            this.checkEditiPhoneOn.Properties.DisplayValueChecked = resources.GetString("checkEditiPhoneOn.Properties.DisplayValueChecked");
            this.checkEditiPhoneOn.Properties.DisplayValueGrayed = resources.GetString("checkEditiPhoneOn.Properties.DisplayValueGrayed");
            this.checkEditiPhoneOn.Properties.DisplayValueUnchecked = resources.GetString("checkEditiPhoneOn.Properties.DisplayValueUnchecked");
            this.checkEditiPhoneOn.CheckedChanged += new System.EventHandler(this.checkEditiPhoneOn_CheckedChanged);
            // 
            // gridControliPhone
            // 
            this.gridControliPhone.AccessibleDescription = null;
            this.gridControliPhone.AccessibleName = null;
            resources.ApplyResources(this.gridControliPhone, "gridControliPhone");
            this.gridControliPhone.BackgroundImage = null;
            // 
            // 
            // 
            this.gridControliPhone.EmbeddedNavigator.AccessibleDescription = null;
            this.gridControliPhone.EmbeddedNavigator.AccessibleName = null;
            this.gridControliPhone.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControliPhone.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControliPhone.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControliPhone.EmbeddedNavigator.Anchor")));
            this.gridControliPhone.EmbeddedNavigator.BackgroundImage = null;
            this.gridControliPhone.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControliPhone.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControliPhone.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControliPhone.EmbeddedNavigator.ImeMode")));
            this.gridControliPhone.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControliPhone.EmbeddedNavigator.TextLocation")));
            this.gridControliPhone.EmbeddedNavigator.ToolTip = resources.GetString("gridControliPhone.EmbeddedNavigator.ToolTip");
            this.gridControliPhone.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControliPhone.EmbeddedNavigator.ToolTipIconType")));
            this.gridControliPhone.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControliPhone.EmbeddedNavigator.ToolTipTitle");
            this.gridControliPhone.Font = null;
            this.gridControliPhone.MainView = this.gridViewiPhone;
            this.gridControliPhone.Name = "gridControliPhone";
            this.gridControliPhone.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewiPhone});
            // 
            // gridViewiPhone
            // 
            resources.ApplyResources(this.gridViewiPhone, "gridViewiPhone");
            this.gridViewiPhone.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5});
            this.gridViewiPhone.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewiPhone.GridControl = this.gridControliPhone;
            this.gridViewiPhone.Name = "gridViewiPhone";
            this.gridViewiPhone.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewiPhone.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewiPhone.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewiPhone.OptionsBehavior.Editable = false;
            this.gridViewiPhone.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewiPhone.OptionsView.ShowGroupPanel = false;
            this.gridViewiPhone.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewiPhone_FocusedRowChanged);
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "RHOST";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.FieldName = "USERNAME";
            this.gridColumn4.Name = "gridColumn4";
            // 
            // gridColumn5
            // 
            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            this.gridColumn5.FieldName = "FOLDERNAME";
            this.gridColumn5.Name = "gridColumn5";
            // 
            // labelControl15
            // 
            this.labelControl15.AccessibleDescription = null;
            this.labelControl15.AccessibleName = null;
            resources.ApplyResources(this.labelControl15, "labelControl15");
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl15.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labelControl15.Appearance.Options.UseFont = true;
            this.labelControl15.Appearance.Options.UseForeColor = true;
            this.labelControl15.Name = "labelControl15";
            // 
            // spinEditServreSyncServicePort
            // 
            resources.ApplyResources(this.spinEditServreSyncServicePort, "spinEditServreSyncServicePort");
            this.spinEditServreSyncServicePort.BackgroundImage = null;
            this.spinEditServreSyncServicePort.Name = "spinEditServreSyncServicePort";
            this.spinEditServreSyncServicePort.Properties.AccessibleDescription = null;
            this.spinEditServreSyncServicePort.Properties.AccessibleName = null;
            this.spinEditServreSyncServicePort.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditServreSyncServicePort.Properties.AutoHeight")));
            this.spinEditServreSyncServicePort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditServreSyncServicePort.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditServreSyncServicePort.Properties.Mask.AutoComplete")));
            this.spinEditServreSyncServicePort.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditServreSyncServicePort.Properties.Mask.BeepOnError")));
            this.spinEditServreSyncServicePort.Properties.Mask.EditMask = resources.GetString("spinEditServreSyncServicePort.Properties.Mask.EditMask");
            this.spinEditServreSyncServicePort.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditServreSyncServicePort.Properties.Mask.IgnoreMaskBlank")));
            this.spinEditServreSyncServicePort.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditServreSyncServicePort.Properties.Mask.MaskType")));
            this.spinEditServreSyncServicePort.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditServreSyncServicePort.Properties.Mask.PlaceHolder")));
            this.spinEditServreSyncServicePort.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditServreSyncServicePort.Properties.Mask.SaveLiteral")));
            this.spinEditServreSyncServicePort.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditServreSyncServicePort.Properties.Mask.ShowPlaceHolders")));
            this.spinEditServreSyncServicePort.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditServreSyncServicePort.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEditServreSyncServicePort.Properties.NullValuePrompt = resources.GetString("spinEditServreSyncServicePort.Properties.NullValuePrompt");
            this.spinEditServreSyncServicePort.EditValueChanged += new System.EventHandler(this.spinEditServreSyncServicePort_EditValueChanged);
            // 
            // labelControl13
            // 
            this.labelControl13.AccessibleDescription = null;
            this.labelControl13.AccessibleName = null;
            resources.ApplyResources(this.labelControl13, "labelControl13");
            this.labelControl13.Name = "labelControl13";
            // 
            // xtraTabPageGoogle
            // 
            this.xtraTabPageGoogle.AccessibleDescription = null;
            this.xtraTabPageGoogle.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPageGoogle, "xtraTabPageGoogle");
            this.xtraTabPageGoogle.BackgroundImage = null;
            this.xtraTabPageGoogle.Controls.Add(this.labelControlGAvail);
            this.xtraTabPageGoogle.Controls.Add(this.simpleButtonGTestAvail);
            this.xtraTabPageGoogle.Controls.Add(this.simpleButtonGoogleRefresh);
            this.xtraTabPageGoogle.Controls.Add(this.simpleButtonGoogleDelete);
            this.xtraTabPageGoogle.Controls.Add(this.labelControl16);
            this.xtraTabPageGoogle.Controls.Add(this.simpleButtonSyncGoogleApply);
            this.xtraTabPageGoogle.Controls.Add(this.checkEditSyncGoogle);
            this.xtraTabPageGoogle.Controls.Add(this.gridControlSyncGoogle);
            this.xtraTabPageGoogle.Controls.Add(this.labelControl17);
            this.xtraTabPageGoogle.Controls.Add(this.spinEditSyncGoogle);
            this.xtraTabPageGoogle.Controls.Add(this.labelControl18);
            this.xtraTabPageGoogle.Font = null;
            this.xtraTabPageGoogle.Name = "xtraTabPageGoogle";
            // 
            // labelControlGAvail
            // 
            this.labelControlGAvail.AccessibleDescription = null;
            this.labelControlGAvail.AccessibleName = null;
            resources.ApplyResources(this.labelControlGAvail, "labelControlGAvail");
            this.labelControlGAvail.Name = "labelControlGAvail";
            // 
            // simpleButtonGTestAvail
            // 
            this.simpleButtonGTestAvail.AccessibleDescription = null;
            this.simpleButtonGTestAvail.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonGTestAvail, "simpleButtonGTestAvail");
            this.simpleButtonGTestAvail.BackgroundImage = null;
            this.simpleButtonGTestAvail.Name = "simpleButtonGTestAvail";
            this.simpleButtonGTestAvail.Click += new System.EventHandler(this.simpleButtonGTestAvail_Click);
            // 
            // simpleButtonGoogleRefresh
            // 
            this.simpleButtonGoogleRefresh.AccessibleDescription = null;
            this.simpleButtonGoogleRefresh.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonGoogleRefresh, "simpleButtonGoogleRefresh");
            this.simpleButtonGoogleRefresh.BackgroundImage = null;
            this.simpleButtonGoogleRefresh.Name = "simpleButtonGoogleRefresh";
            this.simpleButtonGoogleRefresh.Click += new System.EventHandler(this.simpleButtonGoogleRefresh_Click);
            // 
            // simpleButtonGoogleDelete
            // 
            this.simpleButtonGoogleDelete.AccessibleDescription = null;
            this.simpleButtonGoogleDelete.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonGoogleDelete, "simpleButtonGoogleDelete");
            this.simpleButtonGoogleDelete.BackgroundImage = null;
            this.simpleButtonGoogleDelete.Name = "simpleButtonGoogleDelete";
            this.simpleButtonGoogleDelete.Click += new System.EventHandler(this.simpleButtonGoogleDelete_Click);
            // 
            // labelControl16
            // 
            this.labelControl16.AccessibleDescription = null;
            this.labelControl16.AccessibleName = null;
            resources.ApplyResources(this.labelControl16, "labelControl16");
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labelControl16.Appearance.Options.UseFont = true;
            this.labelControl16.Appearance.Options.UseForeColor = true;
            this.labelControl16.Name = "labelControl16";
            // 
            // simpleButtonSyncGoogleApply
            // 
            this.simpleButtonSyncGoogleApply.AccessibleDescription = null;
            this.simpleButtonSyncGoogleApply.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonSyncGoogleApply, "simpleButtonSyncGoogleApply");
            this.simpleButtonSyncGoogleApply.BackgroundImage = null;
            this.simpleButtonSyncGoogleApply.Name = "simpleButtonSyncGoogleApply";
            this.simpleButtonSyncGoogleApply.Click += new System.EventHandler(this.simpleButtonSyncGoogleApply_Click);
            // 
            // checkEditSyncGoogle
            // 
            resources.ApplyResources(this.checkEditSyncGoogle, "checkEditSyncGoogle");
            this.checkEditSyncGoogle.BackgroundImage = null;
            this.checkEditSyncGoogle.Name = "checkEditSyncGoogle";
            this.checkEditSyncGoogle.Properties.AccessibleDescription = null;
            this.checkEditSyncGoogle.Properties.AccessibleName = null;
            this.checkEditSyncGoogle.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditSyncGoogle.Properties.AutoHeight")));
            this.checkEditSyncGoogle.Properties.Caption = resources.GetString("checkEditSyncGoogle.Properties.Caption");
            this.checkEditSyncGoogle.Properties.DisplayValueChecked = resources.GetString("checkEditSyncGoogle.Properties.DisplayValueChecked");
            this.checkEditSyncGoogle.Properties.DisplayValueGrayed = resources.GetString("checkEditSyncGoogle.Properties.DisplayValueGrayed");
            this.checkEditSyncGoogle.Properties.DisplayValueUnchecked = resources.GetString("checkEditSyncGoogle.Properties.DisplayValueUnchecked");
            this.checkEditSyncGoogle.CheckedChanged += new System.EventHandler(this.checkEditSyncGoogle_CheckedChanged);
            // 
            // gridControlSyncGoogle
            // 
            this.gridControlSyncGoogle.AccessibleDescription = null;
            this.gridControlSyncGoogle.AccessibleName = null;
            resources.ApplyResources(this.gridControlSyncGoogle, "gridControlSyncGoogle");
            this.gridControlSyncGoogle.BackgroundImage = null;
            // 
            // 
            // 
            this.gridControlSyncGoogle.EmbeddedNavigator.AccessibleDescription = null;
            this.gridControlSyncGoogle.EmbeddedNavigator.AccessibleName = null;
            this.gridControlSyncGoogle.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlSyncGoogle.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlSyncGoogle.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlSyncGoogle.EmbeddedNavigator.Anchor")));
            this.gridControlSyncGoogle.EmbeddedNavigator.BackgroundImage = null;
            this.gridControlSyncGoogle.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlSyncGoogle.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlSyncGoogle.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlSyncGoogle.EmbeddedNavigator.ImeMode")));
            this.gridControlSyncGoogle.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlSyncGoogle.EmbeddedNavigator.TextLocation")));
            this.gridControlSyncGoogle.EmbeddedNavigator.ToolTip = resources.GetString("gridControlSyncGoogle.EmbeddedNavigator.ToolTip");
            this.gridControlSyncGoogle.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlSyncGoogle.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlSyncGoogle.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlSyncGoogle.EmbeddedNavigator.ToolTipTitle");
            this.gridControlSyncGoogle.Font = null;
            this.gridControlSyncGoogle.MainView = this.gridViewSyncGoogle;
            this.gridControlSyncGoogle.Name = "gridControlSyncGoogle";
            this.gridControlSyncGoogle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSyncGoogle});
            // 
            // gridViewSyncGoogle
            // 
            resources.ApplyResources(this.gridViewSyncGoogle, "gridViewSyncGoogle");
            this.gridViewSyncGoogle.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8});
            this.gridViewSyncGoogle.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewSyncGoogle.GridControl = this.gridControlSyncGoogle;
            this.gridViewSyncGoogle.Name = "gridViewSyncGoogle";
            this.gridViewSyncGoogle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSyncGoogle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSyncGoogle.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewSyncGoogle.OptionsBehavior.Editable = false;
            this.gridViewSyncGoogle.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewSyncGoogle.OptionsView.ShowGroupPanel = false;
            this.gridViewSyncGoogle.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewSyncGoogle_FocusedRowChanged);
            // 
            // gridColumn6
            // 
            resources.ApplyResources(this.gridColumn6, "gridColumn6");
            this.gridColumn6.FieldName = "RHOST";
            this.gridColumn6.Name = "gridColumn6";
            // 
            // gridColumn7
            // 
            resources.ApplyResources(this.gridColumn7, "gridColumn7");
            this.gridColumn7.FieldName = "USERNAME";
            this.gridColumn7.Name = "gridColumn7";
            // 
            // gridColumn8
            // 
            resources.ApplyResources(this.gridColumn8, "gridColumn8");
            this.gridColumn8.FieldName = "FOLDERNAME";
            this.gridColumn8.Name = "gridColumn8";
            // 
            // labelControl17
            // 
            this.labelControl17.AccessibleDescription = null;
            this.labelControl17.AccessibleName = null;
            resources.ApplyResources(this.labelControl17, "labelControl17");
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl17.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labelControl17.Appearance.Options.UseFont = true;
            this.labelControl17.Appearance.Options.UseForeColor = true;
            this.labelControl17.Name = "labelControl17";
            // 
            // spinEditSyncGoogle
            // 
            resources.ApplyResources(this.spinEditSyncGoogle, "spinEditSyncGoogle");
            this.spinEditSyncGoogle.BackgroundImage = null;
            this.spinEditSyncGoogle.Name = "spinEditSyncGoogle";
            this.spinEditSyncGoogle.Properties.AccessibleDescription = null;
            this.spinEditSyncGoogle.Properties.AccessibleName = null;
            this.spinEditSyncGoogle.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditSyncGoogle.Properties.AutoHeight")));
            this.spinEditSyncGoogle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditSyncGoogle.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditSyncGoogle.Properties.Mask.AutoComplete")));
            this.spinEditSyncGoogle.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditSyncGoogle.Properties.Mask.BeepOnError")));
            this.spinEditSyncGoogle.Properties.Mask.EditMask = resources.GetString("spinEditSyncGoogle.Properties.Mask.EditMask");
            this.spinEditSyncGoogle.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditSyncGoogle.Properties.Mask.IgnoreMaskBlank")));
            this.spinEditSyncGoogle.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditSyncGoogle.Properties.Mask.MaskType")));
            this.spinEditSyncGoogle.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditSyncGoogle.Properties.Mask.PlaceHolder")));
            this.spinEditSyncGoogle.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditSyncGoogle.Properties.Mask.SaveLiteral")));
            this.spinEditSyncGoogle.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditSyncGoogle.Properties.Mask.ShowPlaceHolders")));
            this.spinEditSyncGoogle.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditSyncGoogle.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEditSyncGoogle.Properties.NullValuePrompt = resources.GetString("spinEditSyncGoogle.Properties.NullValuePrompt");
            this.spinEditSyncGoogle.EditValueChanged += new System.EventHandler(this.spinEditSyncGoogle_EditValueChanged);
            // 
            // labelControl18
            // 
            this.labelControl18.AccessibleDescription = null;
            this.labelControl18.AccessibleName = null;
            resources.ApplyResources(this.labelControl18, "labelControl18");
            this.labelControl18.Name = "labelControl18";
            // 
            // xtraTabPageSettings
            // 
            this.xtraTabPageSettings.AccessibleDescription = null;
            this.xtraTabPageSettings.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPageSettings, "xtraTabPageSettings");
            this.xtraTabPageSettings.BackgroundImage = null;
            this.xtraTabPageSettings.Controls.Add(this.layoutControl4);
            this.xtraTabPageSettings.Font = null;
            this.xtraTabPageSettings.Name = "xtraTabPageSettings";
            // 
            // layoutControl4
            // 
            this.layoutControl4.AccessibleDescription = null;
            this.layoutControl4.AccessibleName = null;
            resources.ApplyResources(this.layoutControl4, "layoutControl4");
            this.layoutControl4.BackgroundImage = null;
            this.layoutControl4.Controls.Add(this.groupControl4);
            this.layoutControl4.Font = null;
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.Root = this.layoutControlGroup4;
            // 
            // groupControl4
            // 
            this.groupControl4.AccessibleDescription = null;
            this.groupControl4.AccessibleName = null;
            resources.ApplyResources(this.groupControl4, "groupControl4");
            this.groupControl4.Controls.Add(this.layoutControl5);
            this.groupControl4.Name = "groupControl4";
            // 
            // layoutControl5
            // 
            this.layoutControl5.AccessibleDescription = null;
            this.layoutControl5.AccessibleName = null;
            resources.ApplyResources(this.layoutControl5, "layoutControl5");
            this.layoutControl5.BackgroundImage = null;
            this.layoutControl5.Controls.Add(this.simpleButtonNetPwd);
            this.layoutControl5.Controls.Add(this.simpleButtonBackupUpdate);
            this.layoutControl5.Controls.Add(this.spinEditBackupGens);
            this.layoutControl5.Controls.Add(this.spinEditBackupInterval);
            this.layoutControl5.Controls.Add(this.simpleButtonBackupDir);
            this.layoutControl5.Controls.Add(this.textEditBackupDir);
            this.layoutControl5.Controls.Add(this.checkEditBackup);
            this.layoutControl5.Font = null;
            this.layoutControl5.Name = "layoutControl5";
            this.layoutControl5.Root = this.layoutControlGroup5;
            // 
            // simpleButtonNetPwd
            // 
            this.simpleButtonNetPwd.AccessibleDescription = null;
            this.simpleButtonNetPwd.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonNetPwd, "simpleButtonNetPwd");
            this.simpleButtonNetPwd.BackgroundImage = null;
            this.simpleButtonNetPwd.Name = "simpleButtonNetPwd";
            this.simpleButtonNetPwd.StyleController = this.layoutControl5;
            this.simpleButtonNetPwd.Click += new System.EventHandler(this.simpleButtonNetPwd_Click);
            // 
            // simpleButtonBackupUpdate
            // 
            this.simpleButtonBackupUpdate.AccessibleDescription = null;
            this.simpleButtonBackupUpdate.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonBackupUpdate, "simpleButtonBackupUpdate");
            this.simpleButtonBackupUpdate.BackgroundImage = null;
            this.simpleButtonBackupUpdate.Name = "simpleButtonBackupUpdate";
            this.simpleButtonBackupUpdate.StyleController = this.layoutControl5;
            this.simpleButtonBackupUpdate.Click += new System.EventHandler(this.simpleButtonBackupUpdate_Click);
            // 
            // spinEditBackupGens
            // 
            resources.ApplyResources(this.spinEditBackupGens, "spinEditBackupGens");
            this.spinEditBackupGens.BackgroundImage = null;
            this.spinEditBackupGens.Name = "spinEditBackupGens";
            this.spinEditBackupGens.Properties.AccessibleDescription = null;
            this.spinEditBackupGens.Properties.AccessibleName = null;
            this.spinEditBackupGens.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditBackupGens.Properties.AutoHeight")));
            this.spinEditBackupGens.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditBackupGens.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditBackupGens.Properties.Mask.AutoComplete")));
            this.spinEditBackupGens.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditBackupGens.Properties.Mask.BeepOnError")));
            this.spinEditBackupGens.Properties.Mask.EditMask = resources.GetString("spinEditBackupGens.Properties.Mask.EditMask");
            this.spinEditBackupGens.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditBackupGens.Properties.Mask.IgnoreMaskBlank")));
            this.spinEditBackupGens.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditBackupGens.Properties.Mask.MaskType")));
            this.spinEditBackupGens.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditBackupGens.Properties.Mask.PlaceHolder")));
            this.spinEditBackupGens.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditBackupGens.Properties.Mask.SaveLiteral")));
            this.spinEditBackupGens.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditBackupGens.Properties.Mask.ShowPlaceHolders")));
            this.spinEditBackupGens.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditBackupGens.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEditBackupGens.Properties.NullValuePrompt = resources.GetString("spinEditBackupGens.Properties.NullValuePrompt");
            this.spinEditBackupGens.StyleController = this.layoutControl5;
            this.spinEditBackupGens.EditValueChanged += new System.EventHandler(this.spinEditBackupGens_EditValueChanged);
            // 
            // spinEditBackupInterval
            // 
            resources.ApplyResources(this.spinEditBackupInterval, "spinEditBackupInterval");
            this.spinEditBackupInterval.BackgroundImage = null;
            this.spinEditBackupInterval.Name = "spinEditBackupInterval";
            this.spinEditBackupInterval.Properties.AccessibleDescription = null;
            this.spinEditBackupInterval.Properties.AccessibleName = null;
            this.spinEditBackupInterval.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditBackupInterval.Properties.AutoHeight")));
            this.spinEditBackupInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditBackupInterval.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditBackupInterval.Properties.Mask.AutoComplete")));
            this.spinEditBackupInterval.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditBackupInterval.Properties.Mask.BeepOnError")));
            this.spinEditBackupInterval.Properties.Mask.EditMask = resources.GetString("spinEditBackupInterval.Properties.Mask.EditMask");
            this.spinEditBackupInterval.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditBackupInterval.Properties.Mask.IgnoreMaskBlank")));
            this.spinEditBackupInterval.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditBackupInterval.Properties.Mask.MaskType")));
            this.spinEditBackupInterval.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditBackupInterval.Properties.Mask.PlaceHolder")));
            this.spinEditBackupInterval.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditBackupInterval.Properties.Mask.SaveLiteral")));
            this.spinEditBackupInterval.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditBackupInterval.Properties.Mask.ShowPlaceHolders")));
            this.spinEditBackupInterval.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditBackupInterval.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEditBackupInterval.Properties.NullValuePrompt = resources.GetString("spinEditBackupInterval.Properties.NullValuePrompt");
            this.spinEditBackupInterval.StyleController = this.layoutControl5;
            this.spinEditBackupInterval.EditValueChanged += new System.EventHandler(this.spinEditBackupInterval_EditValueChanged);
            // 
            // simpleButtonBackupDir
            // 
            this.simpleButtonBackupDir.AccessibleDescription = null;
            this.simpleButtonBackupDir.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonBackupDir, "simpleButtonBackupDir");
            this.simpleButtonBackupDir.BackgroundImage = null;
            this.simpleButtonBackupDir.Name = "simpleButtonBackupDir";
            this.simpleButtonBackupDir.StyleController = this.layoutControl5;
            this.simpleButtonBackupDir.Click += new System.EventHandler(this.simpleButtonBackupDir_Click);
            // 
            // textEditBackupDir
            // 
            resources.ApplyResources(this.textEditBackupDir, "textEditBackupDir");
            this.textEditBackupDir.BackgroundImage = null;
            this.textEditBackupDir.EditValue = null;
            this.textEditBackupDir.Name = "textEditBackupDir";
            this.textEditBackupDir.Properties.AccessibleDescription = null;
            this.textEditBackupDir.Properties.AccessibleName = null;
            this.textEditBackupDir.Properties.AutoHeight = ((bool)(resources.GetObject("textEditBackupDir.Properties.AutoHeight")));
            this.textEditBackupDir.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditBackupDir.Properties.Mask.AutoComplete")));
            this.textEditBackupDir.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditBackupDir.Properties.Mask.BeepOnError")));
            this.textEditBackupDir.Properties.Mask.EditMask = resources.GetString("textEditBackupDir.Properties.Mask.EditMask");
            this.textEditBackupDir.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditBackupDir.Properties.Mask.IgnoreMaskBlank")));
            this.textEditBackupDir.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditBackupDir.Properties.Mask.MaskType")));
            this.textEditBackupDir.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditBackupDir.Properties.Mask.PlaceHolder")));
            this.textEditBackupDir.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditBackupDir.Properties.Mask.SaveLiteral")));
            this.textEditBackupDir.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditBackupDir.Properties.Mask.ShowPlaceHolders")));
            this.textEditBackupDir.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditBackupDir.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditBackupDir.Properties.NullValuePrompt = resources.GetString("textEditBackupDir.Properties.NullValuePrompt");
            this.textEditBackupDir.Properties.ReadOnly = true;
            this.textEditBackupDir.StyleController = this.layoutControl5;
            this.textEditBackupDir.EditValueChanged += new System.EventHandler(this.textEditBackupDir_EditValueChanged);
            // 
            // checkEditBackup
            // 
            resources.ApplyResources(this.checkEditBackup, "checkEditBackup");
            this.checkEditBackup.BackgroundImage = null;
            this.checkEditBackup.Name = "checkEditBackup";
            this.checkEditBackup.Properties.AccessibleDescription = null;
            this.checkEditBackup.Properties.AccessibleName = null;
            this.checkEditBackup.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditBackup.Properties.AutoHeight")));
            this.checkEditBackup.Properties.Caption = resources.GetString("checkEditBackup.Properties.Caption");
            this.checkEditBackup.Properties.DisplayValueChecked = resources.GetString("checkEditBackup.Properties.DisplayValueChecked");
            this.checkEditBackup.Properties.DisplayValueGrayed = resources.GetString("checkEditBackup.Properties.DisplayValueGrayed");
            this.checkEditBackup.Properties.DisplayValueUnchecked = resources.GetString("checkEditBackup.Properties.DisplayValueUnchecked");
            this.checkEditBackup.StyleController = this.layoutControl5;
            this.checkEditBackup.CheckedChanged += new System.EventHandler(this.checkEditBackup_CheckedChanged);
            // 
            // layoutControlGroup5
            // 
            resources.ApplyResources(this.layoutControlGroup5, "layoutControlGroup5");
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem16,
            this.layoutControlItem15,
            this.emptySpaceItem3,
            this.emptySpaceItem11,
            this.emptySpaceItem12,
            this.layoutControlItem29,
            this.emptySpaceItem13,
            this.emptySpaceItem10,
            this.emptySpaceItem14});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup5.Size = new System.Drawing.Size(738, 505);
            this.layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.checkEditBackup;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(718, 22);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.textEditBackupDir;
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 22);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(605, 24);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(128, 13);
            this.layoutControlItem12.TextToControlDistance = 5;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.simpleButtonBackupDir;
            resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
            this.layoutControlItem13.Location = new System.Drawing.Point(605, 22);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(113, 72);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextToControlDistance = 0;
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.spinEditBackupInterval;
            resources.ApplyResources(this.layoutControlItem14, "layoutControlItem14");
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 46);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(187, 24);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(128, 13);
            this.layoutControlItem14.TextToControlDistance = 5;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.simpleButtonBackupUpdate;
            resources.ApplyResources(this.layoutControlItem16, "layoutControlItem16");
            this.layoutControlItem16.Location = new System.Drawing.Point(552, 105);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(166, 26);
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextToControlDistance = 0;
            this.layoutControlItem16.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.spinEditBackupGens;
            resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 70);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(187, 24);
            this.layoutControlItem15.TextSize = new System.Drawing.Size(128, 13);
            this.layoutControlItem15.TextToControlDistance = 5;
            // 
            // emptySpaceItem3
            // 
            resources.ApplyResources(this.emptySpaceItem3, "emptySpaceItem3");
            this.emptySpaceItem3.Location = new System.Drawing.Point(187, 46);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(418, 48);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem11
            // 
            resources.ApplyResources(this.emptySpaceItem11, "emptySpaceItem11");
            this.emptySpaceItem11.Location = new System.Drawing.Point(0, 94);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(718, 11);
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem12
            // 
            resources.ApplyResources(this.emptySpaceItem12, "emptySpaceItem12");
            this.emptySpaceItem12.Location = new System.Drawing.Point(0, 105);
            this.emptySpaceItem12.Name = "emptySpaceItem12";
            this.emptySpaceItem12.Size = new System.Drawing.Size(552, 26);
            this.emptySpaceItem12.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.simpleButtonNetPwd;
            resources.ApplyResources(this.layoutControlItem29, "layoutControlItem29");
            this.layoutControlItem29.Location = new System.Drawing.Point(0, 171);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(301, 26);
            this.layoutControlItem29.TextSize = new System.Drawing.Size(128, 13);
            this.layoutControlItem29.TextToControlDistance = 5;
            // 
            // emptySpaceItem13
            // 
            resources.ApplyResources(this.emptySpaceItem13, "emptySpaceItem13");
            this.emptySpaceItem13.Location = new System.Drawing.Point(0, 197);
            this.emptySpaceItem13.Name = "emptySpaceItem13";
            this.emptySpaceItem13.Size = new System.Drawing.Size(718, 288);
            this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem10
            // 
            resources.ApplyResources(this.emptySpaceItem10, "emptySpaceItem10");
            this.emptySpaceItem10.Location = new System.Drawing.Point(301, 171);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(417, 26);
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem14
            // 
            resources.ApplyResources(this.emptySpaceItem14, "emptySpaceItem14");
            this.emptySpaceItem14.Location = new System.Drawing.Point(0, 131);
            this.emptySpaceItem14.Name = "emptySpaceItem14";
            this.emptySpaceItem14.Size = new System.Drawing.Size(718, 40);
            this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup4
            // 
            resources.ApplyResources(this.layoutControlGroup4, "layoutControlGroup4");
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup4.Size = new System.Drawing.Size(766, 559);
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.groupControl4;
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(746, 539);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // xtraTabPageLogging
            // 
            this.xtraTabPageLogging.AccessibleDescription = null;
            this.xtraTabPageLogging.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPageLogging, "xtraTabPageLogging");
            this.xtraTabPageLogging.BackgroundImage = null;
            this.xtraTabPageLogging.Controls.Add(this.layoutControl6);
            this.xtraTabPageLogging.Font = null;
            this.xtraTabPageLogging.Name = "xtraTabPageLogging";
            // 
            // layoutControl6
            // 
            this.layoutControl6.AccessibleDescription = null;
            this.layoutControl6.AccessibleName = null;
            resources.ApplyResources(this.layoutControl6, "layoutControl6");
            this.layoutControl6.BackgroundImage = null;
            this.layoutControl6.Controls.Add(this.simpleButtonRefresh);
            this.layoutControl6.Controls.Add(this.simpleButtonClearLog);
            this.layoutControl6.Controls.Add(this.checkEditLogging);
            this.layoutControl6.Controls.Add(this.gridControlLogTable);
            this.layoutControl6.Font = null;
            this.layoutControl6.Name = "layoutControl6";
            this.layoutControl6.Root = this.layoutControlGroup6;
            // 
            // simpleButtonRefresh
            // 
            this.simpleButtonRefresh.AccessibleDescription = null;
            this.simpleButtonRefresh.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonRefresh, "simpleButtonRefresh");
            this.simpleButtonRefresh.BackgroundImage = null;
            this.simpleButtonRefresh.Name = "simpleButtonRefresh";
            this.simpleButtonRefresh.StyleController = this.layoutControl6;
            this.simpleButtonRefresh.Click += new System.EventHandler(this.simpleButtonRefresh_Click);
            // 
            // simpleButtonClearLog
            // 
            this.simpleButtonClearLog.AccessibleDescription = null;
            this.simpleButtonClearLog.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonClearLog, "simpleButtonClearLog");
            this.simpleButtonClearLog.BackgroundImage = null;
            this.simpleButtonClearLog.Name = "simpleButtonClearLog";
            this.simpleButtonClearLog.StyleController = this.layoutControl6;
            this.simpleButtonClearLog.Click += new System.EventHandler(this.simpleButtonClearLog_Click);
            // 
            // checkEditLogging
            // 
            resources.ApplyResources(this.checkEditLogging, "checkEditLogging");
            this.checkEditLogging.BackgroundImage = null;
            this.checkEditLogging.Name = "checkEditLogging";
            this.checkEditLogging.Properties.AccessibleDescription = null;
            this.checkEditLogging.Properties.AccessibleName = null;
            this.checkEditLogging.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditLogging.Properties.AutoHeight")));
            this.checkEditLogging.Properties.Caption = resources.GetString("checkEditLogging.Properties.Caption");
            this.checkEditLogging.Properties.DisplayValueChecked = resources.GetString("checkEditLogging.Properties.DisplayValueChecked");
            this.checkEditLogging.Properties.DisplayValueGrayed = resources.GetString("checkEditLogging.Properties.DisplayValueGrayed");
            this.checkEditLogging.Properties.DisplayValueUnchecked = resources.GetString("checkEditLogging.Properties.DisplayValueUnchecked");
            this.checkEditLogging.StyleController = this.layoutControl6;
            this.checkEditLogging.CheckedChanged += new System.EventHandler(this.checkEditLogging_CheckedChanged);
            // 
            // gridControlLogTable
            // 
            this.gridControlLogTable.AccessibleDescription = null;
            this.gridControlLogTable.AccessibleName = null;
            resources.ApplyResources(this.gridControlLogTable, "gridControlLogTable");
            this.gridControlLogTable.BackgroundImage = null;
            // 
            // 
            // 
            this.gridControlLogTable.EmbeddedNavigator.AccessibleDescription = null;
            this.gridControlLogTable.EmbeddedNavigator.AccessibleName = null;
            this.gridControlLogTable.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlLogTable.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlLogTable.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlLogTable.EmbeddedNavigator.Anchor")));
            this.gridControlLogTable.EmbeddedNavigator.BackgroundImage = null;
            this.gridControlLogTable.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlLogTable.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlLogTable.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlLogTable.EmbeddedNavigator.ImeMode")));
            this.gridControlLogTable.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlLogTable.EmbeddedNavigator.TextLocation")));
            this.gridControlLogTable.EmbeddedNavigator.ToolTip = resources.GetString("gridControlLogTable.EmbeddedNavigator.ToolTip");
            this.gridControlLogTable.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlLogTable.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlLogTable.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlLogTable.EmbeddedNavigator.ToolTipTitle");
            this.gridControlLogTable.Font = null;
            this.gridControlLogTable.MainView = this.gridView1;
            this.gridControlLogTable.Name = "gridControlLogTable";
            this.gridControlLogTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.CHANGEDATE,
            this.LASTMODIFIED,
            this.SUBJECT,
            this.FOLDERTYPE,
            this.OID,
            this.USERNAME,
            this.DOINGACTION});
            this.gridView1.GridControl = this.gridControlLogTable;
            this.gridView1.GroupCount = 1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.CHANGEDATE, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // CHANGEDATE
            // 
            resources.ApplyResources(this.CHANGEDATE, "CHANGEDATE");
            this.CHANGEDATE.DisplayFormat.FormatString = "G";
            this.CHANGEDATE.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.CHANGEDATE.FieldName = "CHANGEDATE";
            this.CHANGEDATE.Name = "CHANGEDATE";
            this.CHANGEDATE.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.CHANGEDATE.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            // 
            // LASTMODIFIED
            // 
            resources.ApplyResources(this.LASTMODIFIED, "LASTMODIFIED");
            this.LASTMODIFIED.DisplayFormat.FormatString = "G";
            this.LASTMODIFIED.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.LASTMODIFIED.FieldName = "LASTMODIFIED";
            this.LASTMODIFIED.Name = "LASTMODIFIED";
            this.LASTMODIFIED.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            // 
            // SUBJECT
            // 
            resources.ApplyResources(this.SUBJECT, "SUBJECT");
            this.SUBJECT.FieldName = "SUBJECT";
            this.SUBJECT.Name = "SUBJECT";
            this.SUBJECT.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // FOLDERTYPE
            // 
            resources.ApplyResources(this.FOLDERTYPE, "FOLDERTYPE");
            this.FOLDERTYPE.FieldName = "FOLDERTYPE";
            this.FOLDERTYPE.Name = "FOLDERTYPE";
            this.FOLDERTYPE.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // OID
            // 
            resources.ApplyResources(this.OID, "OID");
            this.OID.FieldName = "OID";
            this.OID.Name = "OID";
            this.OID.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // USERNAME
            // 
            resources.ApplyResources(this.USERNAME, "USERNAME");
            this.USERNAME.FieldName = "USERNAME";
            this.USERNAME.Name = "USERNAME";
            this.USERNAME.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // DOINGACTION
            // 
            resources.ApplyResources(this.DOINGACTION, "DOINGACTION");
            this.DOINGACTION.FieldName = "DOINGACTION";
            this.DOINGACTION.Name = "DOINGACTION";
            this.DOINGACTION.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // layoutControlGroup6
            // 
            resources.ApplyResources(this.layoutControlGroup6, "layoutControlGroup6");
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem18,
            this.emptySpaceItem6,
            this.layoutControlItem20,
            this.layoutControlItem19,
            this.layoutControlItem21});
            this.layoutControlGroup6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup6.Size = new System.Drawing.Size(766, 559);
            this.layoutControlGroup6.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.gridControlLogTable;
            resources.ApplyResources(this.layoutControlItem18, "layoutControlItem18");
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(746, 513);
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextToControlDistance = 0;
            this.layoutControlItem18.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            resources.ApplyResources(this.emptySpaceItem6, "emptySpaceItem6");
            this.emptySpaceItem6.Location = new System.Drawing.Point(177, 0);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(327, 26);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.checkEditLogging;
            resources.ApplyResources(this.layoutControlItem20, "layoutControlItem20");
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(177, 26);
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextToControlDistance = 0;
            this.layoutControlItem20.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.simpleButtonClearLog;
            resources.ApplyResources(this.layoutControlItem19, "layoutControlItem19");
            this.layoutControlItem19.Location = new System.Drawing.Point(631, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(115, 26);
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextToControlDistance = 0;
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.simpleButtonRefresh;
            resources.ApplyResources(this.layoutControlItem21, "layoutControlItem21");
            this.layoutControlItem21.Location = new System.Drawing.Point(504, 0);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(127, 26);
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextToControlDistance = 0;
            this.layoutControlItem21.TextVisible = false;
            // 
            // xtraTabPageBackupRestore
            // 
            this.xtraTabPageBackupRestore.AccessibleDescription = null;
            this.xtraTabPageBackupRestore.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPageBackupRestore, "xtraTabPageBackupRestore");
            this.xtraTabPageBackupRestore.BackgroundImage = null;
            this.xtraTabPageBackupRestore.Controls.Add(this.layoutControl7);
            this.xtraTabPageBackupRestore.Font = null;
            this.xtraTabPageBackupRestore.Name = "xtraTabPageBackupRestore";
            // 
            // layoutControl7
            // 
            this.layoutControl7.AccessibleDescription = null;
            this.layoutControl7.AccessibleName = null;
            resources.ApplyResources(this.layoutControl7, "layoutControl7");
            this.layoutControl7.BackgroundImage = null;
            this.layoutControl7.Controls.Add(this.labelControlInfo);
            this.layoutControl7.Controls.Add(this.simpleButtonRestore);
            this.layoutControl7.Controls.Add(this.simpleButtonChange);
            this.layoutControl7.Controls.Add(this.textEditDestinationDatabase);
            this.layoutControl7.Controls.Add(this.gridControlRestoreBackup);
            this.layoutControl7.Controls.Add(this.textEditBackupFolder);
            this.layoutControl7.Controls.Add(this.simpleButtonBrowse);
            this.layoutControl7.Font = null;
            this.layoutControl7.Name = "layoutControl7";
            this.layoutControl7.Root = this.layoutControlGroup7;
            // 
            // labelControlInfo
            // 
            this.labelControlInfo.AccessibleDescription = null;
            this.labelControlInfo.AccessibleName = null;
            resources.ApplyResources(this.labelControlInfo, "labelControlInfo");
            this.labelControlInfo.Name = "labelControlInfo";
            this.labelControlInfo.StyleController = this.layoutControl7;
            // 
            // simpleButtonRestore
            // 
            this.simpleButtonRestore.AccessibleDescription = null;
            this.simpleButtonRestore.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonRestore, "simpleButtonRestore");
            this.simpleButtonRestore.BackgroundImage = null;
            this.simpleButtonRestore.Name = "simpleButtonRestore";
            this.simpleButtonRestore.StyleController = this.layoutControl7;
            this.simpleButtonRestore.Click += new System.EventHandler(this.simpleButtonRestore_Click);
            // 
            // simpleButtonChange
            // 
            this.simpleButtonChange.AccessibleDescription = null;
            this.simpleButtonChange.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonChange, "simpleButtonChange");
            this.simpleButtonChange.BackgroundImage = null;
            this.simpleButtonChange.Name = "simpleButtonChange";
            this.simpleButtonChange.StyleController = this.layoutControl7;
            this.simpleButtonChange.Click += new System.EventHandler(this.simpleButtonChange_Click);
            // 
            // textEditDestinationDatabase
            // 
            resources.ApplyResources(this.textEditDestinationDatabase, "textEditDestinationDatabase");
            this.textEditDestinationDatabase.BackgroundImage = null;
            this.textEditDestinationDatabase.EditValue = null;
            this.textEditDestinationDatabase.Name = "textEditDestinationDatabase";
            this.textEditDestinationDatabase.Properties.AccessibleDescription = null;
            this.textEditDestinationDatabase.Properties.AccessibleName = null;
            this.textEditDestinationDatabase.Properties.AutoHeight = ((bool)(resources.GetObject("textEditDestinationDatabase.Properties.AutoHeight")));
            this.textEditDestinationDatabase.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditDestinationDatabase.Properties.Mask.AutoComplete")));
            this.textEditDestinationDatabase.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditDestinationDatabase.Properties.Mask.BeepOnError")));
            this.textEditDestinationDatabase.Properties.Mask.EditMask = resources.GetString("textEditDestinationDatabase.Properties.Mask.EditMask");
            this.textEditDestinationDatabase.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditDestinationDatabase.Properties.Mask.IgnoreMaskBlank")));
            this.textEditDestinationDatabase.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditDestinationDatabase.Properties.Mask.MaskType")));
            this.textEditDestinationDatabase.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditDestinationDatabase.Properties.Mask.PlaceHolder")));
            this.textEditDestinationDatabase.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditDestinationDatabase.Properties.Mask.SaveLiteral")));
            this.textEditDestinationDatabase.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditDestinationDatabase.Properties.Mask.ShowPlaceHolders")));
            this.textEditDestinationDatabase.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditDestinationDatabase.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditDestinationDatabase.Properties.NullValuePrompt = resources.GetString("textEditDestinationDatabase.Properties.NullValuePrompt");
            this.textEditDestinationDatabase.StyleController = this.layoutControl7;
            // 
            // gridControlRestoreBackup
            // 
            this.gridControlRestoreBackup.AccessibleDescription = null;
            this.gridControlRestoreBackup.AccessibleName = null;
            resources.ApplyResources(this.gridControlRestoreBackup, "gridControlRestoreBackup");
            this.gridControlRestoreBackup.BackgroundImage = null;
            // 
            // 
            // 
            this.gridControlRestoreBackup.EmbeddedNavigator.AccessibleDescription = null;
            this.gridControlRestoreBackup.EmbeddedNavigator.AccessibleName = null;
            this.gridControlRestoreBackup.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlRestoreBackup.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlRestoreBackup.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlRestoreBackup.EmbeddedNavigator.Anchor")));
            this.gridControlRestoreBackup.EmbeddedNavigator.BackgroundImage = null;
            this.gridControlRestoreBackup.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlRestoreBackup.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlRestoreBackup.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlRestoreBackup.EmbeddedNavigator.ImeMode")));
            this.gridControlRestoreBackup.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlRestoreBackup.EmbeddedNavigator.TextLocation")));
            this.gridControlRestoreBackup.EmbeddedNavigator.ToolTip = resources.GetString("gridControlRestoreBackup.EmbeddedNavigator.ToolTip");
            this.gridControlRestoreBackup.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlRestoreBackup.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlRestoreBackup.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlRestoreBackup.EmbeddedNavigator.ToolTipTitle");
            this.gridControlRestoreBackup.Font = null;
            this.gridControlRestoreBackup.MainView = this.gridView2;
            this.gridControlRestoreBackup.Name = "gridControlRestoreBackup";
            this.gridControlRestoreBackup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2,
            this.gridView3});
            // 
            // gridView2
            // 
            resources.ApplyResources(this.gridView2, "gridView2");
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Filename,
            this.BackupTime,
            this.Compressed});
            this.gridView2.GridControl = this.gridControlRestoreBackup;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.BackupTime, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView2_FocusedRowChanged);
            // 
            // Filename
            // 
            resources.ApplyResources(this.Filename, "Filename");
            this.Filename.FieldName = "FullName";
            this.Filename.Name = "Filename";
            // 
            // BackupTime
            // 
            resources.ApplyResources(this.BackupTime, "BackupTime");
            this.BackupTime.DisplayFormat.FormatString = "f";
            this.BackupTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.BackupTime.FieldName = "LastWriteTime";
            this.BackupTime.Name = "BackupTime";
            this.BackupTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // Compressed
            // 
            resources.ApplyResources(this.Compressed, "Compressed");
            this.Compressed.FieldName = "Extension";
            this.Compressed.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.Compressed.Name = "Compressed";
            // 
            // gridView3
            // 
            resources.ApplyResources(this.gridView3, "gridView3");
            this.gridView3.GridControl = this.gridControlRestoreBackup;
            this.gridView3.Name = "gridView3";
            // 
            // textEditBackupFolder
            // 
            resources.ApplyResources(this.textEditBackupFolder, "textEditBackupFolder");
            this.textEditBackupFolder.BackgroundImage = null;
            this.textEditBackupFolder.EditValue = null;
            this.textEditBackupFolder.Name = "textEditBackupFolder";
            this.textEditBackupFolder.Properties.AccessibleDescription = null;
            this.textEditBackupFolder.Properties.AccessibleName = null;
            this.textEditBackupFolder.Properties.AutoHeight = ((bool)(resources.GetObject("textEditBackupFolder.Properties.AutoHeight")));
            this.textEditBackupFolder.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditBackupFolder.Properties.Mask.AutoComplete")));
            this.textEditBackupFolder.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditBackupFolder.Properties.Mask.BeepOnError")));
            this.textEditBackupFolder.Properties.Mask.EditMask = resources.GetString("textEditBackupFolder.Properties.Mask.EditMask");
            this.textEditBackupFolder.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditBackupFolder.Properties.Mask.IgnoreMaskBlank")));
            this.textEditBackupFolder.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditBackupFolder.Properties.Mask.MaskType")));
            this.textEditBackupFolder.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditBackupFolder.Properties.Mask.PlaceHolder")));
            this.textEditBackupFolder.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditBackupFolder.Properties.Mask.SaveLiteral")));
            this.textEditBackupFolder.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditBackupFolder.Properties.Mask.ShowPlaceHolders")));
            this.textEditBackupFolder.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditBackupFolder.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditBackupFolder.Properties.NullValuePrompt = resources.GetString("textEditBackupFolder.Properties.NullValuePrompt");
            this.textEditBackupFolder.Properties.ReadOnly = true;
            this.textEditBackupFolder.StyleController = this.layoutControl7;
            // 
            // simpleButtonBrowse
            // 
            this.simpleButtonBrowse.AccessibleDescription = null;
            this.simpleButtonBrowse.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonBrowse, "simpleButtonBrowse");
            this.simpleButtonBrowse.BackgroundImage = null;
            this.simpleButtonBrowse.Name = "simpleButtonBrowse";
            this.simpleButtonBrowse.StyleController = this.layoutControl7;
            this.simpleButtonBrowse.Click += new System.EventHandler(this.simpleButtonBrowse_Click);
            // 
            // layoutControlGroup7
            // 
            resources.ApplyResources(this.layoutControlGroup7, "layoutControlGroup7");
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.layoutControlItem24,
            this.layoutControlItem25,
            this.layoutControlItem26,
            this.layoutControlItem27,
            this.emptySpaceItem9,
            this.layoutControlItem28,
            this.emptySpaceItem8,
            this.emptySpaceItem7});
            this.layoutControlGroup7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup7.Name = "layoutControlGroup7";
            this.layoutControlGroup7.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup7.Size = new System.Drawing.Size(766, 559);
            this.layoutControlGroup7.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.textEditBackupFolder;
            resources.ApplyResources(this.layoutControlItem22, "layoutControlItem22");
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem22.MaxSize = new System.Drawing.Size(0, 26);
            this.layoutControlItem22.MinSize = new System.Drawing.Size(165, 26);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(596, 26);
            this.layoutControlItem22.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(106, 13);
            this.layoutControlItem22.TextToControlDistance = 5;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.simpleButtonBrowse;
            resources.ApplyResources(this.layoutControlItem23, "layoutControlItem23");
            this.layoutControlItem23.Location = new System.Drawing.Point(596, 0);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(150, 26);
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextToControlDistance = 0;
            this.layoutControlItem23.TextVisible = false;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.gridControlRestoreBackup;
            resources.ApplyResources(this.layoutControlItem24, "layoutControlItem24");
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem24.MinSize = new System.Drawing.Size(111, 40);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(746, 390);
            this.layoutControlItem24.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem24.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem24.TextSize = new System.Drawing.Size(106, 13);
            this.layoutControlItem24.TextToControlDistance = 5;
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.textEditDestinationDatabase;
            resources.ApplyResources(this.layoutControlItem25, "layoutControlItem25");
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 469);
            this.layoutControlItem25.MaxSize = new System.Drawing.Size(0, 42);
            this.layoutControlItem25.MinSize = new System.Drawing.Size(111, 42);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(598, 44);
            this.layoutControlItem25.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem25.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem25.TextSize = new System.Drawing.Size(106, 13);
            this.layoutControlItem25.TextToControlDistance = 5;
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.simpleButtonChange;
            resources.ApplyResources(this.layoutControlItem26, "layoutControlItem26");
            this.layoutControlItem26.Location = new System.Drawing.Point(598, 469);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(148, 44);
            this.layoutControlItem26.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem26.TextSize = new System.Drawing.Size(106, 13);
            this.layoutControlItem26.TextToControlDistance = 5;
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.simpleButtonRestore;
            resources.ApplyResources(this.layoutControlItem27, "layoutControlItem27");
            this.layoutControlItem27.Location = new System.Drawing.Point(598, 513);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(148, 26);
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextToControlDistance = 0;
            this.layoutControlItem27.TextVisible = false;
            // 
            // emptySpaceItem9
            // 
            resources.ApplyResources(this.emptySpaceItem9, "emptySpaceItem9");
            this.emptySpaceItem9.Location = new System.Drawing.Point(0, 513);
            this.emptySpaceItem9.MaxSize = new System.Drawing.Size(0, 26);
            this.emptySpaceItem9.MinSize = new System.Drawing.Size(10, 26);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(598, 26);
            this.emptySpaceItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem28.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem28.Control = this.labelControlInfo;
            resources.ApplyResources(this.layoutControlItem28, "layoutControlItem28");
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 426);
            this.layoutControlItem28.MaxSize = new System.Drawing.Size(174, 33);
            this.layoutControlItem28.MinSize = new System.Drawing.Size(174, 33);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(746, 33);
            this.layoutControlItem28.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem28.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem28.TextSize = new System.Drawing.Size(106, 13);
            this.layoutControlItem28.TextToControlDistance = 5;
            // 
            // emptySpaceItem8
            // 
            resources.ApplyResources(this.emptySpaceItem8, "emptySpaceItem8");
            this.emptySpaceItem8.Location = new System.Drawing.Point(0, 459);
            this.emptySpaceItem8.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem8.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(746, 10);
            this.emptySpaceItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            resources.ApplyResources(this.emptySpaceItem7, "emptySpaceItem7");
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 416);
            this.emptySpaceItem7.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem7.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(746, 10);
            this.emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // xtraTabPageIntegrate
            // 
            this.xtraTabPageIntegrate.AccessibleDescription = null;
            this.xtraTabPageIntegrate.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPageIntegrate, "xtraTabPageIntegrate");
            this.xtraTabPageIntegrate.BackgroundImage = null;
            this.xtraTabPageIntegrate.Controls.Add(this.labelControl6);
            this.xtraTabPageIntegrate.Controls.Add(this.labelControlImportProgress);
            this.xtraTabPageIntegrate.Controls.Add(this.progressBarControlImport);
            this.xtraTabPageIntegrate.Controls.Add(this.labelControl11);
            this.xtraTabPageIntegrate.Controls.Add(this.labelControl8);
            this.xtraTabPageIntegrate.Controls.Add(this.simpleButtonStartImport);
            this.xtraTabPageIntegrate.Controls.Add(this.groupControlIntegrate);
            this.xtraTabPageIntegrate.Controls.Add(this.labelControl4);
            this.xtraTabPageIntegrate.Controls.Add(this.groupControl5);
            this.xtraTabPageIntegrate.Controls.Add(this.labelControl1);
            this.xtraTabPageIntegrate.Font = null;
            this.xtraTabPageIntegrate.Name = "xtraTabPageIntegrate";
            // 
            // labelControl6
            // 
            this.labelControl6.AccessibleDescription = null;
            this.labelControl6.AccessibleName = null;
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // labelControlImportProgress
            // 
            this.labelControlImportProgress.AccessibleDescription = null;
            this.labelControlImportProgress.AccessibleName = null;
            resources.ApplyResources(this.labelControlImportProgress, "labelControlImportProgress");
            this.labelControlImportProgress.Name = "labelControlImportProgress";
            // 
            // progressBarControlImport
            // 
            resources.ApplyResources(this.progressBarControlImport, "progressBarControlImport");
            this.progressBarControlImport.BackgroundImage = null;
            this.progressBarControlImport.Name = "progressBarControlImport";
            this.progressBarControlImport.Properties.AccessibleDescription = null;
            this.progressBarControlImport.Properties.AccessibleName = null;
            this.progressBarControlImport.Properties.AutoHeight = ((bool)(resources.GetObject("progressBarControlImport.Properties.AutoHeight")));
            this.progressBarControlImport.Properties.Step = 1;
            // 
            // labelControl11
            // 
            this.labelControl11.AccessibleDescription = null;
            this.labelControl11.AccessibleName = null;
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.Appearance.Options.UseForeColor = true;
            this.labelControl11.Name = "labelControl11";
            // 
            // labelControl8
            // 
            this.labelControl8.AccessibleDescription = null;
            this.labelControl8.AccessibleName = null;
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Appearance.Options.UseForeColor = true;
            this.labelControl8.Name = "labelControl8";
            // 
            // simpleButtonStartImport
            // 
            this.simpleButtonStartImport.AccessibleDescription = null;
            this.simpleButtonStartImport.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonStartImport, "simpleButtonStartImport");
            this.simpleButtonStartImport.BackgroundImage = null;
            this.simpleButtonStartImport.Name = "simpleButtonStartImport";
            this.simpleButtonStartImport.Click += new System.EventHandler(this.simpleButtonStartImport_Click);
            // 
            // groupControlIntegrate
            // 
            this.groupControlIntegrate.AccessibleDescription = null;
            this.groupControlIntegrate.AccessibleName = null;
            resources.ApplyResources(this.groupControlIntegrate, "groupControlIntegrate");
            this.groupControlIntegrate.Controls.Add(this.labelControlImportError);
            this.groupControlIntegrate.Controls.Add(this.simpleButtonChooseImport);
            this.groupControlIntegrate.Controls.Add(this.labelControlImportLastMod);
            this.groupControlIntegrate.Controls.Add(this.labelControl7);
            this.groupControlIntegrate.Controls.Add(this.labelControlImportItemCount);
            this.groupControlIntegrate.Controls.Add(this.labelControl9);
            this.groupControlIntegrate.Controls.Add(this.textEditImportLocation);
            this.groupControlIntegrate.Controls.Add(this.labelControl10);
            this.groupControlIntegrate.Name = "groupControlIntegrate";
            // 
            // labelControlImportError
            // 
            this.labelControlImportError.AccessibleDescription = null;
            this.labelControlImportError.AccessibleName = null;
            resources.ApplyResources(this.labelControlImportError, "labelControlImportError");
            this.labelControlImportError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControlImportError.Appearance.Options.UseForeColor = true;
            this.labelControlImportError.Name = "labelControlImportError";
            // 
            // simpleButtonChooseImport
            // 
            this.simpleButtonChooseImport.AccessibleDescription = null;
            this.simpleButtonChooseImport.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonChooseImport, "simpleButtonChooseImport");
            this.simpleButtonChooseImport.BackgroundImage = null;
            this.simpleButtonChooseImport.Name = "simpleButtonChooseImport";
            this.simpleButtonChooseImport.Click += new System.EventHandler(this.simpleButtonChooseImport_Click);
            // 
            // labelControlImportLastMod
            // 
            this.labelControlImportLastMod.AccessibleDescription = null;
            this.labelControlImportLastMod.AccessibleName = null;
            resources.ApplyResources(this.labelControlImportLastMod, "labelControlImportLastMod");
            this.labelControlImportLastMod.Name = "labelControlImportLastMod";
            // 
            // labelControl7
            // 
            this.labelControl7.AccessibleDescription = null;
            this.labelControl7.AccessibleName = null;
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // labelControlImportItemCount
            // 
            this.labelControlImportItemCount.AccessibleDescription = null;
            this.labelControlImportItemCount.AccessibleName = null;
            resources.ApplyResources(this.labelControlImportItemCount, "labelControlImportItemCount");
            this.labelControlImportItemCount.Name = "labelControlImportItemCount";
            // 
            // labelControl9
            // 
            this.labelControl9.AccessibleDescription = null;
            this.labelControl9.AccessibleName = null;
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // textEditImportLocation
            // 
            resources.ApplyResources(this.textEditImportLocation, "textEditImportLocation");
            this.textEditImportLocation.BackgroundImage = null;
            this.textEditImportLocation.EditValue = null;
            this.textEditImportLocation.Name = "textEditImportLocation";
            this.textEditImportLocation.Properties.AccessibleDescription = null;
            this.textEditImportLocation.Properties.AccessibleName = null;
            this.textEditImportLocation.Properties.AutoHeight = ((bool)(resources.GetObject("textEditImportLocation.Properties.AutoHeight")));
            this.textEditImportLocation.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditImportLocation.Properties.Mask.AutoComplete")));
            this.textEditImportLocation.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditImportLocation.Properties.Mask.BeepOnError")));
            this.textEditImportLocation.Properties.Mask.EditMask = resources.GetString("textEditImportLocation.Properties.Mask.EditMask");
            this.textEditImportLocation.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditImportLocation.Properties.Mask.IgnoreMaskBlank")));
            this.textEditImportLocation.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditImportLocation.Properties.Mask.MaskType")));
            this.textEditImportLocation.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditImportLocation.Properties.Mask.PlaceHolder")));
            this.textEditImportLocation.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditImportLocation.Properties.Mask.SaveLiteral")));
            this.textEditImportLocation.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditImportLocation.Properties.Mask.ShowPlaceHolders")));
            this.textEditImportLocation.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditImportLocation.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditImportLocation.Properties.NullValuePrompt = resources.GetString("textEditImportLocation.Properties.NullValuePrompt");
            this.textEditImportLocation.Properties.ReadOnly = true;
            // 
            // labelControl10
            // 
            this.labelControl10.AccessibleDescription = null;
            this.labelControl10.AccessibleName = null;
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.Name = "labelControl10";
            // 
            // labelControl4
            // 
            this.labelControl4.AccessibleDescription = null;
            this.labelControl4.AccessibleName = null;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Name = "labelControl4";
            // 
            // groupControl5
            // 
            this.groupControl5.AccessibleDescription = null;
            this.groupControl5.AccessibleName = null;
            resources.ApplyResources(this.groupControl5, "groupControl5");
            this.groupControl5.Controls.Add(this.labelControlServerError);
            this.groupControl5.Controls.Add(this.labelControlServerLastMod);
            this.groupControl5.Controls.Add(this.labelControl5);
            this.groupControl5.Controls.Add(this.labelControlServerItemCount);
            this.groupControl5.Controls.Add(this.labelControl3);
            this.groupControl5.Controls.Add(this.textEditServerLocation);
            this.groupControl5.Controls.Add(this.labelControl2);
            this.groupControl5.Name = "groupControl5";
            // 
            // labelControlServerError
            // 
            this.labelControlServerError.AccessibleDescription = null;
            this.labelControlServerError.AccessibleName = null;
            resources.ApplyResources(this.labelControlServerError, "labelControlServerError");
            this.labelControlServerError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControlServerError.Appearance.Options.UseForeColor = true;
            this.labelControlServerError.Name = "labelControlServerError";
            // 
            // labelControlServerLastMod
            // 
            this.labelControlServerLastMod.AccessibleDescription = null;
            this.labelControlServerLastMod.AccessibleName = null;
            resources.ApplyResources(this.labelControlServerLastMod, "labelControlServerLastMod");
            this.labelControlServerLastMod.Name = "labelControlServerLastMod";
            // 
            // labelControl5
            // 
            this.labelControl5.AccessibleDescription = null;
            this.labelControl5.AccessibleName = null;
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // labelControlServerItemCount
            // 
            this.labelControlServerItemCount.AccessibleDescription = null;
            this.labelControlServerItemCount.AccessibleName = null;
            resources.ApplyResources(this.labelControlServerItemCount, "labelControlServerItemCount");
            this.labelControlServerItemCount.Name = "labelControlServerItemCount";
            // 
            // labelControl3
            // 
            this.labelControl3.AccessibleDescription = null;
            this.labelControl3.AccessibleName = null;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // textEditServerLocation
            // 
            resources.ApplyResources(this.textEditServerLocation, "textEditServerLocation");
            this.textEditServerLocation.BackgroundImage = null;
            this.textEditServerLocation.EditValue = null;
            this.textEditServerLocation.Name = "textEditServerLocation";
            this.textEditServerLocation.Properties.AccessibleDescription = null;
            this.textEditServerLocation.Properties.AccessibleName = null;
            this.textEditServerLocation.Properties.AutoHeight = ((bool)(resources.GetObject("textEditServerLocation.Properties.AutoHeight")));
            this.textEditServerLocation.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditServerLocation.Properties.Mask.AutoComplete")));
            this.textEditServerLocation.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditServerLocation.Properties.Mask.BeepOnError")));
            this.textEditServerLocation.Properties.Mask.EditMask = resources.GetString("textEditServerLocation.Properties.Mask.EditMask");
            this.textEditServerLocation.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditServerLocation.Properties.Mask.IgnoreMaskBlank")));
            this.textEditServerLocation.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditServerLocation.Properties.Mask.MaskType")));
            this.textEditServerLocation.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditServerLocation.Properties.Mask.PlaceHolder")));
            this.textEditServerLocation.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditServerLocation.Properties.Mask.SaveLiteral")));
            this.textEditServerLocation.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditServerLocation.Properties.Mask.ShowPlaceHolders")));
            this.textEditServerLocation.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditServerLocation.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditServerLocation.Properties.NullValuePrompt = resources.GetString("textEditServerLocation.Properties.NullValuePrompt");
            this.textEditServerLocation.Properties.ReadOnly = true;
            // 
            // labelControl2
            // 
            this.labelControl2.AccessibleDescription = null;
            this.labelControl2.AccessibleName = null;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            this.labelControl1.AccessibleDescription = null;
            this.labelControl1.AccessibleName = null;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // folderBrowserDialogBackup
            // 
            resources.ApplyResources(this.folderBrowserDialogBackup, "folderBrowserDialogBackup");
            // 
            // saveFileDialogDestinationBackup
            // 
            resources.ApplyResources(this.saveFileDialogDestinationBackup, "saveFileDialogDestinationBackup");
            // 
            // openFileDialogIntegrateDb
            // 
            resources.ApplyResources(this.openFileDialogIntegrateDb, "openFileDialogIntegrateDb");
            // 
            // MainView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "MainView";
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDevices)).EndInit();
            this.contextMenuStripNotify.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageState.ResumeLayout(false);
            this.xtraTabPageSync.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPageSyncPim.ResumeLayout(false);
            this.xtraTabPageSyncPim.PerformLayout();
            this.xtraTabPageSyncIPhone.ResumeLayout(false);
            this.xtraTabPageSyncIPhone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditiPhoneOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControliPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewiPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditServreSyncServicePort.Properties)).EndInit();
            this.xtraTabPageGoogle.ResumeLayout(false);
            this.xtraTabPageGoogle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncGoogle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSyncGoogle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSyncGoogle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSyncGoogle.Properties)).EndInit();
            this.xtraTabPageSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl5)).EndInit();
            this.layoutControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBackupGens.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBackupInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBackupDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            this.xtraTabPageLogging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl6)).EndInit();
            this.layoutControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLogging.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlLogTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            this.xtraTabPageBackupRestore.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl7)).EndInit();
            this.layoutControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditDestinationDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRestoreBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBackupFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            this.xtraTabPageIntegrate.ResumeLayout(false);
            this.xtraTabPageIntegrate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlImport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlIntegrate)).EndInit();
            this.groupControlIntegrate.ResumeLayout(false);
            this.groupControlIntegrate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImportLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            this.groupControl5.ResumeLayout(false);
            this.groupControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditServerLocation.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
