/*
 * Shows a topmost dialog that lists mail-merge fields and reports the chosen one to subscribers.
 * On load it builds a two-column table of display text and value: first a fixed set of contact
 * properties, then the custom fields that BLL returns for contact folders. The table is bound to
 * the list box. Pressing Insert, or double-clicking an entry with the left button, raises
 * FieldInserted with the selected entry's value. The dialog stays open afterwards, so several
 * fields can be inserted in turn.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Drawing.Drawing2D;


using BLL;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace EmailModule.MailMerge
{
    public partial class MMInsert : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Taken from BLL.App in the constructor and used by fillListBox to query custom fields. It
        /// must be set before the Load event fires.
        /// </summary>
        DevExpress.Xpo.Session session;

        /// <summary>
        /// Handlers receive the Value column of the selected row, not its displayed text.
        /// </summary>
        public event EventHandler<MergeFieldInsertedEventArgs> FieldInserted;

        public MMInsert()
        {
            InitializeComponent();
            session = BLL.App.Instance.GetAppSession();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MMInsert_Load(object sender, EventArgs e)
        {
            fillListBox();
        }
        private void fillListBox()
        {
            // The Text column is shown to the user. The Value column is the identifier handed out
            // through FieldInserted.
            DataTable dt = new DataTable();
            dt.Columns.Add("Text");
            dt.Columns.Add("Value");
            // Display text comes from MMStrings, while the second argument is a fixed identifier
            // passed on unchanged.
            dt.Rows.Add(MMStrings.COL_FIRSTNAME, "Firstname");
            dt.Rows.Add(MMStrings.COL_LASTNAME, "Lastname");
            dt.Rows.Add(MMStrings.COL_GENDER, "GenderString");
            dt.Rows.Add(MMStrings.COL_SALUTAION, "Salutation");
            dt.Rows.Add(MMStrings.COL_TITLE, "Title");
            dt.Rows.Add(MMStrings.COL_MIDDLENAME, "Middlename");
            dt.Rows.Add(MMStrings.COL_BIRTHDAY, "Birthday");
            dt.Rows.Add(MMStrings.COL_LANGUAGE, "Language");
            dt.Rows.Add(MMStrings.COL_HOBBY, "Hobby");
            dt.Rows.Add(MMStrings.COL_WEBPAGE, "WebPage");
            dt.Rows.Add(MMStrings.COL_COMPANY, "CompanyName");
            dt.Rows.Add(MMStrings.COL_DEPARTMENT, "Department");
            dt.Rows.Add(MMStrings.COL_JOBTITLE, "JobTitle");
            dt.Rows.Add(MMStrings.COL_EMAIL, "Email1Address");
            dt.Rows.Add(MMStrings.COL_PAGER, "Pager");
            dt.Rows.Add(MMStrings.COL_SKYPE, "Skype");
            dt.Rows.Add(MMStrings.COL_CARPHONE, "CarPhone");
            dt.Rows.Add(MMStrings.COL_BS_PHONE, "BusinessPhone");
            dt.Rows.Add(MMStrings.COL_BS_MOBILEPHONE, "BusinessMobilePhone");
            dt.Rows.Add(MMStrings.COL_BS_FAX, "BusinessFax");
            dt.Rows.Add(MMStrings.COL_BS_STREET, "BusinessAddressStreet");
            dt.Rows.Add(MMStrings.COL_BS_POSTALCODE, "BusinessAddressPostalCode");
            dt.Rows.Add(MMStrings.COL_BS_CITY, "BusinessAddressCity");
            dt.Rows.Add(MMStrings.COL_BS_STATE, "BusinessAddressState");
            dt.Rows.Add(MMStrings.COL_BS_COUNTRY, "BusinessAddressCountry");
            dt.Rows.Add(MMStrings.COL_BS_POSTOFFICFEBOX, "BusinessAddressPostOfficeBox");
            dt.Rows.Add(MMStrings.COL_HOME_PHONE, "HomePhone");
            dt.Rows.Add(MMStrings.COL_HOME_MOBILEPHONE, "HomeMobilePhone");
            dt.Rows.Add(MMStrings.COL_HOME_FAX, "HomeFax");
            dt.Rows.Add(MMStrings.COL_HOME_STREET, "HomeAddressStreet");
            dt.Rows.Add(MMStrings.COL_HOME_POSTALCODE, "HomeAddressPostalCode");
            dt.Rows.Add(MMStrings.COL_HOME_CITY, "HomeAddressCity");
            dt.Rows.Add(MMStrings.COL_HOME_STATE, "HomeAddressState");
            dt.Rows.Add(MMStrings.COL_HOME_COUNTRY, "HomeAddressCountry");
            dt.Rows.Add(MMStrings.COL_HOME_POSTOFFICEBOX, "HomeAddressPostOfficeBox");

            // The query uses the session from the constructor. Each custom field becomes one row:
            // for example, a field named Size gets the text "Custom Field: Size" and the value
            // "Custom:Size".
            XPCollection<CustomField> cfCollection = BLL.App.Instance.GetCustomFields(session, BLL.FolderTypes.ContactFolder);
            foreach (CustomField cf in cfCollection)
            {
                dt.Rows.Add("Custom Field: " + cf.FieldName, "Custom:" + cf.FieldName);
            }

            // DisplayMember and ValueMember are set before DataSource, so the binding uses these
            // columns from the start.
            lbFields.DisplayMember = "Text";
            lbFields.ValueMember = "Value";
            lbFields.DataSource = dt;

        }

        /// <summary>
        /// Does nothing when no handler is attached. The value sent is the selected row's Value
        /// column turned into a string.
        /// </summary>
        void InsertCurrentField()
        {
            if (FieldInserted != null)
                FieldInserted(this, new MergeFieldInsertedEventArgs(lbFields.SelectedValue.ToString()));
        }

        private void btInsert_Click(object sender, EventArgs e)
        {
            InsertCurrentField();
        }

        private void lbFields_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicks with other mouse buttons are ignored.
            if(e.Button == MouseButtons.Left)
            {
                InsertCurrentField();
            }
        }

    }

}
