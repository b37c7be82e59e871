/*
 * Handles the mail view's selection-dependent behaviour: the account dialog, per-folder grid
 * layouts, enabling ribbon buttons for the selected folder, rebinding the mail grid, marking POP
 * and IMAP mails as read (including read-receipt replies), the category popup menu and IMAP
 * receiving. Most state is shared through the EmailApp.Instance singleton, which maps folder IDs
 * to MailFolder objects and special-folder keys such as "inbox" or "trash" to IDs. Layout saving
 * and restoring both derive the file name from the folder kind and from currentGridView, so the
 * same grid view must be active when a folder's layout is saved and restored. The read-marking
 * code persists state in files in each folder's directory: list.uhs for POP and list.unr for IMAP.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Linq;

using Rebex.Mail;
using Rebex.Mime;
using Rebex.Mime.Headers;
using Rebex.Net;


using ModuleBase;
using EmailModule.Res;
using BLL;

using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using Outlook = Microsoft.Office.Interop.Outlook;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using BLL.Trace;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Win32;

namespace EmailModule
{
    public partial class ModuleEmail : XtraUserControl, IRibbonPage
    {
        #region service section

        #region MailHandling
        /// <summary>
        /// Opens the account list as a modal dialog. The three handlers are attached before
        /// ShowDialog so they can fire while the dialog is open. After it closes, setMailAccount
        /// picks up whatever account list remains.
        /// </summary>
        private void showAccountList(bool showWizard)
        {
            AccountList list = new AccountList(showWizard);
            list.ImapAccountActionDone += new EventHandler(list_ImapAccountActionDone);
            list.AccountDeleted += new EventHandler(list_AccountDeleted);
            list.FirstAccountCreated += new EventHandler(list_FirstAccountCreated);
            list.ShowDialog();
            setMailAccount();
        }
        /// <summary>
        /// May be raised off the UI thread. In that case it re-invokes itself on the control's
        /// thread and returns, so the tree and folder code below only run on the UI thread.
        /// </summary>
        void list_ImapAccountActionDone(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(list_ImapAccountActionDone), sender, e);
                return;
            }
            // The IMAP list is reset and checked before the folders are reinitialized, and the
            // tree refresh comes last so it shows the reinitialized folder set.
            resetImapList();
            Utility.InitialCheckImap(EmailApp.Instance);
            Utility.ReInitializeFolders();
            treeList1.RefreshDataSource();
        }
        /// <summary>
        /// Uses the first configured account as the default. With an empty list, myAccount keeps
        /// whatever value it had before.
        /// </summary>
        private void setMailAccount()
        {
            if (EmailApp.Instance.AccountList.Count > 0)
            {
                myAccount = EmailApp.Instance.AccountList[0];
            }

        }
        #endregion

        #region Selection handling

        /// <summary>
        /// Writes the current grid layout into the folder's own directory. Outbox and sent share
        /// the "out" layouts, and every other folder uses the "in" layouts. The bottom/right suffix
        /// follows whether currentGridView is gridViewHorz; for example, the sent folder with the
        /// other view gives EmailGrid_out_right.xml.
        /// </summary>
        private void SaveLayout(Guid oldFolderID)
        {
            string path;
            string fileName;

            if (oldFolderID == EmailApp.Instance.SpecialFolderKeys["outbox"] ||
                oldFolderID == EmailApp.Instance.SpecialFolderKeys["sent"])
            {
                if (currentGridView == gridViewHorz)
                    fileName = "EmailGrid_out_bottom.xml";
                else
                    fileName = "EmailGrid_out_right.xml";
            }
            else
            {
                if (currentGridView == gridViewHorz)
                    fileName = "EmailGrid_in_bottom.xml";
                else
                    fileName = "EmailGrid_in_right.xml";
            }

            // Because the path is per folder, each folder keeps its own column arrangement. The
            // same file name is rebuilt in setGridLayout.
            MailFolder folder = EmailApp.Instance.MailFolderDict[oldFolderID];
            path = Path.Combine(folder.PathAbsolute, fileName);
            currentGridView.SaveLayoutToXml(path);
        }

        //Laden der preview Ansichten für die gewählte mail folder
        private void setGridLayout(Guid folderID)
        {
            // The file name choice below must match SaveLayout exactly, or a saved layout would
            // never be read back.
            MailFolder folder = EmailApp.Instance.MailFolderDict[folderID];

            string fileName;
            if (folderID == EmailApp.Instance.SpecialFolderKeys["outbox"] ||
                folderID == EmailApp.Instance.SpecialFolderKeys["sent"])
            {
                if (currentGridView == gridViewHorz)
                    fileName = "EmailGrid_out_bottom.xml";
                else
                    fileName = "EmailGrid_out_right.xml";
            }
            else
            {
                if (currentGridView == gridViewHorz)
                    fileName = "EmailGrid_in_bottom.xml";
                else
                    fileName = "EmailGrid_in_right.xml";
            }

            ///Layout noch nicht vorhanden:
            ///Initialisierungs layout kopieren
            string path = Path.Combine(folder.PathAbsolute, fileName);
            // When a folder has no layout yet, the default from default_settings under the startup
            // directory is copied in. Setting the attributes to Normal clears flags such as
            // read-only carried over by the copy, so SaveLayout can later overwrite the file.
            if (!File.Exists(path))
            {
                string defaultpath = Path.Combine(Application.StartupPath, @"default_settings\" + fileName);
                if (File.Exists(defaultpath))
                {
                    File.Copy(defaultpath, path, true);
                    File.SetAttributes(path, FileAttributes.Normal);
                }
            }
            currentGridView.RestoreLayoutFromXml(path);
        }

        /// <summary>
        /// enables and disables menu buttons
        /// </summary>
        private void setMenuLayout(Guid folderID)
        {
            // True when at least one account exists. It gates new mail and reply/forward in most
            // branches below.
            bool ac = EmailApp.Instance.AccountList.Count > 0;

            // Guid.Empty means no folder is selected, so every button keeps its previous state.
            if (folderID == Guid.Empty)
                return;

            // The IMAP sync buttons depend only on whether the folder is IMAP, independent of the
            // special-folder branches below.
            if (EmailApp.Instance.MailFolderDict[folderID].IsImap)
            {
                bbi_imapCompleteSync.Enabled = true;
                bbi_imapSync.Enabled = true;
            }
            else
            {
                bbi_imapCompleteSync.Enabled = false;
                bbi_imapSync.Enabled = false;
            }

            // Special folders are matched first through SpecialFolderKeys. Anything not matched
            // falls to the final else. In trash, restore and delete need both a focused mail and a
            // selection, and clearing the trash is always offered.
            if (folderID == EmailApp.Instance.SpecialFolderKeys["trash"])
            {
                ///Deaktivieren
                bbi_newMail.Enabled = ac;
                bbi_reply.Enabled = false;
                bbi_replyAll.Enabled = false;
                bbi_forward.Enabled = false;
                bbi_archive.Enabled = false;
                bbi_delete.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                bbi_restore.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                bbi_save.Enabled = (FocusedMail != null);
                bbi_clearTrash.Enabled = true;
                bbi_categorize.Enabled = false;
                // In trash and archive, move needs a focused mail or a selection, while the inbox
                // and custom folders require both.
                bbi_moveMails.Enabled = FocusedMail != null || (SelectedMails != null && SelectedMails.Count > 0);
                bbi_imapNewFolder.Enabled = false;
                bbi_renameFolder.Enabled = false;
                bbi_imapDeleteFolder.Enabled = false;
                bbi_pageSetup.Enabled = (FocusedMail != null);
                bbi_printAsText.Enabled = (FocusedMail != null);

                bbi_markAsRead.Visibility = BarItemVisibility.Always;
                bbi_markAsUnread.Visibility = BarItemVisibility.Always;
                bbi_quickRule.Visibility = BarItemVisibility.Always;
            }
            else if (folderID == EmailApp.Instance.SpecialFolderKeys["archive"])
            {
                ///Deaktivieren
                bbi_newMail.Enabled = ac;
                // "FocusedMail != null ? ac : false" is equivalent to requiring both a focused
                // mail and at least one account.
                bbi_reply.Enabled = FocusedMail != null ? ac : false;
                bbi_replyAll.Enabled = FocusedMail != null ? ac : false;
                bbi_forward.Enabled = FocusedMail != null ? ac : false;
                // Archiving is switched off inside the archive folder itself.
                bbi_archive.Enabled = false;
                bbi_delete.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                bbi_save.Enabled = (FocusedMail != null);
                bbi_restore.Enabled = false;
                bbi_clearTrash.Enabled = false;
                bbi_categorize.Enabled = SelectedMails.Count > 0;
                bbi_moveMails.Enabled = FocusedMail != null || (SelectedMails != null && SelectedMails.Count > 0);
                bbi_imapNewFolder.Enabled = true;
                bbi_renameFolder.Enabled = false;
                bbi_imapDeleteFolder.Enabled = false;
                bbi_pageSetup.Enabled = (FocusedMail != null);
                bbi_printAsText.Enabled = (FocusedMail != null);

                bbi_markAsRead.Visibility = BarItemVisibility.Always;
                bbi_markAsUnread.Visibility = BarItemVisibility.Always;
                bbi_quickRule.Visibility = BarItemVisibility.Always;
            }
            else if (folderID == EmailApp.Instance.SpecialFolderKeys["inbox"])
            {
                ///Deaktivieren
                bbi_newMail.Enabled = ac;
                bbi_reply.Enabled = FocusedMail != null ? ac : false;
                bbi_replyAll.Enabled = FocusedMail != null ? ac : false;
                bbi_forward.Enabled = FocusedMail != null ? ac : false;
                // Only the inbox and local custom folders allow archiving.
                bbi_archive.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                bbi_delete.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                bbi_save.Enabled = (FocusedMail != null);
                bbi_restore.Enabled = false;
                bbi_clearTrash.Enabled = false;
                bbi_categorize.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                bbi_moveMails.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                bbi_imapNewFolder.Enabled = true;
                bbi_renameFolder.Enabled = false;
                bbi_imapDeleteFolder.Enabled = false;
                bbi_pageSetup.Enabled = (FocusedMail != null);
                bbi_printAsText.Enabled = (FocusedMail != null);

                bbi_markAsRead.Visibility = BarItemVisibility.Always;
                bbi_markAsUnread.Visibility = BarItemVisibility.Always;
                bbi_quickRule.Visibility = BarItemVisibility.Always;
            }
            else if (folderID == EmailApp.Instance.SpecialFolderKeys["outbox"])
            {
                ///Deaktivieren
                bbi_newMail.Enabled = ac;
                // In outbox, concept and sent, the read-marking and quick-rule items are hidden
                // (Visibility.Never) rather than disabled. Delete needs only a focused mail, not a
                // selection.
                bbi_reply.Enabled = false;
                bbi_replyAll.Enabled = false;
                bbi_forward.Enabled = false;
                bbi_archive.Enabled = false;
                bbi_delete.Enabled = (FocusedMail != null);
                bbi_restore.Enabled = false;
                bbi_clearTrash.Enabled = false;
                bbi_categorize.Enabled = false;
                bbi_moveMails.Enabled = false;
                bbi_imapNewFolder.Enabled = false;
                bbi_renameFolder.Enabled = false;
                bbi_imapDeleteFolder.Enabled = false;
                bbi_save.Enabled = (FocusedMail != null);
                bbi_pageSetup.Enabled = (FocusedMail != null);
                bbi_printAsText.Enabled = (FocusedMail != null);

                bbi_markAsRead.Visibility = BarItemVisibility.Never;
                bbi_markAsUnread.Visibility = BarItemVisibility.Never;
                bbi_quickRule.Visibility = BarItemVisibility.Never;
            }
            else if (folderID == EmailApp.Instance.SpecialFolderKeys["concept"])
            {
                ///Deaktivieren
                bbi_newMail.Enabled = ac;
                // Concept gets the same button set as the outbox.
                bbi_reply.Enabled = false;
                bbi_replyAll.Enabled = false;
                bbi_forward.Enabled = false;
                bbi_archive.Enabled = false;
                bbi_delete.Enabled = (FocusedMail != null);
                bbi_restore.Enabled = false;
                bbi_clearTrash.Enabled = false;
                bbi_categorize.Enabled = false;
                bbi_moveMails.Enabled = false;
                bbi_imapNewFolder.Enabled = false;
                bbi_renameFolder.Enabled = false;
                bbi_imapDeleteFolder.Enabled = false;
                bbi_save.Enabled = (FocusedMail != null);
                bbi_pageSetup.Enabled = (FocusedMail != null);
                bbi_printAsText.Enabled = (FocusedMail != null);

                bbi_markAsRead.Visibility = BarItemVisibility.Never;
                bbi_markAsUnread.Visibility = BarItemVisibility.Never;
                bbi_quickRule.Visibility = BarItemVisibility.Never;
            }
            else if (folderID == EmailApp.Instance.SpecialFolderKeys["sent"])
            {
                ///Deaktivieren
                bbi_newMail.Enabled = ac;
                bbi_reply.Enabled = false;
                bbi_replyAll.Enabled = false;
                bbi_forward.Enabled = false;
                bbi_archive.Enabled = false;
                bbi_delete.Enabled = (FocusedMail != null);
                bbi_restore.Enabled = false;
                bbi_clearTrash.Enabled = false;
                bbi_categorize.Enabled = false;
                // Sent differs from the outbox in allowing a move when a mail is focused and
                // selected.
                bbi_moveMails.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                bbi_imapNewFolder.Enabled = false;
                bbi_renameFolder.Enabled = false;
                bbi_imapDeleteFolder.Enabled = false;
                bbi_save.Enabled = (FocusedMail != null);
                bbi_pageSetup.Enabled = (FocusedMail != null);
                bbi_printAsText.Enabled = (FocusedMail != null);

                bbi_markAsRead.Visibility = BarItemVisibility.Never;
                bbi_quickRule.Visibility = BarItemVisibility.Never;
                bbi_markAsUnread.Visibility = BarItemVisibility.Never;
            }
            else if (folderID == EmailApp.Instance.SpecialFolderKeys["localFolders"])
            {
                // The localFolders node offers only new mail and new folder, and every
                // mail-specific action is disabled.
                bbi_newMail.Enabled = ac; //aktivieren
                bbi_reply.Enabled = false;
                bbi_replyAll.Enabled = false;
                bbi_forward.Enabled = false;
                bbi_archive.Enabled = false;
                bbi_delete.Enabled = false;
                bbi_restore.Enabled = false;
                bbi_clearTrash.Enabled = false;
                bbi_categorize.Enabled = false;
                bbi_moveMails.Enabled = false;
                bbi_imapNewFolder.Enabled = true; //aktivieren
                bbi_renameFolder.Enabled = false;
                bbi_imapDeleteFolder.Enabled = false;
                bbi_save.Enabled = false;
                bbi_pageSetup.Enabled = false;
                bbi_printAsText.Enabled = false;

                bbi_markAsRead.Visibility = BarItemVisibility.Never;
                bbi_markAsUnread.Visibility = BarItemVisibility.Never;
                bbi_quickRule.Visibility = BarItemVisibility.Never;
            }
            else
            {
                // Any remaining ID is a custom or IMAP folder, looked up in the folder dictionary.
                MailFolder folder = EmailApp.Instance.MailFolderDict[folderID];

                if (folder.IsImap)
                {
                    // For IMAP folders, new mail is enabled without checking ac, and reply/forward
                    // need only a focused mail.
                    bbi_newMail.Enabled = true; //aktivieren
                    bbi_reply.Enabled = FocusedMail != null;
                    bbi_replyAll.Enabled = FocusedMail != null;
                    bbi_forward.Enabled = FocusedMail != null;
                    bbi_archive.Enabled = false;
                    bbi_delete.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                    bbi_restore.Enabled = false;
                    bbi_categorize.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                    bbi_moveMails.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                    bbi_save.Enabled = (FocusedMail != null);
                    bbi_pageSetup.Enabled = (FocusedMail != null);
                    bbi_printAsText.Enabled = (FocusedMail != null);

                    // Compares against the current IMAP account's trash folder. If it is this
                    // folder, clearing is allowed and folder management is off. If no trash folder
                    // is found, the clear-trash and folder buttons keep their previous state.
                    MailFolder trash = EmailApp.Instance.GetImapTrashFolder(CurrentImapAccount);
                    if (trash != null)
                    {
                        if (folderID == trash.FolderID)
                        {
                            bbi_clearTrash.Enabled = true;
                            bbi_imapDeleteFolder.Enabled = false;
                            bbi_renameFolder.Enabled = false;
                            bbi_imapNewFolder.Enabled = false;
                        }
                        else
                        {
                            bbi_clearTrash.Enabled = false;
                            bbi_imapDeleteFolder.Enabled = true;  //aktivieren
                            bbi_renameFolder.Enabled = true;
                            bbi_imapNewFolder.Enabled = true; //aktivieren
                        }
                    }

                    bbi_markAsRead.Visibility = BarItemVisibility.Always;
                    bbi_markAsUnread.Visibility = BarItemVisibility.Always;
                    bbi_quickRule.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    //Deaktivieren
                    bbi_newMail.Enabled = ac;
                    // Non-IMAP custom folders enable rename, delete and new folder, plus archiving
                    // of selected mails.
                    bbi_reply.Enabled = FocusedMail != null ? ac : false;
                    bbi_replyAll.Enabled = FocusedMail != null ? ac : false;
                    bbi_forward.Enabled = FocusedMail != null ? ac : false;
                    bbi_archive.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                    bbi_delete.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                    bbi_restore.Enabled = false;
                    bbi_categorize.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                    bbi_clearTrash.Enabled = false;
                    bbi_moveMails.Enabled = (FocusedMail != null && SelectedMails.Count > 0);
                    bbi_imapNewFolder.Enabled = true; //aktivieren
                    bbi_renameFolder.Enabled = true; //aktivieren
                    bbi_imapDeleteFolder.Enabled = true;  //aktivieren
                    bbi_save.Enabled = (FocusedMail != null);
                    bbi_pageSetup.Enabled = (FocusedMail != null);
                    bbi_printAsText.Enabled = (FocusedMail != null);

                    bbi_markAsRead.Visibility = BarItemVisibility.Always;
                    bbi_markAsUnread.Visibility = BarItemVisibility.Always;
                    bbi_quickRule.Visibility = BarItemVisibility.Always;
                }
            }
        }

        private void showTreeContextMenu(Point showAt)
        {
            // The tree's context menu is shown at the point passed by the caller.
            popUpMenuTree.ShowPopup(showAt);
        }

        #endregion

        #region Display

        private void RefreshDisplay(Guid folderID)
        {
            // The grid is bound directly to the folder's Mails collection, then the focused mail
            // is reloaded with false as the second argument.
            gridControl1.DataSource = EmailApp.Instance.MailFolderDict[folderID].EmailList.Mails;
            loadCompleteMail(FocusedMail, false);
        }

        #endregion

        #region actions on selected mail

        /// <summary>
        /// Acts only on the first open of a POP mail, detected by its file name still being in the
        /// current folder's UnreadHash. It returns when no mail is focused, whatever the mail
        /// argument is. Every exception is swallowed, so a failure, such as a missing .eml file,
        /// silently leaves the mail unread and skips the remaining steps.
        /// </summary>
        private void openPopMail(Email mail)
        {
            try
            {
                if (FocusedMail == null)
                    return;

                // The mail is assumed to lie in the current folder, since the hash, the path and
                // later the list.uhs file all come from CurrentMailFolderID.
                if (EmailApp.Instance.MailFolderDict[CurrentMailFolderID].UnreadHash.Contains(mail.FileName))
                {
                    string path = Path.Combine(CurrentMailFolder.PathAbsolute, mail.FileName);
                    MailMessage msg = new MailMessage();
                    // The stored .eml file is loaded so its headers can be checked for a receipt
                    // request.
                    msg.Load(path);
                   
                    ///Receipt request existing?
                    if (requestsReceipt(msg))
                    {
                        // The account's RespondReadReceipt decides: yes replies automatically, ask
                        // shows a dialog, and any other value sends nothing.
                        MailAccount acc = EmailApp.Instance.GetMailAccount(mail.AccountNr);

                        if (acc.RespondReadReceipt == MailAccount.receiptOptions.yes)
                        {
                            respondReceiptRequest(msg, acc.AccountNr);
                        }
                        else if (acc.RespondReadReceipt == MailAccount.receiptOptions.ask)
                        {
                            // The dialog names the first sender by display name, falling back to
                            // the address when the display name is an empty string.
                            string text = msg.From[0].DisplayName;
                            if (text == "")
                                text = msg.From[0].Address;
                            ReadRequestMessageBox rrmb = new ReadRequestMessageBox();
                            rrmb.lblInfo.Text = string.Format(Res.Strings.RECEIPT_TEXT, text);
                            rrmb.StartPosition = FormStartPosition.CenterScreen;
                            DialogResult dr = rrmb.ShowDialog();
                            if (dr == DialogResult.Yes)
                            {
                                respondReceiptRequest(msg, acc.AccountNr);
                            }
                        }
                        // Both receipt headers are removed and the file is saved back whatever the
                        // decision was. A later open therefore finds no request and never prompts
                        // again.
                        msg.Headers.Remove("Return-Receipt-To");
                        msg.Headers.Remove("Disposition-Notification-To");
                        msg.Save(path);
                    }

                  
                    ///not unread any more
                    EmailApp.Instance.MailFolderDict[CurrentMailFolderID].UnreadHash.Remove(mail.FileName);
                    // The unread hash is serialized to list.uhs in the folder directory, so the
                    // read state survives restarts. The tree is refreshed afterwards so unread
                    // counts update.
                    string unreadpath = Path.Combine(EmailApp.Instance.MailFolderDict[CurrentMailFolderID].PathAbsolute, "list.uhs");
                    Utility.serializeIt(EmailApp.Instance.MailFolderDict[CurrentMailFolderID].UnreadHash, unreadpath);

                    treeList1.Refresh();
                }
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Runs only for mails still marked New. It sets the Seen flag on the server by UID, marks
        /// the local copy Old, saves the list and decrements the stored unread count. An exception
        /// at any step is traced and skips the rest, but the tree is still refreshed.
        /// </summary>
        private void openImapMail(Email mail)
        {
            if (mail.Status == (int)EmailStatus.New)
            {
                try
                {

                    Rebex.Net.Imap imap2 = imap;

                    // When the shared connection has no folder selected, a connection for the
                    // current account is obtained and the folder selected on it. Only this local
                    // variable changes; the imap field is not reassigned.
                    if (imap2.State != ImapState.Selected)
                    {
                        imap2 = EmailApp.GetImap(CurrentImapAccount);
                        imap2.SelectFolder(CurrentMailFolder.FolderName);
                    }

                    imap2.SetMessageFlags(mail.Uid, ImapFlagAction.Add, ImapMessageFlags.Seen);
                    mail.Status = (int)EmailStatus.Old;

                    EmailApp.Instance.SaveList(CurrentMailFolder.EmailList);
                    string countpath = Path.Combine(CurrentMailFolder.PathAbsolute, "list.unr");
                    // list.unr holds the folder's unread count as a serialized int. For example, 5
                    // becomes 4. If the file is missing or holds another type, the exception is
                    // caught and traced below.
                    int count = (int)Utility.deserializeIt(countpath);
                    count--;
                    Utility.serializeIt(count, countpath);
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine("ModuleEmail_loadCompleteMail: " + ex.Message, Tracer.MessageTypes.Error);
                }
                treeList1.Refresh();
            }
        }

        /// <summary>
        /// Returns true on the first header named exactly Return-Receipt-To or
        /// Disposition-Notification-To. The comparison is an ordinal, case-sensitive string match.
        /// </summary>
        private bool requestsReceipt(MailMessage msg)
        {
            foreach (MimeHeader hdr in msg.Headers)
            {
                if (hdr.Name == "Return-Receipt-To" || hdr.Name == "Disposition-Notification-To")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the receipt reply from the original's first recipient to its first sender. The
        /// subject and HTML body come from resource format strings; the body gets the recipient,
        /// the subject, the original date in UTC and the current local time, both in the "f"
        /// format.
        /// </summary>
        private void respondReceiptRequest(MailMessage orgMessage, int accNr)
        {
            MailMessage msg = new MailMessage();
            msg.DefaultCharset = Encoding.UTF8;
            msg.From.Add(orgMessage.To[0]);
            msg.To.Add(orgMessage.From[0]);
            msg.Subject = string.Format(Res.Strings.RESPONSE_SUBJECT, orgMessage.Subject);
            msg.BodyHtml = string.Format(Res.Strings.RESPONSE_TEXT, orgMessage.To[0], orgMessage.Subject, orgMessage.Date.UniversalTime.ToString("f"), DateTime.Now.ToString("f"));
            
            //Save mail in outbox
            string path = EmailApp.Instance.MailDataOutbox;
            // The file name is the account number, an underscore and a new GUID, for example
            // "3_<guid>.eml" for account 3, so concurrent replies never collide.
            string fileName = accNr + "_" + Guid.NewGuid() + ".eml";
            path = Path.Combine(path, fileName);
            msg.Save(path);
            // The reply is saved to the outbox before sendMails runs, so it is picked up like any
            // other queued mail.
            sendMails();
        }


        #endregion

   

        /// <summary>
        /// Rebuilds the category popup from scratch on each call. The first entry is "no category"
        /// with a null Tag, followed by one entry per category with the category as Tag. All
        /// entries share catItem_ItemPress, which can tell them apart only by Tag. On an exception
        /// the error is traced and the menu may stay partly filled.
        /// </summary>
        private void LoadCategories()
        {
            try
            {
                popupMenuCats.ItemLinks.Clear();

                BarButtonItem item = new BarButtonItem(ribbonPage.Ribbon.Manager, Res.Strings.CAT_NOCAT);
                item.Tag = null;
                item.ItemPress += new ItemClickEventHandler(catItem_ItemPress);
                popupMenuCats.ItemLinks.Add(item);

                var cats = App.Instance.GetCategories(session, false);
                foreach (var cat in cats)
                {
                    item = new BarButtonItem(ribbonPage.Ribbon.Manager, cat.Name);
                    item.Glyph = cat.GetColorPicture();
                    item.Tag = cat;
                    item.ItemPress += new ItemClickEventHandler(catItem_ItemPress);
                    popupMenuCats.ItemLinks.Add(item);
                }
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        #region IMap

        void ReceiveAll()
        {
            // Receiving all folders is handed to the ImapSlave with the argument -1.
            EmailApp.Instance.ImapSlave.DoWork(-1);
        }

        void SelectImapFolder()
        {
            // Only IMAP folders are selected on the shared connection, and any failure is ignored.
            if (!CurrentMailFolder.IsImap)
                return;

            try
            {
                imap.SelectFolder(CurrentMailFolder.FolderName);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Starts a background receive for the current IMAP folder only. If selecting the folder
        /// raises an ImapException, it returns without receiving; other exceptions are traced.
        /// </summary>
        void ReceiveCurrentFolder()
        {
            if (!CurrentMailFolder.IsImap)
                return;

            try
            {
                try
                {
                    imap.SelectFolder(CurrentMailFolder.FolderName);
                }
                catch (Rebex.Net.ImapException)
                {
                    return;
                }

                // A BackgroundWorker throws when RunWorkerAsync is called while busy, so a request
                // made during a running receive is dropped rather than queued.
                if (!ImapWorker.IsBusy)
                {
                    List<MailFolder> folders = new List<MailFolder>();
                    folders.Add(CurrentMailFolder);
                    MailAccount acc = CurrentImapAccount;

                    // Without a current IMAP account nothing is started, even though the folder
                    // was selected.
                    if (acc != null)
                    {
                        ImapWorkerArgument arg = new ImapWorkerArgument(acc, folders);
                        ImapWorker.RunWorkerAsync(arg);
                    }
                }
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("ModuleEmail_ReceiveCurrentFolder(): " + ex.Message, Tracer.MessageTypes.Error);
            }
        }

        #endregion


        #endregion
    }
}
