/*
 * Validation rules for the account form's editors, each returning false on a null or empty value.
 * An e-mail address must be accepted by Utility.IsValidEmail and not belong to another account in
 * the app's account list, a download interval must parse to a positive integer, and an IMAP folder
 * name must pass checkImapFolderAllowed. The e-mail and folder rules keep the account being
 * edited, passed in at construction, so they can tell it apart from the other accounts.
 */
using BLL;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EmailModule
{
    public partial class Konto : XtraForm
    {
        public class EmailValidationRule : ValidationRule
        {
            public override bool Validate(Control control, object value)
            {
                // The cast expects a string editor value; a value of any other type throws instead
                // of returning false.
                string stringValue = (string)value;


                if (String.IsNullOrEmpty(stringValue))
                {
                    return false;
                }

                //Prüfe, ob diese E-Mail schon vorhanden ist:
                foreach (MailAccount account in EmailApp.Instance.AccountList)
                {
                    // Skipping the edited account's own number lets its unchanged address pass;
                    // the comparison is exact and case-sensitive, so the same address in different
                    // casing is not caught.
                    if (account.AccountNr != this.account.AccountNr)
                    {
                        if (stringValue == account.MailAddress)
                        {
                            return false;
                        }
                    }
                }

                return Utility.IsValidEmail(stringValue);
            }

            #region private Variablen
            private MailAccount account;
            #endregion

            #region constructor
            public EmailValidationRule(MailAccount account)
            {
                this.account = account;
            }
            #endregion
        }

        public class DownloadIntervalValidationRule : ValidationRule
        {
            public override bool Validate(Control control, object value)
            {
                string stringValue = (string)value;


                if (String.IsNullOrEmpty(stringValue))
                {
                    return false;
                }

                try
                {
                    // int.Parse accepts surrounding whitespace and a sign, so " 5 " passes while
                    // "0" or "-5" return false; text such as "abc" or a number beyond Int32's
                    // range throws and is caught below.
                    int intvalue = int.Parse(stringValue);
                    if (intvalue > 0)
                    {
                        return true;
                    }
                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }

        public class ImapFolderNameValidationRule : ValidationRule
        {
            private MailAccount account;
            #region constructor
            public ImapFolderNameValidationRule(MailAccount account) : base()
            {
                this.account = account;
            }
            #endregion

            public override bool Validate(Control control, object value)
            {
                string stringValue = (string)value;

                if (String.IsNullOrEmpty(stringValue))
                {
                    return false;
                }

                if (!checkImapFolderAllowed(stringValue, account))
                {
                    return false;
                }

                return true;
            }
        }
    }
}
