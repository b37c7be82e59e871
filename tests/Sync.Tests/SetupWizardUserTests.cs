/*
 * Adds a user through the setup wizard as a person would, then checks on the server that the user
 * arrived. ClientSide.AddUserThroughSetupWizard pumps messages until the wizard's first sync
 * finishes, ticks "Add a new user" and clicks Finish. A timer fills in the new-user dialog when it
 * appears, and the wizard's FormClosing handler records the logins its grid shows. The test then
 * looks for the login and counts the new user's folders on the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ConfigWizard;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Sync.Tests
{
    public partial class ClientSide
    {
        /// <summary>
        /// The setup wizard as a user runs it: its first sync, "Add a new user", Finish, login and
        /// password typed into the dialog, OK. The logins its users list shows as it closes.
        /// </summary>
        public string[] AddUserThroughSetupWizard(string login, string password)
        {
            string[] shown = null;
            using (SetupWizard wizard = new SetupWizard())
            using (Timer typist = new Timer())
            {
                // Every 300 ms the timer looks for a visible new-user dialog. It puts the login
                // into the first text box and the password into the second, in Controls order,
                // then clicks the accept button.
                typist.Interval = 300;
                typist.Tick += (s, e) =>
                {
                    NewUserForm form = Application.OpenForms.OfType<NewUserForm>().FirstOrDefault(f => f.Visible);
                    if (form == null)
                        return;
                    TextBox[] boxes = form.Controls.OfType<TextBox>().ToArray();
                    boxes[0].Text = login;
                    boxes[1].Text = password;
                    ((Button)form.AcceptButton).PerformClick();
                };
                wizard.FormClosing += (s, e) =>
                {
                    GridView view = (GridView)wizard.SyncPage.Controls.OfType<GridControl>().First().MainView;
                    // Read as the wizard closes, from the first grid on its sync page: the Login
                    // display text of every row.
                    shown = Enumerable.Range(0, view.RowCount).Select(i => view.GetRowCellDisplayText(i, "Login")).ToArray();
                };
                typist.Start();
                wizard.Show();
                DateTime until = DateTime.Now.AddSeconds(120);
                // Pumps messages while waiting, so the wizard's sync and the typing timer run on
                // this thread. It gives up after 120 seconds.
                while (!wizard.HasSynced && DateTime.Now < until)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                wizard.SyncPage.Controls.OfType<CheckEdit>().First(c => c.Properties.Caption == "Add a new user").Checked = true;
                Buttons(wizard).First(b => b.Text == "Finish").PerformClick();
                // shown stays null unless the wizard closed while Finish was being handled; the
                // test asserts it is not null.
                return shown;
            }
        }

        /// <summary>
        /// Yields every Button under parent, depth first, each control before its descendants.
        /// </summary>
        static IEnumerable<Button> Buttons(Control parent)
        {
            foreach (Control c in parent.Controls)
                foreach (Button b in (c is Button ? new[] { (Button)c } : Enumerable.Empty<Button>()).Concat(Buttons(c)))
                    yield return b;
        }
    }

    [Collection("sync")]
    public class SetupWizardUserTests
    {
        readonly SyncFixture f;

        public SetupWizardUserTests(SyncFixture f)
        {
            this.f = f;
            Assert.True(f.Created, "Install.CreateNewData failed");
        }

        [Fact]
        public void SetupWizardsNewUserReachesTheServerWithItsFoldersAndIsListedByLogin()
        {
            // A random suffix from 0 to 99999 makes a clash with logins left by earlier runs on
            // the same server unlikely.
            string login = "wizard" + new Random().Next(100000);
            string[] shown = f.Client.AddUserThroughSetupWizard(login, "secret");
            Assert.NotNull(shown);
            Assert.Contains(login, shown);
            string user = "(SELECT OID FROM \"User\" WHERE \"Login\" = '" + login + "' AND \"Password\" = 'secret')";
            // The new user, matched by login and password, must own exactly five folders on the
            // server.
            Assert.Equal(5, Convert.ToInt32(f.Server.Scalar("SELECT COUNT(*) FROM \"Folder\" WHERE \"Owner\" = " + user)));
        }
    }
}
