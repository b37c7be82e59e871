/*
 * Handles the account wizard's page checks and keeps its port fields in step with the chosen
 * protocol and security. Pages one and three pass only when their validation providers pass. Page
 * two also needs a live IMAP connection test when the type is not "Pop3". That test logs in with
 * the typed server, port and credentials, and stores the server's folder delimiter on the account
 * field. The security checkboxes and the type radio group fill in the port boxes, and the type
 * also shows or hides one layout item.
 */
namespace EmailModule
{
	using System;
	using System.Resources;
	using System.Windows.Forms;
	using DevExpress.XtraEditors.DXErrorProvider;
	using DevExpress.XtraWizard;
	using DevExpress.XtraEditors;
	using BLL.Trace;
	using Rebex.Mail;
	using Rebex.Net;

	public partial class AccountWizard : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Returns true only when connect, login, folder listing and disconnect all succeed. Any
		/// exception, such as int.Parse failing on a non-numeric port or a rejected login, is
		/// traced, shown in an error box, and leaves the result false.
		/// </summary>
		bool checkImapConnection()
		{
			// The finally block restores the default cursor on every exit, including the early
			// return below.
			Cursor.Current = Cursors.WaitCursor;

			Imap imap = new Imap();
            
			bool ret = false;

			try
			{
                if (this.chkInboxSecure.Checked)
                {
                    // When the inbox secure box is checked, the connection is opened with implicit
                    // IMAP security instead of plain.
                    imap.Connect(this.tbInboxServer.Text, int.Parse(this.tbInboxPort.Text), null, ImapSecurity.Implicit);
                }
                else
                {
				    imap.Connect(this.tbInboxServer.Text, int.Parse(this.tbInboxPort.Text));
                }
                
                // If the server lists methods, the first one is used. An empty list falls back to
                // the plain Login overload. A null list ends the check with false before any
                // login.
                ImapAuthentication[] authenticationMethods = imap.GetSupportedAuthenticationMethods();

                if ( authenticationMethods != null)
                {
                    if (authenticationMethods.Length > 0)
                    {
                        imap.Login(this.tbInboxUser.Text, this.tbInboxPass.Text, authenticationMethods[0]);
                    }
                    else
                    {
                        imap.Login(this.tbInboxUser.Text, this.tbInboxPass.Text);
                    }
                }
                else
                {
                    return false;
                }

				// Only the first folder's delimiter is kept. With no folders,
				// account.ImapDelimiter keeps whatever value it already had.
				ImapFolderCollection folders = imap.GetFolderList("", ImapFolderListMode.Default, true);

                if (folders.Count > 0)
				{
					ImapFolder folder = folders[0];
					account.ImapDelimiter = folder.Delimiter;
				}				

				imap.Disconnect();
				
				ret = true;
			}
			catch(Exception ex)
			{
				Tracer.WriteLine("AccountWizzard_CheckImapConnection(): " + ex.Message, Tracer.MessageTypes.Error);
				
                XtraMessageBox.Show(EmailModule.Res.Strings.ERR_IMAPCONN, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

			return ret;
		}



        #region Wizard Events
        private void wizardPage1_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            if(this.dxValidationProvider1.Validate())
            {
                e.Valid = true;
            } else
            {
                e.Valid = false;
            }

        }

        /// <summary>
        /// For "Pop3" only the fields are validated. For any other type, &amp;&amp; means the
        /// connection test runs only after the fields pass, so the wizard never dials out with
        /// invalid input.
        /// </summary>
        private void wizardPage2_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            if(this.radioGroupType.EditValue.ToString() == "Pop3")
            {
                if (this.dxValidationProvider2.Validate())
                {
                    e.Valid = true;
                }
                else
                {
                    e.Valid = false;
                }
            }
            else
            {
			    if(this.dxValidationProvider2.Validate() && this.checkImapConnection() )
                {
                    e.Valid = true;
                }
                else
                {
                    e.Valid = false;
                }
            }
        }

        private void wizardPage3_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            if(this.dxValidationProvider3.Validate())
            {
                e.Valid = true;
            } else
            {
                e.Valid = false;
            }
        }
        #endregion

        #region Miscellaneous Events

        private void chkSmtpNeedsAuth_CheckedChanged(object sender, System.EventArgs e)
        {
            this.setNeedsAuthSection( (sender as CheckEdit).Checked);
        }

        /// <summary>
        /// Overwrites the port with a default chosen by type and security: Pop3 uses 995 when
        /// secure and 110 when not, and any other type uses 993 and 143. A port the user typed is
        /// replaced each time the box toggles.
        /// </summary>
        private void chkPopSecure_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckEdit check = sender as CheckEdit;
            if(check.Checked)
            {
                if(this.radioGroupType.EditValue.ToString() == "Pop3")
                {
                    this.tbInboxPort.Text = "995";
                } else
                {
                    this.tbInboxPort.Text = "993";
                }
            } else
            {
                if(this.radioGroupType.EditValue.ToString() == "Pop3")
                {
                    this.tbInboxPort.Text = "110";
                } else
                {
                    this.tbInboxPort.Text = "143";
                }
            }
        }

        /// <summary>
        /// Checked sets 587 and unchecked sets 25, replacing any typed SMTP port.
        /// </summary>
        private void chkSmtpSecure_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckEdit check = sender as CheckEdit;

            if(check.Checked)
            {
                this.tbSmtpPort.Text =  "587";
            } else
            {
                this.tbSmtpPort.Text =  "25";
            }
        }

        /// <summary>
        /// Applies the same port table as chkPopSecure_CheckedChanged, so whichever of the two
        /// controls changed last decides the port. layoutControlItem26 is visible only for Pop3.
        /// </summary>
        private void radioGroupType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            RadioGroup radioGroup = sender as RadioGroup;

            if(radioGroup.EditValue.ToString() == "Pop3")
            {
                if(this.chkInboxSecure.Checked)
                {
                    this.tbInboxPort.Text = "995";
                } else
                {
                    this.tbInboxPort.Text = "110";
                }

                this.layoutControlItem26.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

            } else
            {
                if(this.chkInboxSecure.Checked)
                {
                    this.tbInboxPort.Text = "993";
                } else
                {
                    this.tbInboxPort.Text = "143";
                }

                this.layoutControlItem26.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Designer components are released only on an explicit dispose (disposing true). The base
        /// class then finishes the form's own cleanup.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
    }
}
