using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;

namespace EmailModule.ContactList
{
    /// <summary>
    /// Form for loading Address-Book from List.
    /// </summary>
    public partial class ContactListLoad : XtraForm
    {
        public ContactListLoad()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loading the control with all existing Lists.
        /// </summary>
        private void ContactListLoad_Load(object sender, EventArgs e)
        {
            loadLists();
        }

        /// <summary>
        /// Loading the control with all existing Lists.
        /// </summary>
        private void loadLists()
        {
            String dir = EmailApp.Instance.ConfigAdrList;

            String[] files = Directory.GetFiles(dir);
            List<EmailAddressList> lists2 = new List<EmailAddressList>();
            EmailAddressList temp;
            foreach (String file in files)
            {
                // This matches any file name ending in "pal", not only the ".pal" extension.
                if (file.EndsWith("pal"))
                {
                    //there should be at most 1 object per file, as the Id serves as filename
                    temp = (EmailAddressList)Utility.deserializeIt(file);
                    // Files that deserialize to null are left out of the list.
                    if (temp != null)
                    {
                        lists2.Add(temp);
                    }
                }
            }
            lbLists.DisplayMember = "Name";
            lbLists.ValueMember = "Id";
            lbLists.DataSource = lists2;
            // With no lists, Delete and OK are disabled, because SelectedList would be null and
            // deleting dereferences it.
            if (lists2.Count == 0)
            {
                simpleButtonDelete.Enabled = false;
                simpleButtonOK.Enabled = false;
            }
            else
            {
                simpleButtonDelete.Enabled = true;
                simpleButtonOK.Enabled = true;
            }
          

        }

        /// <summary>
        /// Returns the list, which is selected by the User
        /// </summary>
        public EmailAddressList SelectedList
        {
            get
            {
                // This is null when nothing is selected.
                return (EmailAddressList)lbLists.SelectedItem;
            }
        }

        /// <summary>
        /// Asks the User, if the selected list is really to be deleted
        /// </summary>
        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            // This relies on a selected list, because Delete is only enabled while the list has
            // entries.
            DialogResult yes = XtraMessageBox.Show(String.Format(ContactListStrings.QST_DELETE, SelectedList.Name), ContactListStrings.STR_DELETE_CAPTION, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (yes == DialogResult.OK) DeleteSelectedList();
        }

        /// <summary>
        /// Deletes the selected List
        /// </summary>
        private void DeleteSelectedList()
        {
            EmailAddressList el = SelectedList;
            // The file name must match the one the list was saved under: its Id plus ".pal".
            String id = el.Id.ToString() + ".pal";
            String file = Path.Combine(EmailApp.Instance.ConfigAdrList, id);
            // A file that is already gone is skipped. Reloading re-reads the folder and resets the
            // buttons.
            if (File.Exists(file)) File.Delete(file);
            loadLists();
        }

     
    }
}
