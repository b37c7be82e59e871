/*
 * Drives the contact split view from start to finish against the fixture's database. It logs in,
 * adds a custom field, and fills in a new contact's name, phone, e-mail, category and custom value
 * through the view's private controls. It saves the contact and checks the stored result through a
 * separate UnitOfWork. It then loads that contact read-only to check the remembered-city list,
 * removes one e-mail address in edit mode, and finally deletes the contact from the grid. Controls
 * are reached by field name through ModuleHost.Field or by a depth-first search, and private click
 * handlers are called by reflection, so renaming any of these fields or handlers breaks the test.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLL;
using BLL.Tests;
using ContactControls;
using DevExpress.Xpo;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using UIControls;
using Xunit;

namespace StandardModules.Tests
{
    /// <summary>
    /// Tests in the "modules" collection share one fixture, and so one database and one App
    /// instance, and xUnit runs them one after another rather than in parallel.
    /// </summary>
    [Collection("modules")]
    public class SplitViewTests
    {
        public SplitViewTests(ModulesFixture fixture)
        {
            // Fails every test of the class at construction when the fixture could not create its
            // data, so later asserts don't report a misleading cause.
            Assert.True(fixture.Db.Created, "Install.CreateNewData failed");
        }

        /// <summary>
        /// Depth-first, pre-order search in Controls order: a direct child of type T wins over
        /// anything deeper, and a child's whole subtree is searched before its next sibling.
        /// Returns null when nothing matches, including for a parent with no controls.
        /// </summary>
        static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) return (T)c;
                T inner = Find<T>(c);
                if (inner != null) return inner;
            }
            return null;
        }

        [Fact]
        public void SplitViewSavesANewContactWithItsPartsAndDeletesIt()
        {
            User ann = ModuleHost.LogIn();
            Session session = App.Instance.GetAppSession();
            ContactFolder own = ModuleHost.OwnFolder<ContactFolder>(ann, FolderTypes.ContactFolder);
            // The custom field is saved before the view is shown; the custom fields panel later
            // offers an editor tagged with it, found by this field's OID.
            CustomField shoeSize = new CustomField(session);
            shoeSize.FieldName = "Shoe size";
            shoeSize.FieldType = typeof(string);
            shoeSize.FolderItemType = FolderTypes.ContactFolder;
            shoeSize.Save();
            // The first category of GetCategories(session, true) is the one checked in the chooser
            // and expected later as the contact's only category.
            Category contactCat = App.Instance.GetCategories(session, true).Cast<Category>().First();

            ContactSplitView split = new ContactSplitView();
            // Every check, including the delete, runs while the form is shown; the form is
            // disposed only at the end of the using block.
            using (Form form = ModuleHost.Show(split, ModuleHost.SettingsDir()))
            {

                split.CreateNewContact();
                split.SetInEditMode();
                ModuleHost.Field<TextEdit>(split, "textEditFirstName").Text = "Eve";
                ModuleHost.Field<TextEdit>(split, "textEditLastName").Text = "Epsilon";
                // the new contact starts in the open folder the user may write in
                Control folders = ModuleHost.Field<Control>(split, "navBarGroupControlContainer_Folders");
                Assert.Contains(folders.Controls.OfType<FolderAddRemControl>(), f => f.FolderId == own.OID);
                // SetNumber(1, ...) fills the first phone control; the same 1 comes back as the
                // saved phone's PhoneNumberType OID.
                Find<PhoneNumberControl>(ModuleHost.Field<Control>(split, "navBarGroupControlContainer_Phone")).SetNumber(1, "+49 30 555");
                Control inet = ModuleHost.Field<Control>(split, "navBarGroupControlContainer_Inet");
                EmailAddControl add = inet.Controls.OfType<EmailAddControl>().Single();
                // Invokes the add control's private click handler as a click would; this puts
                // exactly one EmailEditControl into the Internet panel, which the next line's
                // Single requires.
                typeof(EmailAddControl).GetMethod("pictureBox1New_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(add, new object[] { add, EventArgs.Empty });
                ModuleHost.Field<TextEdit>(inet.Controls.OfType<EmailEditControl>().Single(), "textEdit1").Text = "eve@epsilon.example";
                CategoryChooser chooser = ModuleHost.Field<CategoryChooser>(split, "categoryChooser1");
                // The check box is matched by the OID of the Category in its Tag, not by its
                // caption.
                chooser.Controls.OfType<CheckEdit>().Single(c => ((Category)c.Tag).OID == contactCat.OID).Checked = true;
                CustomFieldsControl custom = Find<CustomFieldsControl>(ModuleHost.Field<Control>(split, "navBarGroupControlContainercust"));
                custom.Controls.OfType<BaseEdit>().Single(e => e.Tag is CustomField && ((CustomField)e.Tag).OID == shoeSize.OID).EditValue = "42";

                // SaveChanges must report success; the saved contact is then read through a new
                // UnitOfWork, so the checks see what reached the database rather than the view's
                // session.
                Assert.True(split.SaveChanges());
                Guid oid;
                using (UnitOfWork fresh = new UnitOfWork())
                {
                    FolderContactItem saved = fresh.FindObject<FolderContactItem>(new DevExpress.Data.Filtering.BinaryOperator("Lastname", "Epsilon"));
                    Assert.Equal("Eve", saved.Firstname);
                    Assert.Equal("eve@epsilon.example", saved.Email1Address);
                    PhoneNumber phone = saved.PhoneNumbers.Cast<PhoneNumber>().Single();
                    Assert.Equal("+49 30 555", phone.Number);
                    Assert.Equal(1, phone.PhoneNumberType.OID);
                    Assert.Equal(contactCat.OID, saved.Categories.Cast<Category>().Single().OID);
                    // Compares folder sets regardless of order: the FolderIds of the folder
                    // controls, with Guid.Empty dropped, against the saved folders' OIDs, both
                    // sorted.
                    Assert.Equal(folders.Controls.OfType<FolderAddRemControl>().Select(f => f.FolderId).Where(f => f != Guid.Empty).OrderBy(f => f),
                        saved.Folders.Cast<Folder>().Select(f => f.OID).OrderBy(f => f));
                    Assert.Equal("42", saved.CustomValues.Cast<CustomValue>().Single(v => v.CustomField.OID == shoeSize.OID).Value);
                    // The OID is kept for the later load from the app session and for the delete
                    // check.
                    oid = saved.OID;
                }

                // viewed with all three addresses, then one deleted in the editor: it can be added again;
                // the remembered cities are offered once, however many contacts were viewed
                FolderContactItem eve = session.GetObjectByKey<FolderContactItem>(oid);
                // The second and third addresses are set directly on the session object and saved,
                // so the view loads a contact with all three.
                eve.Email2Address = "eve@two.example";
                eve.Email3Address = "eve@three.example";
                eve.Save();
                // Stores "Berlin" as the remembered values under the key of the primary city
                // editor before the contact is loaded.
                App.Instance.SaveMruValues("ContactView.mruEditCityPri", new System.Collections.Generic.List<string> { "Berlin" });
                split.SetInReadOnlyMode();
                split.LoadContact(eve);
                // Loaded twice so that a repeated entry in the city list would show; the Single
                // below requires exactly one "Berlin".
                split.LoadContact(eve);
                Assert.Single(ModuleHost.Field<MRUEdit>(split, "mruEditCityPri").Properties.Items.Cast<object>(), city => "Berlin".Equals(city));
                split.SetInEditMode();
                EmailEditControl first = inet.Controls.OfType<EmailEditControl>().First();
                // With all three addresses shown there is no add control; deleting the first
                // editor through its private handler must bring exactly one back.
                typeof(EmailEditControl).GetMethod("pictureBoxDel_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(first, new object[] { first, EventArgs.Empty });
                Assert.Single(inet.Controls.OfType<EmailAddControl>());

                split.SetInReadOnlyMode();
                // LoadData(true) refills the contacts grid so the saved contact is among its rows.
                split.LoadData(true);
                GridView view = ModuleHost.Field<GridView>(split, "gridViewContacts");
                // ClearSelection before SelectRow leaves the matching row as the only selected and
                // focused row, which DeleteSelectedContacts acts on.
                for (int i = 0; i < view.DataRowCount; i++)
                    if (((FolderContactItem)view.GetRow(i)).OID == oid)
                    {
                        view.ClearSelection();
                        view.FocusedRowHandle = i;
                        view.SelectRow(i);
                    }
                split.DeleteSelectedContacts();
                using (UnitOfWork fresh = new UnitOfWork())
                {
                    FolderContactItem gone = fresh.GetObjectByKey<FolderContactItem>(oid);
                    // The deleted contact may be gone entirely or only marked deleted; both count
                    // as removed.
                    Assert.True(gone == null || gone.IsDeleted);
                }
            }
        }
    }
}
