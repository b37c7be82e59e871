/*
 * Validation rules for the account wizard's fields. The e-mail rule rejects blank input and any
 * address already used by an account in EmailApp.Instance.AccountList, then defers to
 * Utility.IsValidEmail. The port rule accepts only text that parses as an Int32.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

using Rebex;
using Rebex.Net;
using Rebex.Mail;
using DevExpress.XtraEditors.DXErrorProvider;

namespace EmailModule
{
    public partial class AccountWizard : DevExpress.XtraEditors.XtraForm
    {
        // E-mail verification
        public class EmailValidationRule : ValidationRule
        {
            public override bool Validate(Control control, object value)
            {
                // The cast throws InvalidCastException when the editor value is not a string.
                string email = (string)value;
                
                if (string.IsNullOrEmpty(email)) 
                {
                    return false;
                }
                else                
                {
                    foreach (MailAccount acc in EmailApp.Instance.AccountList)
                    {
                        // The comparison is case-sensitive, so an address that differs from an
                        // existing account only in letter case is not rejected here.
                        if (email == acc.MailAddress)
                        {
                            return false;
                        }
                    }
                    return Utility.IsValidEmail(email);
                }
            }
        }

        // port verification
        public class PortValidationRule : ValidationRule
        {
            public override bool Validate(Control control, object value)
            {
                string port = (string)value;
                if (string.IsNullOrEmpty(port)) 
                {
                    return false;
                }
                else                
                {
                    try
                    {
                        // int.Parse accepts surrounding spaces and a sign, so " 995 " or "-1"
                        // passes. Letters, or values beyond the Int32 range, throw and yield
                        // false.
                        int.Parse(port);
                        return true;
                    }
                    catch { return false; }
                }
            }
        }        
    }
}
