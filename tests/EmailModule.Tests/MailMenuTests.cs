/*
 * Tests that drive the mail list through its real grid, tree and menu controls: an IMAP mail's
 * seen flag set and cleared from the context menu, a double click that fetches a mail no longer
 * stored locally, and the menu's rule, archive and move entries. MenuItem fakes a right click on
 * the focused row by calling the row control's protected mouse handlers, then reads the module's
 * private popup menu and returns one entry to click. WhenShown arms a timer that answers a dialog
 * once it is visible, so it is called before the click that opens the dialog. Until pumps window
 * messages while it polls, which keeps that timer and the module's own timers running. Seen reads
 * the flag straight from the server.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using EmailModule.Rules;
using Xunit;

namespace EmailModule.Tests
{
    /// <summary>The mail list's context menu and the IMAP flags, through the module as the client hosts it.</summary>
    public partial class MailJobTests
    {
        [Fact]
        public void ImapMailMarkedUnreadStaysUnseenOnTheServerWhileFocusedAndOpensWhenNotStored()
        {
            // The Guid makes the subject unique, so the Single lookups on the server and in the
            // list find exactly this mail.
            string subject = "seen " + Guid.NewGuid();
            Write(pop, ImapAddress, subject);
            Utility.InitialCheckImap(app);
            Utility.ReInitializeFolders();
            // Hands RunToEnd the subscribe and unsubscribe of ReceivingComplete together with the
            // call that starts receiving.
            RunToEnd<IntDataEventArgs>(h => app.ImapSlave.ReceivingComplete += h, h => app.ImapSlave.ReceivingComplete -= h,
                () => app.ImapSlave.DoWork(-1));
            // The IMAP inbox is found by its absolute path: the mail data root, then the account
            // address, then INBOX.
            MailFolder inbox = app.MailFolderList.First(f => f.PathAbsolute == Path.Combine(app.MailDataRoot, ImapAddress, "INBOX"));
            ShowModule();
            TreeList tree = (TreeList)module.Controls.Find("treeList1", true)[0];
            GridView list = (GridView)((GridControl)module.Controls.Find("gridControl1", true)[0]).MainView;
            // Refreshed before the search so the tree holds the folders just made by the check and
            // the reinitialisation.
            tree.RefreshDataSource();
            tree.FocusedNode = tree.FindNodeByFieldValue("FolderID", inbox.FolderID);
            Focus(list, subject);
            // Kept for its FileName, which is used below to delete the local copy.
            Email mail = (Email)list.GetRow(list.FocusedRowHandle);

            // read once the module's delay has passed; marked unread, it stays so while it stays focused
            Assert.True(Until(() => Seen(subject), 10), "not read after the delay");
            MenuItem(list, "Mark as read").PerformClick();
            Assert.True(Seen(subject));
            MenuItem(list, "Mark as unread").PerformClick();
            // Here a false result is the pass: six seconds of pumped messages with the row still
            // focused must not set Seen again.
            Assert.False(Until(() => Seen(subject), 6), "read again");
            Assert.Equal((int)EmailStatus.NotRead, ((Email)list.GetRow(list.FocusedRowHandle)).Status);

            // not stored here: a double click fetches it from the server
            File.Delete(Path.Combine(inbox.PathAbsolute, mail.FileName));
            // OnDoubleClick is protected on Control, so reflection raises the grid's double click
            // as a user's would.
            MethodInfo doubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic);
            doubleClick.Invoke(module.Controls.Find("gridControl1", true)[0], new object[] { EventArgs.Empty });
            // Single fails if the double click opened no reader or more than one.
            MailDetailReadOnly shown = Application.OpenForms.OfType<MailDetailReadOnly>().Single();
            // Texts walks the reader's whole control tree, so the subject may sit in any nested
            // control.
            Assert.Contains(shown.Controls.Cast<Control>().SelectMany(Texts), t => t == subject);
            shown.Close();
            // the local inbox again: the IMAP folders are made anew by the next IMAP test
            tree.FocusedNode = tree.FindNodeByFieldValue("FolderID", app.SpecialFolderKeys["inbox"]);
            Settle();
        }

        /// <summary>
        /// Yields the control's own text first, then each child's subtree depth first.
        /// </summary>
        static System.Collections.Generic.IEnumerable<string> Texts(Control c)
        {
            yield return c.Text;
            foreach (Control child in c.Controls)
                foreach (string t in Texts(child))
                    yield return t;
        }

        /// <summary>Handles the window's messages until the condition holds or the seconds have passed.</summary>
        static bool Until(Func<bool> done, int seconds)
        {
            // The condition is tested before the deadline, so a true condition returns true at
            // once even with zero seconds; rounds are about 100 ms apart, so 6 seconds gives about
            // 60 polls.
            for (DateTime end = DateTime.Now.AddSeconds(seconds); !done(); System.Threading.Thread.Sleep(100))
            {
                if (DateTime.Now > end)
                    return false;
                // DoEvents lets the UI thread's handlers and timers run between polls, including
                // those armed by WhenShown.
                Application.DoEvents();
            }
            return true;
        }

        bool Seen(string subject)
        {
            // A session is opened and disposed on every call, so each poll of Until reads the
            // flags from the server anew.
            using (Rebex.Net.Imap session = EmailApp.GetImap(imap))
            {
                session.SelectFolder("INBOX");
                // Envelope supplies the subject and Flags the seen bit; Single throws if the
                // subject is missing or occurs twice.
                return session.GetMessageList(Rebex.Net.ImapListFields.Envelope | Rebex.Net.ImapListFields.Flags)
                    .Single(m => m.Subject == subject).Flags.HasFlag(Rebex.Net.ImapMessageFlags.Seen);
            }
        }

        [Fact]
        public void ContextMenuMakesAQuickRuleArchivesAndMoves()
        {
            string archived = "to archive " + Guid.NewGuid(), moved = "to trash " + Guid.NewGuid();
            Write(imap, PopAddress, archived);
            Write(imap, PopAddress, moved);
            ReceivePop();
            GridView list = ShowInbox();

            Focus(list, archived);
            string[] captions = null;
            WhenShown<SimpleRuleCreator>(dialog =>
            {
                // The captions are read before any box is checked, to test that their text was
                // formatted.
                captions = new[] { "chkFrom", "chkSent", "chkSubject" }.Select(n => dialog.Controls.Find(n, true)[0].Text).ToArray();
                ((DevExpress.XtraEditors.CheckEdit)dialog.Controls.Find("chkFrom", true)[0]).Checked = true;
                ((DevExpress.XtraEditors.CheckEdit)dialog.Controls.Find("chkMarkRead", true)[0]).Checked = true;
                ((Button)dialog.Controls.Find("btOK", true)[0]).PerformClick();
            });
            MenuItem(list, "Create rule").PerformClick();
            Assert.All(captions, c => Assert.DoesNotContain("{", c));   // no placeholder left unformatted
            // Single holds only if the rule list was empty before this rule was made.
            MailRule rule = app.RulesList.Single();
            Assert.Equal(ImapAddress, rule.Conditions.Cast<MailRuleCondition>().Single(c => c.Field == MailRuleCondition.Fields.From).Value);
            Assert.Contains(rule.Actions.Cast<MailRuleAction>(), a => a.Action == MailRuleAction.Actions.MarkRead);
            File.Delete(Path.Combine(app.ConfigRules, rule.RuleNr + ".pmr"));

            // Archive acts on the mail still focused, the first one.
            MenuItem(list, "Archive").PerformClick();
            Assert.Contains(archived, Subjects(app.MailDataArchive));
            Assert.DoesNotContain(archived, Subjects(app.MailDataInbox));

            Focus(list, moved);
            WhenShown<MoveMails>(dialog =>
            {
                // The folder browser's first child control is taken as its TreeView.
                TreeView folders = (TreeView)dialog.Controls.Find("folderBrowser1", true)[0].Controls[0];
                // Nodes flattens every level, and the trash node is the one whose Tag equals the
                // trash folder's path.
                folders.SelectedNode = Nodes(folders.Nodes).Single(n => (string)n.Tag == app.MailDataTrash);
                ((Button)dialog.Controls.Find("btOK", true)[0]).PerformClick();
            });
            MenuItem(list, "Move mails").PerformClick();
            Assert.Contains(moved, Subjects(app.MailDataTrash));
            Assert.DoesNotContain(moved, Subjects(app.MailDataInbox));
            Settle();
        }

        static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode child in Nodes(n.Nodes))
                    yield return child;
            }
        }

        /// <summary>A right click on the focused mail opens the module's menu; its entry of that caption.</summary>
        static BarItem MenuItem(GridView list, string caption)
        {
            DataGridView display = All(list.GridControl).OfType<DataGridView>().First();
            // The visible index is scrolled to first, because GetRowDisplayRectangle gives an
            // empty rectangle for a row not shown.
            int index = list.GetVisibleIndex(list.FocusedRowHandle);
            display.FirstDisplayedScrollingRowIndex = index;
            System.Drawing.Rectangle row = display.GetRowDisplayRectangle(index, true);
            // Clicks 60 pixels into the row at half its height: a 40 pixel row at Y 100 is clicked
            // at Y 120.
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Right, 1, row.X + 60, row.Y + row.Height / 2, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(DataGridView).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(display, new object[] { click });
            // The menu is a private field of the module, read through reflection to check that the
            // click opened it.
            PopupMenu menu = (PopupMenu)typeof(ModuleEmail).GetField("popupMenuEmail", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(module);
            Assert.True(menu.Visible, "no context menu");
            // The menu is hidden straight away; PerformClick on the returned item runs it without
            // the menu showing.
            menu.HidePopup();
            // Single fails when no entry or more than one has that caption.
            return menu.ItemLinks.Cast<BarItemLink>().Select(l => l.Item).Single(i => i.Caption == caption);
        }

        /// <summary>
        /// Unlike Texts, the root control itself is not yielded.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in All(child))
                    yield return d;
            }
        }

        /// <summary>Answers the dialog of that type once it is shown.</summary>
        static void WhenShown<T>(Action<T> answer) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, so only while messages are pumped.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The Visible test skips forms that are open but not yet shown.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                    return;
                // Stopped before answering, so each dialog is answered only once.
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
        }
    }
}
