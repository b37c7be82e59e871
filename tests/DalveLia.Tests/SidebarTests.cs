/*
 * Exercises the sidebar form against a database that the sidebar collection fixture shares, so
 * items left by other tests are present and most checks filter rows by subject or name. Each test
 * creates items through BLL in dora's own folders, opens a FormMain and reads its virtual lists as
 * trimmed text rows. Helpers reach nested controls by name and private handlers by reflection.
 * They pump the message loop after each step so the form's events have run before the asserts.
 */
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
    /// <summary>
    /// Every test class in the sidebar collection shares one DatabaseFixture instance, and xUnit
    /// does not run tests of one collection in parallel.
    /// </summary>
    [CollectionDefinition("sidebar")]
    public class SidebarCollection : ICollectionFixture<DatabaseFixture> { }

    /// <summary>
    /// The sidebar on a database made by BLL's own setup: the user "dora" logs in as the program
    /// does, her items are saved through BLL, the lists come from Firebird.
    /// </summary>
    [Collection("sidebar")]
    public class SidebarTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test asserts again that the database
        /// exists and logs dora in again.
        /// </summary>
        public SidebarTests(DatabaseFixture db)
        {
            Assert.True(db.Created, "Install.CreateNewData failed");
            LogIn();
        }

        static Session Session { get { return App.Instance.GetAppSession(); } }

        static User LogIn()
        {
            // dora and her folders are created only on the first call; later calls find her by
            // login and reuse what is stored.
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
                // Reloading makes the collection pick up the root folder that was saved after the
                // user.
                user.RootFolders.Reload();
            }
            // The credentials go in as arguments, the way the program is started; the test fails
            // if LogIn returns false.
            Assert.True(Program.LogIn(App.Instance, new[] { "dora", "pw" }));
            return user;
        }

        /// <summary>
        /// The cast throws if the user's first folder of that type is not a T, so each caller pairs
        /// a folder type with its class.
        /// </summary>
        static T Own<T>(FolderTypes type) where T : Folder
        {
            return (T)App.Instance.GetActingUser(Session).GetFirstFolderOfType(type);
        }

        internal static FormMain Show()
        {
            // DoEvents after Show lets the form's load and first list fills run before the caller
            // reads it; callers dispose the form with using.
            FormMain form = new FormMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static string[] Rows(ListView list)
        {
            // The lists are virtual, so rows are counted by VirtualListSize and the form supplies
            // each Items[i] on demand.
            return Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Text.Trim()).ToArray();
        }

        static FolderContactItem Contact(string first, string last)
        {
            // Each contact goes straight into dora's own contact folder and is saved at once.
            FolderContactItem c = new FolderContactItem(Session) { Firstname = first, Lastname = last };
            c.Folders.Add(Own<ContactFolder>(FolderTypes.ContactFolder));
            c.Save();
            return c;
        }

        internal static void Click(Form form, string linkName)
        {
            // Single throws unless exactly one LinkLabel with that name exists anywhere under the
            // form.
            LinkLabel link = form.Controls.Find(linkName, true).OfType<LinkLabel>().Single();
            // The private handler named after the link is invoked with null event args; DoEvents
            // then lets any window it opened or closed settle.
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
            // ten is 10:00 tomorrow; the series is saved with AppointmentType 1 and its endless
            // daily pattern serialized as XML into RecurPattern.
            DateTime ten = DateTime.Today.AddDays(1).AddHours(10);
            FolderApptItem daily = new FolderApptItem(Session) { Subject = "Rückenyoga", Start = ten, End = ten.AddHours(1), AppointmentType = 1 };
            RecurrenceInfo info = new RecurrenceInfo(ten, ten.AddDays(30)) { Type = RecurrenceType.Daily, Range = RecurrenceRange.NoEndDate };
            daily.RecurPattern = new RecurrenceInfoXmlPersistenceHelper(info, DateSavingType.Original).ToXml();
            daily.Folders.Add(Own<ApptFolder>(FolderTypes.AppointmentFolder));
            daily.Save();
            // dentist is a single appointment two days after tomorrow, at 10:00 plus four hours,
            // i.e. 14:00.
            FolderApptItem dentist = new FolderApptItem(Session) { Subject = "dentist", Start = ten.AddDays(2).AddHours(4), End = ten.AddDays(2).AddHours(5) };
            dentist.Folders.Add(Own<ApptFolder>(FolderTypes.AppointmentFolder));
            dentist.Save();

            using (FormMain form = Show())
            {
                // one a day from tomorrow to the window's end, each under its day
                Assert.Equal(Occurrences(ten, k => ten.AddDays(k), "Rückenyoga"), Dated(Rows(form.listAppts), "Rückenyoga"));
                // The dentist row must sit under the header of its own day: that day's long date,
                // then 14:00 and two spaces before the subject.
                Assert.Contains(ten.AddDays(2).ToLongDateString() + " " + ten.AddDays(2).AddHours(4).ToShortTimeString() + "  dentist", Dated(Rows(form.listAppts), "dentist"));
            }
        }

        /// <summary>The rows of a daily series from start within the sidebar's window, as "day time  subject".</summary>
        static string[] Occurrences(DateTime start, Func<int, DateTime?> occurrence, string subject)
        {
            // k runs from 0 to Days and is kept while start plus k days is not past now plus Days;
            // the occurrence function maps k to a time, or to null for a left-out day, and each
            // time becomes a row prefixed with its day the way Dated builds it.
            return Enumerable.Range(0, FormMain.Days + 1).Where(k => start.AddDays(k) <= DateTime.Now.AddDays(FormMain.Days))
                .Select(occurrence).Where(t => t != null).Select(t => t.Value.ToLongDateString() + " " + t.Value.ToShortTimeString() + "  " + subject).ToArray();
        }

        /// <summary>The list's rows of a subject, each with the day header above it.</summary>
        static string[] Dated(string[] rows, string subject)
        {
            // Where and Select pass one row at a time, so the day that Where sets on a header is
            // the one Select puts before the entries that follow; a row not starting with a digit
            // counts as a header.
            string day = null;
            return rows.Where(r => { if (!char.IsDigit(r[0])) day = r; return r.EndsWith(subject); }).Select(r => day + " " + r).ToArray();
        }

        [Fact]
        public void ADeletedOccurrenceIsLeftOutAndAChangedOneShownAtItsNewTime()
        {
            ApptFolder calendar = Own<ApptFolder>(FolderTypes.AppointmentFolder);
            // eight is 08:00 tomorrow.
            DateTime eight = DateTime.Today.AddDays(1).AddHours(8);
            FolderApptItem series = new FolderApptItem(Session) { Subject = "Pilates", Start = eight, End = eight.AddHours(1), AppointmentType = 1 };
            RecurrenceInfo info = new RecurrenceInfo(eight, eight.AddDays(30)) { Type = RecurrenceType.Daily, Range = RecurrenceRange.NoEndDate };
            series.RecurPattern = new RecurrenceInfoXmlPersistenceHelper(info, DateSavingType.Original).ToXml();
            series.Folders.Add(calendar);
            series.Save();
            // the second occurrence deleted, the third moved to 17:00
            foreach (var ex in new[] { Tuple.Create(1, 4, eight.AddDays(1)), Tuple.Create(2, 3, eight.AddDays(2).AddHours(9)) })
            {
                // Each tuple holds the occurrence index written into RecurPattern, the
                // AppointmentType and the start; index 1 keeps its own time, and index 2 moves to
                // 08:00 plus 9 hours.
                FolderApptItem exception = new FolderApptItem(Session) { Subject = "Pilates", Start = ex.Item3, End = ex.Item3.AddHours(1), AppointmentType = ex.Item2 };
                // The exception points at its series through the recurrence id and the index of
                // the occurrence it replaces.
                exception.RecurPattern = "<RecurrenceInfo Id=\"" + info.Id + "\" Index=\"" + ex.Item1 + "\" />";
                // a low OID reads the exceptions before their series
                exception.OID = new Guid("00000000-0000-0000-0000-0000000001f" + ex.Item1);
                exception.Folders.Add(calendar);
                exception.Save();
            }
            // Expected rows: k = 1 is dropped, k = 2 is at 17:00 two days on, and every other k is
            // at 08:00.
            using (FormMain form = Show())
                Assert.Equal(Occurrences(eight, k => k == 1 ? (DateTime?)null : k == 2 ? eight.AddDays(2).AddHours(9) : eight.AddDays(k), "Pilates"),
                    Dated(Rows(form.listAppts), "Pilates"));
        }

        [Fact]
        public void TasksUnderTheirHeaders()
        {
            TaskFolder tasks = Own<TaskFolder>(FolderTypes.TaskFolder);
            // Each tuple holds the subject, the deadline in days from today and the finished flag;
            // done is due tomorrow yet is listed under Finished, so the flag takes precedence over
            // the date.
            foreach (var t in new[] { Tuple.Create("late", -3, false), Tuple.Create("now", 0, false), Tuple.Create("soon", 3, false), Tuple.Create("someday", 40, false), Tuple.Create("done", 1, true) })
            {
                FolderTaskItem task = new FolderTaskItem(Session) { Subject = t.Item1, Deadline = DateTime.Today.AddDays(t.Item2), Finished = t.Item3 };
                task.Folders.Add(tasks);
                task.Save();
            }
            using (FormMain form = Show())
                Assert.Equal(new[] { "Overdue", "late", "Today", "now", "This week", "soon", "Later", "someday", "Finished", "done" }, Rows(form.listTasks));
            // 60 more later on, read first (lowest OIDs): a cache asked for row 60 first reads from row 10 on and finds the list's row 60
            for (int k = 0; k < 60; k++)
            {
                // Formatting k as 00 gives OIDs ending in 200 to 259 and deadlines 41 to 100 days
                // out, all after someday's 40.
                FolderTaskItem task = new FolderTaskItem(Session) { Subject = "later " + k.ToString("00"), Deadline = DateTime.Today.AddDays(41 + k), OID = new Guid("00000000-0000-0000-0000-0000000002" + k.ToString("00")) };
                task.Folders.Add(tasks);
                task.Save();
            }
            using (FormMain form = Show())
            {
                // row is read through the form's current cache; the fresh IndexedCache below is
                // then asked for row 60 before any other row.
                string row = Rows(form.listTasks)[60];
                // The task row type is looked up by name in the form's assembly.
                form.taskCache = new IndexedCache(typeof(FormMain).Assembly.GetType("DalveLia.ListViewTaskObject"));
                Assert.Equal(row, form.listTasks.Items[60].Text.Trim());
            }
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
                // Typing into the letter box filters the contacts; Q and q give the same two rows,
                // ordered by last name so that Quade comes before Quist.
                form.textEditLetter.MaskBox.Text = "Q";
                Assert.Equal(new[] { "Quade, Quinn", "Quist, Quentin" }, Rows(form.listContacts));
                form.textEditLetter.MaskBox.Text = "q";
                Assert.Equal(new[] { "Quade, Quinn", "Quist, Quentin" }, Rows(form.listContacts));
            }
        }

        [Fact]
        public void MoreNotesAndContactsThanTheCacheHoldsAreAllListed()
        {
            NoteFolder notes = Own<NoteFolder>(FolderTypes.NoteFolder);
            // This makes 520 notes and 520 contacts, Aaron000 to Aaron519, with Substring(5)
            // taking 000 to 519 from note 000 to note 519.
            string[] texts = Enumerable.Range(0, 520).Select(i => "note " + i.ToString("000")).ToArray();
            foreach (string text in texts)
            {
                FolderNoteItem note = new FolderNoteItem(Session) { Description = text };
                note.Folders.Add(notes);
                note.Save();
                Contact(null, "Aaron" + text.Substring(5));
            }
            using (FormMain form = Show())
            {
                // Rows from other tests are filtered out and the rest are sorted, so only
                // completeness is checked, not the list's own order.
                Assert.Equal(texts, Rows(form.listNotes).Where(r => r.StartsWith("note ")).OrderBy(r => r));
                Assert.Equal(texts.Select(t => "Aaron" + t.Substring(5)), Rows(form.listContacts).Where(r => r.StartsWith("Aaron")).OrderBy(r => r));
            }
        }

        [Fact]
        public void DoubleClickOpensTheContactsCard()
        {
            // Birthday is tomorrow's date 28 years back.
            FolderContactItem c = new FolderContactItem(Session) { Firstname = "Cora", Lastname = "Card", HomeAddressStreet = "Elm Street 5", CompanyName = "Card & Co", Email1Address = "cora@example.org",
                Birthday = DateTime.Today.AddDays(1).AddYears(-28) };
            c.Folders.Add(Own<ContactFolder>(FolderTypes.ContactFolder));
            c.Save();
            using (FormMain form = Show())
            {
                form.textEditLetter.MaskBox.Text = "Card";
                // The protected OnDoubleClick is invoked through Control by reflection, raising
                // the list's double click on the selected row.
                form.listContacts.SelectedIndices.Add(0);
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.listContacts, new object[] { EventArgs.Empty });
                FormContactDetails card = Application.OpenForms.OfType<FormContactDetails>().Last();
                string[] texts = All(card).Select(x => x.Text).ToArray();
                Assert.Contains("Elm Street 5", texts);
                // The card's text holds the company with its ampersand doubled, which a label
                // displays as one ampersand.
                Assert.Contains("Card && Co", texts);
                // a birthday tomorrow is one day away, whatever the time of day
                Assert.Contains(c.Birthday.ToShortDateString() + " (1 days)", texts);
                // The email address is shown as a link label.
                Assert.Contains("cora@example.org", All(card).OfType<LinkLabel>().Select(l => l.Text));
                card.Close();
            }
        }

        internal static Control[] All(Control parent)
        {
            // Collects controls depth first, each control followed by all of its descendants; the
            // parent itself is not included.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();
        }

        [Fact]
        public void TheCardsEditorSavesTheChanges()
        {
            FolderContactItem c = Contact("Ed", "Editor");
            c.CompanyName = "Ed & Sons";
            c.Save();
            using (FormMain form = Show())
            {
                FormContactDetails card = form.ShowContact(c);
                Click(card, "linkLabel1");
                FormContactEdit editor = Application.OpenForms.OfType<FormContactEdit>().Last();
                All(editor).OfType<TextEdit>().First(t => t.Name == "Street").MaskBox.Text = "Oak Road 7";
                // Typing into the mask box marks the editor as changed before the save.
                Assert.True(editor.HasUnsafedChanges);
                Click(editor, "linkLabelSave");
                // Saving from the editor also hides the card the editor was opened from.
                Assert.False(card.Visible);
            }
            // A fresh session shows that the edited street was stored and the company name set
            // earlier was kept.
            using (Session fresh = new Session(Session.DataLayer))
            {
                Assert.Equal("Oak Road 7", fresh.GetObjectByKey<FolderContactItem>(c.OID).HomeAddressStreet);
                Assert.Equal("Ed & Sons", fresh.GetObjectByKey<FolderContactItem>(c.OID).CompanyName);
            }
        }

        /// <summary>
        /// Adds a contact through the sidebar's new-contact editor with the given last name and
        /// birthday, checks that the filtered list shows only that contact, and reads it back by a
        /// parameterized criteria.
        /// </summary>
        static FolderContactItem AddContact(string lastName, object birthday)
        {
            using (FormMain form = Show())
            {
                form.NewContact();
                FormContactEdit editor = Application.OpenForms.OfType<FormContactEdit>().Last();
                All(editor).OfType<TextEdit>().First(t => t.Name == "Last name").MaskBox.Text = lastName;
                // Single holds because the editor has one date box, the birthday.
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
            // The folder is matched by OID because the contact was read in another session, so its
            // folder objects are different instances.
            Assert.Contains(added.Folders.Cast<Folder>(), f => f.OID == Own<ContactFolder>(FolderTypes.ContactFolder).OID);
            // a street longer than its column: the save from the close prompt fails, the user is told and the editor stays open
            using (FormMain form = Show())
            using (Timer answer = new Timer { Interval = 100 })
            {
                FormContactDetails card = form.NewContact();
                FormContactEdit editor = Application.OpenForms.OfType<FormContactEdit>().Last();
                // Street is 30 repeats of a 12-character text, 360 characters in all.
                All(editor).OfType<TextEdit>().First(t => t.Name == "Street").MaskBox.Text = string.Concat(Enumerable.Repeat("Ash Lane 9, ", 30));
                System.Collections.Generic.List<string> told = new System.Collections.Generic.List<string>();
                answer.Tick += delegate
                {
                    // Message boxes are found by class name; their private string fields are
                    // collected to get the message text, then Yes or OK is clicked, so the close
                    // prompt saves and the error box is dismissed.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToArray())
                    {
                        told.AddRange(box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
                        box.Controls.OfType<Button>().First(b => b.Text == "Yes" || b.Text == "OK").PerformClick();
                    }
                };
                answer.Start();
                // Cancel with unsaved changes brings up the close prompt, which the timer answers
                // while it is modal.
                Click(editor, "linkLabelCancel");
                Assert.Contains(told, t => t != null && t.Contains("truncation"));
                Assert.True(!editor.IsDisposed && editor.Visible && editor.HasUnsafedChanges);
                // and the card that owns it is not closed under it
                Assert.False(card.IsDisposed);
                // Both windows are disposed by hand because the failed save leaves them open.
                editor.Dispose();
                card.Dispose();
            }
        }

        [Fact]
        public void ABirthdayInTheFutureIsNotStored()
        {
            // A birthday a year ahead comes back as DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, AddContact("Futura", DateTime.Today.AddYears(1)).Birthday);
        }

        [Fact]
        public void DraggedToTheTopLeftCornerItSnapsThere()
        {
            using (FormMain form = Show())
            {
                Rectangle area = Screen.FromControl(form).WorkingArea;
                // The form starts well inside the working area, so any snap must come from the
                // drag.
                form.Location = new Point(area.Left + 300, area.Top + 200);
                Application.DoEvents();
                // The dock handlers are called directly; between them the cursor is set to 40,40
                // and then 20,20 from the area's corner, and a move event follows each step.
                form.FormDockable_MouseDown(form.navBar, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                foreach (int step in new[] { 40, 20 })
                {
                    Cursor.Position = new Point(area.Left + step, area.Top + step);
                    form.FormDockable_MouseMove(form.navBar, new MouseEventArgs(MouseButtons.Left, 0, 200, 200, 0));
                    Application.DoEvents();
                }
                form.FormDockable_MouseUp(form.navBar, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(FormDockableLogic.WindowDockPos.TopLeft, form.currentDockPos);
                // Expected bounds: the area's corner, a width of 274 and two thirds of the area's
                // height with the division done first, e.g. a height of 1040 gives 346 * 2 = 692.
                Assert.Equal(new Rectangle(area.Left, area.Top, 274, area.Height / 3 * 2), form.Bounds);
            }
        }
    }
}
