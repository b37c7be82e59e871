/*
 * Exercises the task and appointment dialogs that the main window opens from its Tasks and Today
 * pages, filled in through their real controls. Helpers reach non-public fields by reflection,
 * find each dialog field by the label placed just before it, tick records in popup tree lists by
 * scanning hit-test points, and invite folders through the attendees grid's click handler. Each
 * test first prepares data through the shared application session: the user's own folders,
 * categories and local configuration. It then opens the window, drives the dialog through
 * FeedHost.InDialog, and finally reloads the stored items and checks the grid's rows, groups and
 * column layout. The acting user, the session and UserLocalConfig carry over between tests in the
 * "client" collection, so tests put back settings such as grouping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActivityFeed.Tests;
using Attendees;
using BLL;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using StandardModules;
using UIControls.Editors;
using Xunit;
using static Client.Tests.ClientTests;

namespace Client.Tests
{
    /// <summary>
    /// The task and appointment dialogs as the main window opens them from the Tasks and Today
    /// pages, filled in as a user does (020's folder, category and attendee controls included).
    /// </summary>
    [Collection("client")]
    public class ItemDialogTests
    {
        /// <summary>
        /// Folders, categories and items are created and looked up through this one application
        /// session.
        /// </summary>
        static Session Session { get { return App.Instance.GetAppSession(); } }

        /// <summary>Logged in as zoe with two folders of the type of her own: the first and another.</summary>
        static T[] OwnFolders<T>(Func<string, T> make) where T : Folder
        {
            // The login only happens when no user is acting yet, so the helper can be called from
            // any test in any order.
            if (App.Instance.GetActingUser(Session) == null)
                ClientTests.LogInAs("zoe", "pw");
            User user = App.Instance.GetActingUser(Session);
            // Only non-deleted root folders of type T count; when fewer than two exist, new ones
            // are made with names ending in the current count, so one existing folder leads to one
            // new folder numbered 1.
            List<T> own = user.RootFolders.OfType<T>().Where(f => !f.IsDeleted).ToList();
            while (own.Count < 2)
            {
                T folder = make("zoe's folder " + own.Count);
                // The owner is set before Save, so the new folder is stored as the user's own.
                folder.Owner = user;
                folder.Save();
                own.Add(folder);
            }
            // The collection and the access matrix are reloaded so the client sees the newly saved
            // folders and may use them.
            user.RootFolders.Reload();
            App.Instance.LoadFolderAccessMatrix();
            // Only the first two are returned, even when the user already has more.
            return own.Take(2).ToArray();
        }

        static T Field<T>(object owner, string name)
        {
            // Reads an instance field of any visibility; a wrong name makes GetField return null
            // and the call throws.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>The dialog's field after the label with the caption.</summary>
        static T Field<T>(ItemDialog dialog, string caption) where T : Control
        {
            List<Control> controls = dialog.Controls.Cast<Control>().ToList();
            // Each field is the control directly after its label in the dialog's Controls order;
            // the caption must match exactly, colon included, and the cast throws when the next
            // control has another type.
            return (T)controls[controls.FindIndex(c => c is Label && c.Text == caption) + 1];
        }

        /// <summary>Opens the popup editor and clicks the check box of the record in its tree.</summary>
        static void Tick(PopupContainerEdit edit, object record)
        {
            edit.ShowPopup();
            // Pumping messages once lets the popup lay out its tree before hit testing.
            Application.DoEvents();
            TreeList tree = All(edit.Properties.PopupControl).OfType<TreeList>().Single();
            // Every second pixel of the tree is hit-tested, and the first check-box cell that
            // belongs to the record's node is clicked.
            for (int y = 0; y < tree.Height; y += 2)
                for (int x = 0; x < tree.Width; x += 2)
                {
                    TreeListHitInfo hit = tree.CalcHitInfo(new Point(x, y));
                    if (hit.HitInfoType == HitInfoType.Cell && hit.Column.ColumnEdit is RepositoryItemCheckEdit && tree.GetDataRecordByNode(hit.Node) == record)
                    {
                        // Control.OnMouseUp is protected, so the left-button release at that point
                        // is sent by reflection, and the popup is closed right after.
                        typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
                        edit.ClosePopup();
                        return;
                    }
                }
            // Reached when the record's check box is not on screen in the tree.
            throw new InvalidOperationException("no check box for " + record);
        }

        /// <summary>Clicks the action cell (invite) of the folder's row in the attendees control.</summary>
        static void Invite(AttendeesCtrl attendees, Folder folder)
        {
            GridView grid = Field<GridView>(attendees, "gridViewNot");
            // The row handle is the folder's position in FoldersNotAttending, so the grid rows are
            // taken to follow that list's order.
            int row = attendees.FoldersNotAttending.IndexOf(folder);
            grid.ClearSelection();
            grid.FocusedRowHandle = row;
            grid.SelectRow(row);
            // The handler is called directly with the action column, which is the click that
            // invites the folder in the focused row.
            attendees.GetType().GetMethod("gridViewNot_RowCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(attendees, new object[] { grid,
                new DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0), row, Field<GridColumn>(attendees, "gridColumnNotAction"), null) });
        }

        static Category NewCategory(string name)
        {
            // An appointment-folder category; the task tests use these too.
            Category category = new Category(Session) { Name = name, FolderType = FolderTypes.AppointmentFolder };
            category.Save();
            return category;
        }

        [Fact]
        public void ATaskCancelledWithProgressAndMovedToTheOtherFolderIsListedThereUnderTheCancelledFilter()
        {
            TaskFolder[] folders = OwnFolders(name => new TaskFolder(Session, name));
            Category errand = NewCategory("Errand");
            BLL.Config.UserLocalConfig config = App.Instance.UserLocalConfig;
            // The second folder is opened and the first closed, and cancelled tasks are hidden,
            // which the filter checks below depend on.
            config.OpenFolder(folders[1].OidString, typeof(TaskFolder));
            config.CloseFolder(folders[0].OidString, typeof(TaskFolder));
            config.TaskFilterShowCancelled = false;
            DateTime start = DateTime.Today.AddDays(-2);
            // Shared by both windows: show the window, select the second ribbon page and pump
            // messages so ModuleTasks exists.
            Func<MainWindow, ModuleTasks> showTasks = window =>
            {
                window.Show();
                RibbonControl ribbon = window.Controls.OfType<RibbonControl>().Single();
                ribbon.SelectedPage = ribbon.Pages[1];
                Application.DoEvents();
                return All(window).OfType<ModuleTasks>().Single();
            };
            using (MainWindow window = new MainWindow())
            {
                ModuleTasks tasks = showTasks(window);
                FeedHost.InDialog<ItemDialog>(() => Field<BarItem>(tasks, "bbi_new_task").PerformClick(), dialog =>
                {
                    Field<TextBox>(dialog, "Subject:").Text = "Return the books";
                    Field<DateTimePicker>(dialog, "Start:").Value = start;
                    // The assertions below expect this status index to store the task as cancelled
                    // and not finished.
                    Field<ComboBox>(dialog, "Status:").SelectedIndex = 2;
                    Field<NumericUpDown>(dialog, "Progress (%):").Value = 40;
                    FolderPopupEdit folderEdit = Field<FolderPopupEdit>(dialog, "Folders:");
                    // After both ticks, the edit's text and the stored task hold only the second
                    // folder.
                    Tick(folderEdit, folders[1]);
                    Tick(folderEdit, folders[0]);
                    Assert.Equal(folders[1].ResourceDisplayName, folderEdit.Text);
                    Tick(Field<CategoryPopupEdit>(dialog, "Categories:"), errand);
                    Field<TextBox>(dialog, "Description:").Text = "Two novels" + Environment.NewLine + "and the atlas";
                    dialog.AcceptButton.PerformClick();
                });

                FolderTaskItem task = Session.FindObject<FolderTaskItem>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Subject = 'Return the books'"));
                task.Reload();
                Assert.True(task.Cancelled);
                Assert.False(task.Finished);
                Assert.Equal(start, task.Start);
                Assert.Equal(new[] { folders[1] }, task.Folders.ToArray());
                Assert.Equal(new[] { errand }, task.Categories.ToArray());
                Assert.Equal("Two novels" + Environment.NewLine + "and the atlas", task.Description);

                GridView grid = Field<GridView>(tasks, "gridViewTasks");
                // The task's row handle, or -1 when the list does not show it.
                Func<int> row = () => Enumerable.Range(0, grid.DataRowCount).Where(h => grid.GetRow(h) == task).DefaultIfEmpty(-1).First();
                // Hidden while cancelled tasks are filtered out; checking the show-cancelled box
                // lists it.
                Assert.Equal(-1, row());
                Field<CheckEdit>(tasks, "checkEditShowCancelledTasks").Checked = true;
                Application.DoEvents();
                Assert.NotEqual(-1, row());
                Assert.Equal(40, Convert.ToInt32(grid.GetRowCellValue(row(), "Progress")));

                // the hidden Progress column, shown from the header's column menu, shows the progress
                DataGridView table = All(Field<GridControl>(tasks, "gridControlTasks")).OfType<DataGridView>().First();
                // Row index -1 marks a header cell; a right click on column 0's header opens the
                // table's non-public column menu.
                typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(table, new object[] { new DataGridViewCellMouseEventArgs(0, -1, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)) });
                ToolStripMenuItem chooser = Field<ContextMenuStrip>(table, "columnMenu").Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Column Chooser");
                chooser.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Progress").PerformClick();
                Application.DoEvents();
                DataGridViewColumn progress = table.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Progress");
                // The grid's visible index serves as the DataGridView row index for the same task.
                Assert.Equal("40", table[progress.Index, grid.GetVisibleIndex(row())].FormattedValue);
                // Multiple Lines makes room for the description's two lines at once, and Single Line gives it back
                int single = table.Rows[grid.GetVisibleIndex(row())].Height;
                Field<BarItem>(tasks, "bbi_MultiLine").PerformClick();
                // With a font height of 15 and a single-line row 22 pixels high, the row must grow
                // to at least 52 pixels.
                Assert.True(table.Rows[grid.GetVisibleIndex(row())].Height >= single + 2 * table.Font.Height);
                Field<BarItem>(tasks, "bbi_SingleLine").PerformClick();
                Assert.Equal(single, table.Rows[grid.GetVisibleIndex(row())].Height);
                window.Close();
            }
            // closing saved the layout: the column is still shown when the window opens again
            using (MainWindow window = new MainWindow())
            {
                DataGridView table = All(Field<GridControl>(showTasks(window), "gridControlTasks")).OfType<DataGridView>().First();
                Assert.Contains("Progress", table.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                // Edit shows the description; Cancel keeps it, an emptied field stores an empty text
                ModuleTasks tasks = All(window).OfType<ModuleTasks>().Single();
                GridView grid = Field<GridView>(tasks, "gridViewTasks");
                grid.FocusedRowHandle = Enumerable.Range(0, grid.DataRowCount).Single(h => ((FolderTaskItem)grid.GetRow(h)).Subject == "Return the books");
                // The first pass cancels and the second accepts, so the first pass's check of the
                // description proves that Cancel kept it.
                foreach (bool ok in new[] { false, true })
                    FeedHost.InDialog<ItemDialog>(() => Field<BarItem>(tasks, "bbi_edit_task").PerformClick(), dialog =>
                    {
                        TextBox description = Field<TextBox>(dialog, "Description:");
                        Assert.Equal("Two novels" + Environment.NewLine + "and the atlas", description.Text);
                        description.Text = "";
                        (ok ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
                    });
                FolderTaskItem task = Session.FindObject<FolderTaskItem>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Subject = 'Return the books'"));
                task.Reload();
                // The emptied field is stored as an empty string rather than null.
                Assert.Equal("", task.Description);
                window.Close();
            }
        }

        [Fact]
        public void AOneDigitProgressTypedOverTheSelectedValueIsStored()
        {
            ContactsPageTests.OnPage(1, (window, page) =>
            {
                ModuleTasks tasks = All(window).OfType<ModuleTasks>().Single();
                FeedHost.InDialog<ItemDialog>(() => Field<BarItem>(tasks, "bbi_new_task").PerformClick(), dialog =>
                {
                    Field<TextBox>(dialog, "Subject:").Text = "Water the plants";
                    // the field's 0 selected by a double click, then 5 typed over it
                    NumericUpDown progress = Field<NumericUpDown>(dialog, "Progress (%):");
                    Point start = progress.PointToScreen(new Point(8, progress.Height / 2));
                    // A double click with the left button at 8 pixels in selects the field's text,
                    // so the typed digit replaces the value.
                    Process.Start("xdotool", "mousemove --sync " + start.X + " " + start.Y + " click --repeat 2 1").WaitForExit();
                    // Messages are pumped until the field has focus, for at most 5 seconds,
                    // because xdotool's events arrive through the message queue.
                    for (Stopwatch watch = Stopwatch.StartNew(); !progress.ContainsFocus && watch.ElapsedMilliseconds < 5000; ) Application.DoEvents();
                    Process.Start("xdotool", "type 5").WaitForExit();
                    // Waits up to 5 seconds for the typed digit to show in the field before it is
                    // checked.
                    for (Stopwatch watch = Stopwatch.StartNew(); progress.Text != "5" && watch.ElapsedMilliseconds < 5000; ) Application.DoEvents();
                    Assert.Equal("5", progress.Text);
                    dialog.AcceptButton.PerformClick();
                });
                FolderTaskItem task = Session.FindObject<FolderTaskItem>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Subject = 'Water the plants'"));
                task.Reload();
                Assert.Equal(5, task.Progress);
            });
        }

        [Fact]
        public void OpenTaskGroupsStayOpenAfterATaskDialog()
        {
            TaskFolder folder = OwnFolders(name => new TaskFolder(Session, name))[1];
            App.Instance.UserLocalConfig.OpenFolder(folder.OidString, typeof(TaskFolder));
            foreach (string room in new[] { "Attic", "Cellar" })
            {
                // Each task gets its own category, so category grouping yields at least two groups
                // to keep open.
                FolderTaskItem task = new FolderTaskItem(Session) { Subject = "Tidy the " + room };
                task.Folders.Add(folder);
                task.Categories.Add(NewCategory(room));
                task.Save();
            }
            ContactsPageTests.OnPage(1, (window, page) =>
            {
                ModuleTasks tasks = All(window).OfType<ModuleTasks>().Single();
                RadioGroup grouping = Field<RadioGroup>(tasks, "radioGroupTaskGrouping");
                // Switching to None first makes the change to Category take effect even when
                // Category was already selected.
                grouping.SelectedIndex = (int)BLL.Config.UserLocalConfig.TaskGroupings.None;
                grouping.SelectedIndex = (int)BLL.Config.UserLocalConfig.TaskGroupings.Category;
                GridView grid = Field<GridView>(tasks, "gridViewTasks");
                Func<List<string>> open = () =>
                {
                    List<string> values = new List<string>();
                    // Group rows have negative handles from -1 downwards; the loop stops at the
                    // first handle that is not a group row.
                    for (int h = -1; grid.IsGroupRow(h); h--)
                        if (grid.GetRowExpanded(h))
                            values.Add(Convert.ToString(grid.GetGroupRowValue(h)));
                    return values;
                };
                grid.ExpandAllGroups();
                List<string> expanded = open();
                Assert.True(expanded.Count > 1);

                FeedHost.InDialog<ItemDialog>(() => Field<BarItem>(tasks, "bbi_new_task").PerformClick(), dialog => dialog.CancelButton.PerformClick());
                // Cancelling must leave exactly the same groups open, in the same order.
                Assert.Equal(expanded, open());
                FeedHost.InDialog<ItemDialog>(() => Field<BarItem>(tasks, "bbi_new_task").PerformClick(), dialog =>
                {
                    Field<TextBox>(dialog, "Subject:").Text = "Tidy the shed";
                    dialog.AcceptButton.PerformClick();
                });
                // The new task may add a group, but every group open before the save must still be
                // open.
                Assert.Subset(new HashSet<string>(open()), new HashSet<string>(expanded));
                // Grouping is put back to None, because the setting carries over to later tests.
                grouping.SelectedIndex = (int)BLL.Config.UserLocalConfig.TaskGroupings.None;
            });
        }

        [Fact]
        public void TaskGroupsStayOpenOrClosedWhenANewTaskSortsFirstInOneAndAfterEditCancel()
        {
            TaskFolder[] folders = OwnFolders(name => new TaskFolder(Session, name));
            foreach (TaskFolder folder in folders)
                App.Instance.UserLocalConfig.OpenFolder(folder.OidString, typeof(TaskFolder));
            Category garden = NewCategory("Garden");
            // A Garden task due in 40 days and a Garage task 3 days overdue, both in the second
            // folder.
            new FolderTaskItem(Session) { Subject = "Mow the lawn", Deadline = DateTime.Today.AddDays(40), Folders = { folders[1] }, Categories = { garden } }.Save();
            new FolderTaskItem(Session) { Subject = "Oil the door", Deadline = DateTime.Today.AddDays(-3), Folders = { folders[1] }, Categories = { NewCategory("Garage") } }.Save();
            ContactsPageTests.OnPage(1, (window, page) =>
            {
                ModuleTasks tasks = All(window).OfType<ModuleTasks>().Single();
                RadioGroup grouping = Field<RadioGroup>(tasks, "radioGroupTaskGrouping");
                GridView grid = Field<GridView>(tasks, "gridViewTasks");
                // Finds a group's row handle by its displayed text and throws when there is no
                // such group.
                Func<string, int> group = text =>
                {
                    for (int h = -1; grid.IsGroupRow(h); h--)
                        if (grid.GetGroupRowValueText(h) == text)
                            return h;
                    throw new InvalidOperationException("no group " + text);
                };
                grouping.SelectedIndex = (int)BLL.Config.UserLocalConfig.TaskGroupings.Category;
                grid.ExpandAllGroups();
                grid.CollapseGroupRow(group("Garage"));
                // The collapsed Garage group is also the focused row when the new task is saved.
                grid.FocusedRowHandle = group("Garage");
                // the new task comes first in Garden, by its later deadline
                FeedHost.InDialog<ItemDialog>(() => Field<BarItem>(tasks, "bbi_new_task").PerformClick(), dialog =>
                {
                    Field<TextBox>(dialog, "Subject:").Text = "Prune the roses";
                    Field<DateTimePicker>(dialog, "Deadline:").Value = DateTime.Today.AddDays(60);
                    Tick(Field<CategoryPopupEdit>(dialog, "Categories:"), garden);
                    dialog.AcceptButton.PerformClick();
                });
                // Child 0 of Garden is the new task, whose deadline 60 days out is later than the
                // one 40 days out.
                Assert.Equal("Prune the roses", ((FolderTaskItem)grid.GetRow(grid.GetChildRowHandle(group("Garden"), 0))).Subject);
                Assert.True(grid.GetRowExpanded(group("Garden")));
                Assert.False(grid.GetRowExpanded(group("Garage")));

                grouping.SelectedIndex = (int)BLL.Config.UserLocalConfig.TaskGroupings.Instancy;
                grid.ExpandAllGroups();
                // With instancy grouping, the overdue group is collapsed and the Garden task is
                // focused before Edit is cancelled.
                grid.CollapseGroupRow(group(BLL.Resources.Strings.INSTANCY_OVERDUE));
                grid.FocusedRowHandle = Enumerable.Range(0, grid.DataRowCount).Single(h => ((FolderTaskItem)grid.GetRow(h)).Subject == "Mow the lawn");
                FeedHost.InDialog<ItemDialog>(() => Field<BarItem>(tasks, "bbi_edit_task").PerformClick(), dialog => dialog.CancelButton.PerformClick());
                Assert.True(grid.GetRowExpanded(group(BLL.Resources.Strings.INSTANCY_NORMAL)));
                Assert.False(grid.GetRowExpanded(group(BLL.Resources.Strings.INSTANCY_OVERDUE)));
                grouping.SelectedIndex = (int)BLL.Config.UserLocalConfig.TaskGroupings.None;
            });
        }

        [Fact]
        public void AWeeklyAppointmentAlsoInTheOtherFolderShowsEachOccurrenceOnceInToday()
        {
            ApptFolder[] folders = OwnFolders(name => new ApptFolder(Session, name));
            Category meeting = NewCategory("Meeting");
            // Today's page covers 14 days from today.
            App.Instance.UserLocalConfig.TodayDays = 14;
            // a week and a day ago: the occurrences tomorrow and in eight days are in Today's two weeks
            DateTime start = DateTime.Today.AddDays(-6).AddHours(10);
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                Application.DoEvents();
                ModuleToday today = All(window).OfType<ModuleToday>().Single();
                FeedHost.InDialog<ItemDialog>(() => Field<BarItem>(today, "bbi_new").PerformClick(), dialog =>
                {
                    Field<TextBox>(dialog, "Subject:").Text = "Team review";
                    Field<DateTimePicker>(dialog, "Start:").Value = start;
                    Field<DateTimePicker>(dialog, "End:").Value = start.AddHours(1);
                    // The index chosen gives occurrences seven days apart, as the expected dates
                    // below show.
                    Field<ComboBox>(dialog, "Repeat:").SelectedIndex = 2;
                    AttendeesCtrl attendees = Field<AttendeesCtrl>(dialog, "Attendees:");
                    // Inviting the second folder, on top of the dialog's own folder, puts the
                    // appointment in both folders, which is checked by name order below.
                    Invite(attendees, folders[1]);
                    Tick(Field<CategoryPopupEdit>(dialog, "Categories:"), meeting);
                    dialog.AcceptButton.PerformClick();
                });

                FolderApptItem item = Session.FindObject<FolderApptItem>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Subject = 'Team review'"));
                item.Reload();
                Assert.Equal(folders.OrderBy(f => f.Name), item.Folders.OrderBy(f => f.Name));
                Assert.Equal(new[] { meeting }, item.Categories.ToArray());
                Assert.Equal(1, item.AppointmentType);
                // Today's grid is bound to a DataView, so its rows are read straight from the data
                // source.
                DataView rows = (DataView)Field<GridControl>(today, "gridControlTodayAppts").DataSource;
                // The expected values are midnight dates, although the appointment starts at
                // 10:00, and each appears once even though the appointment is in two folders.
                Assert.Equal(new[] { DateTime.Today.AddDays(1), DateTime.Today.AddDays(8) },
                    rows.Cast<DataRowView>().Where(r => (string)r["Subject"] == "Team review").Select(r => (DateTime)r["verdreckteSpalte"]).ToArray());
                window.Close();
            }
        }
    }
}
