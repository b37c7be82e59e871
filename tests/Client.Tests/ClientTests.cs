/*
 * Tests the client's login, main window and item dialogs against one database shared by every
 * class in the "client" collection, with App.Instance holding the acting user from one test to the
 * next. Tests don't depend on their order: each logs in only when no user is acting. Modal dialogs
 * block the calls that open them, so Answer arms a WinForms timer before such a call, and the
 * timer fills in and confirms the dialog from inside the dialog's own message loop. All walks a
 * control tree, and the other test classes reach it and LogInAs through using static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BLL;
using BLL.Tests;
using DevExpress.XtraBars.Ribbon;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Every class marked [Collection("client")] shares one DatabaseFixture instance. xUnit runs
    /// the classes of one collection one after another, so they never touch App.Instance or open
    /// forms at the same time.
    /// </summary>
    [CollectionDefinition("client")]
    public class ClientCollection : ICollectionFixture<DatabaseFixture> { }

    [Collection("client")]
    public class ClientTests
    {
        /// <summary>Answers the next dialog that opens: fills its text fields in order and presses OK.</summary>
        internal static void Answer(params string[] texts)
        {
            // Call this before the call that shows the modal dialog. The timer ticks on the UI
            // thread every 100 ms, including while the dialog's loop runs, until a visible
            // ItemDialog turns up.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // Ticks that come before the dialog is visible find nothing and wait for the next
                // tick.
                ItemDialog dialog = Application.OpenForms.OfType<ItemDialog>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                    return;
                // The timer is stopped before answering, so a later tick can't answer this dialog
                // or the next one again.
                timer.Stop();
                // Texts go to the boxes in the order of the dialog's Controls collection. There
                // must be no more texts than boxes; boxes without a text keep what they held.
                TextBox[] boxes = dialog.Controls.OfType<TextBox>().ToArray();
                for (int i = 0; i < texts.Length; i++)
                    boxes[i].Text = texts[i];
                // Pressing the AcceptButton closes the dialog as OK would, and the blocked call
                // then returns.
                dialog.AcceptButton.PerformClick();
            };
            timer.Start();
        }

        /// <summary>The control's controls and theirs, all the way down.</summary>
        internal static IEnumerable<Control> All(Control control)
        {
            // The walk is depth-first and lazy. Each child comes before its own descendants: a
            // panel holding a button yields the panel, then the button, then the panel's next
            // sibling.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        internal static void LogInAs(string login, string password)
        {
            Answer(login, password);
            // The next dialog, the login prompt, is answered with login then password, and
            // Program.LogIn must report success.
            Assert.True(Program.LogIn(App.Instance));
        }

        [Fact]
        public void FirstLoginMakesTheFirstUserAndAWrongPasswordIsRefused()
        {
            App.Instance.Logoff();
            // The first login is made only while no user exists yet, so the account the other
            // tests use is created here and no second one is made.
            if (App.Instance.GetUsers(App.Instance.GetAppSession(), false).Count == 0)
                LogInAs("zoe", "pw");
            App.Instance.Logoff();
            App.Instance.Login("zoe", "wrong");
            // A refused login leaves no acting user on the app session.
            Assert.Null(App.Instance.GetActingUser(App.Instance.GetAppSession()));
            LogInAs("zoe", "pw");
            Assert.Equal("zoe", App.Instance.GetActingUser(App.Instance.GetAppSession()).Login);
        }

        [Fact]
        public void MainWindowShowsAPagePerModule()
        {
            if (App.Instance.GetActingUser(App.Instance.GetAppSession()) == null)
                LogInAs("zoe", "pw");
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                // Pumping the queued messages lets the window finish building its ribbon before
                // the test counts the pages.
                Application.DoEvents();
                RibbonControl ribbon = window.Controls.OfType<RibbonControl>().Single();
                Assert.Equal(6, ribbon.Pages.Count);
                // Page 3 is the page the other tests open as the contacts page; selecting it and
                // pumping again makes that page build its view.
                ribbon.SelectedPage = ribbon.Pages[3];
                Application.DoEvents();
                window.Close();
            }
        }

        [Fact]
        public void DialogsSaveWhatTheyWereGiven()
        {
            if (App.Instance.GetActingUser(App.Instance.GetAppSession()) == null)
                LogInAs("zoe", "pw");
            Answer("Call the bank");
            Assert.True(Dialogs.EditTask(null));
            // Each Answer is armed just before the modal editor it answers. The task and
            // appointment editors get only their first box filled, with the subject, which is then
            // looked up in the database.
            Assert.NotNull(App.Instance.GetAppSession().FindObject<FolderTaskItem>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Subject = 'Call the bank'")));

            Answer("Dentist");
            Assert.True(Dialogs.EditAppointment(null));
            Assert.NotNull(App.Instance.GetAppSession().FindObject<FolderApptItem>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Subject = 'Dentist'")));

            // The four texts fill the contact dialog's first four boxes in Controls order. The
            // assertions read them back as first name, last name, company and e-mail.
            Answer("Ada", "Lovelace", "Engines Ltd", "ada@example.org");
            Assert.True(Dialogs.EditContact(null));
            FolderContactItem contact = App.Instance.GetAppSession().FindObject<FolderContactItem>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Lastname = 'Lovelace'"));
            Assert.Equal("ada@example.org", contact.Email1Address);

            Answer("bank");
            // The search dialog is answered with "bank", and the result must be exactly the task
            // saved above, compared by subject.
            Assert.Equal(new[] { "Call the bank" }, Dialogs.Search().ConvertAll(item => item.Subject).ToArray());
        }

        [Fact]
        public void AnAttachedVCardBecomesAContact()
        {
            if (App.Instance.GetActingUser(App.Instance.GetAppSession()) == null)
                LogInAs("zoe", "pw");
            // A fresh GUID name keeps runs apart, and the finally block deletes the file even when
            // the import throws.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".vcf");
            // vCard 2.1 text: the N field holds the family name before the given name, and the
            // checks below expect them as Lastname and Firstname.
            System.IO.File.WriteAllText(path, "BEGIN:VCARD\r\nVERSION:2.1\r\nN:Hopper;Grace\r\nEMAIL;INTERNET:grace@example.org\r\nEND:VCARD\r\n");
            try
            {
                Dialogs.ImportAttachment(path);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
            FolderContactItem contact = App.Instance.GetAppSession().FindObject<FolderContactItem>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Lastname = 'Hopper'"));
            Assert.Equal("Grace", contact.Firstname);
            // The imported contact must land in exactly one folder.
            Assert.Equal(1, contact.Folders.Count);
        }
    }
}
