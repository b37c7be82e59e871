/*
 * Event handlers and helpers for an account settings form covering inbox (POP3 or IMAP) and SMTP
 * options. Paired handlers keep fields consistent: credential mirroring, default ports and enabled
 * IMAP folder fields all react to checkbox and radio changes, and most are skipped while isOpening
 * is set. Tab switches and closing with OK run the validation providers, with validateImap
 * relaxing rules for folders that are not saved on the server. Closing also normalizes the
 * signature so it is wrapped in hidden [SIG] and [\SIG] markers. The static checkImapFolderAllowed
 * and deleteAllMailsFromServer open their own server sessions.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using BLL;
using System.Net.Mail;
using BLL.Trace;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit;
using Rebex.Net;
using System.IO;
using Rebex.Mail;
using Microsoft.Win32;
using System.Drawing.Printing;
using Rebex;

namespace EmailModule
{
    public partial class Konto : DevExpress.XtraEditors.XtraForm
    {
        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing the shared-credentials option copies the current inbox login into the SMTP
            // fields once; the TextChanged handlers below keep them in step afterwards.
            if (radioSame.Checked)
            {
                setSmtpAuthSection(false);
                tbSmtpUser.Text = tbInboxUser.Text;
                tbSmtpPass.Text = tbInboxPass.Text;
            }
            else
            {
                setSmtpAuthSection(true);
            }
        }

        /// <summary>
        /// Mirrors every edit of the inbox user name into the SMTP user field while shared
        /// credentials are selected.
        /// </summary>
        private void tbPopUser_TextChanged(object sender, EventArgs e)
        {
            if (radioSame.Checked)
            {
                tbSmtpUser.Text = ((TextEdit)sender).Text;
            }
        }
        private void tbPopPass_TextChanged(object sender, EventArgs e)
        {
            if (radioSame.Checked)
            {
                tbSmtpPass.Text = ((TextEdit)sender).Text;
            }
        }





        private void chkLeaveOnServer_CheckedChanged(object sender, EventArgs e)
        {
            // Only unchecking triggers the prompt; checking the box again does nothing here.
            if (!((CheckEdit)sender).Checked)
            {
                System.Windows.Forms.DialogResult res = XtraMessageBox.Show(Res.Strings.DELETE_ALLMAILSFROMSERVER, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    // Uses the stored account object, so the server, port and login come from it
                    // rather than from any unsaved edits in the text boxes.
                    deleteAllMailsFromServer(this.account);
                }

            }
        }

        private void deleteAllMailsFromServer(MailAccount acc)
        {
            try
            {
                Pop3 pop3 = new Pop3();
                // Implicit security negotiates TLS as soon as the connection opens, which is why
                // the secure flag also changes the default port to 995.
                if (acc.PopSecure)
                    pop3.Connect(acc.PopServer, acc.PopPort, null, Pop3Security.Implicit);
                else
                    pop3.Connect(acc.PopServer, acc.PopPort);
                pop3.Login(acc.PopUsername, acc.PopPassword);
                Pop3MessageCollection list = pop3.GetMessageList(Pop3ListFields.UniqueId | Pop3ListFields.Length | Pop3ListFields.FullHeaders);
                foreach (Pop3MessageInfo info in list)
                {
                    // In POP3 a delete only marks the message; the server removes marked messages
                    // when the session is closed normally.
                    pop3.Delete(info.SequenceNumber);
                }

                // Ending the session here is what makes the marked deletions take effect; if an
                // exception is thrown before this point, the catch only writes a trace warning and
                // the user sees no error.
                pop3.Disconnect();

            }
            catch (Exception ex)
            {
                Tracer.WriteLine("AccountInfo_deleteAllMailsFromServer(): " + ex.ToString(), Tracer.MessageTypes.Warning);
            }
        }


        private void xtraTabControl1_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            // The tab being left decides which validation runs: index 0 uses provider 1, index 1
            // uses provider 2, and index 4 uses the IMAP check. Any other tab can always be left.
            int prevTabIndex = e.PrevPage.TabIndex;
            if (prevTabIndex == 0)
            {
                // SMPT
                if (!dxValidationProvider1.Validate())
                {
                    e.Cancel = true;
                    return;
                }
            }
            else  if (prevTabIndex == 1)
            {
                // POP3
                if (!dxValidationProvider2.Validate())
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (prevTabIndex == 4)
            {
                this.Cursor = Cursors.WaitCursor;
                // validateImap can be slow, so the wait cursor is shown around it. Cancelling
                // keeps the user on the IMAP tab until it passes.
                if (!validateImap()) e.Cancel = true;
                this.Cursor = Cursors.Default;
            }


        }

        private void AccountInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // POP3 accounts skip the IMAP folder checks; every other type must also pass
                // validateImap.
                if (lblType.Text == "Pop3")
                {
                    if (!dxValidationProvider1.Validate() || !dxValidationProvider2.Validate())
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;
                    if (!dxValidationProvider1.Validate() || !dxValidationProvider2.Validate() || !validateImap())
                    {
                        e.Cancel = true;
                    }

                }

                this.Cursor = Cursors.Default;




                //Signatur prüfen, ob ein Leerzeichen und dann [SIG] vorhanden is bzw. dahinter [\SIG] 
                richEditSig.Document.BeginUpdate();

                string strSTART = "[SIG]";
                string strEND = "[\\SIG]";
                string strSIG = richEditSig.Document.GetText(richEditSig.Document.Range);
                strSIG = strSIG.Trim();
                // A signature holding only whitespace is cleared, so the result is just the two
                // markers and no stray blank text.
                if (strSIG == "")
                {
                    richEditSig.Document.Delete(richEditSig.Document.Range);
                }
                DocumentRange[] findAll = richEditSig.Document.FindAll(strSTART, SearchOptions.CaseSensitive);
                if (findAll.Length == 0)
                {
                    
                   
                    // Example: a signature "Regards" gets "[SIG]" at the start and "[\SIG]" at the
                    // end, becoming "[SIG]Regards[\SIG]". Markers already present are not added
                    // twice.
                    richEditSig.Document.InsertText(richEditSig.Document.Range.Start, strSTART);

                }
                DocumentRange[] findAllEnd = richEditSig.Document.FindAll(strEND, SearchOptions.CaseSensitive); ;
                
                if (findAllEnd.Length == 0)
                {
                    richEditSig.Document.InsertText(richEditSig.Document.Range.End, strEND);
                }

                // The search is repeated because the inserts above may have added markers that the
                // first results do not contain.
                DocumentRange[] startSigArr = richEditSig.Document.FindAll(strSTART, SearchOptions.CaseSensitive);
                DocumentRange[] endSigArr = richEditSig.Document.FindAll(strEND, SearchOptions.CaseSensitive);

                // The marker is hidden and its font set only when it occurs exactly once; if the
                // user typed it several times, none of the copies is changed.
                if (startSigArr.Length == 1)
                {
                    // Become a copy the run's character properties to disable [SIG] and [\SIG] tags
                    CharacterProperties localCharacterProperties = richEditSig.Document.BeginUpdateCharacters(startSigArr[0]);


                    localCharacterProperties.Hidden = true;                   
                    localCharacterProperties.FontName = "Arial";
                    localCharacterProperties.FontSize = 11;

                    // Submit changes made to CharacterProperties and appy new CharacterProperties
                    richEditSig.Document.EndUpdateCharacters(localCharacterProperties);
                }

                if (endSigArr.Length == 1)
                {
                    // Become a copy the run's character properties to disable [SIG] and [\SIG] tags
                    CharacterProperties localCharacterProperties = richEditSig.Document.BeginUpdateCharacters(endSigArr[0]);


                    localCharacterProperties.Hidden = true;
                    localCharacterProperties.FontName = "Arial";
                    localCharacterProperties.FontSize = 11;

                    // Submit changes made to CharacterProperties and appy new CharacterProperties
                    richEditSig.Document.EndUpdateCharacters(localCharacterProperties);
                }

                richEditSig.Document.EndUpdate();



            }
        }


        private void chkSmtpNeedsAuth_CheckedChanged(object sender, EventArgs e)
        {
            setNeedsAuthSection(((CheckEdit)sender).Checked);
        }

        /// <summary>
        /// For a name containing the delimiter, the folder itself is not created; the check only
        /// confirms that its parent exists on the server and can hold subfolders. For a top-level
        /// name, the folder is created if it is missing. Any server error is traced and gives
        /// false.
        /// </summary>
        internal static bool checkImapFolderAllowed( string folderName, MailAccount account)
        {
            bool result = false;
            // Lets users always type "/" as the separator. Example with delimiter ".":
            // "Archive/Old" becomes "Archive.Old", and its parent is "Archive".
            folderName = folderName.Replace("/", account.ImapDelimiter);
            if (folderName.Contains(account.ImapDelimiter))
            {


                int pos = folderName.LastIndexOf(account.ImapDelimiter);
                string uFolderName = folderName.Substring(0, pos);

                Rebex.Net.Imap imap = EmailApp.GetImap( account);

                try
                {
                    Rebex.Net.ImapFolderCollection folderList = imap.GetFolderList("", ImapFolderListMode.All, true);
                    foreach (Rebex.Net.ImapFolder folder in folderList)
                    {
                        if ((folder.Name == uFolderName) && folder.CanContainInferiors)
                        {
                            result = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine("AccountInfo_checkImapFolderAllowed; Non Root; Foldername: " + folderName + "; Fehler: " + ex.Message, Tracer.MessageTypes.Error); 
                    result = false;
                }
                finally
                {
                    // Each branch opens its own connection through EmailApp.GetImap and always
                    // closes it in finally, including after an error.
                    imap.Disconnect();
                }
            }
            else
            {


                Rebex.Net.Imap imap = EmailApp.GetImap( account);

                try
                {

                    // Top-level folders that do not exist yet are created, so the method has a
                    // side effect on the server.
                    if (!imap.FolderExists(folderName))
                    {
                        imap.CreateFolder(folderName);
                    }

                    result = true;
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine("AccountInfo_checkImapFolderAllowed; Root; Foldername: " + folderName + "; Fehler: " + ex.Message, Tracer.MessageTypes.Error); 
                    result = false;
                }
                finally
                {
                    imap.Disconnect();
                }
            }
              return result;
        }

      
        /// <summary>
        /// Returns true at once if IMAP validation passes. Otherwise the invalid controls are
        /// checked one by one: an invalid trash folder always fails, while an invalid drafts or
        /// sent folder fails only if saving that folder on the server is checked.
        /// </summary>
        private bool validateImap()
        {
            bool result = dxValidationProvider3.Validate();

            if (result)
                return result;

            TextEdit textEdit;
            foreach (Control control in dxValidationProvider3.GetInvalidControls())
            {
                textEdit = control as TextEdit;
                if (textEdit == tbImapTrashFolder)
                {
                    // The trash folder has no checkbox that can switch it off, so an invalid value
                    // always blocks.
                    result = false;
                    break;
                }
                else if (textEdit == tbImapDraftsFolder)
                {
                    // Entweder gedeactiviert oder gültig
                    if (chkImapSaveDraftsOnServer.Checked) { result = false; break; } else result = true;
                    
                }
                else if (textEdit == tbImapSentFolder)
                {
                    // Example: if only the sent folder is invalid and saving sent mail is
                    // unchecked, the result is true.
                    if (chkImapSaveSentOnServer.Checked) { result = false; break; } else result = true;
                  


                }
            }
            return result;

        }
        private void chkPopSecure_CheckedChanged(object sender, EventArgs e)
        {
            // isOpening stops the loading of saved settings from replacing the stored port with a
            // default.
            if (isOpening) return;

            CheckEdit box = sender as CheckEdit;
            if (box.Checked)
            {
                // Uses the standard ports: 995 and 110 for POP3, 993 and 143 for IMAP, with and
                // without implicit TLS.
                if (lblType.Text == "Pop3")
                    tbInboxPort.Text = "995";
                else
                    tbInboxPort.Text = "993";
            }
            else
            {
                if (lblType.Text == "Pop3")
                    tbInboxPort.Text = "110";
                else
                    tbInboxPort.Text = "143";
            }
        }

        private void chkSmtpSecure_CheckedChanged(object sender, EventArgs e)
        {
            if (isOpening) return;

            CheckEdit box = sender as CheckEdit;
            if (box.Checked)
            {
                // 587 is the standard mail submission port and 25 the plain SMTP port.
                tbSmtpPort.Text = "587";
            }
            else
            {
                tbSmtpPort.Text = "25";
            }
        }

        private void chkImapOffline_CheckedChanged(object sender, EventArgs e)
        {
            if (isOpening) return;

            this.Cursor = Cursors.WaitCursor;
            // The local cache is kept in a folder named after the mail address under MailDataRoot.
            // It is cleared whenever the option changes in either direction.
            string strCacheFolder = Path.Combine(EmailApp.Instance.MailDataRoot, account.MailAddress);
            Utility.clearImapFolder(strCacheFolder);
            this.Cursor = Cursors.Default;
        }



		private void chkImapSaveDraftsOnServer_CheckedChanged(object sender, System.EventArgs e)
		{
            if (isOpening) return;
			// The field is toggled based on its current Enabled state, not the checkbox value, so
			// both must stay in step.
			if (tbImapDraftsFolder.Enabled)
			{
				tbImapDraftsFolder.Enabled = false;
				// Clearing the error stops a disabled field from still showing a validation error
				// icon.
				dxValidationProvider3.RemoveControlError(tbImapDraftsFolder);
			}
			else
			{
				tbImapDraftsFolder.Enabled = true;
			}
		}

		private void chkImapSaveSentOnServer_CheckedChanged(object sender, System.EventArgs e)
		{
            if (isOpening) return;
			if (tbImapSentFolder.Enabled)
			{
				// Same toggle as for drafts, applied to the sent folder.
				tbImapSentFolder.Enabled = false;
				dxValidationProvider3.RemoveControlError(tbImapSentFolder);
			}
			else
			{
				tbImapSentFolder.Enabled = true;
			}
        }


        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components that are not child controls, so it is
            // disposed explicitly before the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
