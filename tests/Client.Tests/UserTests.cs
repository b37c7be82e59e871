/*
 * Checks the client's login flow on the shared app instance. The first user to log in owns a
 * default appointment, task, note and contact folder under a parent that user also owns, and a new
 * task lands in that user's folder. Choosing automatic login in the login dialog is written to the
 * session file, and the next start logs in without showing the dialog.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLL;
using BLL.Config;
using BLL.Tests;
using Xunit;

namespace Client.Tests
{
    [Collection("client")]
    public class UserTests
    {
        [Fact]
        public void TheFirstLoginsUserOwnsADefaultFolderOfEachTypeThatNewItemsGoTo()
        {
            App.Instance.Logoff();
            // zoe logs in here only when no user exists yet, so zoe is the first user; the log off
            // and login that follow run either way, so the checks below always see a completed
            // login.
            if (App.Instance.GetUsers(App.Instance.GetAppSession(), false).Count == 0)
                ClientTests.LogInAs("zoe", "pw");
            App.Instance.Logoff();
            ClientTests.LogInAs("zoe", "pw");
            User user = App.Instance.GetActingUser(App.Instance.GetAppSession());
            foreach (FolderTypes type in new[] { FolderTypes.AppointmentFolder, FolderTypes.TaskFolder, FolderTypes.NoteFolder, FolderTypes.ContactFolder })
            {
                Folder folder = user.GetFirstFolderOfType(type);
                Assert.True(folder.IsDefaultFolder && folder.Owner == user && folder.Parent.Owner == user, type.ToString());
            }
            // The answer is registered before EditTask(null) opens its dialog, and the saved task
            // is then found by that subject.
            ClientTests.Answer("Water the plants");
            Assert.True(Dialogs.EditTask(null));
            FolderTaskItem task = App.Instance.GetAppSession().FindObject<FolderTaskItem>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Subject = 'Water the plants'"));
            Assert.Same(user, task.Folders.Cast<Folder>().Single().Owner);
        }

        [Fact]
        public void AnAutomaticLoginChosenInTheDialogLogsInTheNextStartWithoutAsking()
        {
            App.Instance.Logoff();
            // The Tick handler runs on the UI thread while LogIn's dialog is modal; it fills the
            // first two text boxes and the only check box, and counts each visible dialog it
            // answers.
            Timer timer = new Timer { Interval = 100 };
            int dialogs = 0;
            timer.Tick += delegate
            {
                LoginDialog dialog = Application.OpenForms.OfType<LoginDialog>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                    return;
                dialogs++;
                TextBox[] boxes = dialog.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "zoe";
                boxes[1].Text = "pw";
                dialog.Controls.OfType<CheckBox>().Single().Checked = true;
                dialog.AcceptButton.PerformClick();
            };
            timer.Start();
            try
            {
                Assert.True(Program.LogIn(App.Instance));
                LoginSession stored = LoginSession.ReadSessionFromFile(Path.Combine(App.DataDir, "session"));
                Assert.True(stored.AutoUserLogin);
                Assert.Equal(App.Instance.GetActingUser(App.Instance.GetAppSession()).OID.ToString(), stored.UserId);
                App.Instance.Logoff();
                Assert.True(Program.LogIn(App.Instance));
                // One answered dialog across two LogIn calls shows that the second call took the
                // stored session instead of asking.
                Assert.Equal(1, dialogs);
                Assert.Equal("zoe", App.Instance.GetActingUser(App.Instance.GetAppSession()).Login);
            }
            finally
            {
                // The timer is stopped first so it cannot answer a later dialog, and the flag is
                // cleared even when an assert fails.
                timer.Stop();
                App.LoginSession.AutoUserLogin = false;
            }
        }
    }
}
