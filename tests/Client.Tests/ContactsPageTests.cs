/*
 * Drives the contacts page (ribbon page 3) and, in one test, the tasks page on contacts that the
 * tests make through the client's own contact dialog. OnPage opens a main window at a page, runs
 * the steps and always closes it, then pumps the messages left over. Command finds a ribbon item
 * by a path of captions and fills any menu on the way. AnswerFile and CloseMessageBox arm timers
 * the same way Answer does, so each must be called before the command that opens its modal window.
 * Stored reads a contact back from a fresh UnitOfWork to check what was saved; ClipboardTests
 * reuses OnPage and Command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActivityFeed.Tests;
using BLL;
using BLL.Config;
using ContactControls;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraReports.UI;
using UIControls;
using Xunit;
using static Client.Tests.ClientTests;

namespace Client.Tests
{
    /// <summary>The contacts page's commands as the main window joins them, on contacts made in the client.</summary>
    [Collection("client")]
    public class ContactsPageTests
    {
        /// <summary>
        /// Read again on every access, so it always follows the session App.Instance holds at that
        /// moment.
        /// </summary>
        static Session Session { get { return App.Instance.GetAppSession(); } }

        /// <summary>
        /// The contact dialog is answered in the order first name, last name, company, e-mail. The
        /// contact is then found by last name, so each test uses a last name no other test does.
        /// When a phone is given, it is saved as a PhoneNumber of the type with key 1; the Call
        /// test sees that number under its Business Phone caption.
        /// </summary>
        static FolderContactItem NewContact(string first, string last, string company, string mail, string phone = null)
        {
            if (App.Instance.GetActingUser(Session) == null)
                ClientTests.LogInAs("zoe", "pw");
            ClientTests.Answer(first, last, company, mail);
            Assert.True(Dialogs.EditContact(null));
            FolderContactItem contact = Session.FindObject<FolderContactItem>(CriteriaOperator.Parse("Lastname = ?", last));
            if (phone != null)
                new PhoneNumber(Session) { Number = phone, PhoneNumberType = Session.GetObjectByKey<PhoneNumberType>(1), Contact = contact }.Save();
            return contact;
        }

        /// <summary>The contact as the database holds it.</summary>
        static FolderContactItem Stored(Guid oid)
        {
            // A new UnitOfWork keeps its own object cache, so the contact is loaded from the
            // database and not taken from the app session's cached objects.
            return new UnitOfWork(Session.DataLayer).GetObjectByKey<FolderContactItem>(oid);
        }

        static void OnContactsPage(Action<MainWindow, RibbonPage> steps)
        {
            OnPage(3, steps);
        }

        internal static void OnPage(int index, Action<MainWindow, RibbonPage> steps)
        {
            if (App.Instance.GetActingUser(Session) == null)
                ClientTests.LogInAs("zoe", "pw");
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                RibbonControl ribbon = window.Controls.OfType<RibbonControl>().Single();
                // The page indexes in use are 1 for tasks, 2 for notes and 3 for contacts.
                ribbon.SelectedPage = ribbon.Pages[index];
                Application.DoEvents();
                // The steps run inside try, so the window is closed even when an assertion in them
                // fails.
                try { steps(window, ribbon.Pages[index]); }
                finally
                {
                    window.Close();
                    // what the closing window still posts, before the next test's dialogs run their loops
                    for (Stopwatch watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < 500; System.Threading.Thread.Sleep(20))
                        Application.DoEvents();
                }
            }
        }

        /// <summary>The nav bar group's container that the control lies in, which its right edge doesn't pass.</summary>
        static Control InsideGroup(Control control)
        {
            // The walk goes up the parents until it reaches a NavBarGroupControlContainer.
            Control group = control.Parent;
            while (!(group is NavBarGroupControlContainer))
                group = group.Parent;
            // The control's bounds go to screen coordinates through its parent, then into the
            // group's client coordinates. A box at x = 10 that is 200 wide gives a right edge of
            // 210, which passes in a group 300 wide and fails in one 200 wide.
            Assert.InRange(group.RectangleToClient(control.Parent.RectangleToScreen(control.Bounds)).Right, 1, group.ClientSize.Width);
            return group;
        }

        /// <summary>The page's command at the path of captions; a menu on the way is opened (so it is filled).</summary>
        internal static BarItem Command(RibbonPage page, params string[] path)
        {
            // The search starts with the links of all the page's groups, in order; at each level
            // the first link whose caption matches wins.
            IEnumerable<BarItemLink> links = page.Groups.Cast<RibbonPageGroup>().SelectMany(g => g.ItemLinks.Cast<BarItemLink>());
            BarItem item = null;
            foreach (string caption in path)
            {
                BarItemLink link = links.FirstOrDefault(l => l.Caption == caption);
                // When a caption is missing, the failure message lists the captions that level
                // does offer.
                Assert.True(link != null, caption + " not in " + string.Join(", ", links.Select(l => l.Caption)));
                item = link.Item;
                BarSubItem menu = item as BarSubItem;
                if (menu == null)
                    continue;
                // Reads the delegate in BarSubItem's non-public Popup field and invokes it
                // directly. Menus that fill their items when they pop up then have those items
                // before the next caption is looked for.
                EventHandler popup = (EventHandler)typeof(BarSubItem).GetField("Popup", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
                if (popup != null)
                    popup(menu, EventArgs.Empty);
                // The next caption is looked for only in this menu. For example ("Export...",
                // "vCard") finds Export... on the page, fires its popup handlers, then finds vCard
                // among its items.
                links = menu.ItemLinks.Cast<BarItemLink>().ToList();
            }
            // Returns the last item on the path, which the callers then click.
            return item;
        }

        /// <summary>Answers the next file dialog with the path.</summary>
        static void AnswerFile(string path)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // A file dialog is taken to be a visible form with an editable (DropDown-style)
                // combo box, the file name box. The main window and other forms without one are
                // skipped.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && All(f).OfType<ComboBox>().Any(c => c.DropDownStyle == ComboBoxStyle.DropDown));
                if (form == null)
                    return;
                // Disposing the timer stops it, so only the first matching dialog is answered.
                timer.Dispose();
                All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // The & is stripped, so a caption such as "&Save" with its access key still
                // matches.
                All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            };
            timer.Start();
        }

        /// <summary>Closes the next message box, giving its caption.</summary>
        static Func<string> CloseMessageBox()
        {
            // The closure writes the caption here. The returned function reads it later, and it
            // stays null until a box has been found and closed, so read it only after the command
            // that shows the box has returned.
            string caption = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The message box is matched by its runtime type name.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null)
                    return;
                timer.Dispose();
                caption = box.Text;
                box.Close();
            };
            timer.Start();
            return () => caption;
        }

        /// <summary>
        /// Answers the search dialog with the text, then presses Search. An empty text brings back
        /// every row.
        /// </summary>
        static string Search(RibbonPage page, string text)
        {
            ClientTests.Answer(text);
            Command(page, "Search").PerformClick();
            return text;
        }

        [Fact]
        public void ViewsGroupCollapseAndSearchTheShownContacts()
        {
            NewContact("Vera", "Viewer", "Acme", "vera@example.org");
            NewContact("Walt", "Viewer2", "Acme", "walt@example.org");
            OnContactsPage((window, page) =>
            {
                // The ContactGridView holds exactly one GridControl, whose MainView switches
                // between the list and card views.
                GridControl grid = All(All(window).OfType<ContactGridView>().Single()).OfType<GridControl>().Single();
                GridView list = (GridView)grid.MainView;
                // The row count before any search; the empty search at the end must restore it.
                int all = list.DataRowCount;
                Search(page, "Viewer");
                // "Viewer" matches both last names, Viewer and Viewer2, so 2 rows.
                Assert.Equal(2, list.DataRowCount);
                // "walt@" matches only the second contact's e-mail, leaving the single row
                // Viewer2.
                Search(page, "walt@");
                Assert.Equal(new[] { "Viewer2" }, Enumerable.Range(0, list.DataRowCount).Select(i => ((FolderContactItem)list.GetRow(i)).Lastname).ToArray());
                Search(page, "");
                Assert.Equal(all, list.DataRowCount);
                Command(page, "Card").PerformClick();
                CardView cards = Assert.IsType<CardView>(grid.MainView);
                Command(page, "Collapse").PerformClick();
                Command(page, "Collapse").PerformClick();
                Assert.True(cards.GetCardCollapsed(0));

                Command(page, "Phone List").PerformClick();
                // Phone List must bring back the same GridView instance that was shown before the
                // card view.
                Assert.Same(list, grid.MainView);
                Command(page, "Group by", "Company").PerformClick();
                // Grouping by Company groups exactly one column, with the field name CompanyName.
                Assert.Equal("CompanyName", list.GroupedColumns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Single().FieldName);
                Command(page, "Group by", "None").PerformClick();
                Assert.Equal(0, list.GroupCount);
            });
        }

        [Fact]
        public void ExportsTheShownContactsAndTheSelectedAsVCards()
        {
            FolderContactItem xena = NewContact("Xena", "Exporter", "", "xena@example.org");
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                OnContactsPage((window, page) =>
                {
                    // The contact focused here is the selected one the vCard export writes.
                    All(window).OfType<ContactGridView>().Single().SetFocusedContact(xena);
                    // A save dialog opens on each export, so a new answer is armed before each
                    // one.
                    AnswerFile(Path.Combine(dir, "contacts.html"));
                    Command(page, "Export...", "Export to HTML").PerformClick();
                    Assert.Contains("Exporter", File.ReadAllText(Path.Combine(dir, "contacts.html")));
                    AnswerFile(Path.Combine(dir, "xena.vcf"));
                    Command(page, "Export...", "vCard").PerformClick();
                    // The exported file is parsed as "text/x-vcard" into a separate UnitOfWork, so
                    // last name and e-mail are checked after a full round trip.
                    FolderContactItem read = FolderContactItem.FromMimeString(new UnitOfWork(Session.DataLayer), File.ReadAllText(Path.Combine(dir, "xena.vcf")), "text/x-vcard");
                    Assert.Equal("Exporter", read.Lastname);
                    Assert.Equal("xena@example.org", read.Email1Address);
                });
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PrintShowsTheShownContactsInTheReportsPreviews()
        {
            NewContact("Paula", "Printer", "Press AG", "paula@example.org", "030 987654");
            OnContactsPage((window, page) =>
            {
                Search(page, "Printer");
                // preview(caption) clicks Print then the caption, waits in FeedHost.InDialog for
                // the ReportPreviewForm, and returns the shown report exported as plain text.
                Func<string, string> preview = caption =>
                {
                    string text = null;
                    FeedHost.InDialog<ReportPreviewForm>(() => Command(page, "Print", caption).PerformClick(), form =>
                    {
                        // the report, as the preview's export buttons hold it
                        ToolStripItem export = form.Controls.OfType<ToolStrip>().Single().Items[1];
                        // Reads the Click handler from the second tool-strip item's non-public
                        // Events list, under ToolStripItem's static ClickEvent key. The object
                        // behind that handler has a public field named report, which holds the
                        // XtraReport the preview shows.
                        EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(export);
                        Delegate click = events[typeof(ToolStripItem).GetField("ClickEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)];
                        XtraReport report = (XtraReport)click.Target.GetType().GetField("report").GetValue(click.Target);
                        // GetTempFileName creates an empty file; the report text is written into
                        // it, read and the file deleted.
                        string file = Path.GetTempFileName();
                        report.ExportToText(file);
                        text = File.ReadAllText(file);
                        File.Delete(file);
                    });
                    return text;
                };
                string cards = preview("Card");
                Assert.Contains("Printer, Paula", cards);
                Assert.Contains("030 987654", cards);
                Assert.Contains("paula@example.org", cards);
                Assert.Contains("paula@example.org", preview("Email List"));
                string phones = preview("Phone List");
                Assert.Contains("030 987654", phones);
                // The phone list must show the number and leave out the e-mail, while the other
                // three reports show the e-mail.
                Assert.DoesNotContain("paula@example.org", phones);
                Assert.Contains("paula@example.org", preview("Email & Phone List"));
                Search(page, "");
            });
        }

        [Fact]
        public void SplitViewEditsTheFocusedContactAndMakesANewOne()
        {
            FolderContactItem sam = NewContact("Sam", "Splitter", "", "");
            OnContactsPage((window, page) =>
            {
                Command(page, "Split").PerformClick();
                ContactSplitView split = All(window).OfType<ContactSplitView>().Single();
                split.SetFocusedContact(sam);
                Command(page, "Edit Contact").PerformClick();
                Assert.True(split.IsInEditMode);
                // The last phone row gets the number. After Save the stored contact must have
                // exactly that one number, read back fresh through Stored.
                All(split).OfType<PhoneNumberControl>().Last().SetNumber(3, "0170 5550101");
                Command(page, "Save").PerformClick();
                Assert.False(split.IsInEditMode);
                Assert.Equal(new[] { "0170 5550101" }, Stored(sam.OID).PhoneNumbers.Cast<PhoneNumber>().Select(n => n.Number).ToArray());

                Command(page, "New Contact").PerformClick();
                // Only the last name is set on the new contact; after Save it is found by that
                // name and must lie in at least one folder.
                FeedHost.FormField<TextEdit>(split, "textEditLastName").Text = "Newsplit";
                Command(page, "Save").PerformClick();
                FolderContactItem made = Session.FindObject<FolderContactItem>(CriteriaOperator.Parse("Lastname = 'Newsplit'"));
                Assert.NotEmpty(made.Folders);
            });
        }

        [Fact]
        public void SplitViewTicksEveryCategoryByClickAndShowsThemAllInTheNextWindow()
        {
            FolderContactItem tia = NewContact("Tia", "Ticker", "", "");
            // The names of every category GetCategories returns for the flag true, sorted. After
            // ticking every box the contact must hold exactly these.
            string[] all = App.Instance.GetCategories(Session, true).Cast<Category>().Select(c => c.Name).OrderBy(n => n).ToArray();
            // the check boxes the split view shows for her
            Func<MainWindow, RibbonPage, bool, CheckEdit[]> boxes = (window, page, edit) =>
            {
                Command(page, "Split").PerformClick();
                ContactSplitView split = All(window).OfType<ContactSplitView>().Single();
                split.SetFocusedContact(tia);
                if (edit)
                    Command(page, "Edit Contact").PerformClick();
                return FeedHost.FormField<CategoryChooser>(split, "categoryChooser1").Controls.OfType<CheckEdit>().Where(b => b.Visible).ToArray();
            };
            // with every group open, they and the Custom fields control lie inside their groups at the default size, narrowed to
            // 900×700 and widened to 1250×1000
            Action<MainWindow, CheckEdit[]> inside = (window, shown) =>
            {
                ContactSplitView split = All(window).OfType<ContactSplitView>().Single();
                foreach (NavBarGroup group in FeedHost.FormField<NavBarControl>(split, "navBar").Groups)
                    group.Expanded = true;
                foreach (System.Drawing.Size size in new[] { window.Size, new System.Drawing.Size(900, 700), new System.Drawing.Size(1250, 1000) })
                {
                    window.Size = size;
                    Application.DoEvents();
                    foreach (Control box in shown.Concat<Control>(All(split).OfType<CustomFieldsControl>()))
                        InsideGroup(box);
                }
            };
            OnContactsPage((window, page) =>
            {
                CheckEdit[] shown = boxes(window, page, true);
                inside(window, shown);
                // The new contact starts with no categories, so one click on each box ticks it.
                foreach (CheckEdit box in shown)
                    FeedHost.ClickAt(box);
                Command(page, "Save").PerformClick();
            });
            // Both sides are sorted, so the order of the clicks doesn't matter.
            Assert.Equal(all, Stored(tia.OID).Categories.Cast<Category>().Select(c => c.Name).OrderBy(n => n));
            OnContactsPage((window, page) =>
            {
                CheckEdit[] ticked = boxes(window, page, false);
                // Outside the editor the visible boxes' texts must be exactly all the category
                // names.
                Assert.Equal(all, ticked.Select(b => b.Text).OrderBy(n => n));
                inside(window, ticked);
                foreach (CheckEdit box in ticked)
                    FeedHost.ClickAt(box);
                Command(page, "Phone List").PerformClick();
            });
        }

        [Fact]
        public void SplitViewGrowsThePhoneAndInternetGroupsForThreeNumbersAndTwoAddressesAddedByClick()
        {
            FolderContactItem pia = NewContact("Pia", "Phoner", "", "");
            string[] numbers = { "030 1111", "030 2222", "030 3333" };
            string[] mails = { "pia@example.org", "pia.two@example.org" };
            // the split view showing her, its Phone numbers and Internet groups expanded
            Func<MainWindow, RibbonPage, bool, ContactSplitView> show = (window, page, edit) =>
            {
                Command(page, "Split").PerformClick();
                ContactSplitView split = All(window).OfType<ContactSplitView>().Single();
                split.SetFocusedContact(pia);
                if (edit)
                    Command(page, "Edit Contact").PerformClick();
                FeedHost.FormField<NavBarGroup>(split, "nav_phone").Expanded = true;
                FeedHost.FormField<NavBarGroup>(split, "nav_internet").Expanded = true;
                Application.DoEvents();
                return split;
            };
            OnContactsPage((window, page) =>
            {
                ContactSplitView split = show(window, page, true);
                // Each round takes the last phone row, clicks its labelInfo label and sets number
                // i + 1, so three rounds set positions 1, 2 and 3.
                for (int i = 0; i < numbers.Length; i++)
                {
                    PhoneNumberControl row = All(split).OfType<PhoneNumberControl>().Last();
                    FeedHost.ClickAt(FeedHost.FormField<Label>(row, "labelInfo"));
                    row.SetNumber(i + 1, numbers[i]);
                }
                foreach (string mail in mails)
                {
                    // Each click on the add control's pictureBoxNew must give a new address row;
                    // the last one is clicked into, then given the address.
                    FeedHost.ClickAt(FeedHost.FormField<PictureBox>(All(split).OfType<EmailAddControl>().Single(), "pictureBoxNew"));
                    TextEdit box = FeedHost.FormField<TextEdit>(All(split).OfType<EmailEditControl>().Last(), "textEdit1");
                    FeedHost.ClickAt(box);
                    box.Text = mail;
                }
                Command(page, "Save").PerformClick();
                Assert.False(split.IsInEditMode);
            });
            FolderContactItem stored = Stored(pia.OID);
            // The stored numbers are sorted, and the given array is already in that order ("030
            // 1111" < "030 2222" < "030 3333"), so the order they were stored in doesn't matter.
            Assert.Equal(numbers, stored.PhoneNumbers.Cast<PhoneNumber>().Select(n => n.Number).OrderBy(n => n));
            // The addresses must be stored in the order they were added: the first in
            // Email1Address, the second in Email2Address.
            Assert.Equal(mails, new[] { stored.Email1Address, stored.Email2Address });
            OnContactsPage((window, page) =>
            {
                ContactSplitView split = show(window, page, false);
                // each number and address shown is reached by a click, so it lies within its group and under no other
                Func<TextEdit, string> reached = box => { FeedHost.ClickAt(box); return box.Text; };
                // Only visible phone rows are read, compared sorted like the stored numbers.
                Assert.Equal(numbers, All(split).OfType<PhoneNumberControl>().Where(r => r.Visible).Select(r => reached(r.textEditNum)).OrderBy(n => n));
                Assert.Equal(mails, All(split).OfType<EmailEditControl>().Select(r => reached(FeedHost.FormField<TextEdit>(r, "textEdit1"))));
                // with every group open, the groups keep clear of the scroll bar, and the last one is reached by scrolling down to it
                NavBarControl bar = FeedHost.FormField<NavBarControl>(split, "navBar");
                foreach (NavBarGroup group in bar.Groups)
                    group.Expanded = true;
                // The container of the custom-fields group is scrolled into view, then clicked.
                Control last = FeedHost.FormField<Control>(split, "navBarGroupControlContainercust");
                bar.ScrollControlIntoView(last);
                Application.DoEvents();
                // A vertical scroll bar with no horizontal one means every group fits the bar's
                // width.
                Assert.True(bar.VerticalScroll.Visible && !bar.HorizontalScroll.Visible, "the groups are cut off at the right");
                FeedHost.ClickAt(last);
                Command(page, "Phone List").PerformClick();
            });
        }

        [Fact]
        public void SplitViewShowsASavedPhoneNumberWhole()
        {
            FolderContactItem wim = NewContact("Wim", "Wholenumber", "", "", "+49 171 600 7003");
            OnContactsPage((window, page) =>
            {
                Command(page, "Split").PerformClick();
                ContactSplitView split = All(window).OfType<ContactSplitView>().Single();
                // it fits its box, and the box and its row its group, at the default size and narrowed to 900×700; and in the
                // editor, with a number added there in a window widened to 1250×1000 and then narrowed, where Salutation and
                // Title show theirs
                Action<string> whole = text =>
                {
                    TextEdit box = All(split).OfType<TextEdit>().Single(b => b.Visible && b.Text == text);
                    // The text's measured width in the inner MaskBox font must lie between 1 and
                    // the box's client width. A text 110 pixels wide passes in a box 120 wide and
                    // fails in one 100 wide.
                    Assert.InRange(TextRenderer.MeasureText(text, box.MaskBox.Font).Width, 1, box.MaskBox.ClientSize.Width);
                    Control group = InsideGroup(box);
                    // a phone row with its delete spot at its right end
                    if (box.Parent is PhoneNumberControl)
                        Assert.InRange(box.Parent.Right, 1, group.ClientSize.Width);
                };
                Action<int, int> size = (width, height) => { window.Size = new System.Drawing.Size(width, height); Application.DoEvents(); };
                // picked while the group is closed, then opened
                NavBarGroup phones = FeedHost.FormField<NavBarGroup>(split, "nav_phone");
                // The group is closed, the contact is focused and the group is then opened, which
                // covers layout done while the group was closed.
                phones.Expanded = false;
                split.SetFocusedContact(wim);
                phones.Expanded = true;
                Application.DoEvents();
                whole("+49 171 600 7003");
                // shown again in the expanded group
                Command(page, "Split").PerformClick();
                split.SetFocusedContact(wim);
                whole("+49 171 600 7003");
                size(900, 700);
                whole("+49 171 600 7003");
                size(1250, 1000);
                // The window is widened before the editor opens and the row is filled, then
                // narrowed, so the check covers layout that follows a shrink.
                Command(page, "Edit Contact").PerformClick();
                PhoneNumberControl added = All(split).OfType<PhoneNumberControl>().Last();
                FeedHost.ClickAt(FeedHost.FormField<Label>(added, "labelInfo"));
                added.SetNumber(2, "+49 40 600 7002");
                size(900, 700);
                FeedHost.FormField<ComboBoxEdit>(split, "comboBoxEditSalute").Text = "Mrs.";
                FeedHost.FormField<ComboBoxEdit>(split, "comboBoxEditTitle").Text = "Prof.";
                foreach (string text in new[] { "+49 171 600 7003", "+49 40 600 7002", "Mrs.", "Prof." })
                    whole(text);
                // Cancel leaves the editor without saving the added number.
                Command(page, "Cancel").PerformClick();
                Command(page, "Phone List").PerformClick();
            });
        }

        [Fact]
        public void CardsShowAfterTheSplitViewAndTheSplitViewAfterThem()
        {
            NewContact("Cora", "Cardholder", "", "cora@example.org");
            OnContactsPage((window, page) =>
            {
                // The order Phone List, Split, Card shows the card view directly after the split
                // view.
                Command(page, "Phone List").PerformClick();
                Command(page, "Split").PerformClick();
                Application.DoEvents();
                Command(page, "Card").PerformClick();
                Application.DoEvents();
                GridControl grid = All(All(window).OfType<ContactGridView>().Single()).OfType<GridControl>().Single();
                CardView cards = Assert.IsType<CardView>(grid.MainView);
                // The grid's single child control must be visible and wider than 200 pixels;
                // otherwise the message shows its bounds.
                Control display = grid.Controls.Cast<Control>().Single();
                Assert.True(display.Visible && display.Width > 200, "cards not laid out: " + display.Bounds);
                Assert.Contains(Enumerable.Range(0, cards.DataRowCount), h => ((FolderContactItem)cards.GetRow(h)).Lastname == "Cardholder");
                Command(page, "Split").PerformClick();
                Application.DoEvents();
                // Switching back from the cards must show the split view again.
                Assert.True(All(window).OfType<ContactSplitView>().Single().Visible);
                Command(page, "Phone List").PerformClick();
            });
        }

        [Fact]
        public void PastedAddressBlockFillsANewContact()
        {
            if (App.Instance.GetActingUser(Session) == null)
                ClientTests.LogInAs("zoe", "pw");
            OnContactsPage((window, page) =>
            {
                // A multi-line block with company, name, street, postcode and city, country,
                // phone, e-mail and web address.
                Clipboard.SetText("Muster GmbH\nMax Mustermann\nHauptstrasse 5\nD-10115 Berlin\nGermany\nTel. 030 123456\ninfo@muster.example\nwww.muster.example");
                Command(page, "Paste address").PerformClick();
                ContactSplitView split = All(window).OfType<ContactSplitView>().Single();
                Assert.True(split.IsInEditMode);
                // Paste address must open a new contact in the editor, with the city taken from
                // the "D-10115 Berlin" line as the business city.
                Assert.Equal("Berlin", FeedHost.FormField<TextEdit>(split, "mruEditCityBusi").Text);
                // the name, left over, as the user drags it from the parser's window
                FeedHost.FormField<TextEdit>(split, "textEditLastName").Text = "Mustermann";
                Command(page, "Save").PerformClick();
            });
            // The contact is found in the app session by last name, then read back fresh through
            // Stored.
            FolderContactItem made = Stored(Session.FindObject<FolderContactItem>(CriteriaOperator.Parse("Lastname = 'Mustermann'")).OID);
            Assert.Equal("Muster GmbH", made.CompanyName);
            Assert.Equal("Hauptstrasse 5", made.BusinessAddressStreet);
            Assert.Equal("info@muster.example", made.Email1Address);
            // The block holds a single phone line, so the contact must get exactly one number.
            Assert.Equal(1, made.PhoneNumbers.Count);
            Assert.NotEmpty(made.Folders);
        }

        [Fact]
        public void CategorizeAndFoldersChangeTheSelectedContacts()
        {
            FolderContactItem cleo = NewContact("Cleo", "Sorter", "", "");
            // A new contact category and a new contact folder. The access matrix is reloaded so
            // the folder is offered under Add to.... and Remove from...., whose captions match its
            // ResourceDisplayName.
            Category friends = new Category(Session) { Name = "Friends", FolderType = FolderTypes.ContactFolder };
            friends.Save();
            ContactFolder other = new ContactFolder(Session) { Name = "Club" };
            other.Save();
            App.Instance.LoadFolderAccessMatrix();
            OnContactsPage((window, page) =>
            {
                All(window).OfType<ContactGridView>().Single().SetFocusedContact(cleo);
                Command(page, "Categorize", "Friends").PerformClick();
                Assert.Equal(new[] { "Friends" }, Stored(cleo.OID).Categories.Cast<Category>().Select(c => c.Name).ToArray());
                Command(page, "Categorize", "Remove All Categories").PerformClick();
                // Remove All Categories must clear the list that Friends set.
                Assert.Equal(0, Stored(cleo.OID).Categories.Count);

                Command(page, "Add to....", other.ResourceDisplayName).PerformClick();
                // Add to... must give the contact a second folder, and Remove from... must take it
                // back to one.
                Assert.Equal(2, Stored(cleo.OID).Folders.Count);
                Command(page, "Remove from....", other.ResourceDisplayName).PerformClick();
                Assert.Equal(1, Stored(cleo.OID).Folders.Count);
            });
            // After the window closes, the folder is deleted and the access matrix reloaded again.
            other.Delete();
            App.Instance.LoadFolderAccessMatrix();
        }

        [Fact]
        public void CategoriesOfContactsAndTasksShowInTheirColumnGroupAndExport()
        {
            FolderContactItem gina = NewContact("Gina", "Grouper", "", "");
            Category club = new Category(Session) { Name = "Chess club", FolderType = FolderTypes.ContactFolder };
            club.Save();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".html");
            OnContactsPage((window, page) =>
            {
                All(window).OfType<ContactGridView>().Single().SetFocusedContact(gina);
                Command(page, "Categorize", "Chess club").PerformClick();
                Command(page, "Group by", "Categories").PerformClick();
                GridView list = (GridView)All(All(window).OfType<ContactGridView>().Single()).OfType<GridControl>().Single().MainView;
                int row = Enumerable.Range(0, list.DataRowCount).Single(h => ((FolderContactItem)list.GetRow(h)).OID == gina.OID);
                Assert.Equal("Chess club", list.GetRowCellDisplayText(row, list.GroupedColumns[0]));
                // The group row reads "Categories: Chess club (1)"; the (1) is the one contact in
                // that category.
                Assert.Equal("Categories: Chess club (1)", list.GetGroupRowDisplayText(list.GetParentRowHandle(row)));
                AnswerFile(file);
                Command(page, "Export...", "Export to HTML").PerformClick();
                // The HTML export must include the category name as well.
                Assert.Contains("Chess club", File.ReadAllText(file));
                Command(page, "Group by", "None").PerformClick();
            });
            File.Delete(file);

            // A task is made through the task dialog and given a new task category before the
            // tasks page opens.
            ClientTests.Answer("Set up the board");
            Assert.True(Dialogs.EditTask(null));
            FolderTaskItem task = Session.FindObject<FolderTaskItem>(CriteriaOperator.Parse("Subject = 'Set up the board'"));
            Category evening = new Category(Session) { Name = "Club evening", FolderType = FolderTypes.TaskFolder };
            evening.Save();
            task.Categories.Add(evening);
            task.Save();
            OnPage(1, (window, page) =>
            {
                StandardModules.ModuleTasks tasks = All(window).OfType<StandardModules.ModuleTasks>().Single();
                RadioGroup grouping = FeedHost.FormField<RadioGroup>(tasks, "radioGroupTaskGrouping");
                // Passing through None first makes the Category choice a change even when Category
                // was already selected.
                grouping.SelectedIndex = (int)UserLocalConfig.TaskGroupings.None;
                grouping.SelectedIndex = (int)UserLocalConfig.TaskGroupings.Category;
                GridView list = FeedHost.FormField<GridView>(tasks, "gridViewTasks");
                int row = Enumerable.Range(0, list.DataRowCount).Single(h => ((FolderTaskItem)list.GetRow(h)).OID == task.OID);
                // The task's category cell and its group row must show the category the same way
                // the contacts list does.
                Assert.Equal("Club evening", list.GetRowCellDisplayText(row, FeedHost.FormField<GridColumn>(tasks, "gridColumnTCategories")));
                Assert.Equal("Categories: Club evening (1)", list.GetGroupRowDisplayText(list.GetParentRowHandle(row)));
                grouping.SelectedIndex = (int)UserLocalConfig.TaskGroupings.None;
            });
        }

        [Fact]
        public void CallReachesForSkypeAndEmailOpensTheEditorAddressedToTheContact()
        {
            FolderContactItem carl = NewContact("Carl", "Caller", "", "carl@example.org", "030 111222");
            // Writes a default mail account file that points at local POP and SMTP ports, then
            // reloads the account list so the mail module uses it.
            new EmailModule.MailAccount { AccountNr = 3001, IsDefault = true, AccountName = "zoe", OwnerName = "zoe", MailAddress = "zoe@localhost",
                PopServer = "127.0.0.1", PopPort = 110, PopUsername = "zoe", PopPassword = "zoe", SmtpServer = "127.0.0.1", SmtpPort = 2525 }.WriteAccountFile();
            EmailModule.EmailApp.Instance.ReloadAccountList();
            OnContactsPage((window, page) =>
            {
                All(window).OfType<ContactGridView>().Single().SetFocusedContact(carl);
                // The closer is armed before Call; box() is read only after the click returns,
                // when the box has been closed.
                Func<string> box = CloseMessageBox();
                // The Call menu labels the number "Business Phone: 030 111222", from the phone
                // type NewContact gives it, and calling it must end in the application's error
                // box.
                Command(page, "Call", "Business Phone: 030 111222").PerformClick();
                Assert.Equal("Pimero - Error", box());

                // Email must open the MailDetail editor with the contact's address in its To
                // field.
                FeedHost.InDialog<EmailModule.MailDetail>(() => Command(page, "Email").PerformClick(),
                    editor => Assert.Equal("carl@example.org", FeedHost.FormField<TextEdit>(editor, "teTo").Text));
            });
        }
    }
}
