/*
 * Builds the ribbon commands of the contacts page and the actions behind them. ContactCommands
 * adds editing, categorizing and folder menus to its group and then creates the search and print
 * groups; ViewCommands and CommunicateCommands fill the groups they are given. Every command that
 * changes contacts goes through Change, which applies one edit to each selected contact inside a
 * single nested unit of work and then reloads the view. The search criteria are kept in filter:
 * Search applies them to both views, and Shown applies them to the contacts the reports print.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLL;
using BLL.Config;
using ContactControls;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using EmailModule;
using Gartarel.Reports;

namespace Client
{
    /// <summary>
    /// The contacts page's commands that 019 names (MOD_FUNC_*), each joined to the views', the
    /// reports', the address parser's, Skype's or the e-mail page's own calls.
    /// </summary>
    public partial class ModuleContacts
    {
        /// <summary>
        /// Read on each use, so commands always work on the application's current session.
        /// </summary>
        static Session Session { get { return App.Instance.GetAppSession(); } }
        static UserLocalConfig Config { get { return App.Instance.UserLocalConfig; } }
        readonly AddressParser.AddressParser parser = new AddressParser.AddressParser();
        /// <summary>
        /// Records that the editor form and the split view's text boxes have been registered with
        /// parser, which must happen only once.
        /// </summary>
        bool parserJoined;
        /// <summary>
        /// Null when no search is active; Search sets it, and Search and Shown read it.
        /// </summary>
        CriteriaOperator filter;

        void ShowGrid(UserLocalConfig.ContactViewModes mode)
        {
            // switched while hidden: under Mono the grid's new view failed to lay out in a shown grid
            grid.Visible = false;
            Config.ContactViewMode = mode;
            Show(grid);
            grid.LoadData(true);
        }

        /// <summary>
        /// With a fill action the menu is emptied and refilled on every popup, so its items reflect
        /// the selection at that moment.
        /// </summary>
        static BarSubItem Menu(RibbonPageGroup group, string caption, Action<BarSubItem> fill = null)
        {
            BarSubItem menu = new BarSubItem(group.Ribbon.Manager, caption);
            group.ItemLinks.Add(menu);
            if (fill != null)
                menu.Popup += delegate { menu.ItemLinks.Clear(); fill(menu); };
            return menu;
        }

        /// <summary>Grouping of the list (the user's ContactGrouping), collapse/expand of the cards.</summary>
        void ViewCommands(RibbonPageGroup views)
        {
            BarSubItem groupBy = Menu(views, "Group by");
            // Indexed by the grouping's numeric value, so the enum needs exactly four values
            // numbered 0 to 3 in this order.
            string[] captions = { "radioGroupContactGropuping0", "gridViewContacts_CompanyName", "gridColumnCFoldersCaption", "gridColumnCCategoriesCaption" };
            foreach (UserLocalConfig.ContactGroupings grouping in Enum.GetValues(typeof(UserLocalConfig.ContactGroupings)))
            {
                UserLocalConfig.ContactGroupings chosen = grouping;
                // Choosing a grouping first switches to the list view and then stores the
                // grouping.
                Button(views, captions[(int)grouping], delegate { ShowGrid(UserLocalConfig.ContactViewModes.List); Config.ContactGrouping = chosen; }, groupBy);
            }
            Button(views, "MOD_FUNC_COLLAPSE", delegate { grid.CollapseExpandAll(); });
        }

        /// <summary>Shows the contacts whose names, company or first e-mail address hold the text entered (none: all).</summary>
        void Search()
        {
            using (ItemDialog dialog = new ItemDialog(strings.GetString("MOD_FUNC_SEARCH")))
            {
                TextBox text = dialog.TextField("Search for:", "");
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                // Example: "ann" gives Firstname, Lastname, CompanyName or Email1Address LIKE
                // '%ann%', and empty text clears the search. The text goes in as typed, so any %
                // or _ the user types acts as a wildcard.
                filter = text.Text.Length == 0 ? null : new GroupOperator(GroupOperatorType.Or,
                    new[] { "Firstname", "Lastname", "CompanyName", "Email1Address" }.Select(field =>
                        (CriteriaOperator)new BinaryOperator(field, "%" + text.Text + "%", BinaryOperatorType.Like)).ToArray());
            }
            foreach (ContactBaseView v in new ContactBaseView[] { grid, split })
            {
                // Null means no search, so both views drop any earlier filter.
                if (ReferenceEquals(filter, null))
                    v.ClearFilter();
                else
                    v.SetFilter(filter);
            }
        }

        /// <summary>The contacts the views show: the open contact folders' ones, with the search's filter.</summary>
        List<FolderContactItem> Shown()
        {
            // Builds a new collection on every call, from the open contact folders, narrowed by
            // the search criteria; null criteria keep all.
            XPCollection<FolderContactItem> contacts = App.Instance.GetContacts(Session, Config.GetOpenFolderIds(typeof(ContactFolder).Name));
            contacts.Filter = filter;
            return contacts.Cast<FolderContactItem>().ToList();
        }

        /// <summary>019's contact reports in their preview, the page setup, export of the list and vCards.</summary>
        void PrintCommands(RibbonPageGroup print)
        {
            BarSubItem reports = Menu(print, strings.GetString("MOD_FUNC_PRINT"));
            Button(print, "MOD_FUNC_PRINT_CARD", delegate { Preview(new ContactReportCards(), Shown()); }, reports);
            Button(print, "MOD_FUNC_PRINT_EMAILLIST", delegate {
                // The mail list is fed name and address rows, one per non-empty address, so a
                // contact with two addresses gives two rows and one with none gives none.
                DataSet addresses = new DataSet("dsAddresses");
                DataTable table = addresses.Tables.Add("dsAddresses");
                table.Columns.Add("colName");
                table.Columns.Add("colAddress");
                foreach (FolderContactItem c in Shown())
                    foreach (string address in new[] { c.Email1Address, c.Email2Address, c.Email3Address }.Where(a => !string.IsNullOrEmpty(a)))
                        table.Rows.Add(c.Fullname, address);
                Preview(new ReportContactInformationMails(), addresses); }, reports);
            // The phone list and phone/mail commands use the same report; one passes a
            // BindingList, the other a plain List.
            Button(print, "MOD_FUNC_PRINT_PHONELIST", delegate { Preview(new ContactReportPhoneBook(), new BindingList<FolderContactItem>(Shown())); }, reports);
            Button(print, "MOD_FUNC_PRINT_PHONEMAIL", delegate { Preview(new ContactReportPhoneBook(), Shown()); }, reports);
            Button(print, "MOD_FUNC_PAGESET", delegate { Dialogs.PageSetup(); });

            BarSubItem export = Menu(print, strings.GetString("MOD_FUNC_EXPORT"));
            // Each extension also makes the command key, e.g. .pdf gives MOD_FUNC_EXPORT_PDF.
            foreach (string extension in new[] { ".pdf", ".rtf", ".html", ".xls" })
            {
                string chosen = extension;
                Button(print, "MOD_FUNC_EXPORT_" + extension.Substring(1).ToUpperInvariant(), delegate {
                    string file = PickFile(chosen);
                    if (file != null) grid.DoExport(file, chosen); }, export);
            }
            Button(print, "MOD_FUNC_EXPORT_VCF", delegate {
                string file = PickFile(".vcf");
                // The vCard export writes the selected contacts of the current view, not the
                // search result, all into one file.
                if (file != null)
                    File.WriteAllText(file, string.Concat(view.SelectedContacts.Select(c => c.ToMimeString("text/x-vcard")))); }, export);
        }

        static void Preview(XtraReport report, object contacts)
        {
            // Reports here receive a List, a BindingList or a DataSet as their data source.
            report.DataSource = contacts;
            report.ShowPreview();
        }

        string PickFile(string extension)
        {
            // Builds a filter like "PDF|*.pdf", starts in the user's documents folder and returns
            // null when the dialog is cancelled.
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = extension.Substring(1).ToUpperInvariant() + "|*" + extension, DefaultExt = extension,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) })
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
        }

        /// <summary>
        /// Saving and cancelling the split view's editing, a new contact from a copied address
        /// block, categories and folders of the selected contacts; then the search and print groups.
        /// </summary>
        void ContactCommands(RibbonPageGroup group)
        {
            BarButtonItem save = Button(group, "SAVE", delegate {
                // Edit mode ends and data reloads only when SaveChanges reports success; otherwise
                // the editor keeps its changes.
                if (split.SaveChanges()) { split.SetInReadOnlyMode(); split.ReloadData(); } });
            BarButtonItem cancel = Button(group, "CANCEL", delegate { split.CancelChanges(); split.SetInReadOnlyMode(); });
            // Enabled only while the split view is editing, kept in step by EditModeChanged.
            save.Enabled = cancel.Enabled = false;
            split.EditModeChanged += delegate { save.Enabled = cancel.Enabled = split.IsInEditMode; };
            Item(group, "Paste address", delegate { PasteAddress(); });

            Menu(group, strings.GetString("MOD_FUNC_CATEGORIZE"), menu => {
                Button(group, "MOD_FUNC_CAT_REMALL", delegate { Change((c, uow) => {
                    // With DeleteObjectOnRemove off, the category objects survive being taken off
                    // the contact; removing from the end keeps the indexes valid as the list
                    // shrinks.
                    c.Categories.DeleteObjectOnRemove = false;
                    for (int i = c.Categories.Count - 1; i >= 0; i--)
                        c.Categories.Remove(c.Categories[i]); }); }, menu);
                foreach (Category category in App.Instance.GetCategories(Session, true))
                {
                    Category cat = category;
                    // Worked out at popup time: checked only if every selected contact has the
                    // category, and a click then removes it from all of them, otherwise adds it
                    // where it is missing. With nothing selected, All is true, so the item shows
                    // checked.
                    bool all = view.SelectedContacts.All(c => c.Categories.Lookup(cat.OID) != null);
                    BarButtonItem item = Item(group, cat.Name, delegate { Change((c, uow) => {
                        // Objects from the outer session are moved into the nested unit of work
                        // with GetNestedObject before they are linked.
                        if (all) c.Categories.Remove(uow.GetNestedObject(cat));
                        else if (c.Categories.Lookup(cat.OID) == null) c.Categories.Add(uow.GetNestedObject(cat)); }); }, menu);
                    item.ButtonStyle = BarButtonStyle.Check;
                    item.Down = all;
                }
            });
            Menu(group, strings.GetString("MOD_FUNC_ADD_TO"), menu => {
                foreach (Folder folder in App.Instance.GetContactFoldersWithCreateAndWriteRight(Session))
                {
                    Folder chosen = folder;
                    Item(group, folder.ResourceDisplayName, delegate { Change((c, uow) => {
                        // Added only where missing, so repeated use does not add the folder twice.
                        if (c.Folders.Lookup(chosen.OID) == null) c.Folders.Add(uow.GetNestedObject(chosen)); }); }, menu);
                }
            });
            Menu(group, strings.GetString("MOD_FUNC_REM_FROM"), menu => {
                foreach (Folder folder in App.Instance.GetContactFoldersWithRemoveRight(Session))
                {
                    Folder chosen = folder;
                    // as with tasks, a contact keeps its last folder
                    Item(group, folder.ResourceDisplayName, delegate { Change((c, uow) => {
                        // A contact with exactly one folder is skipped even when that folder is
                        // not the chosen one.
                        if (c.Folders.Count != 1) c.Folders.Remove(uow.GetNestedObject(chosen)); }); }, menu);
                }
            });
            RibbonPageGroup search = new RibbonPageGroup(strings.GetString("MOD_GROUP_SEARCH"));
            group.Page.Groups.Add(search);
            Button(search, "MOD_FUNC_SEARCH", delegate { Search(); });
            RibbonPageGroup print = new RibbonPageGroup(strings.GetString("MOD_GROUP_PRINT"));
            group.Page.Groups.Add(print);
            PrintCommands(print);
        }

        /// <summary>Changes each selected contact in a nested unit of work, then shows the result.</summary>
        void Change(Action<FolderContactItem, NestedUnitOfWork> change)
        {
            // Each contact is edited through its nested copy, and changes are committed only when
            // InTransaction is true.
            using (NestedUnitOfWork uow = Session.BeginNestedUnitOfWork())
            {
                foreach (FolderContactItem contact in view.SelectedContacts)
                    change(uow.GetNestedObject(contact), uow);
                if (uow.InTransaction)
                    uow.CommitChanges();
            }
            // The view reloads even when nothing was committed.
            view.ReloadData();
        }

        /// <summary>
        /// A new contact in the split view's editor, its company, business address, phone, fax,
        /// e-mail and website from the address block on the clipboard (003's parser); the parser's
        /// window offers the unplaced parts to drag into the editor's fields. The split view's
        /// Save stores it.
        /// </summary>
        void PasteAddress()
        {
            // Does nothing unless the clipboard holds text.
            if (!Clipboard.ContainsText())
                return;
            Show(split);
            split.LoadData(true);
            // Registration happens on the first paste, for every TextEdit at any depth inside the
            // split view.
            if (!parserJoined)
            {
                parser.RegisterEditorForm(FindForm());
                foreach (TextEdit edit in All(split).OfType<TextEdit>())
                    parser.RegisterTargetTextBox(edit);
                parserJoined = true;
            }
            AddressParser.Address address = parser.Parse(Clipboard.GetText());
            // never committed: it only carries the values into the editor
            UnitOfWork uow = new UnitOfWork(Session.DataLayer);
            FolderContactItem contact = new FolderContactItem(uow);
            contact.CompanyName = address.Company;
            contact.BusinessAddressStreet = address.Address1;
            contact.BusinessAddressPostOfficeBox = address.PoBox;
            contact.BusinessAddressPostalCode = address.Zip;
            contact.BusinessAddressCity = address.City;
            contact.BusinessAddressState = address.State;
            contact.BusinessAddressCountry = address.Country;
            contact.Email1Address = address.Email;
            contact.WebPage = address.Website;
            // phone number types 1 and 4: business phone and business fax
            foreach (KeyValuePair<int, string> number in new Dictionary<int, string> { { 1, address.Tel }, { 4, address.Fax } })
                if (!string.IsNullOrEmpty(number.Value))
                    contact.PhoneNumbers.Add(new PhoneNumber(uow) { Number = number.Value, PhoneNumberType = uow.GetObjectByKey<PhoneNumberType>(number.Key) });
            // The new contact goes into every writable contact folder that is currently open.
            foreach (Folder folder in App.Instance.GetContactFoldersWithCreateAndWriteRight(Session))
                if (Config.IsFolderOpen(folder.OID))
                    contact.Folders.Add(uow.GetObjectByKey<Folder>(folder.OID));
            split.LoadContact(contact);
            // Entering edit mode enables Save and Cancel through EditModeChanged.
            split.SetInEditMode();
        }

        static IEnumerable<Control> All(Control control)
        {
            // Depth-first, each control before its children: a panel holding a TextEdit yields the
            // panel, then the TextEdit.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Call: the focused contact's numbers through Skype (a Skype name also to chat); Email:
        /// the e-mail page's editor addressed to the selected contacts.
        /// </summary>
        void CommunicateCommands(RibbonPageGroup comm)
        {
            Menu(comm, strings.GetString("MOD_FUNC_CALL"), menu => {
                // With no focused contact the menu stays empty.
                if (view.FocusedContact == null)
                    return;
                foreach (PhoneNumber number in view.FocusedContact.PhoneNumbers.Cast<PhoneNumber>().Where(n => !string.IsNullOrEmpty(n.Number)))
                {
                    PhoneNumber target = number;
                    string type = number.PhoneNumberType == null ? "" : number.PhoneNumberType.TypeName;
                    Item(comm, type + ": " + number.Number, delegate { Skype(s => s.PlaceCall(target.Number)); }, menu);
                    // Skype numbers also get a chat item; the check uses TypeName_EN, while the
                    // item shows TypeName.
                    if (number.PhoneNumberType != null && number.PhoneNumberType.TypeName_EN == "Skype")
                        Item(comm, "Chat: " + number.Number, delegate { Skype(s => s.StartChat(target.Number)); }, menu);
                }
            });
            Button(comm, "MOD_FUNC_MAIL", delegate {
                // The e-mail page is looked for among this control's siblings; without one the
                // command does nothing.
                ModuleEmail email = Parent == null ? null : Parent.Controls.OfType<ModuleEmail>().FirstOrDefault();
                if (email == null)
                    return;
                try
                {
                    // Addresses are the selected contacts' first e-mail addresses, with empty ones
                    // dropped, joined by "; ", so two contacts of whom one has no address give a
                    // single address.
                    email.OpenEmailEditor(string.Join("; ", view.SelectedContacts.Select(c => c.Email1Address).Where(a => !string.IsNullOrEmpty(a))), "", "", "", "");
                }
                catch (NoMailAccountException e)
                {
                    // Shows the exception's message when there is no mail account to send from.
                    XtraMessageBox.Show(this, e.Message, "Pimero");
                } });
        }

        /// <summary>
        /// Calls are silently dropped when no Skype wrapper is available.
        /// </summary>
        static void Skype(Action<SkypeWrapper> call)
        {
            SkypeWrapper skype = App.Instance.SkypeWrapper;
            if (skype != null)
                call(skype);
        }
    }
}
