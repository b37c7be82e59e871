/*
 * Carries out the mail actions of the email module's control: opening and previewing mails,
 * opening compose, reply and read-only windows, moving, archiving, deleting and restoring mails,
 * marking them read or unread, saving a mail to disk and creating rules. The folder focused in
 * treeList1 picks the current MailFolder through its FolderID, and most actions branch on whether
 * that folder is IMAP or local. The mails acted on come from the rows selected in the grid plus
 * the focused row. After changing mails, the code writes the folder's mail list with SaveList, the
 * unread file names of local folders to "list.uhs", and the unread count of IMAP folders to
 * "list.unr". Server connections are kept in imaps by account number and are fetched again when
 * they are no longer authenticated.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Rebex.Mail;
using Rebex.Net;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using BLL;
using BLL.Config;
using ModuleBase;
using EmailModule.Res;
using BLL.Trace;
using DevExpress.XtraTreeList.Columns;

namespace EmailModule
{
    public partial class ModuleEmail : DevExpress.XtraEditors.XtraUserControl, ModuleBase.IRibbonPage
    {
        #region öffentliche Mails, die von wo anders aus aufgerufen werden

        /// <summary>
        /// Entry point for other modules: opens a compose window with the given addresses as the
        /// predefined receiver.
        /// </summary>
        public void CreateMail(string addresses)
        {
            ShowNewMailForm(addresses);
        }

        /// <summary>
        /// Entry point for opening an .eml file from disk; the file is copied into the import
        /// folder before it is shown read-only.
        /// </summary>
        public void OpenEmlMail(string fullPath)
        {
            ShowMailFormReadOnly(fullPath);
        }

        /// <summary>
        /// Entry point that fills every header field and the body of a new compose window and keeps
        /// that window on top of other windows.
        /// </summary>
        public void OpenEmailEditor(string to, string cc, string bcc, string subject, string body)
        {
            ShowNewMailForm(to, cc, bcc, subject, body, true);
        }

        #endregion öffentliche Mails, die von wo anders aus aufgerufen werden

        #region Properties

        /// <summary>
        /// Looks the focused folder up in the application's folder dictionary; Delete checks for
        /// Guid.Empty before it does its own lookup.
        /// </summary>
        private MailFolder CurrentMailFolder
        {
            get { return EmailApp.Instance.MailFolderDict[CurrentMailFolderID]; }
        }
        /// <summary>
        /// Reads the FolderID cell of the focused tree node, or returns Guid.Empty when no node has
        /// focus.
        /// </summary>
        private Guid CurrentMailFolderID
        {
            get
            {
                if (treeList1.FocusedNode != null)
                {
                    return (Guid)treeList1.FocusedNode.GetValue("FolderID");
                }
                else
                {
                    return Guid.Empty;
                }
            }
        }

        /// <summary>
        /// For an IMAP folder, the account name is the part of the folder path before the first
        /// backslash, so "Account\Inbox" gives "Account"; for a local folder the result is null.
        /// </summary>
        private MailAccount CurrentImapAccount
        {
            get
            {
                if (CurrentMailFolder.IsImap)
                {
                    string accountname = CurrentMailFolder.Path;
                    // An index of 0 or -1 leaves the path whole, so a path that is only the
                    // account name resolves to that account.
                    int index = accountname.IndexOf('\\');
                    if (index > 0)
                    {
                        accountname = accountname.Remove(index);
                    }
                    return EmailApp.Instance.GetMailAccount(accountname);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Cached server connection for the current folder's account, or null when the folder is
        /// not IMAP.
        /// </summary>
        private Imap imap
        {
            get
            {
                MailAccount account = CurrentImapAccount;
                if (account == null)
                {
                    return null;
                }
                // The cache is keyed by account number, so every folder of one account shares one
                // connection.
                Imap i = imaps[account.AccountNr];
                // A connection that is no longer authenticated is replaced and written back into
                // the cache for later calls.
                if (i.State != ImapState.Authenticated)
                {
                    i = EmailApp.GetImap(account);
                    this.imaps[account.AccountNr] = i;
                }
                return i;
            }
        }

        /// <summary>
        /// Mail in the focused grid row, or null when no grid view is set or the focused handle is
        /// negative.
        /// </summary>
        private Email FocusedMail
        {
            get
            {
                if (currentGridView != null && currentGridView.FocusedRowHandle >= 0)
                {
                    return currentGridView.GetRow(currentGridView.FocusedRowHandle) as Email;
                }
                return null;
            }
        }

        /// <summary>
        /// Builds a new list on each access, so callers that remove mails from a folder list while
        /// looping over it are not looping over that folder list.
        /// </summary>
        private List<Email> SelectedMails
        {
            get
            {
                List<Email> selectedMails = new List<Email>();
                int[] selectedRows = currentGridView.GetSelectedRows();
                foreach (int i in selectedRows)
                {
                    // Negative handles are skipped, which leaves out non-data rows such as group
                    // rows.
                    if (i >= 0)
                    {
                        selectedMails.Add((Email) currentGridView.GetRow(i));
                    }
                }
                // The focused mail is added when it is not already selected, so an action works on
                // the focused row even with nothing selected.
                if (!selectedMails.Contains(this.FocusedMail) && this.FocusedMail != null)
                {
                    selectedMails.Add(this.FocusedMail);
                }
                
                return selectedMails;
            }
        }

        /// <summary>
        /// Null when the grid's main view is not a GridView; FocusedMail guards for that, the other
        /// members here do not.
        /// </summary>
        private GridView currentGridView
        {
            get { return gridControl1.MainView as GridView; }
        }

        #endregion Properties

        #region CommandsMailöffnen

        /// <summary>
        /// Chooses the IMAP or local way of opening a mail from the kind of the current folder; a
        /// null mail does nothing.
        /// </summary>
        private void openMail(Email mail)
        {
            if (mail == null)
            {
                return;
            }
            if (CurrentMailFolder.IsImap)
            {
                openImapMail(mail);
            }
            else
            {
                openPopMail(mail);
            }
        }


        /// <summary>
        /// Fills the preview pane with a mail, and with openMail true also opens it; a null mail
        /// clears the preview.
        /// </summary>
        private void loadCompleteMail(Email mail, bool openMail)
        {
            if (mail == null)
            {
                mailView1.ClearView(true);
                return;
            }
            if (CurrentMailFolder.IsImap)
            {
                loadImapMail(mail, openMail);
            }
            else
            {
                loadPopMail(mail, openMail);
            }
        }

        /// <summary>
        /// Loads a local mail from its file in the folder directory into the preview, then gives
        /// focus back to the grid so keyboard navigation goes on.
        /// </summary>
        private void loadPopMail(Email mail, bool openMail)
        {
            try
            {
                MailMessage mm = new MailMessage();

                // Local mails are stored as files named by Email.FileName inside the folder's
                // absolute path.
                string fullPath = Path.Combine(CurrentMailFolder.PathAbsolute, mail.FileName);
                mm.Load(fullPath);
                mailView1.ViewMail(mm);
                if (openMail)
                {
                    openPopMail(mail);
                }

                this.currentGridView.Focus();
            }
            catch
            {
                // Any failure while loading leaves an empty preview instead of a partly shown
                // mail.
                mailView1.ClearView(true);
            }
        }

        /// <summary>
        /// Shows the IMAP mail in the preview, reading it from a locally stored copy when there is
        /// one and from the server by its Uid otherwise.
        /// </summary>
        private void loadImapMail(Email mail, bool openMail)
        {
            try
            {
                lblImap.Text = Res.Strings.IMAP_LOADMAIL;
                panelImap.Visible = true;
                // Refresh paints the loading panel at once, before the possibly slow server call
                // blocks the UI thread.
                panelImap.Refresh();

                MailMessage mail1 = new MailMessage();
                Imap i = imap;
                // A fresh connection has no folder selected, so the folder is selected right after
                // connecting.
                if (i.State != ImapState.Authenticated)
                {
                    i = EmailApp.GetImap(CurrentImapAccount);
                    i.SelectFolder(CurrentMailFolder.FolderName);
                }
                string fullname = Path.Combine(CurrentMailFolder.PathAbsolute, mail.FileName);
                // A copy stored locally, for example by ShowMailForm, saves the server round trip.
                if (File.Exists(fullname))
                {
                    mail1.Load(fullname);
                }
                else
                {
                    i.SelectFolder(this.CurrentMailFolder.FolderName);
                    mail1 = i.GetMailMessage(mail.Uid);
                }
                mailView1.ViewMail(mail1);
                if (openMail)
                {
                    openImapMail(mail);
                }
                this.currentGridView.Focus();
            }
            catch
            {
                mailView1.ClearView(true);
            }
            finally
            {
                // The panel is hidden in finally, so it also disappears when loading fails.
                panelImap.Visible = false;
                lblImap.Text = "";
            }
        }

        #endregion CommandsMailöffnen

        #region MailEditorenÖffnen

        #region ShowNewMailForm

        private void ShowNewMailForm()
        {
            // Null means no predefined receiver.
            ShowNewMailForm(null); 
        }

        /// <summary>
        /// Opens a compose window in merged-mail mode or not, using the default account and falling
        /// back to myAccount when none is set.
        /// </summary>
        private void ShowNewMailForm(bool newMergedMail)
        {
            MailAccount account = EmailApp.Instance.DefaultAccount;
            if (account == null)
            {
                account = myAccount;
            }
            MailDetail md = new MailDetail(account,newMergedMail);
            md.MailCreated +=new EventHandler<MailEventArgs>(newMail_MailCreated);
            md.Show(this);
        }

        /// <summary>
        /// Opens a compose window with an optional predefined receiver; the new window's
        /// MailCreated event is routed to newMail_MailCreated like all other editors here.
        /// </summary>
        private void ShowNewMailForm(string preDefReceiver)
        {
            MailAccount account = EmailApp.Instance.DefaultAccount;
            if (account == null)
            {
                account = myAccount;
            }
            MailDetail md = new MailDetail(account);
            md.PreDefReceiver = preDefReceiver;
            md.MailCreated += new EventHandler<MailEventArgs>(newMail_MailCreated);
            md.Show(this);

        }

        /// <summary>
        /// Fills receiver, CC, BCC, subject and body before the window is shown.
        /// </summary>
        private void ShowNewMailForm(string to, string cc, string bcc, string subject, string body, bool topMost)
        {
            MailAccount account = EmailApp.Instance.DefaultAccount;
            if (account == null)
            {
                account = myAccount;
            }
            MailDetail md = new MailDetail(account);
            md.PreDefReceiver = to;
            md.PreDefBCC = bcc;
            md.PreDefBody = body;
            md.PreDefCC = cc;
            md.PreDefSubject = subject;
            md.MailCreated += new EventHandler<MailEventArgs>(newMail_MailCreated);

            md.Show(this);
            // TopMost is set after Show, so the window appears first and then stays above other
            // windows when topMost is true.
            md.TopMost = topMost;
        }

        #endregion ShowNewMailForm

        #region MailBearbeitenForm

        /// <summary>
        /// Opens an editor on an existing mail for the given action; for IMAP folders it makes sure
        /// the message exists as a local file first.
        /// </summary>
        private void ShowMailForm(Email mail, MailFolder folder, MailDetail.Actions action)
        {
            MailAccount account;
            if (CurrentMailFolder.IsImap)
            {
                try
                {
                    account = CurrentImapAccount;
                    if (account == null)
                    {
                        return;
                    }
                    // The local copy goes into the folder directory under the mail's file name,
                    // the same place loadImapMail and SaveMail look first.
                    string accountFileName = Path.Combine(CurrentMailFolder.PathAbsolute, mail.FileName);
                    Imap i = imap;
                    if (i.State != ImapState.Authenticated)
                    {
                        i = EmailApp.GetImap(account);
                    }
                    // The message is downloaded by Uid only when no local copy exists yet.
                    if (!File.Exists(accountFileName))
                    {
                        i.SelectFolder(CurrentMailFolder.FolderName);
                        i.GetMessage(mail.Uid, accountFileName);
                    }
                    // The mail is pointed at the full path of the local copy before the editor
                    // gets it.
                    mail.setFileName(accountFileName);


                }
                catch (Exception e)
                {
                    // On any failure the error is traced and no editor opens.
                    Tracer.WriteLine("ModuleEmail_ShowMailForm: " + e.Message, Tracer.MessageTypes.Bug);
                    return;
                }
            }
            else
            {
                account = myAccount;
                if (mail != null)
                {
                    // For local folders, forward, reply and reply-all send from the account the
                    // mail belongs to; other actions use myAccount, and an unknown account number
                    // falls back to myAccount as well.
                    if (action == MailDetail.Actions.Forward || action == MailDetail.Actions.Reply
                        || action == MailDetail.Actions.ReplyAll)
                    {
                        account = EmailApp.Instance.GetMailAccount(mail.AccountNr);
                    }
                }
                if (account == null)
                {
                    account = myAccount;
                }
            }

            // With the split panel turned off there is no visible preview, so the focused mail is
            // loaded here without opening it.
            if (userLocalConfig.EmailSplitPanelOff)
            {
                loadCompleteMail(FocusedMail, false);
            }
            MailDetail md = new MailDetail(account, mail, folder, action);
            md.MailCreated += new EventHandler<MailEventArgs>(newMail_MailCreated);
            md.Show(this);
        }

        #endregion MailBearbeitenForm

        #region MailReadOnlyForm

        /// <summary>
        /// Imports an external .eml file: it copies the file into the import folder, reloads that
        /// folder and shows the copy read-only.
        /// </summary>
        private void ShowMailFormReadOnly(string fullPath)
        {
            MailAccount account = myAccount;
            

            MailMessage mm;
            string importPath = Path.Combine(EmailApp.Instance.MailDataLocalFolders, Res.Strings.IMPORT_FOLDER_NAME);
            // A newly created import folder is not known yet, so folders are initialized again and
            // the tree refreshed before the folder lookup below.
            if (!Directory.Exists(importPath))
            {
                Directory.CreateDirectory(importPath);
                Utility.ReInitializeFolders();
                treeList1.RefreshDataSource();
            }
            MailFolder importFolder = EmailApp.Instance.GetMailFolderByPath(importPath);

            // Account number plus a new GUID gives each imported copy a unique name, so importing
            // the same file twice makes two files.
            string filename = account.AccountNr + "_" + Guid.NewGuid() + ".eml";
            string savefile = Path.Combine(importPath, filename);

            mm = new MailMessage();
            mm.Load(fullPath);
            mm.Save(savefile);
            EmailApp.Instance.ReloadFolder(importFolder.FolderID);
            // Focuses the tree node whose FolderName equals the import folder name, so the grid
            // shows the folder holding the new copy.
            treeList1.FocusedNode = treeList1.FindNodeByFieldValue("FolderName", Res.Strings.IMPORT_FOLDER_NAME);
            Email mail = new Email();
            mail.ReadFromfile(savefile);
            MailDetailReadOnly md = new MailDetailReadOnly(account, mail, importFolder, mm, savefile);
            md.MailActionClicked += new EventHandler<MailEventArgs>(mailRO_MailActionClicked);
            md.DeleteMailClicked += new EventHandler(mailRO_DeleteMailClicked);
            md.EmailAddressClicked += new EventHandler<StringDataEventArgs>(mailRO_AddressClicked);
            md.CreateContact += new EventHandler<ModuleBase.StringDataEventArgs>(mailView1_CreateContact);
            md.Show(this);
        }

        /// <summary>
        /// Opens a read-only window on a mail from the current folder and then opens that mail the
        /// IMAP or local way.
        /// </summary>
        private void ShowMailFormReadOnly(Email mail, MailFolder folder, MailDetail.Actions action)
        {
            MailAccount account;
            if (CurrentMailFolder.IsImap)
            {
                account = CurrentImapAccount;
                if (account == null)
                {
                    return;
                }
            }
            else
            {
                // For local folders the mail's own account is used when it exists, otherwise
                // myAccount; IMAP folders use the account taken from the folder path and stop when
                // there is none.
                account = myAccount;
                if (mail != null)
                {
                    account = EmailApp.Instance.GetMailAccount(mail.AccountNr);
                }
                if (account == null)
                {
                    account = myAccount;
                }
            }

            // An empty save path is passed, unlike the import overload, because this mail already
            // sits in a folder.
            MailMessage mm = getMailMessage();
            MailDetailReadOnly md = new MailDetailReadOnly(account, mail, folder, mm, "");
            md.MailActionClicked += new EventHandler<MailEventArgs>(mailRO_MailActionClicked);
            md.EmailAddressClicked += new EventHandler<StringDataEventArgs>(mailRO_AddressClicked);
            md.DeleteMailClicked += new EventHandler(mailRO_DeleteMailClicked);
            md.CreateContact += new EventHandler<ModuleBase.StringDataEventArgs>(mailView1_CreateContact);
            md.Show(this);
            // IMAP opens FocusedMail while the local branch opens the mail passed in.
            if (CurrentMailFolder.IsImap)
            {
                openImapMail(FocusedMail);
            }
            else
            {
                openPopMail(mail);
            }
        }

        /// <summary>
        /// Clicking an address in a read-only window opens a compose window addressed to it.
        /// </summary>
        private void mailRO_AddressClicked(object sender, StringDataEventArgs e)
        {
            ShowNewMailForm(e.Data);
        }

        #endregion MailReadOnlyForm

        #endregion MailEditorenÖffnen

        #region StaticGUIMethods

        /// <summary>
        /// Starts receiving through the application's shared receiver.
        /// </summary>
        private void receiveMails()
        {
            EmailApp.Instance.MailReciever.Receive();
        }

        /// <summary>
        /// Starts sending through the application's shared sender.
        /// </summary>
        private void sendMails()
        {
            EmailApp.Instance.MailSender.Send();
        }

        /// <summary>
        /// Moves the selected mails from one folder to another: files on disk, search index,
        /// in-memory lists and unread sets, then writes both folders' lists and unread sets.
        /// </summary>
        private void moveMailsToFolder(MailFolder folderFrom, MailFolder folderTo)
        {
            try
            {
                //Letzter Anker für eine neue Auswahl falls eine Mail verschoben wird
                //Sichert die Position der zuletzt ausgewählten Mail
                int anchor = currentGridView.FocusedRowHandle;
                int count = this.SelectedMails.Count;
                int moveTo;
                if (count == 1)
                {
                    moveTo = anchor;
                }
                else
                {
                    // With several selected mails, focus goes back to the first of them: anchor 10
                    // with 3 selected gives 10 - 3 + 1 = 8; one mail keeps the anchor row.
                    moveTo = anchor - count + 1;
                }
                // BeginDataUpdate keeps the grid from redrawing for each mail removed from the
                // bound list; EndDataUpdate below ends that.
                currentGridView.BeginDataUpdate();
                EmailList moveList = new EmailList();
                moveList.FolderID = folderTo.FolderID;
                moveList.FolderPath = folderTo.Path;
                string sourceFile, destFile;


                foreach (Email mail in this.SelectedMails)
                {
                    // Unread state goes with the mail: its file name is taken from the source
                    // unread set and added to the target's.
                    if (folderFrom.UnreadHash.Contains(mail.FileName))
                    {
                        folderFrom.UnreadHash.Remove(mail.FileName);
                        folderTo.UnreadHash.Add(mail.FileName);
                    }
                    // OrgFolderID is updated for every target but the trash, so it keeps the last
                    // non-trash folder and RestoreDeleted can send the mail back there.
                    if (folderTo.PathAbsolute != EmailApp.Instance.MailDataTrash)
                    {
                        mail.OrgFolderID = folderTo.FolderID;
                    }
                    moveList.Mails.Add(mail);
                        sourceFile = Path.Combine(folderFrom.PathAbsolute, mail.FileName);
                        destFile = Path.Combine(folderTo.PathAbsolute, mail.FileName);
                        // The file moves only when the source exists and the target name is free;
                        // in the other cases the lists and index below are still updated.
                        if ((File.Exists(sourceFile)) && (!File.Exists(destFile)))
                        {
                            File.Move(sourceFile, destFile);
                        }

                        // The search index entry is moved to the target folder as well, so
                        // searches find the mail in its new place.
                        EmailApp.Instance.fileSearcher.RemoveFile(folderFrom.PathAbsolute, mail.FileName);
                        EmailApp.Instance.fileSearcher.AddFile(folderTo.PathAbsolute, mail.FileName);

                        folderFrom.EmailList.Mails.Remove(mail);
                }
                treeList1.Refresh();
                // The moved mails are written into the target folder's list from the separate
                // moveList, while the source folder's shortened list is saved whole.
                Utility.writeListUp(moveList, folderTo.PathAbsolute);
                EmailApp.Instance.SaveList(folderFrom.EmailList);

                // Both folders' unread sets are written to their "list.uhs" files, which hold the
                // unread state of local folders.
                string uhsPath = Path.Combine(folderFrom.PathAbsolute, "list.uhs");
                Utility.serializeIt(folderFrom.UnreadHash, uhsPath);
                uhsPath = Path.Combine(folderTo.PathAbsolute, "list.uhs");
                Utility.serializeIt(folderTo.UnreadHash, uhsPath);
                currentGridView.EndDataUpdate();
                currentGridView.LayoutChanged();
                // When the moved rows were at the end of the grid the target row is clamped to the
                // last row: moveTo 8 with 7 rows left gives 6.
                if (moveTo >= currentGridView.RowCount)
                {
                    moveTo = currentGridView.RowCount - 1;
                }
                currentGridView.FocusedRowHandle = moveTo;
            }
            catch (Exception e)
            {
                Tracer.WriteLine("ModuleEmail_moveMailsToFolder(): " + e.Message, Tracer.MessageTypes.Bug);
            }


        }
        #region mark as read

        /// <summary>
        /// Marks the selected mails read the IMAP or local way, according to the current folder.
        /// </summary>
        private void MarkAsRead()
        {
            if (CurrentMailFolder.IsImap)
            {
                MarkImapAsRead();
            }
            else
            {
                MarkPopAsRead();
            }
        }

        /// <summary>
        /// For IMAP folders, marks the selected unread mails read on the server with the Seen flag
        /// and updates the locally stored unread count.
        /// </summary>
        private void MarkImapAsRead()
        {

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // "list.unr" holds only the folder's unread count as an integer.
                string path = Path.Combine(CurrentMailFolder.PathAbsolute, "list.unr");
                int urc;
                // A missing or unreadable count file is taken as zero.
                try
                {
                    urc = (int)Utility.deserializeIt(path);
                }
                catch
                {
                    urc = 0;
                }
                ImapMessageSet uidSet = new ImapMessageSet();
                foreach (Email mail in this.SelectedMails)
                {
                    // Only mails whose status is exactly Unread are sent to the server, set to
                    // Read and counted down.
                    if (mail.Status == (int)EmailStatus.Unread)
                    {
                        uidSet.Add(mail.Uid);
                        mail.Status = (int)EmailStatus.Read;
                        urc--;
                    }
                }
                Imap i = imap;
                if (i.State != ImapState.Authenticated)
                {
                    i = EmailApp.GetImap(CurrentImapAccount);
                    i.SelectFolder(CurrentMailFolder.FolderName);
                }
                // Adds the Seen flag to all collected Uids in one call, after the folder is
                // selected again on a fresh connection.
                i.SetMessageFlags(uidSet, ImapFlagAction.Add, ImapMessageFlags.Seen);
                EmailApp.Instance.SaveList(CurrentMailFolder.EmailList);
                // The count is clamped at zero: a stored count of 2 with three unread mails marked
                // gives -1, and 0 is written.
                if (urc < 0)
                {
                    urc = 0;
                }
                Utility.serializeIt(urc, path);
                treeList1.Refresh();
                currentGridView.LayoutChanged();
                this.Cursor = Cursors.Default;
            }
            catch (Exception e)
            {
                Tracer.WriteLine("ModuleEmail_MarkImapAsRead(): " + e.Message, Tracer.MessageTypes.Bug);
            }
        }

        /// <summary>
        /// For local folders, read state is only membership in the folder's unread set, so marking
        /// read removes file names from it and saves it.
        /// </summary>
        private void MarkPopAsRead()
        {
            try
            {
                foreach (Email mail in this.SelectedMails)
                {
                    if (CurrentMailFolder.UnreadHash.Contains(mail.FileName))
                    {
                        CurrentMailFolder.UnreadHash.Remove(mail.FileName);
                    }
                }
                string path = Path.Combine(CurrentMailFolder.PathAbsolute, "list.uhs");
                Utility.serializeIt(CurrentMailFolder.UnreadHash, path);
                treeList1.Refresh();
                currentGridView.LayoutChanged();
            }
            catch (Exception e)
            {
                Tracer.WriteLine("ModuleEmail_MarkPopAsRead(): " + e.Message, Tracer.MessageTypes.Bug);
            }
        }

        #endregion mark as read

        #region mar as unread

        /// <summary>
        /// Marks the selected mails unread the IMAP or local way, according to the current folder.
        /// </summary>
        private void MarkAsUnRead()
        {
            if (CurrentMailFolder.IsImap)
            {
                MarkImapAsUnread();
            }
            else
            {
                MarkPopAsUnread();
            }
        }

        /// <summary>
        /// For IMAP folders, removes the Seen flag on the server from selected mails with status
        /// Read and raises the locally stored unread count by one for each.
        /// </summary>
        private void MarkImapAsUnread()
        {

            try
            {
                this.Cursor = Cursors.WaitCursor;
                string path = Path.Combine(CurrentMailFolder.PathAbsolute, "list.unr");
                int urc;
                try
                {
                    urc = (int)Utility.deserializeIt(path);
                }
                catch
                {
                    urc = 0;
                }
                ImapMessageSet uidSet = new ImapMessageSet();
                foreach (Email mail in this.SelectedMails)
                {
                    // Only status Read qualifies, so mails with a Forward or Reply status are left
                    // as they are.
                    if (mail.Status == (int)EmailStatus.Read)
                    {
                        uidSet.Add(mail.Uid);
                        mail.Status = (int)EmailStatus.Unread;
                        urc++;
                    }
                }
                Imap i = imap;
                if (i.State != ImapState.Authenticated)
                {
                    i = EmailApp.GetImap(CurrentImapAccount);
                    i.SelectFolder(CurrentMailFolder.FolderName);
                }
                i.SetMessageFlags(uidSet, ImapFlagAction.Remove, ImapMessageFlags.Seen);
                
                EmailApp.Instance.SaveList(CurrentMailFolder.EmailList);
                // The raised count is written back without an upper bound.
                Utility.serializeIt(urc, path);
                treeList1.Refresh();
                currentGridView.LayoutChanged();
                this.Cursor = Cursors.Default;
            }
            catch (Exception e)
            {
                Tracer.WriteLine("ModuleEmail_MarkImapAsUnread(): " + e.Message, Tracer.MessageTypes.Bug);
            }
        }

        /// <summary>
        /// For local folders, adds each selected mail's file name to the unread set if it is not
        /// there yet and saves the set.
        /// </summary>
        private void MarkPopAsUnread()
        {
            try
            {
                foreach (Email mail in this.SelectedMails)
                {
                    if (!CurrentMailFolder.UnreadHash.Contains(mail.FileName))
                    {
                        CurrentMailFolder.UnreadHash.Add(mail.FileName);
                    }
                }
                string path = Path.Combine(CurrentMailFolder.PathAbsolute, "list.uhs");
                Utility.serializeIt(CurrentMailFolder.UnreadHash, path);
                treeList1.Refresh();
                currentGridView.LayoutChanged();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("ModuleEmail_MarkPopAsUnread(): " + ex.Message, Tracer.MessageTypes.Bug);
            }
        }

        #endregion mark as unread

        #region Archive()

        /// <summary>
        /// Moves the selected mails to the special archive folder and shows whichever mail then has
        /// focus.
        /// </summary>
        private void MoveToArchive()
        {
            try
            {
                MailFolder currentFolder = CurrentMailFolder;
                // The archive folder is found through the "archive" entry of the special folder
                // keys.
                MailFolder dest = EmailApp.Instance.MailFolderDict[EmailApp.Instance.SpecialFolderKeys["archive"]];
                moveMailsToFolder(currentFolder, dest);
                loadCompleteMail(FocusedMail, false);
            }
            catch (Exception e)
            {
                Tracer.WriteLine("ModuleEmail_MoveToArchive(): " + e.Message, Tracer.MessageTypes.Bug);
            }

        }

        #endregion Archive()

        #region SaveMail()

        /// <summary>
        /// Loads the focused mail, shows it in the preview and lets the user save it as an .eml
        /// file with a name taken from its subject.
        /// </summary>
        private void SaveMail()
        {
            if (FocusedMail == null) return;
            Email m = FocusedMail;
            MailMessage mm = new MailMessage();
            
            string location;
            Imap i;
            try
            {
                if (CurrentMailFolder.IsImap)
                {
                    // For IMAP, a local copy is read when present and otherwise the message is
                    // fetched from the server by Uid; local folders always read the file.
                    location = Path.Combine(CurrentMailFolder.PathAbsolute, m.FileName);
                    i = imap;
                    if (i.State != ImapState.Authenticated)
                    {
                        i = EmailApp.GetImap(CurrentImapAccount);
                        i.SelectFolder(CurrentMailFolder.FolderName);
                    }
                    if (File.Exists(location))
                    {
                        mm.Load(location);
                    }
                    else
                    {
                        mm = i.GetMailMessage(m.Uid);
                    }
                }
                else
                {
                    location = Path.Combine(CurrentMailFolder.PathAbsolute, m.FileName);
                    mm.Load(location);
                }
                mailView1.ViewMail(mm);
            }
            catch(Exception e)
            {

                // When the message cannot be loaded the error is traced and no save dialog opens.
                Tracer.WriteLine("ModuleEmail_SaveMail: " + e.Message, Tracer.MessageTypes.Bug);
                return;
            }
            // The suggested file name is built from the subject by Utility.makeSaveFileName with
            // ".eml" appended.
            string saveFileName = Utility.makeSaveFileName(mm.Subject)+".eml";
            this.saveFileDialog1.FileName = saveFileName;
            this.saveFileDialog1.Filter = Res.Strings.SAVEFILEDIALOG_FILTER;
            DialogResult result = this.saveFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The message is written only when the dialog returns OK.
                mm.Save(this.saveFileDialog1.FileName);
            }
        }
        #endregion SaveMail()

        #region Regeln

        #region openConfig

        /// <summary>
        /// Opens the modal rules dialog and routes its ruleExecuted event to rules_ruleExecuted.
        /// </summary>
        private void CreateRules()
        {
            EmailModule.Rules.Rules rulesDialog = new EmailModule.Rules.Rules();
            rulesDialog.ruleExecuted += new EventHandler(rules_ruleExecuted);
            rulesDialog.ShowDialog();
        }

        /// <summary>
        /// Builds a rule from the focused mail in a modal dialog and stores it only when the dialog
        /// returns OK.
        /// </summary>
        private void CreateQuickRule()
        {
            EmailModule.Rules.SimpleRuleCreator src = new EmailModule.Rules.SimpleRuleCreator(FocusedMail);
            DialogResult dr = src.ShowDialog();
            if (dr == DialogResult.OK)
            {
                EmailModule.Rules.MailRule mr = src.CreateRule();
                mr.Active = true;
                // The new rule is made active and bound to the account of the mail it was built
                // from.
                mr.AccountNr = this.FocusedMail.AccountNr;
                // Each rule is stored as its own file named by rule number with the ".pmr"
                // extension, then the application reloads its rule list.
                string filename = Path.Combine(EmailApp.Instance.ConfigRules, mr.RuleNr + ".pmr");
                Utility.serializeIt(mr, filename);

                EmailApp.Instance.ReloadRulesList();
            }
        }

        #endregion openConfig

        #endregion Regeln

        #region deleteMAils

        /// <summary>
        /// Deletes the selected mails: in the trash folder they are removed for good, in any other
        /// folder they are moved to the trash.
        /// </summary>
        private void Delete()
        {
            Guid currFolderID = this.CurrentMailFolderID;
            Guid trashFolderID = EmailApp.Instance.SpecialFolderKeys["trash"];
            if (currFolderID == Guid.Empty)
            {
                return;
            }
            // The trash is found through the "trash" entry of the special folder keys.
            if (currFolderID == trashFolderID)
            {
                DeleteFinally();
            }
            else
            {
                MailFolder cmf = EmailApp.Instance.MailFolderDict[currFolderID];
                MailFolder dest =  EmailApp.Instance.MailFolderDict[trashFolderID];
                moveMailsToFolder(cmf, dest);
                loadCompleteMail(FocusedMail, false);
            }
        }

        /// <summary>
        /// Removes the selected mails of the current folder from disk, search index, mail list and
        /// unread set, saves the list and unread set, and moves focus as moveMailsToFolder does.
        /// </summary>
        private void DeleteFinally()
        {

            try
            {
                int anchor = currentGridView.FocusedRowHandle;
                int count = this.SelectedMails.Count;
                int moveTo;
                if (count == 1)
                {
                    moveTo = anchor;
                }
                else
                {
                    moveTo = anchor - count + 1;
                }
                currentGridView.BeginDataUpdate();
                MailFolder folder = CurrentMailFolder;
                string filePath;
                // For each mail the file is deleted before it is removed from the index and lists.
                foreach (Email mail in this.SelectedMails)
                {
                    filePath = Path.Combine(folder.PathAbsolute, mail.FileName);
                    File.Delete(filePath);
                    EmailApp.Instance.fileSearcher.RemoveFile(folder.PathAbsolute, mail.FileName);
                    folder.EmailList.Mails.Remove(mail);
                    folder.UnreadHash.Remove(mail.FileName);                   

                }
                EmailApp.Instance.SaveList(folder.EmailList);
                string uhsPath = Path.Combine(folder.PathAbsolute, "list.uhs");
                Utility.serializeIt(folder.UnreadHash, uhsPath);
                currentGridView.EndDataUpdate();
                currentGridView.LayoutChanged();
                if (moveTo >= currentGridView.RowCount)
                {
                    moveTo = currentGridView.RowCount - 1;
                }
                currentGridView.FocusedRowHandle = moveTo;

                treeList1.Refresh();
            }
            catch (Exception e)
            {
                Tracer.WriteLine("ModleEmail_DeleteFinally(): " + e.Message, Tracer.MessageTypes.Bug);
            }
        }

        /// <summary>
        /// Empties the local trash directory and resets the trash folder's mail list.
        /// </summary>
        private void DeleteLocalTrash()
        {
            try
            {
                string[] fileNames = Directory.GetFiles(EmailApp.Instance.MailDataTrash);
                Guid trashFolderID = EmailApp.Instance.SpecialFolderKeys["trash"];
                foreach (string fileName in fileNames)
                {
                    File.Delete(fileName);
                }
                // The "index" file of the trash is removed as well if it still exists after the
                // loop.
                string indexPath = Path.Combine(EmailApp.Instance.MailDataTrash, "index");
                if (File.Exists(indexPath)) File.Delete(indexPath);

                // The in-memory list and unread set are cleared, and the grid refreshed, only when
                // the trash is the folder on screen.
                if (this.CurrentMailFolderID == trashFolderID)
                {
                    EmailApp.Instance.MailFolderDict[trashFolderID].EmailList.Mails.Clear();
                    EmailApp.Instance.MailFolderDict[trashFolderID].UnreadHash.Clear();
                    currentGridView.RefreshData();
                }
                // The trash folder's list reference is set to null whichever folder is on screen.
                EmailApp.Instance.MailFolderDict[trashFolderID].EmailList = null;
                treeList1.Refresh();
            }
            catch (Exception e)
            {
                Tracer.WriteLine("ModuleEmail_DeleteLoaclTrash(): " + e.Message, Tracer.MessageTypes.Bug);
            }
        }

        /// <summary>
        /// Empties an IMAP account's trash on the server and starts a background resync of that
        /// folder.
        /// </summary>
        private void DeleteImapTrash()
        {
 
            try
            {
                MailAccount account = CurrentImapAccount;
                MailFolder folder = EmailApp.Instance.GetImapTrashFolder(CurrentImapAccount);
                if (folder == null)
                {
                    return;
                }
                if (account == null)
                {
                    return;
                }
                // Runs only when the account's trash folder is the focused folder; in every other
                // case it returns without doing anything.
                if (folder.FolderID != CurrentMailFolderID)
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                // Makes sure the trash folder's mails are loaded before they are collected.
                EmailApp.Instance.loadMailsInDictionary(folder.FolderID);
                // The mails are copied into their own list, which is what is passed to the server
                // delete while the folder list itself is cleared afterwards.
                List<Email> emails = new List<Email>();
                foreach (Email mail in folder.EmailList.Mails)
                {
                    emails.Add(mail);
                }
                ImapHandler.DoDeleteMails(folder, emails, account);
                EmailApp.Instance.MailFolderDict[folder.FolderID].EmailList.Mails.Clear();
                currentGridView.RefreshData();
                EmailApp.Instance.MailFolderDict[folder.FolderID].EmailList = null;
                this.DeleteUnreadList(folder);
                List<MailFolder> osFolders = new List<MailFolder>();
                osFolders.Add(folder);

                ImapWorkerArgument args = new ImapWorkerArgument(account, osFolders);
                // The resync starts only when the worker is idle; if it is busy, no resync is
                // started for this call.
                if (!ImapWorker.IsBusy)
                {
                    ImapWorker.RunWorkerAsync(args);
                }
            }
            catch (Exception e)
            {
                Tracer.WriteLine("ModuleEmail_DeleteImapTrash(): " + e.Message, Tracer.MessageTypes.Bug);
            }
            this.Cursor = Cursors.Default;
        }



        #endregion deleteMAils

        /// <summary>
        /// Stores the split direction opposite to the current one, so each call toggles it, and
        /// rebuilds the grid layout for the current folder.
        /// </summary>
        private void setSplitter()
        {
            if (splitContainerControl2.Horizontal)
            {
                userLocalConfig.EmailSplitPanelDirectionHorz = false;
            }
            else
            {
                userLocalConfig.EmailSplitPanelDirectionHorz = true;
            }
            setGridLayout(CurrentMailFolderID);
        }

        /// <summary>
        /// Moves selected mails from the local trash back to the folder in their OrgFolderID.
        /// </summary>
        private void RestoreDeleted()
        {
            try
            {
                //Letzter Anker für eine neue Auswahl falls eine Mail verschoben wird
                //Sichert die Position der zuletzt ausgewählten Mail
                int anchor = currentGridView.FocusedRowHandle;
                int count = this.SelectedMails.Count;
                int moveTo;
                if (count == 1)
                {
                    moveTo = anchor;
                }
                else
                {
                    moveTo = anchor - count + 1;
                }
                currentGridView.BeginDataUpdate();
                string folderPath = CurrentMailFolder.PathAbsolute;
                // Only works in the local trash folder; any other folder ends the data update and
                // returns.
                if (folderPath != EmailApp.Instance.MailDataTrash)
                {
                    currentGridView.EndDataUpdate();
                    return;
                }
                string sourceFile, destFile;
                EmailList moveList;
                MailFolder cmf = CurrentMailFolder;
                MailFolder dest;
                foreach (Email mail in this.SelectedMails)
                {
                    // A mail whose original folder no longer exists in the dictionary is skipped
                    // and stays in the trash.
                    try
                    {
                        dest = EmailApp.Instance.MailFolderDict[mail.OrgFolderID];
                    }
                    catch
                    {
                        continue;
                    }
                    // Each mail gets its own moveList because each one can go back to a different
                    // folder.
                    moveList = new EmailList();
                    moveList.FolderID = dest.FolderID;
                    moveList.FolderPath = dest.Path;
                    moveList.Mails.Add(mail);
                    sourceFile = Path.Combine(cmf.PathAbsolute, mail.FileName);
                    destFile = Path.Combine(dest.PathAbsolute, mail.FileName);
                    File.Move(sourceFile, destFile);
                    Utility.writeListUp(moveList, dest.PathAbsolute);
                    
                    cmf.EmailList.Mails.Remove(mail);
                    // Unread state is moved with the mail, and the target's unread set is saved
                    // right away because targets differ per mail.
                    if (cmf.UnreadHash.Contains(mail.FileName))
                    {
                        cmf.UnreadHash.Remove(mail.FileName);
                        dest.UnreadHash.Add(mail.FileName);
                        string path = Path.Combine(dest.PathAbsolute, "list.uhs");
                        Utility.serializeIt(dest.UnreadHash, path);
                    }


                }
                // After the loop the trash's shortened list and unread set are saved once.
                EmailApp.Instance.SaveList(cmf.EmailList);
                string uhsPath = Path.Combine(cmf.PathAbsolute, "list.uhs");
                Utility.serializeIt(cmf.UnreadHash, uhsPath);
                treeList1.Refresh();
                currentGridView.EndDataUpdate();
                currentGridView.LayoutChanged();
                if (moveTo >= currentGridView.RowCount)
                {
                    moveTo = currentGridView.RowCount - 1;
                }
                currentGridView.FocusedRowHandle = moveTo;
                
            }
            catch (KeyNotFoundException e)
            {
                Tracer.WriteLine("ModuleEmail_RestoreDeleted(): " + e.Message, Tracer.MessageTypes.Bug);
            }

        }

        #endregion StaticGUIMethods

        #region helpers

        /// <summary>
        /// Returns the status icon for a mail: unread, forward and reply have their own icons, and
        /// every other status gets the read icon.
        /// </summary>
        private System.Drawing.Image getStatusImage(Email mail)
        {
            if (mail.Status == (int)EmailStatus.Unread)
            {
                return MailRes.email_icon_unread;
            }
            if (mail.Status == (int)EmailStatus.Forward)
            {
                return MailRes.email_icon_forward;
            }
            if (mail.Status == (int)EmailStatus.Reply)
            {
                return MailRes.email_icon_reply;
            }
            return MailRes.email_icon_read;

        }
#endregion helpers
    }
}
