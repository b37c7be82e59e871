/*
 * Drives the Cut, Copy and Paste ribbon commands on the tasks page (index 1) and the notes page
 * (index 2), through OnPage and Command from ContactsPageTests. Each test makes its own items with
 * text no other test uses and counts only those, so other rows in the shared database don't change
 * the numbers. After the window closes, a separate UnitOfWork on the same data layer reads the
 * items back, so the checks see what was stored.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ActivityFeed.Tests;
using BLL;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Grid;
using StandardModules;
using Xunit;
using static Client.Tests.ClientTests;
using static Client.Tests.ContactsPageTests;

namespace Client.Tests
{
    /// <summary>The tasks and notes pages' Cut, Copy and Paste as the main window joins them.</summary>
    [Collection("client")]
    public class ClipboardTests
    {
        [Fact]
        public void CopyAndPasteAddTheSelectedTasksAgainAndCutAndPastePutATaskBackOnce()
        {
            Session session = App.Instance.GetAppSession();
            if (App.Instance.GetActingUser(session) == null)
                LogInAs("zoe", "pw");
            User user = App.Instance.GetActingUser(session);
            // Later assertions show that pasted copies land in this first task folder, while the
            // originals stay in the second folder.
            Folder own = user.GetFirstFolderOfType(FolderTypes.TaskFolder);
            // the tasks are in another folder of hers, both shown on the page
            TaskFolder other = new TaskFolder(session, "zoe's errands") { Owner = user };
            other.Save();
            // The access matrix is reloaded after the new folder is saved and before the page that
            // shows it opens.
            App.Instance.LoadFolderAccessMatrix();
            foreach (Folder folder in new[] { own, other })
                App.Instance.UserLocalConfig.OpenFolder(folder.OidString, typeof(TaskFolder));
            Category urgent = new Category(session) { Name = "Urgent", FolderType = FolderTypes.TaskFolder, Color = Color.Red };
            urgent.Save();
            string[] subjects = { "Renew the passport", "Order the tiles" };
            // Each original starts yesterday, is due five days from now at 09:00, has progress 30,
            // lies in the second folder and has the red category. The last assertions require
            // every copy to carry exactly these values.
            foreach (string subject in subjects)
                new FolderTaskItem(session) { Subject = subject, Description = subject + " soon", Start = DateTime.Today.AddDays(-1),
                    Deadline = DateTime.Today.AddDays(5).AddHours(9), Progress = 30, Folders = { other }, Categories = { urgent } }.Save();
            OnPage(1, (window, page) =>
            {
                GridView grid = FeedHost.FormField<GridView>(All(window).OfType<ModuleTasks>().Single(), "gridViewTasks");
                // rows() looks up the handles again on every call, because each paste or cut
                // rebuilds the grid. Matching on the two subjects ignores every other task.
                Func<int[]> rows = () => Enumerable.Range(0, grid.DataRowCount).Where(h => subjects.Contains(((FolderTaskItem)grid.GetRow(h)).Subject)).ToArray();
                // both selected in the list (clicked there), copied and pasted: four
                All(grid.GridControl).OfType<DataGridView>().First().Focus();
                grid.ClearSelection();
                foreach (int row in rows())
                    grid.SelectRow(row);
                Command(page, "Copy").PerformClick();
                Command(page, "Paste").PerformClick();
                // Two originals plus two pasted copies make 4.
                Assert.Equal(4, rows().Length);
                // one copy cut: it goes; pasted: it is back once
                grid.ClearSelection();
                // Only the copies lie in the first folder, so the cut removes a copy and leaves
                // both originals.
                grid.SelectRow(rows().First(h => ((FolderTaskItem)grid.GetRow(h)).Folders.Contains(own)));
                Command(page, "Cut").PerformClick();
                // 4 − 1 = 3, and the next paste gives 4, so a cut item comes back once and isn't
                // duplicated.
                Assert.Equal(3, rows().Length);
                Command(page, "Paste").PerformClick();
                Assert.Equal(4, rows().Length);
                // plain text on the clipboard adds no task
                Clipboard.SetText(subjects[0]);
                Command(page, "Paste").PerformClick();
                Assert.Equal(4, rows().Length);
            });
            // From the store: two originals and two copies, so 4.
            FolderTaskItem[] stored = new XPCollection<FolderTaskItem>(new UnitOfWork(session.DataLayer)).Where(t => subjects.Contains(t.Subject)).ToArray();
            Assert.Equal(4, stored.Length);
            Assert.All(stored, t => Assert.Equal(new object[] { t.Subject + " soon", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(5).AddHours(9), 30, urgent.OID },
                new object[] { t.Description, t.Start, t.Deadline, t.Progress, t.Categories.Single().OID }));
            // the copies are in the folder where New puts a task
            Assert.Equal(2, stored.Count(t => t.Folders.Single().OID == own.OID));
        }

        [Fact]
        public void CopyAndPasteMakeASecondNoteAndCutAndPastePutTheNoteBackOnce()
        {
            Session session = App.Instance.GetAppSession();
            if (App.Instance.GetActingUser(session) == null)
                LogInAs("zoe", "pw");
            Folder folder = App.Instance.GetActingUser(session).GetFirstFolderOfType(FolderTypes.NoteFolder);
            Category home = new Category(session) { Name = "Home", FolderType = FolderTypes.NoteFolder, Color = Color.Khaki };
            home.Save();
            // The OID is set before saving so the original can be told apart from its copies among
            // the shown notes.
            FolderNoteItem plumber = new FolderNoteItem(session) { OID = Guid.NewGuid(), Description = "Call plumber about the tap" };
            plumber.Folders.Add((NoteFolder)folder);
            plumber.Categories.Add(home);
            plumber.Save();
            OnPage(2, (window, page) =>
            {
                // shown() matches note windows by their content text, so it counts the original
                // and its copies together and ignores every other note.
                Func<NoteForm[]> shown = () => All(window).OfType<NoteForm>().Where(n => n.ContentText == plumber.Description).ToArray();
                // the note focused by a click, copied and pasted: a second one, in the category's colour
                shown().Single().IsActive = true;
                Command(page, "Copy").PerformClick();
                Command(page, "Paste").PerformClick();
                Assert.Equal(2, shown().Length);
                // The colours are compared as ARGB values, because Color equality also compares
                // whether a colour is named, and a Khaki read back from a note may not be.
                Assert.All(shown(), n => Assert.Equal(Color.Khaki.ToArgb(), n.BaseColor.ToArgb()));
                // the copy, in front and focused, cut: it goes; pasted: it is back once
                NoteForm copy = shown().Single(n => n.Oid != plumber.OID);
                // Child index 0 in the parent's Controls is the front of the z-order.
                Assert.Equal(0, copy.Parent.Controls.GetChildIndex(copy));
                Command(page, "Cut").PerformClick();
                Assert.Single(shown());
                Command(page, "Paste").PerformClick();
                Assert.Equal(2, shown().Length);
                // plain text on the clipboard adds no note
                Clipboard.SetText(plumber.Description);
                Command(page, "Paste").PerformClick();
                Assert.Equal(2, shown().Length);
            });
            FolderNoteItem[] stored = new XPCollection<FolderNoteItem>(new UnitOfWork(session.DataLayer)).Where(n => n.Description == plumber.Description).ToArray();
            Assert.Equal(2, stored.Length);
            // Every stored note, original or copy, has exactly one category (the new one) and one
            // folder (the user's first note folder).
            Assert.All(stored, n => Assert.Equal(new[] { home.OID, folder.OID }, new[] { n.Categories.Single().OID, n.Folders.Single().OID }));
        }
    }
}
