/*
 * Adds a contact with a business phone through the sidebar's editor, then edits that number from
 * the contact's card. After each save it checks that the database holds exactly one business
 * number with the latest value.
 */
using System.Linq;
using System.Windows.Forms;
using BLL;
using BLL.Tests;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using Xunit;

namespace DalveLia.Tests
{
    [Collection("sidebar")]
    public class PhoneNumberTests
    {
        public PhoneNumberTests(DatabaseFixture db)
        {
            // Building a SidebarTests runs its constructor, which asserts that the database exists
            // and logs dora in, so these tests start from the same state.
            new SidebarTests(db);
        }

        static string[] Numbers(System.Guid contact)
        {
            // A new session on the app's data layer reads what was stored rather than objects
            // cached in the app session; each number reads as type name, a space and the number,
            // e.g. Business Phone 0711 1234.
            using (Session fresh = new Session(App.Instance.GetAppSession().DataLayer))
                return fresh.GetObjectByKey<FolderContactItem>(contact).PhoneNumbers.Select(n => n.PhoneNumberType.TypeName_EN + " " + n.Number).ToArray();
        }

        [Fact]
        public void TheBusinessPhoneOfAContactAddedAndEditedInTheSidebarIsKept()
        {
            FolderContactItem contact;
            using (FormMain form = SidebarTests.Show())
            {
                form.NewContact();
                FormContactEdit editor = Application.OpenForms.OfType<FormContactEdit>().Last();
                SidebarTests.All(editor).OfType<TextEdit>().First(t => t.Name == "Last name").MaskBox.Text = "Fonda";
                SidebarTests.All(editor).OfType<TextEdit>().First(t => t.Name == "Business Phone").MaskBox.Text = "0711 1234";
                SidebarTests.Click(editor, "linkLabelSave");
                form.textEditLetter.MaskBox.Text = "Fonda";
                Assert.Equal(new[] { "Fonda" }, SidebarTests.Rows(form.listContacts));
                contact = App.Instance.GetAppSession().FindObject<FolderContactItem>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Lastname = 'Fonda'"));
                Assert.Equal(new[] { "Business Phone 0711 1234" }, Numbers(contact.OID));

                FormContactDetails card = form.ShowContact(contact);
                SidebarTests.Click(card, "linkLabel1");
                editor = Application.OpenForms.OfType<FormContactEdit>().Last();
                SidebarTests.All(editor).OfType<TextEdit>().First(t => t.Name == "Business Phone").MaskBox.Text = "0711 9999";
                SidebarTests.Click(editor, "linkLabelSave");
            }
            // This runs after the form is disposed: a single row with the new number means the
            // edit replaced the old number instead of adding a second one.
            Assert.Equal(new[] { "Business Phone 0711 9999" }, Numbers(contact.OID));
        }
    }
}
