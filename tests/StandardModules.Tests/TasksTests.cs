/*
 * Exercises the tasks module against the shared fixture database. Tasks are created with the Task
 * helper in the user's own folder, and the module is shown through ModuleHost. Each step then acts
 * on the grid, or on a private ribbon or menu item found by field name. Results are checked either
 * in the grid rows through Subjects or in a fresh UnitOfWork. Select runs before every menu or
 * button action, because those act on the selected row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BLL;
using BLL.Config;
using BLL.Tests;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using Gartarel.Reports;
using Xunit;

namespace StandardModules.Tests
{
    [Collection("modules")]
    public class TasksTests
    {
        public TasksTests(ModulesFixture fixture)
        {
            // Stops every test of the class when the fixture's data was not created.
            Assert.True(fixture.Db.Created, "Install.CreateNewData failed");
        }

        /// <summary>
        /// Saves a task due two days from today in the given folder. finished and cancelled set the
        /// flags the module's filters hide: for example, (true, false) gives a task that appears
        /// only once finished tasks are shown.
        /// </summary>
        static FolderTaskItem Task(Session session, TaskFolder folder, string subject, bool finished, bool cancelled)
        {
            FolderTaskItem task = new FolderTaskItem(session);
            task.Subject = subject;
            task.Deadline = DateTime.Today.AddDays(2);
            task.Finished = finished;
            task.Cancelled = cancelled;
            task.Folders.Add(folder);
            task.Save();
            return task;
        }

        /// <summary>
        /// Collects subjects in grid order over data rows only, so group rows are left out. A
        /// subject's index is a usable row handle only while the grid is ungrouped.
        /// </summary>
        static List<string> Subjects(GridView view)
        {
            List<string> subjects = new List<string>();
            for (int i = 0; i < view.DataRowCount; i++)
                subjects.Add(((FolderTaskItem)view.GetRow(i)).Subject);
            return subjects;
        }

        /// <summary>
        /// Makes the task's row the only selected and focused row; a task missing from the grid
        /// leaves the selection unchanged.
        /// </summary>
        static void Select(GridView view, FolderTaskItem task)
        {
            for (int i = 0; i < view.DataRowCount; i++)
                if (((FolderTaskItem)view.GetRow(i)).OID == task.OID)
                {
                    view.ClearSelection();
                    view.FocusedRowHandle = i;
                    view.SelectRow(i);
                }
        }

        /// <summary>The folder item of a drop-down of the task menu: the first such menu adds, the second removes.</summary>
        static BarItem FolderItem(PopupMenu menu, Folder folder, int menuIndex)
        {
            // Takes the task menu's buttons whose drop-down holds TaskFolder-tagged items, picks
            // from each drop-down the item whose folder OID matches, and returns the pick from the
            // menuIndex-th drop-down. ElementAt throws when there are fewer drop-downs, and First
            // throws when a drop-down lacks the folder.
            return menu.ItemLinks.Cast<BarItemLink>().Select(l => l.Item).OfType<BarButtonItem>()
                .Where(b => b.DropDownControl is PopupMenu && ((PopupMenu)b.DropDownControl).ItemLinks.Cast<BarItemLink>().Any(l => l.Item.Tag is TaskFolder))
                .Select(b => ((PopupMenu)b.DropDownControl).ItemLinks.Cast<BarItemLink>().Select(l => l.Item).First(i => ((Folder)i.Tag).OID == folder.OID))
                .ElementAt(menuIndex);
        }

        [Fact]
        public void TaskCategorizedThroughTheCategoryMenu()
        {
            User ann = ModuleHost.LogIn();
            Session session = App.Instance.GetAppSession();
            TaskFolder own = ModuleHost.OwnFolder<TaskFolder>(ann, FolderTypes.TaskFolder);
            // Set before the module is shown, so the grid starts ungrouped and in single-line
            // mode.
            App.Instance.UserLocalConfig.TaskGrouping = UserLocalConfig.TaskGroupings.None;
            App.Instance.UserLocalConfig.TaskGridViewMode = UserLocalConfig.TaskGridViewModes.SingleLine;
            FolderTaskItem delta = Task(session, own, "delta plan", false, false);

            ModuleTasks module = new ModuleTasks();
            RibbonPage page;
            using (Form form = ModuleHost.Show(module, ModuleHost.SettingsDir(), out page))
            {
                GridView view = ModuleHost.Field<GridView>(module, "gridViewTasks");

                // the category menu opened on the task, then a category clicked
                Select(view, delta);
                PopupMenu cats = ModuleHost.Field<PopupMenu>(module, "popupMenuCategories");
                // Showing and then hiding the popup opens the menu as a user would, before an item
                // is looked up by its Category tag.
                cats.ShowPopup(System.Drawing.Point.Empty);
                cats.HidePopup();
                BarItem catItem = cats.ItemLinks.Cast<BarItemLink>().Select(l => l.Item).First(i => i.Tag is Category);
                catItem.PerformClick();
                using (UnitOfWork fresh = new UnitOfWork())
                    Assert.Equal(((Category)catItem.Tag).OID, fresh.GetObjectByKey<FolderTaskItem>(delta.OID).Categories.Cast<Category>().Single().OID);
            }
            // Deleted through the app session after the form is disposed; a failing assert above
            // skips this delete.
            delta.Delete();
        }

        [Fact]
        public void ShortPrintShowsTheFirstTaskBelowTheColumnHeader()
        {
            ModuleHost.LogIn();
            TaskReportSimple report = new TaskReportSimple();
            // as Print ▸ Short Format hands it the selected tasks
            report.DataSource = new List<FolderTaskItem> { new FolderTaskItem(App.Instance.GetAppSession()) { Subject = "Subject for Tom" } };
            // Reads the report's non-public Pages list by reflection and takes the first rendered
            // page.
            RenderPage page = ((List<RenderPage>)typeof(XtraReport).GetProperty("Pages", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(report))[0];
            // Compares the item rectangles: the "Subject" header must end at or above the top of
            // the task's subject text.
            Assert.True(page.Items.Single(i => i.Text == "Subject").Bounds.Bottom <= page.Items.Single(i => i.Text == "Subject for Tom").Bounds.Top, "task row under the column header");
        }

        [Fact]
        public void TasksFilterSearchGroupSwitchViewsFileFinishAndPrint()
        {
            User ann = ModuleHost.LogIn();
            Session session = App.Instance.GetAppSession();
            TaskFolder own = ModuleHost.OwnFolder<TaskFolder>(ann, FolderTypes.TaskFolder);
            TaskFolder projects = new TaskFolder(session, "Ann's projects");
            projects.Owner = ann;
            // A second folder owned by the same user. The access matrix is reloaded after it is
            // saved, so the task menu can list it among the folders.
            projects.Save();
            App.Instance.LoadFolderAccessMatrix();
            // Finished and cancelled tasks start hidden, so the first checks see only the open
            // task.
            App.Instance.UserLocalConfig.TaskFilterShowFinished = false;
            App.Instance.UserLocalConfig.TaskFilterShowCancelled = false;
            App.Instance.UserLocalConfig.TaskGrouping = UserLocalConfig.TaskGroupings.None;
            App.Instance.UserLocalConfig.TaskGridViewMode = UserLocalConfig.TaskGridViewModes.SingleLine;
            FolderTaskItem alpha = Task(session, own, "alpha report", false, false);
            Task(session, own, "beta call", true, false);
            FolderTaskItem gamma = Task(session, own, "gamma trip", false, true);
            gamma.Deadline = DateTime.MinValue; // no deadline, as 003 keeps a device's task without end date
            gamma.Save();

            ModuleTasks module = new ModuleTasks();
            RibbonPage page;
            string settings = ModuleHost.SettingsDir();
            using (Form form = ModuleHost.Show(module, settings, out page))
            {
                GridView view = ModuleHost.Field<GridView>(module, "gridViewTasks");
                Assert.Contains("alpha report", Subjects(view));
                Assert.DoesNotContain("beta call", Subjects(view));
                Assert.DoesNotContain("gamma trip", Subjects(view));
                // Equal counts mean that no group rows are shown yet.
                Assert.Equal(view.DataRowCount, view.VisibleRowCount);

                ModuleHost.Field<CheckEdit>(module, "checkEditShowFinishedTasks").Checked = true;
                Assert.Contains("beta call", Subjects(view));
                ModuleHost.Field<CheckEdit>(module, "checkEditShowCancelledTasks").Checked = true;
                Assert.Contains("gamma trip", Subjects(view));
                GridColumn ending = ModuleHost.Field<GridColumn>(module, "gridColumnTDeadline");
                // A DateTime.MinValue deadline shows as an empty cell, while a real deadline uses
                // the "g" short date-time format. IndexOf serves as the row handle because the
                // grid is still ungrouped.
                Assert.Equal("", view.GetRowCellDisplayText(Subjects(view).IndexOf("gamma trip"), ending));
                Assert.Equal(alpha.Deadline.ToString("g"), view.GetRowCellDisplayText(Subjects(view).IndexOf("alpha report"), ending));

                TextEdit search = ModuleHost.Field<TextEdit>(module, "textEditLiveSearch");
                search.EditValue = "lpha re";
                // The text is set first, and the last character is then typed through the mask
                // box, giving "lpha rep". This matches only one task.
                search.MaskBox.AppendText("p"); // the last key typed
                Assert.Equal(new[] { "alpha report" }, Subjects(view));
                ((ButtonEdit)search).PerformClick(((ButtonEdit)search).Properties.Buttons[0]); // the clear button
                // After clearing, the finished task is listed again: the search filter is gone,
                // while the check boxes stay set.
                Assert.Contains("beta call", Subjects(view));

                // The radio group's index is the TaskGroupings value cast to int. Folder grouping
                // puts the folders column at group index 0 and makes the first visible row a group
                // row, handle -1.
                ModuleHost.Field<RadioGroup>(module, "radioGroupTaskGrouping").SelectedIndex = (int)UserLocalConfig.TaskGroupings.Folder;
                Assert.Equal(0, ModuleHost.Field<GridColumn>(module, "gridColumnTFolders").GroupIndex);
                Assert.True(view.IsGroupRow(-1));

                // The timeline button stores the new view mode and brings the control gfa1 to
                // child index 0 of its parent; the single-line button restores the mode.
                ModuleHost.Field<BarButtonItem>(module, "bbi_TimeLine").PerformClick();
                Assert.Equal(UserLocalConfig.TaskGridViewModes.TimeLine, App.Instance.UserLocalConfig.TaskGridViewMode);
                Control timeline = ModuleHost.Field<Control>(module, "gfa1");
                Assert.Equal(0, timeline.Parent.Controls.GetChildIndex(timeline));
                ModuleHost.Field<BarButtonItem>(module, "bbi_SingleLine").PerformClick();
                Assert.Equal(UserLocalConfig.TaskGridViewModes.SingleLine, App.Instance.UserLocalConfig.TaskGridViewMode);

                // add to and remove from a second folder, through the task menu
                PopupMenu menu = ModuleHost.Field<PopupMenu>(module, "popupMenuTask");
                Select(view, alpha);
                // Index 0 picks the item from the first folder drop-down; its effect is read back
                // from the database.
                FolderItem(menu, projects, 0).PerformClick();
                using (UnitOfWork fresh = new UnitOfWork())
                    Assert.Contains(fresh.GetObjectByKey<FolderTaskItem>(alpha.OID).Folders.Cast<Folder>(), f => f.OID == projects.OID);
                // Selected again before each action, because each action works on the current
                // selection.
                Select(view, alpha);
                FolderItem(menu, projects, 1).PerformClick();
                using (UnitOfWork fresh = new UnitOfWork())
                    Assert.DoesNotContain(fresh.GetObjectByKey<FolderTaskItem>(alpha.OID).Folders.Cast<Folder>(), f => f.OID == projects.OID);

                Select(view, alpha);
                ModuleHost.Field<BarButtonItem>(module, "bbi_finish_task").PerformClick();
                using (UnitOfWork fresh = new UnitOfWork())
                    Assert.True(fresh.GetObjectByKey<FolderTaskItem>(alpha.OID).Finished);

                // both prints show a preview of the selected task
                Select(view, alpha);
                // Each print button is clicked inside PreviewOf, and each preview must give "1
                // page".
                Assert.Equal("1 page", ModuleHost.PreviewOf(() => ModuleHost.Field<BarButtonItem>(module, "bbi_print_short").PerformClick()));
                Assert.Equal("1 page", ModuleHost.PreviewOf(() => ModuleHost.Field<BarButtonItem>(module, "bbi_print_full").PerformClick()));
            }

            // the layout and the groups are written on exit and read by the next start
            module.UnloadModule(true);
            // UnloadModule(true) writes the grid layout as gridViewTasks.xml into the settings
            // folder that was passed to Show.
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(settings, "gridViewTasks.xml")));
            // A second module shown on the same settings folder starts from the saved layout and
            // must still list the finished task.
            ModuleTasks again = new ModuleTasks();
            using (Form form = ModuleHost.Show(again, settings, out page))
                Assert.Contains("alpha report", Subjects(ModuleHost.Field<GridView>(again, "gridViewTasks")));
        }
    }
}
