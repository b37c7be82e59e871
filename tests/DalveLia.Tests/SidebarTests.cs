using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLL;
using BLL.Tests;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Xml;
using Xunit;

namespace DalveLia.Tests
{
    [CollectionDefinition("sidebar")]
    public class SidebarCollection : ICollectionFixture<DatabaseFixture> { }

    /// <summary>
    /// The sidebar on a database made by BLL's own setup: the user "dora" logs in as the program
    /// does, her items are saved through BLL, the lists come from Firebird.
    /// </summary>
    [Collection("sidebar")]
    public class SidebarTests
    {
        public SidebarTests(DatabaseFixture db)
        {
            Assert.True(db.Created, "Install.CreateNewData failed");
            LogIn();
        }

        static Session Session { get { return App.Instance.GetAppSession(); } }

        static User LogIn()
        {
            User user = Session.FindObject<User>(User.Fields.Login == "dora");
            if (user == null)
            {
                user = new User(Session) { Login = "dora", Password = "pw" };
                user.Save();
                // her own folders under her root folder, as a sync lays them out
                Folder root = new Folder(Session) { Name = "dora", Owner = user };
                root.Save();
                foreach (Folder folder in new Folder[] { new ApptFolder(Session, "calendar"), new TaskFolder(Session, "tasks"),
                    new NoteFolder(Session, "notes"), new ContactFolder(Session, "contacts") })
                {
                    folder.Owner = user;
                    root.Children.Add(folder);
                    folder.Save();
                }
                user.RootFolders.Reload();
            }
            Assert.True(Program.LogIn(App.Instance, new[] { "dora", "pw" }));
            return user;
        }

        static T Own<T>(FolderTypes type) where T : Folder
        {
            return (T)App.Instance.GetActingUser(Session).GetFirstFolderOfType(type);
        }

        static FormMain Show()
        {
            FormMain form = new FormMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static string[] Rows(ListView list)
        {
            return Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Text.Trim()).ToArray();
        }

        static FolderContactItem Contact(string first, string last)
        {
            FolderContactItem c = new FolderContactItem(Session) { Firstname = first, Lastname = last };
            c.Folders.Add(Own<ContactFolder>(FolderTypes.ContactFolder));
            c.Save();
            return c;
        }

        static void Click(Form form, string linkName)
        {
            LinkLabel link = form.Controls.Find(linkName, true).OfType<LinkLabel>().Single();
            form.GetType().GetMethod(linkName + "_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { link, null });
            Application.DoEvents();
        }

        [Fact]
        public void StartsFromTheSessionFileAsTheLoggedInUser()
        {
            Assert.Equal("dora", App.Instance.GetActingUser(Session).Login);
            using (FormMain form = Show())
                Assert.Equal(4, form.navBar.Groups.Count);
        }

        [Fact]
        public void AppointmentsOfTheComingDaysWithRecurrencesExpandedUnderTheirDays()
        {
            DateTime ten = DateTime.Today.AddDays(1).AddHours(10);
            FolderApptItem daily = new FolderApptItem(Session) { Subject = "Rückenyoga", Start = ten, End = ten.AddHours(1), AppointmentType = 1 };
            RecurrenceInfo info = new RecurrenceInfo(ten, ten.AddDays(30)) { Type = RecurrenceType.Daily, Range = RecurrenceRange.NoEndDate };
            daily.RecurPattern = new RecurrenceInfoXmlPersistenceHelper(info, DateSavingType.Original).ToXml();
            daily.Folders.Add(Own<ApptFolder>(FolderTypes.AppointmentFolder));
            daily.Save();
            FolderApptItem dentist = new FolderApptItem(Session) { Subject = "dentist", Start = ten.AddDays(2).AddHours(4), End = ten.AddDays(2).AddHours(5) };
            dentist.Folders.Add(Own<ApptFolder>(FolderTypes.AppointmentFolder));
            dentist.Save();

            using (FormMain form = Show())
            {
                string[] rows = Rows(form.listAppts);
                // tomorrow up to the window's end: one yoga a day, each day under its header
                Assert.Equal(FormMain.Days, rows.Count(r => r.EndsWith("Rückenyoga")));
                Assert.Equal(ten.AddDays(2).AddHours(4).ToShortTimeString() + "  dentist", rows[Array.IndexOf(rows, ten.AddDays(2).ToLongDateString()) + 2]);
                Assert.Equal(ten.ToLongDateString(), rows[Array.FindIndex(rows, r => r.EndsWith("Rückenyoga")) - 1]);
            }
        }

        [Fact]
        public void TasksUnderTheirHeaders()
        {
            TaskFolder tasks = Own<TaskFolder>(FolderTypes.TaskFolder);
            foreach (var t in new[] { Tuple.Create("late", -3, false), Tuple.Create("now", 0, false), Tuple.Create("soon", 3, false), Tuple.Create("someday", 40, false), Tuple.Create("done", 1, true) })
            {
                FolderTaskItem task = new FolderTaskItem(Session) { Subject = t.Item1, Deadline = DateTime.Today.AddDays(t.Item2), Finished = t.Item3 };
                task.Folders.Add(tasks);
                task.Save();
            }
            using (FormMain form = Show())
                Assert.Equal(new[] { "Overdue", "late", "Today", "now", "This week", "soon", "Later", "someday", "Finished", "done" }, Rows(form.listTasks));
        }

        [Fact]
        public void NotesAndContactsWithTheLetterFilter()
        {
            FolderNoteItem note = new FolderNoteItem(Session) { Description = "buy milk" };
            note.Folders.Add(Own<NoteFolder>(FolderTypes.NoteFolder));
            note.Save();
            Contact("Quentin", "Quist");
            Contact("Quinn", "Quade");
            Contact("Bob", "Brown");
            using (FormMain form = Show())
            {
                Assert.Contains("buy milk", Rows(form.listNotes));
                Assert.Contains("Brown, Bob", Rows(form.listContacts));
                form.textEditLetter.MaskBox.Text = "Q";
                Assert.Equal(new[] { "Quade, Quinn", "Quist, Quentin" }, Rows(form.listContacts));
            }
        }

        [Fact]
        public void DoubleClickOpensTheContactsCard()
        {
            FolderContactItem c = new FolderContactItem(Session) { Firstname = "Cora", Lastname = "Card", HomeAddressStreet = "Elm Street 5", CompanyName = "Card & Co", Email1Address = "cora@example.org" };
            c.Folders.Add(Own<ContactFolder>(FolderTypes.ContactFolder));
            c.Save();
            using (FormMain form = Show())
            {
                form.textEditLetter.MaskBox.Text = "Card";
                form.listContacts.SelectedIndices.Add(0);
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.listContacts, new object[] { EventArgs.Empty });
                FormContactDetails card = Application.OpenForms.OfType<FormContactDetails>().Last();
                string[] texts = All(card).Select(x => x.Text).ToArray();
                Assert.Contains("Elm Street 5", texts);
                Assert.Contains("Card && Co", texts);
                Assert.Contains("cora@example.org", All(card).OfType<LinkLabel>().Select(l => l.Text));
                card.Close();
            }
        }

        static Control[] All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();
        }

        [Fact]
        public void TheCardsEditorSavesTheChanges()
        {
            FolderContactItem c = Contact("Ed", "Editor");
            using (FormMain form = Show())
            {
                FormContactDetails card = form.ShowContact(c);
                Click(card, "linkLabel1");
                FormContactEdit editor = Application.OpenForms.OfType<FormContactEdit>().Last();
                All(editor).OfType<TextEdit>().First(t => t.Name == "Street").MaskBox.Text = "Oak Road 7";
                Assert.True(editor.HasUnsafedChanges);
                Click(editor, "linkLabelSave");
                Assert.False(card.Visible);
            }
            using (Session fresh = new Session(Session.DataLayer))
                Assert.Equal("Oak Road 7", fresh.GetObjectByKey<FolderContactItem>(c.OID).HomeAddressStreet);
        }

        static FolderContactItem AddContact(string lastName, object birthday)
        {
            using (FormMain form = Show())
            {
                form.NewContact();
                FormContactEdit editor = Application.OpenForms.OfType<FormContactEdit>().Last();
                All(editor).OfType<TextEdit>().First(t => t.Name == "Last name").MaskBox.Text = lastName;
                All(editor).OfType<DateEdit>().Single().EditValue = birthday;
                Click(editor, "linkLabelSave");
                form.textEditLetter.MaskBox.Text = lastName;
                Assert.Equal(new[] { lastName }, Rows(form.listContacts));
            }
            using (Session fresh = new Session(Session.DataLayer))
                return fresh.FindObject<FolderContactItem>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Lastname = ?", lastName));
        }

        [Fact]
        public void AddsANewContactToTheUsersContacts()
        {
            FolderContactItem added = AddContact("Newman", new DateTime(1990, 5, 17));
            Assert.Equal(new DateTime(1990, 5, 17), added.Birthday);
            Assert.True(string.IsNullOrEmpty(added.Firstname));
            Assert.Contains(added.Folders.Cast<Folder>(), f => f.OID == Own<ContactFolder>(FolderTypes.ContactFolder).OID);
        }

        [Fact]
        public void ABirthdayInTheFutureIsNotStored()
        {
            Assert.Equal(DateTime.MinValue, AddContact("Futura", DateTime.Today.AddYears(1)).Birthday);
        }

        [Fact]
        public void DraggedToTheTopLeftCornerItSnapsThere()
        {
            using (FormMain form = Show())
            {
                Rectangle area = Screen.FromControl(form).WorkingArea;
                form.Location = new Point(area.Left + 300, area.Top + 200);
                Application.DoEvents();
                form.FormDockable_MouseDown(form.navBar, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                foreach (int step in new[] { 40, 20 })
                {
                    Cursor.Position = new Point(area.Left + step, area.Top + step);
                    form.FormDockable_MouseMove(form.navBar, new MouseEventArgs(MouseButtons.Left, 0, 200, 200, 0));
                    Application.DoEvents();
                }
                form.FormDockable_MouseUp(form.navBar, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(FormDockableLogic.WindowDockPos.TopLeft, form.currentDockPos);
                Assert.Equal(new Rectangle(area.Left, area.Top, 274, area.Height / 3 * 2), form.Bounds);
            }
        }
    }
}
