/*
 * Drives the main window's right-click menus end to end. Each test logs in and writes a temporary
 * .eml file that the client opens as its argument. Rows are picked in the page grids with Focus,
 * and SubMenu then right-clicks the focused row, so Focus must run first for the menu to act on
 * that row. The first test fires the grid's protected mouse handlers through reflection. The
 * second runs the client's own Main, lets timers step through the UI inside its message loop,
 * sends a real mouse click with xdotool, and puts global WinForms state back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActivityFeed.Tests;
using BLL;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EmailModule;
using StandardModules;
using Xunit;
using static Client.Tests.ClientTests;

namespace Client.Tests
{
    /// <summary>The right-click menus of the pages' lists and of a mail's body, as the main window shows them.</summary>
    [Collection("client")]
    public class ContextMenuTests
    {
        /// <summary>
        /// Every lookup, new object and UnitOfWork in these tests goes through this one application
        /// session.
        /// </summary>
        static Session Session { get { return App.Instance.GetAppSession(); } }

        /// <summary>A right click on the list's focused row opens the menu; its entry of that caption, with the entry's sub menu opened.</summary>
        static ToolStripMenuItem SubMenu(GridView list, PopupMenu menu, string caption)
        {
            // The GridView is drawn by a DataGridView; the first one that All yields from the grid
            // control is the one clicked.
            DataGridView display = All(list.GridControl).OfType<DataGridView>().First();
            // With date groups shown, a row handle and the DataGridView row index differ, so the
            // visible index is used for all display work.
            int index = list.GetVisibleIndex(list.FocusedRowHandle);
            // Scrolling the row to the top makes sure it is displayed, since
            // GetRowDisplayRectangle returns an empty rectangle for rows that are not on screen.
            display.FirstDisplayedScrollingRowIndex = index;
            Rectangle row = display.GetRowDisplayRectangle(index, true);
            // The click lands 60 pixels into the row and halfway down it, clear of the row header;
            // a row at Y=40 with height 22 is clicked at (X+60, 51).
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Right, 1, row.X + 60, row.Y + row.Height / 2, 0);
            // OnMouseDown and OnMouseUp are protected, so they are invoked by reflection in the
            // order a real right click produces them.
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(DataGridView).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(display, new object[] { click });
            Assert.True(menu.Visible, "no context menu");
            // The PopupMenu keeps the strip it displays in its non-public field "shown"; Single
            // fails the test when the caption is missing or appears twice.
            ToolStripMenuItem item = FeedHost.FormField<ContextMenuStrip>(menu, "shown").Items.OfType<ToolStripMenuItem>().Single(i => i.Text == caption);
            item.ShowDropDown();
            return item;
        }

        /// <summary>
        /// Single over handles 0 to DataRowCount-1 throws unless exactly one data row matches;
        /// clearing the selection first leaves that row as the only selected one.
        /// </summary>
        static void Focus(GridView list, Func<object, bool> row)
        {
            int handle = Enumerable.Range(0, list.DataRowCount).Single(h => row(list.GetRow(h)));
            list.ClearSelection();
            list.FocusedRowHandle = handle;
            list.SelectRow(handle);
        }

        [Fact]
        public void CategorizeInTheMailAndTaskMenusListsTheCategoriesAndSetsOneThatColoursTheMailsRow()
        {
            MailStartTests.LogInWithAccount();
            // A task-folder category with a known colour, so the mail row's colour can be checked
            // pixel by pixel below.
            Category pick = new Category(Session) { Name = "Menu pick", FolderType = FolderTypes.TaskFolder, Color = Color.Orange };
            pick.Save();
            // The answer is queued before EditTask(null) opens a new task dialog, and the task is
            // then found by that subject.
            ClientTests.Answer("Mend the fence");
            Assert.True(Dialogs.EditTask(null));
            FolderTaskItem task = Session.FindObject<FolderTaskItem>(CriteriaOperator.Parse("Subject = 'Mend the fence'"));
            // A GUID in "N" format gives a unique file name, so parallel or repeated runs never
            // share a file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".eml");
            // A minimal message with CRLF line endings: headers, a blank line, then the body.
            File.WriteAllText(path, "From: Fred <fred@example.org>\r\nTo: zoe@mail.test\r\nSubject: Fence offer\r\n\r\nTwo days' work.\r\n");
            try
            {
                // the mail, opened as the client's argument, is listed in the Import folder of the E-mail page
                using (MainWindow window = new MainWindow { Argument = path })
                {
                    window.Show();
                    Application.DoEvents();
                    // Starting with an argument opens the mail in a read-only viewer, which is
                    // closed so the main window can be driven.
                    Application.OpenForms.OfType<MailDetailReadOnly>().Single(f => f.Visible).Close();
                    ModuleEmail mails = All(window).OfType<ModuleEmail>().Single();
                    GridView list = (GridView)FeedHost.FormField<GridControl>(mails, "gridControl1").MainView;
                    Focus(list, row => ((Email)row).Subject == "Fence offer");
                    // The mail menu's entry is "Categorize"; the task menu below uses
                    // "Categorize...".
                    SubMenu(list, FeedHost.FormField<PopupMenu>(mails, "popupMenuEmail"), "Categorize").DropDownItems
                        .Cast<ToolStripItem>().Single(i => i.Text == "Menu pick").PerformClick();
                    // A mail stores its category as the colour's ARGB integer, not as a Category
                    // object.
                    Assert.Equal(Color.Orange.ToArgb(), ((Email)list.GetRow(list.FocusedRowHandle)).Category);
                    // its row, no longer selected (its date group's row is clicked), shows the category's colour
                    int mail = list.FocusedRowHandle;
                    list.ClearSelection();
                    // Focusing the parent group row moves the selection highlight off the mail
                    // row, which would otherwise cover the category colour.
                    list.FocusedRowHandle = list.GetParentRowHandle(mail);
                    DataGridView display = All(list.GridControl).OfType<DataGridView>().First();
                    Rectangle bounds = display.GetRowDisplayRectangle(list.GetVisibleIndex(mail), true);
                    using (Bitmap shown = new Bitmap(display.Width, display.Height))
                    {
                        display.DrawToBitmap(shown, new Rectangle(Point.Empty, display.Size));
                        // One line of pixels, 3 pixels above the row's bottom edge, is sampled
                        // across the row's width and exact orange matches are counted.
                        int orange = Enumerable.Range(bounds.Left, bounds.Width).Count(x => shown.GetPixel(x, bounds.Bottom - 3).ToArgb() == Color.Orange.ToArgb());
                        // More than half must match; for a 400-pixel-wide row that means at least
                        // 201 orange pixels.
                        Assert.True(orange > bounds.Width / 2, orange + " of " + bounds.Width + " pixels orange");
                    }

                    RibbonControl ribbon = window.Controls.OfType<RibbonControl>().Single();
                    // Selecting the second ribbon page is what brings the ModuleTasks control into
                    // the window.
                    ribbon.SelectedPage = ribbon.Pages[1];
                    Application.DoEvents();
                    ModuleTasks tasks = All(window).OfType<ModuleTasks>().Single();
                    list = FeedHost.FormField<GridView>(tasks, "gridViewTasks");
                    Focus(list, row => ((FolderTaskItem)row).OID == task.OID);
                    SubMenu(list, FeedHost.FormField<PopupMenu>(tasks, "popupMenuTask"), "Categorize...").DropDownItems
                        .Cast<ToolStripItem>().Single(i => i.Text == "Menu pick").PerformClick();
                    // A fresh UnitOfWork on the same data layer reads the stored task rather than
                    // the session's cached copy, which shows the category was saved.
                    Assert.Equal(new[] { pick.OID }, new UnitOfWork(Session.DataLayer).GetObjectByKey<FolderTaskItem>(task.OID).Categories.Cast<Category>().Select(c => c.OID).ToArray());
                    window.Close();
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ARightClickInAnHtmlMailsBodyLeavesTheClientOpen()
        {
            MailStartTests.LogInWithAccount();
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".eml");
            File.WriteAllText(path, "From: Ida <ida@example.org>\r\nTo: zoe@mail.test\r\nSubject: Html offer\r\nContent-Type: text/html\r\n\r\n<html><body><p>Two <b>days</b>' work.</p></body></html>\r\n");
            // Written by the timer handlers inside the client's message loop and read only after
            // Main returns.
            bool errorShown = false, open = false;
            Exception failure = null;
            // the error dialog is answered Ignore
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += delegate
            {
                ThreadExceptionDialog error = Application.OpenForms.OfType<ThreadExceptionDialog>().FirstOrDefault(f => f.Visible);
                if (error == null)
                    return;
                errorShown = true;
                // Ignore lets the client go on running, where the dialog's other answer would end
                // it.
                ClientTests.All(error).OfType<Button>().Single(b => b.DialogResult == DialogResult.Ignore).PerformClick();
            };
            // once the client shows the mail (its argument), the mail in the page's list is right-clicked in its
            // body; the click and the error it meets are handled by the client's own message loop
            MainWindow window = null;
            Stopwatch clicked = null;
            Timer steps = new Timer { Interval = 200 };
            steps.Tick += delegate
            {
                MailDetailReadOnly viewer = Application.OpenForms.OfType<MailDetailReadOnly>().FirstOrDefault(f => f.Visible);
                // Before the click, each tick waits until the viewer is visible; after it, ticks
                // wait until the error has been answered or 20 seconds have passed.
                if (clicked == null && viewer == null || clicked != null && !errorShown && clicked.Elapsed.TotalSeconds < 20)
                    return;
                // Found once, on the first pass that gets this far, then reused.
                window = window ?? Application.OpenForms.OfType<MainWindow>().Single();
                try
                {
                    if (clicked == null)
                    {
                        viewer.Close();
                        ModuleEmail mails = All(window).OfType<ModuleEmail>().Single();
                        Focus((GridView)FeedHost.FormField<GridControl>(mails, "gridControl1").MainView, row => ((Email)row).Subject == "Html offer");
                        WebBrowser body = FeedHost.FormField<WebBrowser>(FeedHost.FormField<MailView>(mails, "mailView1"), "webBrowser1");
                        // Screen coordinates of the body's centre, because xdotool moves the real
                        // pointer.
                        Point middle = body.PointToScreen(new Point(body.Width / 2, body.Height / 2));
                        // The answering timer starts just before the click, so it is already
                        // polling when the error dialog appears.
                        answer.Start();
                        // --sync waits until the pointer has arrived, and button 3 is the right
                        // button; WaitForExit blocks until the click has been sent.
                        Process.Start("xdotool", "mousemove --sync " + middle.X + " " + middle.Y + " click 3").WaitForExit();
                        clicked = Stopwatch.StartNew();
                        return;
                    }
                    open = window.Visible;
                }
                catch (Exception e) { failure = e; }
                // Stopped before the close, so no tick runs after the window has gone; closing the
                // window ends Main.
                steps.Stop();
                window.Close();
            };
            steps.Start();
            // the client's start asks the login
            App.LoginSession.AutoUserLogin = false;
            ClientTests.Answer("zoe", "pw");
            try
            {
                // Main is non-public and static; it gets the mail's path as its only argument and
                // must return 0.
                Assert.Equal(0, typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { path } }));
            }
            finally
            {
                // the client's start leaves its error dialog and its window context to the other tests
                Application.ThreadException -= (System.Threading.ThreadExceptionEventHandler)Delegate.CreateDelegate(
                    typeof(System.Threading.ThreadExceptionEventHandler), typeof(Program).GetMethod("ShowError", BindingFlags.NonPublic | BindingFlags.Static));
                // Set back to true so forms created by later tests get the WinForms
                // synchronization context again.
                WindowsFormsSynchronizationContext.AutoInstall = true;
                answer.Dispose();
                steps.Dispose();
                File.Delete(path);
            }
            // Rethrown on the test thread with its original exception type.
            if (failure != null)
                throw failure;
            Assert.True(errorShown, "no error shown");
            Assert.True(open, "the client closed");
        }
    }
}
