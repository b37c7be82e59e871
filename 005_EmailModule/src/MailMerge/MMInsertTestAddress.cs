/*
 * Dialog that collects one e-mail address for a test send: the Load handler attaches an e-mail
 * rule to the public teAddress editor, and the closing handler runs that rule only when the dialog
 * closes with OK, keeping the form open until the address passes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;

namespace EmailModule.MailMerge
{
    public partial class MMInsertTestAddress : XtraForm
    {
        public MMInsertTestAddress()
        {
            InitializeComponent();
        }

        private void MMInsertTestAddress_Load(object sender, EventArgs e)
        {
            setValidationRules();
        }

        private void setValidationRules()
        {
            EmailValidationRule emailValidationRule = new EmailValidationRule();
            emailValidationRule.ErrorText = MMStrings.ERR_NOVALIDADDRESS;
            emailValidationRule.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;

            dxValidationProvider1.SetValidationRule(teAddress, emailValidationRule);
        }

        private void MMInsertTestAddress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel skips validation, so the dialog can be dismissed with any text; btOk sets
            // DialogResult to OK before this handler runs.
            if (DialogResult == DialogResult.OK)
            {
                if (!dxValidationProvider1.Validate())
                {
                    e.Cancel = true;
                }
            }
        }

        #region Class EmailValidationRule
        public class EmailValidationRule : ValidationRule
        {
            public override bool Validate(Control control, object value)
            {
                string s = (string)value;

                // A null EditValue casts to a null string and fails here, as does an empty field,
                // before the format check.
                if (string.IsNullOrEmpty(s))
                    return false;

                if (!Utility.IsValidEmail(s))
                    return false;

                return true;
            }
        }
        #endregion
    }
}
