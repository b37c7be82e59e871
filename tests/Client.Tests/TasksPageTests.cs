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
    /// <summary>The tasks page's commands as the main window joins them.</summary>
    [Collection("client")]
    public class TasksPageTests
    {
        [Fact]
        public void CopyAndPasteAddTheSelectedTasksAgainAndCutAndPastePutATaskBackOnce()
        {
            Session session = App.Instance.GetAppSession();
            if (App.Instance.GetActingUser(session) == null)
                LogInAs("zoe", "pw");
            User user = App.Instance.GetActingUser(session);
            Folder own = user.GetFirstFolderOfType(FolderTypes.TaskFolder);
            // the tasks are in another folder of hers, both shown on the page
            TaskFolder other = new TaskFolder(session, "zoe's errands") { Owner = user };
            other.Save();
            App.Instance.LoadFolderAccessMatrix();
            foreach (Folder folder in new[] { own, other })
                App.Instance.UserLocalConfig.OpenFolder(folder.OidString, typeof(TaskFolder));
            Category urgent = new Category(session) { Name = "Urgent", FolderType = FolderTypes.TaskFolder, Color = Color.Red };
            urgent.Save();
            string[] subjects = { "Renew the passport", "Order the tiles" };
            foreach (string subject in subjects)
                new FolderTaskItem(session) { Subject = subject, Description = subject + " soon", Start = DateTime.Today.AddDays(-1),
                    Deadline = DateTime.Today.AddDays(5).AddHours(9), Progress = 30, Folders = { other }, Categories = { urgent } }.Save();
            OnPage(1, (window, page) =>
            {
                GridView grid = FeedHost.FormField<GridView>(All(window).OfType<ModuleTasks>().Single(), "gridViewTasks");
                Func<int[]> rows = () => Enumerable.Range(0, grid.DataRowCount).Where(h => subjects.Contains(((FolderTaskItem)grid.GetRow(h)).Subject)).ToArray();
                // both selected in the list (clicked there), copied and pasted: four
                All(grid.GridControl).OfType<DataGridView>().First().Focus();
                grid.ClearSelection();
                foreach (int row in rows())
                    grid.SelectRow(row);
                Command(page, "Copy").PerformClick();
                Command(page, "Paste").PerformClick();
                Assert.Equal(4, rows().Length);
                // one copy cut: it goes; pasted: it is back once
                grid.ClearSelection();
                grid.SelectRow(rows().First(h => ((FolderTaskItem)grid.GetRow(h)).Folders.Contains(own)));
                Command(page, "Cut").PerformClick();
                Assert.Equal(3, rows().Length);
                Command(page, "Paste").PerformClick();
                Assert.Equal(4, rows().Length);
                // plain text on the clipboard adds no task
                Clipboard.SetText(subjects[0]);
                Command(page, "Paste").PerformClick();
                Assert.Equal(4, rows().Length);
            });
            FolderTaskItem[] stored = new XPCollection<FolderTaskItem>(new UnitOfWork(session.DataLayer)).Where(t => subjects.Contains(t.Subject)).ToArray();
            Assert.Equal(4, stored.Length);
            Assert.All(stored, t => Assert.Equal(new object[] { t.Subject + " soon", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(5).AddHours(9), 30, urgent.OID },
                new object[] { t.Description, t.Start, t.Deadline, t.Progress, t.Categories.Single().OID }));
            // the copies are in the folder where New puts a task
            Assert.Equal(2, stored.Count(t => t.Folders.Single().OID == own.OID));
        }
    }
}
