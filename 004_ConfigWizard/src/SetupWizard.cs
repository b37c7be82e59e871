namespace ConfigWizard
{
	using System;
	using System.Windows.Forms;

	using BLL;
	using BLL.Config;
	using BLL.Utilities;

	using DevExpress.XtraWizard;

	/// <summary>
	/// The setup wizard of a client: it makes the client's local data for a server and runs the
	/// first sync on the ClientSyncCtrl page, which then lists the users received and asks
	/// whether to add a user or finish.
	/// </summary>
	public class SetupWizard : Form
	{
		private WizardControl wizardControl;
		private WizardPage syncPage;
		private ClientSyncCtrl clientSyncCtrl;

		public SetupWizard()
		{
			this.clientSyncCtrl = new ClientSyncCtrl();
			this.clientSyncCtrl.Dock = DockStyle.Fill;
			this.syncPage = new WizardPage();
			this.syncPage.Text = "Synchronization";
			this.syncPage.AllowNext = false;
			this.syncPage.Controls.Add(this.clientSyncCtrl);
			this.wizardControl = new WizardControl();
			this.wizardControl.Dock = DockStyle.Fill;
			this.wizardControl.Pages.Add(this.syncPage);
			// with "Add a new user" chosen the wizard finishes once that user is made and synced
			this.wizardControl.FinishClick += (s, e) => e.Cancel = this.clientSyncCtrl.AddUser && !this.AddNewUser();
			this.wizardControl.CancelClick += (s, e) => this.Close();
			this.clientSyncCtrl.UserInputChanged += (s, e) => this.syncPage.AllowFinish = this.clientSyncCtrl.ValidUserInput;
			this.syncPage.AllowFinish = false;
			this.Controls.Add(this.wizardControl);
			this.Text = "Setup";
			this.ClientSize = new System.Drawing.Size(520, 440);
		}

		public ClientSyncCtrl SyncPage
		{
			get { return this.clientSyncCtrl; }
		}

		/// <summary>True when the first sync ran through; set once the form was shown.</summary>
		public bool HasSynced { get; private set; }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			bool hasSynced;
			this.clientSyncCtrl.Sync(App.GetSfConnectionString(), out hasSynced);
			this.HasSynced = hasSynced;
		}

		/// <summary>
		/// Asks the new user's login and password, makes the user in the client's data the same way as
		/// the client's first user (with its own folders) and syncs it to the server. False when
		/// cancelled or when the sync failed (the page has reported it).
		/// </summary>
		private bool AddNewUser()
		{
			using (NewUserForm form = new NewUserForm())
			{
				if (form.ShowDialog(this) != DialogResult.OK || form.Login.Length == 0)
				{
					return false;
				}
				App.Instance.CreateUser(App.Instance.GetAppSession(), form.Login, form.Password);
			}
			bool hasSynced;
			this.clientSyncCtrl.Sync(App.GetSfConnectionString(), out hasSynced);
			this.HasSynced = hasSynced;
			return hasSynced;
		}

		/// <summary>
		/// SetupWizard &lt;data dir&gt; &lt;server address&gt; &lt;server port&gt; &lt;server admin password&gt;:
		/// makes the client's data for that server, then shows the first sync.
		/// </summary>
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length != 4)
			{
				Console.Error.WriteLine("SetupWizard <data dir> <server address> <server port> <server admin password>");
				return 2;
			}
			int port = int.Parse(args[2]);
			// the server's other ports: the defaults that 006 and the local config take
			LocalConfig defaults = new LocalConfig();
			if (!Install.CreateNewData(Install.GartarelInstallationTypes.Client, args[0], args[3], false, port, defaults.ServerChatPort, args[1],
				defaults.ServerSyncServicePort, false, defaults.ServerGoogleSyncServicePort, false))
			{
				return 1;
			}
			SetupWizard wizard = new SetupWizard();
			Application.Run(wizard);
			return wizard.HasSynced ? 0 : 1;
		}
	}
}
