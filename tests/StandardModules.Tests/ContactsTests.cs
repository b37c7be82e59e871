/*
 * Shows the contact grid and contact reports against the modules database after logging in and
 * creating contacts in the user's own contact folder. The grid test checks list rows, company
 * grouping, a filter, exports and deletion; the card test checks card rows and date display; the
 * report test checks rendered text. The view mode and grouping are read from the user's local
 * config, so tests set them before showing the grid. The card test puts list mode back so later
 * tests in the collection start from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLL;
using BLL.Config;
using BLL.Tests;
using ContactControls;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Gartarel.Reports;
using Xunit;

namespace StandardModules.Tests
{
    [Collection("modules")]
    public class ContactsTests
    {
        public ContactsTests(ModulesFixture fixture)
        {
            // Every test fails with this message when the shared database could not be created.
            Assert.True(fixture.Db.Created, "Install.CreateNewData failed");
        }

        /// <summary>
        /// Derives mail and phone from the names: the first name lowercased, "@", the company
        /// lowercased and ".example", and "+49 30 " plus the first name's length followed by "000".
        /// A four-letter first name gives "+49 30 4000".
        /// </summary>
        static FolderContactItem Contact(Session session, Folder folder, string first, string last, string company)
        {
            FolderContactItem contact = new FolderContactItem(session);
            contact.Firstname = first;
            contact.Lastname = last;
            contact.CompanyName = company;
            contact.Email1Address = first.ToLower() + "@" + company.ToLower() + ".example";
            contact.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Business_Phone, "+49 30 " + first.Length + "000");
            contact.Folders.Add(folder);
            contact.Save();
            return contact;
        }

        /// <summary>
        /// DataRowCount and GetRow over 0 to DataRowCount-1 cover data rows only, never group rows.
        /// </summary>
        static List<string> Names(GridView view)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < view.DataRowCount; i++)
                names.Add(((FolderContactItem)view.GetRow(i)).Lastname);
            return names;
        }

        [Fact]
        public void ContactGridShowsListAndCardsGroupsFiltersExportsAndDeletes()
        {
            User ann = ModuleHost.LogIn();
            Session session = App.Instance.GetAppSession();
            ContactFolder own = ModuleHost.OwnFolder<ContactFolder>(ann, FolderTypes.ContactFolder);
            App.Instance.UserLocalConfig.ContactViewMode = UserLocalConfig.ContactViewModes.List;
            App.Instance.UserLocalConfig.ContactGrouping = UserLocalConfig.ContactGroupings.None;
            FolderContactItem ada = Contact(session, own, "Ada", "Alpha", "Acme");
            FolderContactItem bob = Contact(session, own, "Bob", "Beta", "Bits");

            ContactGridView contacts = new ContactGridView();
            using (Form form = ModuleHost.Show(contacts, ModuleHost.SettingsDir()))
            {
                GridView view = ModuleHost.Field<GridView>(contacts, "gridViewContacts");
                Assert.Contains("Alpha", Names(view));
                Assert.Contains("Beta", Names(view));
                // Equal counts show that no group rows exist before grouping is switched on.
                Assert.Equal(view.DataRowCount, view.VisibleRowCount);

                App.Instance.UserLocalConfig.ContactGrouping = UserLocalConfig.ContactGroupings.Companies;
                // Changing the config groups the grid at once: the company column becomes the
                // first group column, and handle -1 is a group row.
                Assert.Equal(0, ModuleHost.Field<GridColumn>(contacts, "colCompanyName").GroupIndex);
                Assert.True(view.IsGroupRow(-1));

                contacts.SetFilter(new BinaryOperator("CompanyName", "Acme"));
                Assert.Equal(new[] { "Alpha" }, Names(view));

                string dir = ModuleHost.SettingsDir();
                foreach (string ext in new[] { ".pdf", ".rtf", ".html", ".xls" })
                {
                    // DoExport picks the format from the extension argument; each file must be
                    // non-empty.
                    contacts.DoExport(Path.Combine(dir, "contacts" + ext), ext);
                    Assert.True(new FileInfo(Path.Combine(dir, "contacts" + ext)).Length > 0, ext);
                }
                Assert.Contains("Alpha", File.ReadAllText(Path.Combine(dir, "contacts.html")));
                // Clearing the filter brings back every contact, so the delete loop can find the
                // second contact.
                contacts.ClearFilter();

                // one selected contact is deleted without a question
                for (int i = 0; i < view.DataRowCount; i++)
                    if (((FolderContactItem)view.GetRow(i)).OID == bob.OID)
                    {
                        // Clearing first leaves only this contact selected for the delete.
                        view.ClearSelection();
                        view.FocusedRowHandle = i;
                        view.SelectRow(i);
                    }
                contacts.DeleteSelectedContacts();
                using (UnitOfWork fresh = new UnitOfWork())
                {
                    // A new UnitOfWork reads from the database rather than the grid's session; a
                    // missing object or one marked IsDeleted both count as deleted.
                    FolderContactItem gone = fresh.GetObjectByKey<FolderContactItem>(bob.OID);
                    Assert.True(gone == null || gone.IsDeleted);
                }
            }
        }

        [Fact]
        public void ContactCardsShowTheContacts()
        {
            User ann = ModuleHost.LogIn();
            Session session = App.Instance.GetAppSession();
            ContactFolder own = ModuleHost.OwnFolder<ContactFolder>(ann, FolderTypes.ContactFolder);
            Contact(session, own, "Dora", "Delta", "Dots");
            FolderContactItem emil = Contact(session, own, "Emil", "Echo", "Ears");
            emil.Birthday = new DateTime(1980, 5, 17);
            emil.Save();
            App.Instance.UserLocalConfig.ContactViewMode = UserLocalConfig.ContactViewModes.Cards;
            ContactGridView contacts = new ContactGridView();
            using (Form form = ModuleHost.Show(contacts, ModuleHost.SettingsDir()))
            {
                DevExpress.XtraGrid.Views.Card.CardView cards = ModuleHost.Field<DevExpress.XtraGrid.Views.Card.CardView>(contacts, "cardViewContacts");
                // Card mode makes the card view the grid control's main view.
                Assert.Same(cards, ModuleHost.Field<GridControl>(contacts, "gridControlContacts").MainView);
                Assert.Contains(Enumerable.Range(0, cards.DataRowCount).Select(i => ((FolderContactItem)cards.GetRow(i)).Lastname), n => n == "Delta");
                // no birthday or anniversary (DateTime.MinValue) shows empty, a birthday as its date
                int dora = Enumerable.Range(0, cards.DataRowCount).First(i => ((FolderContactItem)cards.GetRow(i)).Lastname == "Delta");
                int echo = Enumerable.Range(0, cards.DataRowCount).First(i => ((FolderContactItem)cards.GetRow(i)).Lastname == "Echo");
                // Concatenating both display texts checks that both are empty in one assert.
                Assert.Equal("", cards.GetRowCellDisplayText(dora, "Birthday") + cards.GetRowCellDisplayText(dora, "Anniversary"));
                Assert.Equal(new DateTime(1980, 5, 17).ToShortDateString(), cards.GetRowCellDisplayText(echo, "Birthday"));
            }
            // Puts list mode back, since the config is shared by later tests in the collection.
            App.Instance.UserLocalConfig.ContactViewMode = UserLocalConfig.ContactViewModes.List;
        }

        [Fact]
        public void ContactReportsRenderNamesNumbersAndMails()
        {
            User ann = ModuleHost.LogIn();
            Session session = App.Instance.GetAppSession();
            ContactFolder own = ModuleHost.OwnFolder<ContactFolder>(ann, FolderTypes.ContactFolder);
            List<FolderContactItem> list = new List<FolderContactItem> { Contact(session, own, "Cleo", "Card", "Cards") };
            string dir = ModuleHost.SettingsDir();

            ContactReportCards cards = new ContactReportCards();
            cards.DataSource = list;
            // Rendering to plain text lets the test search the output for the name, number and
            // mail.
            cards.ExportToText(Path.Combine(dir, "cards.txt"));
            string text = File.ReadAllText(Path.Combine(dir, "cards.txt"));
            Assert.Contains("Cleo", text);
            Assert.Contains("+49 30 4000", text);
            Assert.Contains("cleo@cards.example", text);

            ContactReportPhoneBook book = new ContactReportPhoneBook();
            book.DataSource = list;
            book.ExportToText(Path.Combine(dir, "book.txt"));
            text = File.ReadAllText(Path.Combine(dir, "book.txt"));
            Assert.Contains("Card", text);
            Assert.Contains("+49 30 4000", text);
            Assert.Contains("cleo@cards.example", text);
        }
    }
}
