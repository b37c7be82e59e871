/*
 * Runs a full synchronisation with the server on a wizard page, then lets the user choose between
 * adding a user and finishing. Sync builds an EvvaBex.Client from the current local config,
 * subscribes to its status and progress events and waits on its Sync call. The handlers marshal to
 * the UI thread, update the status label and progress bar, and on an error state show a message
 * and close the client. The complete and success fields are shared between Sync and the handlers.
 * Once ShowSyncResults or ShowSyncError sets complete, further status events are ignored, and
 * after results appear the two check boxes feed ValidUserInput and AddUser.
 */
namespace ConfigWizard
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	using EvvaBex;

	using BLL;
	using BLL.Trace;
	using BLL.Utilities;
	using BLL.Resources;
	using static BLL.Utilities.Threading;

	using DevExpress.XtraEditors;
	using DevExpress.XtraWizard;
	using DevExpress.Xpo;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;

	public class ClientSyncCtrl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
		private DevExpress.XtraEditors.LabelControl labelControlStatus;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn col_Nachname;
		private DevExpress.XtraGrid.Columns.GridColumn col_LoginName;
		private DevExpress.XtraEditors.CheckEdit checkEditFinish;
		private DevExpress.XtraEditors.LabelControl labelControlNextTask;
		private DevExpress.XtraEditors.CheckEdit checkEditAddUser;

		/// <summary>
		/// Client of the current run; replaced on each Sync call and read by the handlers for its
		/// state text and table number.
		/// </summary>
		EvvaBex.Client							evvaBex;
		/// <summary>
		/// complete is set once results or an error have been shown and makes evvaBex_StatusChanged
		/// ignore later states; success holds the outcome and is written both by Sync and by the
		/// handlers.
		/// </summary>
		bool complete, success;
	
		public ClientSyncCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientSyncCtrl));
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControlStatus = new DevExpress.XtraEditors.LabelControl();
			this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.col_Nachname = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col_LoginName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.checkEditFinish = new DevExpress.XtraEditors.CheckEdit();
			this.labelControlNextTask = new DevExpress.XtraEditors.LabelControl();
			this.checkEditAddUser = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditFinish.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAddUser.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			// 
			// labelControlStatus
			// 
			resources.ApplyResources(this.labelControlStatus, "labelControlStatus");
			this.labelControlStatus.Name = "labelControlStatus";
			// 
			// progressBarControl1
			// 
			resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
			this.progressBarControl1.Name = "progressBarControl1";
			this.progressBarControl1.Properties.Maximum = 12;
			this.progressBarControl1.Properties.PercentView = false;
			this.progressBarControl1.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
			this.progressBarControl1.Properties.Step = 1;
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.ShowOnlyPredefinedDetails = true;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																										 this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							 this.col_Nachname,
																							 this.col_LoginName});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowSort = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.OptionsView.ShowVertLines = false;
			this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);
			// 
			// col_Nachname
			// 
			resources.ApplyResources(this.col_Nachname, "col_Nachname");
			this.col_Nachname.FieldName = "FullName";
			this.col_Nachname.Name = "col_Nachname";
			// 
			// col_LoginName
			// 
			resources.ApplyResources(this.col_LoginName, "col_LoginName");
			this.col_LoginName.FieldName = "Login";
			this.col_LoginName.Name = "col_LoginName";
			this.col_LoginName.UnboundType = DevExpress.Data.UnboundColumnType.String;
			// 
			// checkEditFinish
			// 
			resources.ApplyResources(this.checkEditFinish, "checkEditFinish");
			this.checkEditFinish.Name = "checkEditFinish";
			this.checkEditFinish.Properties.Caption = resources.GetString("checkEditFinish.Properties.Caption");
			this.checkEditFinish.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
			this.checkEditFinish.Properties.RadioGroupIndex = 4;
			this.checkEditFinish.TabStop = false;
			this.checkEditFinish.CheckedChanged += new System.EventHandler(this.checkEditAddUser_CheckedChanged);
			// 
			// labelControlNextTask
			// 
			resources.ApplyResources(this.labelControlNextTask, "labelControlNextTask");
			this.labelControlNextTask.Name = "labelControlNextTask";
			// 
			// checkEditAddUser
			// 
			resources.ApplyResources(this.checkEditAddUser, "checkEditAddUser");
			this.checkEditAddUser.Name = "checkEditAddUser";
			this.checkEditAddUser.Properties.Caption = resources.GetString("checkEditAddUser.Properties.Caption");
			this.checkEditAddUser.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
			this.checkEditAddUser.Properties.RadioGroupIndex = 4;
			this.checkEditAddUser.TabStop = false;
			this.checkEditAddUser.CheckedChanged += new System.EventHandler(this.checkEditAddUser_CheckedChanged);
			// 
			// ClientSyncCtrl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkEditFinish);
			this.Controls.Add(this.labelControlNextTask);
			this.Controls.Add(this.checkEditAddUser);
			this.Controls.Add(this.progressBarControl1);
			this.Controls.Add(this.labelControlStatus);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.gridControl1);
			this.Name = "ClientSyncCtrl";
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditFinish.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAddUser.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	

		/// <summary>
		/// True once either option is checked; both check boxes share radio group 4, so at most one
		/// of them is checked at a time.
		/// </summary>
		public bool ValidUserInput
		{
			get
			{
				return checkEditAddUser.Checked || checkEditFinish.Checked;
			}
		}

		public bool AddUser
		{
			get
			{
				return checkEditAddUser.Checked;
			}
		}

		/// <summary>
		/// Returns complete, meaning results or an error were shown during the run, and reports
		/// through hasSynced the value the client's Sync call returned; an exception is traced and
		/// gives false for both.
		/// </summary>
		internal bool Sync(string connStr, out bool hasSynced)
		{
			this.Cursor	= Cursors.WaitCursor;
			try
			{
				Tracer.WriteLine("Full Sync started with server " + App.Instance.CurrentLocalConfig.ServerAddress + ":" + App.Instance.CurrentLocalConfig.ServerPort, Tracer.MessageTypes.Info);

				this.evvaBex = null;
				// a later sync (after "Add a new user") reports its own states again
				this.complete = false;
				this.evvaBex = new EvvaBex.Client(
					App.Instance.CurrentLocalConfig.ServerAddress,
					App.Instance.CurrentLocalConfig.ServerPort,
					connStr);
			
				// Statusveränderungen mitkriegen
				evvaBex.SyncProgressChanged	+= new EventHandler<SyncProgressEventArgs>(evvaBex_SyncProgressChanged);
				evvaBex.StatusChanged			+= new EventHandler(evvaBex_StatusChanged);
				// Waits for the client to finish; status and progress events raised meanwhile may
				// come from another thread and are marshalled by the handlers.
				success = evvaBex.Sync();

				if (success)
				{
					// Ergebnisse anzeigen
					ShowSyncResults();
				}

				hasSynced = success;
				return this.complete;
			}
			catch (Exception ex)
			{
				Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
				hasSynced= false;
				return false;
			}
			finally
			{
				this.Cursor	= Cursors.Default;
			}
		}

		private void evvaBex_StatusChanged(object sender, EventArgs e)
		{
			// Wenn es nichts zu verändern gibt returnen
			if (complete)
			{
				// Skips states once an outcome is shown, so later states neither replace it nor
				// raise another error message.
				return;
			}

			// Wird der Handle noch von der fremden Thread bedient dann
			if (this.InvokeRequired)
			{
				// Re-enters this handler on the UI thread and returns, so the label below is only
				// set there.
				this.Invoke(new EventHandler(evvaBex_StatusChanged), new object[] { sender, e });
				return;
			}

			this.labelControlStatus.Text	= evvaBex.LocalizedReadableState;

			// Kein JobManager oder sonstige Fehler
			if (evvaBex.ClientState == EvvaBex.Client.ClientStates.CANT_STARTJ_OR_NO_JOBMANAGER ||
				evvaBex.ClientState == EvvaBex.Client.ClientStates.SERVERS_HANDSHAKE_FAILED ||
				evvaBex.ClientState == EvvaBex.Client.ClientStates.DOMAIN_AUTHORIZATION_FAILED ||
				evvaBex.ClientState == EvvaBex.Client.ClientStates.CONNECTING_TO_SERVER ||
				evvaBex.ClientState == EvvaBex.Client.ClientStates.ERRORS_OCCURED)
			{
				// Any of these states ends the run: the error message is shown, complete becomes
				// true and the client is closed.
				this.ShowSyncError();
				evvaBex.Close();
			}

			// Pumps pending messages so the label repaints while the sync is still running.
			Application.DoEvents();
		}

		private void evvaBex_SyncProgressChanged(object sender, SyncProgressEventArgs e)
		{
			// Wird der Handle noch von der fremden Thread bedient dann
			if (this.InvokeRequired)
			{
				this.Invoke(new EventHandler<SyncProgressEventArgs>(evvaBex_SyncProgressChanged), new object[] { sender, e });
				return;
			}

			// The range is reset to 0..34 on every event, replacing the designer's maximum of 12;
			// a table number of 17, for example, puts the bar at half.
			progressBarControl1.Properties.Step		= 1;
			progressBarControl1.Properties.Minimum	= 0;
			progressBarControl1.Properties.Maximum	= 34;
			progressBarControl1.Position			= evvaBex.CurrentSyncTableNum;

			Application.DoEvents();
		}

		/// <summary>
		/// Eine Liste der Benutzer anzeigen
		/// </summary>
		private void ShowSyncResults()
		{
			// Both flags are set before the thread check, on whichever thread calls this method.
			this.complete					= true;
			this.success					= true;

			// Wird der Handle noch von der fremden Thread bedient dann
			if (this.InvokeRequired)
			{
				this.Invoke(new VoidDelegate(ShowSyncResults));
				return;
			}

			DataTable dt	= new DataTable();
			dt.Columns.Add("Vorname", typeof(string));
			dt.Columns.Add("Nachname", typeof(string));
			dt.Columns.Add("LoginName", typeof(string));
			using (Session s = new Session())
			{
				XPCollection<User> users	= App.Instance.GetUsers(App.Instance.GetAppSession(), false);
				foreach (User mitarbeiter in users)
				{
					// Mitarbeitertabelle
					dt.Rows.Add(new string[3] { mitarbeiter.FirstName, mitarbeiter.LastName, mitarbeiter.Login });
				}

				// The count comes from the collection, so 5 users give "5" followed by the
				// localized text.
				this.labelControlStatus.Text	= users.Count + " " + BLL.Resources.Strings.USERS_RECEIVED;

				// The grid binds to the User collection itself: FullName is a bound field, while
				// Login is filled by gridView1_CustomUnboundColumnData.
				this.gridControl1.DataSource	= users;
				this.gridControl1.Visible		= true;
				this.progressBarControl1.Visible= false;
				this.labelControlNextTask.Visible= true;
				// Revealing the two choices is what lets ValidUserInput become true.
				this.checkEditAddUser.Visible	= true;
				this.checkEditFinish.Visible	= true;

			}
		}

		private void ShowSyncError()
		{
			this.complete						= true;
			this.success						= false;

			// Wird der Handle noch von der fremden Thread bedient dann
			if (this.InvokeRequired)
			{
				this.Invoke(new VoidDelegate(ShowSyncError));
				return;
			}

			// Hiding the choices keeps the page from offering Add user or Finish after a failed
			// sync.
			this.labelControlNextTask.Visible	= false;
			this.checkEditAddUser.Visible		= false;
			this.checkEditFinish.Visible		= false;
			string strMessage					= String.Format(BLL.Resources.Strings.ERROR_CAN_CONNECT, this.evvaBex.LocalizedReadableState);
			Tracer.WriteLine("ConfigWizard / ClientSyncCtrl::ShowSyncError() = " + strMessage, Tracer.MessageTypes.Warning);
			XtraMessageBox.Show(strMessage);
		}

		/// <summary>
		/// The unbound Login column shows the listed user's login.
		/// </summary>
		private void gridView1_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
		{
			// Only get requests for the Login column are answered; e.Row is cast to User because
			// the grid is bound to the User collection.
			if (e.Column == this.col_LoginName && e.IsGetData)
			{
				e.Value = ((User)e.Row).Login;
			}
		}

		public event EventHandler UserInputChanged;

		/// <summary>
		/// Both check boxes are wired to this handler, so a change in either raises
		/// UserInputChanged for the host to re-read ValidUserInput and AddUser.
		/// </summary>
		private void checkEditAddUser_CheckedChanged(object sender, EventArgs e)
		{
			if (UserInputChanged != null)
			{
				UserInputChanged(this, new EventArgs());
			}
		

		}
	}
}
