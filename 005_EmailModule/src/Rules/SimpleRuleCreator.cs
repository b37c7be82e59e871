/*
 * Builds a MailRule from one email through a dialog. The constructor stores the mail and resolves
 * its account. Load fills the address, folder and category combos from application lists, and
 * fills the captions from the mail. Every check box change runs checkConditions, which enables OK
 * only when at least one condition and one action are checked. CreateRule then turns the checked
 * boxes and combo selections into conditions and actions, so it depends on the combos that Load
 * filled.
 */
using System;
using System.Windows.Forms;
using BLL;
using DevExpress.Xpo;
using System.Data;
namespace EmailModule.Rules
{
    public partial class SimpleRuleCreator : DevExpress.XtraEditors.XtraForm
    {
        public SimpleRuleCreator(Email Mail)
        {
            InitializeComponent();

            mail = Mail;
            // If no account matches the mail's AccountNr, the default account is used instead,
            // because Load and fillAddressCombo read currentAcc.IsImap.
            currentAcc = EmailApp.Instance.GetMailAccount(Mail.AccountNr);
            if (currentAcc == null)
                currentAcc = EmailApp.Instance.DefaultAccount;
        }

        Email mail;
        MailAccount currentAcc;

        private void SimpleRuleCreator_Load(object sender, EventArgs e)
        {
            fillAddressCombo();
            fillFolderCombo();
            fillCategoryCombo();
            fillOtherControls();
            // Runs once after the controls are filled, so OK matches the initial check state
            // before any CheckedChanged fires.
            checkConditions();

            // For IMAP accounts, the move and delete options and the folder list are hidden.
            if (currentAcc.IsImap)
            {
                chkMoveTo.Visible = false;
                chkDelete.Visible = false;
                comboFolder.Visible = false;
            }
        }

        /// <summary>
        /// All conditions must match. Each checked condition box overwrites Name, so with both From
        /// and Subject checked, the name comes from the subject text. Actions are added in the
        /// order move, mark read, categorize.
        /// </summary>
        public MailRule CreateRule()
        {
            MailRule value = new MailRule();
            value.RuleNr = Rules.getNewRuleNr();
            value.Match = MailRule.Matching.All;

            if (chkFrom.Checked)
            {
                MailRuleCondition c = new MailRuleCondition();
                c.Field = MailRuleCondition.Fields.From;
                c.Operator = MailRuleCondition.Operators.Is;
                c.Value = mail.From.Address;
                value.Conditions.Add(c);

                value.Name = string.Format(MailRuleStrings.SIMPLE_FROM, mail.From.Address);
            }

            if (chkSubject.Checked)
            {
                MailRuleCondition c = new MailRuleCondition();
                c.Field = MailRuleCondition.Fields.Subject;
                c.Operator = MailRuleCondition.Operators.Contains;
                // The subject is stored lowercased and trimmed, so " Weekly Report " becomes
                // "weekly report", while the name built below keeps the original case.
                c.Value = teSubject.Text.ToLower().Trim();
                value.Conditions.Add(c);

                value.Name = string.Format(MailRuleStrings.SIMPLE_CONTAINS, teSubject.Text.Trim());
            }

            if (chkSent.Checked)
            {
                MailRuleCondition c = new MailRuleCondition();
                c.Field = MailRuleCondition.Fields.To;
                c.Operator = MailRuleCondition.Operators.Is;
                // This is the Address column of the selected row, because fillAddressCombo sets
                // ValueMember to "Address".
                c.Value = comboAddress.SelectedValue;
                value.Conditions.Add(c);

                value.Name = string.Format(MailRuleStrings.SIMPLE_TO, comboAddress.SelectedValue.ToString());
            }

            if (chkMoveTo.Checked)
            {
                MailRuleAction a = new MailRuleAction();
                a.Action = MailRuleAction.Actions.Move;
                // This is the selected folder's PathAbsolute, taken from the Path column.
                a.Value = comboFolder.SelectedValue;
                value.Actions.Add(a);
            }

            if (chkMarkRead.Checked)
            {
                MailRuleAction a = new MailRuleAction();
                a.Action = MailRuleAction.Actions.MarkRead;
                value.Actions.Add(a);
            }

            if (chkCategorize.Checked)
            {
                MailRuleAction a = new MailRuleAction();
                a.Action = MailRuleAction.Actions.Categorize;
                // The category is stored as the ARGB integer of its color, not as its name.
                a.Value = comboCat.SelectedValue;
                value.Actions.Add(a);
            }

            if (chkDelete.Checked)
            {
                MailRuleAction a = new MailRuleAction();
                a.Action = MailRuleAction.Actions.Delete;
                // Delete replaces any actions added above, so the rule ends with Delete as its
                // only action.
                value.Actions.Clear();
                value.Actions.Add(a);
            }

            return value;
        }

        private void fillOtherControls()
        {
            string s = mail.From.Address;
            // When the sender has a display name, the caption shows that name followed by the
            // address in angle brackets; otherwise it shows the bare address.
            if (mail.From.Name != "")
                s = mail.From.Name + " <" + s + ">";
            chkFrom.Text = string.Format(MailRuleStrings.SIMPLE_FROM, s);
            chkSent.Text = MailRuleStrings.SIMPLE_TO;
            chkSubject.Text = MailRuleStrings.SIMPLE_CONTAINS;
            teSubject.Text = mail.Subject;
        }

        private void fillAddressCombo()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Address", typeof(string));

            // An IMAP account offers only its own address. Otherwise every non-IMAP account is
            // listed. Each row uses the same string as its text and its value.
            if (currentAcc.IsImap)
            {

                dt.Rows.Add(currentAcc.MailAddress, currentAcc.MailAddress);
            }
            else
            {
                foreach (MailAccount account in EmailApp.Instance.AccountList)
                {
                    if (account.IsImap)
                        continue;

                    dt.Rows.Add(account.MailAddress, account.MailAddress);
                }
            }

            comboAddress.DataSource = dt;
            comboAddress.DisplayMember = "Text";
            comboAddress.ValueMember = "Address";
        }


        private void fillFolderCombo()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Path", typeof(string));
            foreach (MailFolder inbox in EmailApp.Instance.MailFolderList)
            {
                // Six fixed folder IDs are compared as strings and left out, as are IMAP folders.
                // The remaining rows carry the display name and the absolute path.
                if (inbox.FolderID.ToString() == "00000000-0000-0000-0000-000000003300")
                    continue;
                if (inbox.FolderID.ToString() == "00000000-0000-0000-0000-000000003301")
                    continue;
                if (inbox.FolderID.ToString() == "00000000-0000-0000-0000-000000003303")
                    continue;   
                if (inbox.FolderID.ToString() == "00000000-0000-0000-0000-000000003304")
                    continue;
                if (inbox.FolderID.ToString() == "00000000-0000-0000-0000-000000003305")
                    continue;
                if (inbox.FolderID.ToString() == "00000000-0000-0000-0000-000000003306")
                    continue;   
                if (inbox.IsImap)
                    continue;   //do not add imap account folders

                dt.Rows.Add(inbox.DisplayName, inbox.PathAbsolute);
            }

            // Binding a DataTable shows its DefaultView, so this sort orders the combo
            // alphabetically by display name.
            dt.DefaultView.Sort = "Text";
            comboFolder.DisplayMember = "Text";
            comboFolder.ValueMember = "Path";
            comboFolder.DataSource = dt;
        }

        private void fillCategoryCombo()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("IntColor", typeof(int));

            // Categories are loaded through the app session. Each row keeps the name for display
            // and the color's ARGB value for CreateRule.
            XPCollection<Category> xpc = App.Instance.GetCategories(
                App.Instance.GetAppSession(),
                false);

            foreach (Category c in xpc)
            {
                dt.Rows.Add(c.Name, c.Color.ToArgb());
            }

            comboCat.DataSource = dt;
            comboCat.DisplayMember = "Text";
            comboCat.ValueMember = "IntColor";
        }

        private void checkConditions()
        {
            bool con1, con2;
            // OK is enabled only when at least one of the three condition boxes and at least one
            // of the four action boxes is checked. For example, From plus MarkRead enables it;
            // From alone does not.
            if (!chkFrom.Checked && !chkSubject.Checked && !chkSent.Checked)
                con1 = false;
            else
                con1 = true;

            if (!chkMoveTo.Checked && !chkMarkRead.Checked && !chkCategorize.Checked && !chkDelete.Checked)
                con2 = false;
            else
                con2 = true;

            if (!con1 || !con2)
                btOK.Enabled = false;
            else
                btOK.Enabled = true;
        }

        /// <summary>
        /// The designer wires all seven check boxes to this handler, so every toggle re-evaluates
        /// the OK button.
        /// </summary>
        private void chkCondtion_CheckedChanged(object sender, EventArgs e)
        {
            checkConditions();
        }
    }
}
