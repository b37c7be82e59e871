namespace ConfigWizard
{
	using System;
	using System.Windows.Forms;

	using BLL;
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
			this.wizardControl.FinishClick += (s, e) => this.Close();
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
			if (!Install.CreateNewData(Install.GartarelInstallationTypes.Client, args[0], args[3], false, port, port + 1, args[1], port + 2, false, port + 3, false))
			{
				return 1;
			}
			SetupWizard wizard = new SetupWizard();
			Application.Run(wizard);
			return wizard.HasSynced ? 0 : 1;
		}
	}
}
