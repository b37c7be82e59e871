/*
 * Drives the E-mail page's dialogs through their own controls on the window thread, checking both
 * what they show and what they write to the account and rule files. A modal dialog blocks the
 * click that opens it, so WhenShown arms a polling timer before the click; the timer's tick runs
 * the test's steps inside the dialog's own message loop, and Check rethrows afterwards anything
 * those steps threw. ClickCell fakes a mouse click on the DataGridView inside a grid, Row maps an
 * account number to its visible row, and the LaidOut overloads assert that controls are visible,
 * inside the form and not overlapping. Stored rereads an account from its .pmac file, so
 * assertions see what was saved rather than the object in memory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EmailModule.Rules;
using Rebex.Mail;
using Xunit;

namespace EmailModule.Tests
{
    /// <summary>
    /// The E-mail page's dialogs as the module opens them: the account list and its editor, the
    /// rule list and editors, the mail window and the folder dialogs.
    /// </summary>
    [Collection("mail")]
    public class DialogTests
    {
        /// <summary>
        /// The module's single shared instance; accounts and rules are reloaded into it after their
        /// files change.
        /// </summary>
        readonly EmailApp app = EmailApp.Instance;
        /// <summary>
        /// Written in the constructor; the tests use their account numbers and reread their saved
        /// state through Stored.
        /// </summary>
        readonly MailAccount pop, imap;

        /// <summary>
        /// xUnit builds one instance per test, so both account files are rewritten before every
        /// test: 1001 is the POP account and 2001 the IMAP one, the same numbers MailJobTests uses.
        /// </summary>
        public DialogTests(MailFixture fx)
        {
            pop = MailJobTests.Account(1001, false, "test@mail.test", "test");
            imap = MailJobTests.Account(2001, true, "test2@mail.test", "test2");
            // Without the reload the module keeps the accounts it had read before these files were
            // written.
            app.ReloadAccountList();
        }

        [Fact]
        public void AccountListOpensAndSetsTheDefaultAccount()
        {
            using (AccountList list = new AccountList(false))
            {
                list.Show();
                GridControl grid = Find<GridControl>(list, "gridControlAccounts");
                GridView view = (GridView)grid.MainView;
                // The order matters as well as the set: column 0 is IsDefault, which the clicks
                // below target to move the default.
                Assert.Equal(new[] { "IsDefault", "AccountName", "MailAddress", "IsImap" }, view.VisibleColumns.Select(c => c.FieldName));
                list.Refresh();   // every cell painted through the list's own drawing
                Application.DoEvents();

                // Clicking the IsDefault cell of one row must set the default there and clear it
                // on the other, and the change must already be on disk, since Stored reads the
                // file.
                ClickCell(grid, Row(view, imap.AccountNr), 0);
                Assert.True(Stored(imap).IsDefault);
                Assert.False(Stored(pop).IsDefault);
                ClickCell(grid, Row(view, pop.AccountNr), 0);
                Assert.True(Stored(pop).IsDefault);
                Assert.False(Stored(imap).IsDefault);
            }
        }

        [Fact]
        public void ImapAccountWithNoLocalFolderYetLeavesTheListWhenDeleted()
        {
            // A second IMAP account, 2002, written for this test alone and reloaded so the list
            // shows it.
            MailAccount fresh = MailJobTests.Account(2002, true, "test3@mail.test", "test2");
            app.ReloadAccountList();
            using (AccountList list = new AccountList(false))
            {
                list.Show();
                GridControl grid = Find<GridControl>(list, "gridControlAccounts");
                GridView view = (GridView)grid.MainView;
                // Column 1 selects the row without touching the default check in column 0.
                ClickCell(grid, Row(view, fresh.AccountNr), 1);
                // Delete asks for confirmation in a modal box, and PerformClick blocks until that
                // box closes; this timer, started before the click, answers it with OK from inside
                // the box's message loop.
                Timer ok = new Timer { Interval = 100 };
                ok.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                    // Ticks before the box appears do nothing; the timer is disposed on the first
                    // tick that finds it, so OK is given only once.
                    if (box == null) return;
                    ok.Dispose();
                    box.DialogResult = DialogResult.OK;
                };
                ok.Start();
                Find<SimpleButton>(list, "simpleButtonDelete").PerformClick();
                // Row throws when the account number is no longer among the grid's rows, so the
                // throw proves the row left.
                Assert.Throws<InvalidOperationException>(() => Row(view, fresh.AccountNr));
            }
        }

        [Fact]
        public void EditorChangesAnAccountAndItsReadReceipt()
        {
            // One step, so the editor opens once; the OK click saves and closes it, and the
            // assertions below read the saved file.
            EditPop(k =>
            {
                Assert.Equal("test", k.tbAccountName.Text);
                // the receipt options on their tab page, reachable inside the editor
                ShowPageOf(k.chkRequestReadReceipt);
                // The Control overload of LaidOut does not show the form; the editor is already
                // visible as the modal dialog the step runs in.
                LaidOut(k, k.chkRequestReadReceipt, Find<RadioButton>(k, "radioAlways"), Find<SimpleButton>(k, "simpleButtonOk"));
                k.tbAccountName.Text = "edited";
                k.chkRequestReadReceipt.Checked = true;
                Find<RadioButton>(k, "radioAlways").Checked = true;
                Find<SimpleButton>(k, "simpleButtonOk").PerformClick();
            });
            MailAccount stored = Stored(pop);
            Assert.Equal("edited", stored.AccountName);
            Assert.True(stored.RequestReadReceipt);
            Assert.Equal(MailAccount.receiptOptions.always, stored.RespondReadReceipt);
        }

        [Fact]
        public void SignatureMadeBoldWithTheFormatBarIsBoldAgainAfterOkAndEdit()
        {
            EditPop(k =>
            {
                // The format bar's dock; bringing its tab forward gives the dock and its items
                // real bounds to measure.
                Control dock = Find<Control>(k, "standaloneBarDockControl1");
                ShowPageOf(dock);
                // the three bars side by side: every button shows inside the dock, apart from the others
                List<Rectangle> placed = new List<Rectangle>();
                foreach (ToolStripItem item in dock.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()))
                {
                    // Item bounds are in the owning ToolStrip's coordinates; going through screen
                    // coordinates puts every item in the dock's client space, where containment
                    // and overlap can be compared.
                    Rectangle r = dock.RectangleToClient(item.Owner.RectangleToScreen(item.Bounds));
                    Assert.True(item.Visible && r.Width > 0 && dock.ClientRectangle.Contains(r), item.Text + " not shown: " + r);
                    Assert.True(item is ToolStripTextBox || item.Text != "" || item.Image != null, "a blank button");
                    Assert.False(placed.Any(p => p.IntersectsWith(r)), item.Text + " overlaps another button");
                    placed.Add(r);
                }
                // The loop checks only the items it finds, so the count catches buttons that are
                // missing altogether.
                Assert.Equal(11, placed.Count);
                RichTextBox sig = Find<RichTextBox>(k, "richEditSig");
                // The first word takes indices 0 to 3 and the line break sits at 12; the second
                // line's words take 13 to 16 and 18 to 22, 23 characters in all.
                sig.Text = "Best regards\nVera Email";
                // a word of the first line, one at the start and one at the end of the second
                foreach (int[] word in new[] { new[] { 0, 4 }, new[] { 13, 4 }, new[] { 18, 5 } })
                {
                    // Each selection is made bold by the bar's Bold button, found by its tooltip;
                    // Single fails if no item or several carry it.
                    sig.Select(word[0], word[1]);
                    dock.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.ToolTipText == "Bold").PerformClick();
                }
                // OK saves the signature; the second step reopens the editor to see whether the
                // formatting was kept.
                Find<SimpleButton>(k, "simpleButtonOk").PerformClick();
            },
            k =>
            {
                RichTextBox sig = Find<RichTextBox>(k, "richEditSig");
                ShowPageOf(sig);
                // Trim drops any line break the stored rich text adds at the end.
                Assert.Equal("Best regards\nVera Email", sig.Text.Trim());
                // every letter of the three words bold, and no other (Mono's RTF reader gives a lone space between two bold runs their bold)
                for (int i = 0; i < 23; i++)
                    if (char.IsLetter(sig.Text[i]))
                    {
                        sig.Select(i, 1);
                        // With the selections above, letters below 4 and from 13 on must be bold,
                        // while the first line's second word, 5 to 11, must not.
                        Assert.True(sig.SelectionFont.Bold == (i < 4 || i >= 13), "bold at " + i);
                    }
                // Closing without OK ends the modal dialog, so EditPop's Edit click returns.
                k.Close();
            });
        }

        [Fact]
        public void EachDialogShowsItsFields()
        {
            // A minimal message saved as .eml and read back through Email, so the read-only mail
            // window gets both the module's and the library's form of the same mail.
            MailMessage msg = new MailMessage { Subject = "laid out", BodyText = "the body" };
            msg.From.Add("boss@mail.test");
            msg.To.Add("test@mail.test");
            string file = Path.Combine(app.MailTemp, "dialog.eml");
            msg.Save(file);
            Email mail = new Email();
            mail.ReadFromfile(file);
            mail.AccountNr = pop.AccountNr;

            using (MailDetailReadOnly f = new MailDetailReadOnly(pop, mail, null, msg, ""))
            {
                // Each LaidOut call shows the form and checks the fields by name; a missing or
                // repeated name fails the Single inside it.
                LaidOut(f, "labelSubject", "labelDate", "multiAddressLabelFrom", "multiAddressLabelTo", "richTextBox1");
                Assert.Equal("laid out", Find<Label>(f, "labelSubject").Text);
                Assert.Equal("the body", Find<RichTextBox>(f, "richTextBox1").Text.Trim());
                // the attachment and body menus name their entries
                foreach (Control owner in new Control[] { Find<Control>(f, "imageListBoxControlAtt"), Find<RichTextBox>(f, "richTextBox1") })
                    Assert.All(owner.ContextMenuStrip.Items.OfType<ToolStripMenuItem>(), i => Assert.NotEmpty(i.Text));
            }
            using (Rules.Rules f = new Rules.Rules())
            {
                // The progress bar and the cancel button must be visible together with the rule
                // buttons, each apart from the others.
                LaidOut(f, "comboAccounts", "gridControlRules", "btNew", "btEdit", "btDuplicate", "btDelete", "btClose", "progressBarControl1", "btCancel");
                Assert.Equal(new[] { "Active", "Name" }, ((GridView)Find<GridControl>(f, "gridControlRules").MainView).VisibleColumns.Select(c => c.FieldName));
            }
            using (RuleCreator f = new RuleCreator(pop))
            {
                LaidOut(f, "teName", "lblAccount", "chkAllAccs", "rgConditions", "panelControl1", "panelControl2", "chkExecuteNow", "btOK", "btCancel");
                // The first condition row and first action row of a new rule sit inside their flow
                // panels; they are checked in their own call, since LaidOut compares only the
                // fields passed to one call.
                LaidOut(f, f.Controls.Find("flpConditions", true)[0].Controls[0], f.Controls.Find("flpActions", true)[0].Controls[0]);
            }
            using (SimpleRuleCreator f = new SimpleRuleCreator(mail))
                LaidOut(f, "chkFrom", "chkSent", "comboAddress", "chkSubject", "teSubject", "chkMoveTo", "comboFolder", "chkCategorize", "comboCat", "chkMarkRead", "chkDelete", "btOK", "btCancel");
            using (MoveMails f = new MoveMails(pop, false))
                LaidOut(f, "folderBrowser1", "btOK", "btCancel");
            // The old name set through the initializer must show in the name box once the dialog
            // is open.
            using (RenameFolder f = new RenameFolder { OldFolderName = "old" })
            {
                LaidOut(f, "labelControl1", "teName", "btOK", "btCancel");
                Assert.Equal("old", Find<TextEdit>(f, "teName").Text);
            }
        }

        [Fact]
        public void RuleEditedKeepsItsConditionAndActionAndCanBeSwitchedOff()
        {
            // Rule files left from elsewhere would add rows to the grid, and the test expects
            // exactly one.
            foreach (string old in Directory.GetFiles(app.ConfigRules, "*.pmr"))
                File.Delete(old);
            // Match Any and the single condition and action are the values the editor must write
            // back unchanged.
            MailRule rule = new MailRule { RuleNr = 1000, Name = "boss", Active = true, AccountNr = pop.AccountNr, Match = MailRule.Matching.Any };
            rule.Conditions.Add(new MailRuleCondition { Field = MailRuleCondition.Fields.From, Operator = MailRuleCondition.Operators.Contains, Value = "boss@" });
            rule.Actions.Add(new MailRuleAction { Action = MailRuleAction.Actions.Fwd, Value = "me@mail.test" });
            string file = Path.Combine(app.ConfigRules, "1000.pmr");
            // Stored as the module stores rules, as 1000.pmr, then loaded into the module's rule
            // list.
            Utility.serializeIt(rule, file);
            app.ReloadRulesList();

            using (Rules.Rules rules = new Rules.Rules())
            {
                rules.Show();
                GridControl grid = Find<GridControl>(rules, "gridControlRules");
                ComboBox accounts = Find<ComboBox>(rules, "comboAccounts");
                // The account combo lists DataRowViews whose Account column holds the MailAccount;
                // selecting the POP account's index filters the grid to that account's rules.
                accounts.SelectedIndex = accounts.Items.Cast<System.Data.DataRowView>().ToList().FindIndex(r => ((MailAccount)r["Account"]).AccountNr == pop.AccountNr);
                GridView view = (GridView)grid.MainView;
                Assert.Equal(1, view.DataRowCount);
                // Selects the only row through column 1, leaving the Active check in column 0 for
                // the end.
                ClickCell(grid, 0, 1);
                // Armed before Edit is clicked, since that click blocks until the RuleCreator
                // closes.
                WhenShown<RuleCreator>(rc =>
                {
                    // The first control of each flow panel carries the condition or action the
                    // editor loaded from the rule.
                    MailRuleCondition shown = ((RuleCreatorCondition)rc.Controls.Find("flpConditions", true)[0].Controls[0]).Condition;
                    Assert.Equal(MailRuleCondition.Fields.From, shown.Field);
                    Assert.Equal(MailRuleCondition.Operators.Contains, shown.Operator);
                    Assert.Equal(MailRuleAction.Actions.Fwd, ((RuleCreatorAction)rc.Controls.Find("flpActions", true)[0].Controls[0]).Action.Action);
                    Find<TextEdit>(rc, "teName").Text = "boss mail";
                    Find<SimpleButton>(rc, "btOK").PerformClick();
                });
                Find<SimpleButton>(rules, "btEdit").PerformClick();
                // Rethrows a failure from inside the editor, now that its modal loop has ended.
                Check();

                // Read back from the file, so this checks what the editor saved, not what it
                // showed.
                MailRule edited = (MailRule)Utility.deserializeIt(file);
                Assert.Equal("boss mail", edited.Name);
                Assert.Equal(MailRule.Matching.Any, edited.Match);
                MailRuleCondition c = Assert.Single(edited.Conditions);
                Assert.Equal(MailRuleCondition.Fields.From, c.Field);
                Assert.Equal(MailRuleCondition.Operators.Contains, c.Operator);
                Assert.Equal("boss@", c.Value);
                MailRuleAction a = Assert.Single(edited.Actions);
                Assert.Equal(MailRuleAction.Actions.Fwd, a.Action);
                Assert.Equal("me@mail.test", a.Value);

                ClickCell(grid, 0, 0);   // the Active check
                // Switching Active off must be written to the rule file at once.
                Assert.False(((MailRule)Utility.deserializeIt(file)).Active);
            }
            // Removes the rule so other tests start without it.
            File.Delete(file);
            app.ReloadRulesList();
        }

        static MailAccount Stored(MailAccount acc)
        {
            // Account files are named by account number under ConfigAcc, e.g. 1001.pmac for the
            // POP account.
            return MailAccount.ReadAccountFromFile(Path.Combine(EmailApp.Instance.ConfigAcc, acc.AccountNr + ".pmac"));
        }

        /// <summary>Opens the account list with the POP account's row clicked, and its editor with Edit once for each of the steps.</summary>
        void EditPop(params Action<Konto>[] steps)
        {
            // Each step must close the editor, by OK or Close, or its Edit click never returns.
            using (AccountList list = new AccountList(false))
            {
                list.Show();
                GridControl grid = Find<GridControl>(list, "gridControlAccounts");
                ClickCell(grid, Row((GridView)grid.MainView, pop.AccountNr), 1);
                foreach (Action<Konto> step in steps)
                {
                    // The watcher must be armed before the click, which blocks while the editor is
                    // open.
                    WhenShown(step);
                    Find<SimpleButton>(list, "simpleButtonEdit").PerformClick();
                    // A failing step surfaces here, before the next step reopens the editor.
                    Check();
                }
            }
        }

        /// <summary>
        /// Returns the visible index i, not the row handle, because ClickCell indexes the table by
        /// position; the object behind each handle is cast to MailAccount.
        /// </summary>
        static int Row(GridView view, int accountNr)
        {
            for (int i = 0; i < view.DataRowCount; i++)
                if (((MailAccount)view.GetRow(view.GetVisibleRowHandle(i))).AccountNr == accountNr)
                    return i;
            throw new InvalidOperationException("not listed: " + accountNr);
        }

        /// <summary>A left click on a cell of the grid's table, as the mouse gives it.</summary>
        static void ClickCell(GridControl grid, int row, int column)
        {
            // The grid's table is the first DataGridView among all its nested controls, searched
            // depth first.
            DataGridView table = All(grid).OfType<DataGridView>().First();
            // Setting the current cell first gives the click a selected row, as a real click
            // would.
            table.CurrentCell = table[column, row];
            // OnCellMouseClick is protected, so it is called by reflection; the event args put a
            // single left click at 5,5 inside the cell.
            typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(table, new object[] { new DataGridViewCellMouseEventArgs(column, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
            // Lets handlers that post messages, such as saving and repainting, finish before the
            // caller asserts.
            Application.DoEvents();
        }

        /// <summary>Shows the form; the named fields are visible, inside it, and apart from each other.</summary>
        static void LaidOut(Form form, params string[] names)
        {
            form.Show();
            Application.DoEvents();
            // Names resolve anywhere in the form's control tree; Single fails if a name is missing
            // or used twice.
            LaidOut(form, names.Select(n => form.Controls.Find(n, true).Single()).ToArray());
        }

        static void LaidOut(Form form, params Control[] fields)
        {
            List<Rectangle> placed = new List<Rectangle>();
            foreach (Control c in fields)
            {
                // Converting through screen coordinates puts controls nested in panels or tab
                // pages into the form's own client space, so all fields are compared on one
                // footing.
                Rectangle r = form.RectangleToClient(c.RectangleToScreen(c.ClientRectangle));
                Assert.True(c.Visible && r.Width > 0 && r.Height > 0, c.Name + " not shown");
                Assert.True(form.ClientRectangle.Contains(r), c.Name + " outside " + form.Name + ": " + r);
                // Overlap is checked only against fields earlier in the same call, in the order
                // given.
                Assert.False(placed.Any(p => p.IntersectsWith(r)), c.Name + " overlaps another field");
                placed.Add(r);
            }
        }

        /// <summary>Selects the tab page holding the control, as a click on its tab does.</summary>
        static void ShowPageOf(Control c)
        {
            while (!(c is DevExpress.XtraTab.XtraTabPage)) c = c.Parent;
            ((DevExpress.XtraTab.XtraTabPage)c).TabControl.SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)c;
            // Lets the newly selected page lay out its controls before their bounds are measured.
            Application.DoEvents();
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; Single fails on a missing or repeated name, and the cast
            // fails if the control is not a T.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static IEnumerable<Control> All(Control parent)
        {
            // Depth first, each control before its children; lazy, so a First over it stops at the
            // first match.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>
        /// Shared between WhenShown and Check; reset on every WhenShown so an earlier failure is
        /// not reported again.
        /// </summary>
        static Exception failed;

        /// <summary>Runs the steps on a modal dialog of type T once it shows; the steps close it.</summary>
        static void WhenShown<T>(Action<T> steps) where T : Form
        {
            failed = null;
            // A Windows Forms timer ticks on the window thread, also while a modal dialog runs its
            // own message loop, so the steps can act on that dialog.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                // Ticks before the dialog shows are ignored; the timer is disposed on the first
                // hit, so the steps run once.
                if (form == null) return;
                timer.Dispose();
                // On an exception the dialog is closed, so the blocked click returns and Check can
                // rethrow.
                try { steps(form); }
                catch (Exception e) { failed = e; form.Close(); }
            };
            timer.Start();
        }

        /// <summary>Rethrows what failed inside a dialog's steps.</summary>
        static void Check()
        {
            // Wrapping keeps the original exception and its stack trace as the inner exception.
            if (failed != null) throw new Exception("in the dialog", failed);
        }
    }
}
