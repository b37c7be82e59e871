/*
 * Runs the email module's ribbon commands: folder create, rename and delete, mail delete, move and
 * categorize, send/receive, splitter layout, and the module lifecycle of load, layout and unload.
 * IMAP actions reuse the shared imap connection and open a new one from EmailApp.GetImap when its
 * state is no longer Authenticated. Local actions work directly on folder directories. After any
 * change to the folder structure, Utility.ReInitializeFolders rebuilds
 * EmailApp.Instance.MailFolderList, and treeList1.RefreshDataSource shows the result. Mail moves
 * and deletes also adjust the focused grid row and hand the affected folders to ImapWorker for a
 * background pass. LoadData must run before the layout and IMAP members are usable, because it
 * fills the imaps dictionary and binds the folder tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using Rebex.Net;
using Rebex.Mail;
using System.IO;
using BLL;
using BLL.Config;
using BLL.Trace;
using DevExpress.XtraTreeList.Columns;
using EmailModule.Res;
using ModuleBase;
using System.Collections.Concurrent;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


namespace EmailModule
{
    public partial class ModuleEmail : XtraUserControl, IRibbonPage
    {
        #region Methods

        /// <summary>
        /// Creates a folder on the IMAP server under the focused folder, then mirrors it locally.
        /// With no current IMAP account the method returns before refreshing the tree. A name the
        /// server already has gives a warning instead of a second create call. Any server or file
        /// error is only traced, and the tree is refreshed either way.
        /// </summary>
        private void CreateImapFolder()
        {

            MailAccount acc = CurrentImapAccount;
            if (acc == null)
            {
                return;
            }
            NewFolder frm = new NewFolder(acc, CurrentMailFolder, true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                try
                {
                    Imap img = imap;
                    if (img.State != ImapState.Authenticated)  //connection was lost
                    {
                        img = EmailApp.GetImap(acc);
                    }
                    string NewFolderName = frm.NewImapFolderName;
                    if (!img.FolderExists(NewFolderName))
                    {
                        img.CreateFolder(NewFolderName);
                        // CheckImapDirectories runs after the server create, so the new server
                        // folder is visible to it when it builds the matching local directory.
                        Utility.CheckImapDirectories(EmailApp.Instance, img, acc); //also creates directory
                        Utility.ReInitializeFolders();
                    }
                    else
                    {
                        XtraMessageBox.Show(Strings.ERR_IMAPFOLDEREXISTS, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine("ModuleEmail_CreateImapFolder(): " + ex.Message, Tracer.MessageTypes.Error);
                }
                finally
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
            }
            treeList1.RefreshDataSource();
        }

        /// <summary>
        /// Creates a local folder directory at the path chosen in the dialog. An existing directory
        /// is skipped silently and the folder list is not rebuilt. Errors go to the trace only.
        /// </summary>
        private void CreateLocalFolder()
        {
            MailAccount acc = myAccount;
            NewFolder frm = new NewFolder(acc, CurrentMailFolder, false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                try
                {
                    string NewFolderName = frm.NewLocalFolderPath;
                    if (!Directory.Exists(NewFolderName))
                    {
                        Directory.CreateDirectory(NewFolderName);
                        Utility.ReInitializeFolders();

                    }

                }
                catch (Exception ex)
                {
                    Tracer.WriteLine("ModuleEmail_CreateLocalFolder(): " + ex.Message, Tracer.MessageTypes.Error);
                }
                finally
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
            }
            treeList1.RefreshDataSource();

        }

        /// <summary>
        /// rename the currently focused pop folder to newFolderName
        /// </summary>
        /// <param name="newFolderName">without ending backslash</param>
        private void renamePopFolder(string newFolderName)
        {
            try
            {
                // Special POP folders cannot be renamed; the request returns with no message.
                if (Utility.isSpecialPopFolder(CurrentMailFolderID))
                {
                    return;
                }

                this.Cursor = Cursors.WaitCursor;
                //very important: releases directory for move
                string oldFolderpath = CurrentMailFolder.PathAbsolute;
                // The new path is a sibling of the old one. Everything before the last '\' or '/'
                // is kept and the new name is appended, so "...\Local\Old" becomes
                // "...\Local\New". Both separators are searched, so either style of path works.
                string folderpath = CurrentMailFolder.PathAbsolute;
                int lastbackslash = folderpath.LastIndexOfAny(new[] { '\\', '/' });
                folderpath = folderpath.Substring(0, lastbackslash);
                folderpath = Path.Combine(folderpath, newFolderName);
                // Clearing the folder comes before Directory.Move, because the move needs the
                // directory released.
                EmailApp.ClearFolder(oldFolderpath);
                Directory.Move(oldFolderpath, folderpath);

                // After the rebuild, the node is looked up again by its new FolderName, so the
                // renamed folder stays focused.
                Utility.ReInitializeFolders();
                treeList1.RefreshDataSource();
                TreeListNode node = treeList1.FindNodeByFieldValue("FolderName", newFolderName);
                treeList1.SetFocusedNode(node);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("ModuleEmail_renamePopFolder(): " + ex.Message, Tracer.MessageTypes.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// rename the currently focused imap folder to newFolderName
        /// </summary>
        /// <param name="newFolderName">without parentfolder path</param>
        private void renameImapFolder(string newFolderName)
        {
            // Renames a folder on the IMAP server, then rebuilds the local mirror. Because of the
            // try/finally, the wait cursor is reset even on the early returns inside try.
            MailAccount acc = CurrentImapAccount;
            if (acc == null)
            {
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Imap im = imap;
                if (im.State != ImapState.Authenticated)  //connection was lost
                {
                    im = EmailApp.GetImap(acc);
                }
                // The stripped name is the folder's path on the server, without the local data
                // prefix. Both the Inbox check and the rename use it.
                string stripName = Utility.stripImapFolderName(CurrentMailFolder.PathAbsolute, EmailApp.Instance, acc);
                // The rename is skipped silently when the target name already exists on the
                // server, or when the folder is exactly "Inbox". The comparison is case-sensitive.
                if (im.FolderExists(newFolderName) ||
                    stripName == "Inbox")
                {
                    //already exists  
                    return;
                }
                //very important: releases directory for move
                EmailApp.ClearFolder(CurrentMailFolder.PathAbsolute);
                // The rename uses the stripped server path, as the Inbox check above does.
                im.RenameFolder(stripName, newFolderName);
                // CheckImapDirectories builds the local directory for the new server name;
                // ReInitializeFolders then rebuilds the folder list from it.
                Utility.CheckImapDirectories(EmailApp.Instance, im, acc); //also creates directory
                Utility.ReInitializeFolders();
                treeList1.RefreshDataSource();
                TreeListNode node = treeList1.FindNodeByFieldValue("FolderName", newFolderName);
                treeList1.SetFocusedNode(node);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("ModuleEmail_renameImapFolder(): " + ex.Message, Tracer.MessageTypes.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// delete the currently focused imap folder
        /// </summary>
        private void DeleteImapFolder()
        {
            // Deletes the focused folder from the IMAP server. It must be an IMAP folder, have an
            // account and have no child folders, and the user must confirm. A folder with children
            // only gets an information message.
            if (!CurrentMailFolder.IsImap)
            {
                return;
            }

            MailAccount acc = CurrentImapAccount;
            if (acc == null)
            {
                return;
            }
            if (CurrentMailFolder.ChildFolders.Count > 0)
            {
                XtraMessageBox.Show(Strings.MSG_IMAPCHILDS, Strings.MSG_IMAPCHILDS_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (XtraMessageBox.Show(EmailModule.Res.Strings.DELETE_IMAPFOLDER, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                try
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    Imap im = imap;
                    if (im.State != ImapState.Authenticated)  //connection was lost
                    {
                        im = EmailApp.GetImap(acc);
                    }

                    // An empty stripped name means no server path could be derived, so nothing is
                    // deleted on the server.
                    string deletedName = Utility.stripImapFolderName(CurrentMailFolder.PathAbsolute, EmailApp.Instance, acc);
                    if (!string.IsNullOrEmpty(deletedName))
                    {
                        // The account's delete folder is selected before DeleteFolder, so the
                        // session no longer has the target folder selected while it is removed.
                        im.SelectFolder(acc.ImapDelFolderName);
                        im.DeleteFolder(deletedName);
                        Utility.CheckImapDirectories(EmailApp.Instance, im, acc);
                        Utility.ReInitializeFolders();
                    }

                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine("EmailModule_DeleteImapFolder(): " + ex.Message, Tracer.MessageTypes.Error);
                }

            }
            treeList1.RefreshDataSource();
        }

        /// <summary>
        /// delete the currently focused local folder
        /// </summary>
        private void DeleteFolder()
        {
            // Deletes a local folder directory and everything in it, recursively. IMAP folders,
            // special POP folders and folders with children are rejected before the confirmation
            // prompt is shown.
            if (CurrentMailFolder.IsImap)
            {
                return;
            }

            if (Utility.isSpecialPopFolder(CurrentMailFolderID))
            {
                XtraMessageBox.Show(Strings.MSG_DELETESPECIAL, Strings.MSG_IMAPCHILDS_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (CurrentMailFolder.ChildFolders.Count > 0)
            {
                XtraMessageBox.Show(Strings.MSG_IMAPCHILDS, Strings.MSG_IMAPCHILDS_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (XtraMessageBox.Show(EmailModule.Res.Strings.DELETE_LOCALFOLDER, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            string deleteFolder;
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                deleteFolder = CurrentMailFolder.PathAbsolute;
                Directory.Delete(deleteFolder, true);
                Utility.ReInitializeFolders();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("EmailModule_DeleteLocalFolder(): " + ex.Message, Tracer.MessageTypes.Error);
            }
            // Whether or not the delete succeeded, focus moves to the inbox node through its
            // special-folder key, since the deleted node may no longer exist.
            treeList1.RefreshDataSource();
            TreeListNode node = treeList1.FindNodeByKeyID(EmailApp.Instance.SpecialFolderKeys["inbox"]);
            treeList1.SetFocusedNode(node);
        }

        /// <summary>
        /// delete the currently selected imap mails
        /// </summary>
        private void DeleteImapMails()
        {
            // In an IMAP folder, "delete" moves the selected mails to the account's trash folder.
            // In the trash folder itself it deletes them for good through DeleteImapMailsFinally.
            // The method returns early when no trash folder is found.
            MailAccount acc = CurrentImapAccount;
            if (!CurrentMailFolder.IsImap || acc == null)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            MailFolder folder = CurrentMailFolder;
            MailFolder realfolder = EmailApp.Instance.GetImapTrashFolder(acc);
            if (realfolder == null || folder == null)
            {
                return;
            }
            if (realfolder.FolderID == CurrentMailFolderID)
            {
                DeleteImapMailsFinally(realfolder, acc);
                return;

            }
            try
            {
                // The new focus is picked before the move. One selected mail keeps the focused row
                // handle. With n mails it steps back n-1 rows, for example focus 7 with 3 selected
                // gives 5, the first row of a block that ends at the focus.
                int currentRowHandle = currentGridView.FocusedRowHandle;
                int nOfSelectedMails = SelectedMails.Count;
                int newRowHandle;
                if (nOfSelectedMails == 1)
                {
                    newRowHandle = currentRowHandle;
                }
                else
                {
                    newRowHandle = currentRowHandle - nOfSelectedMails + 1;
                }
                // BeginDataUpdate and EndDataUpdate are paired in try/finally, so the grid leaves
                // update mode even when the move throws.
                currentGridView.BeginDataUpdate();
                try
                {
                    ImapHandler.DoMoveMails(folder, realfolder, SelectedMails, acc, true);
                }
                finally
                {
                    currentGridView.EndDataUpdate();
                }
                List<MailFolder> fList = new List<MailFolder>() { folder, realfolder };
                currentGridView.LayoutChanged(); //I need this to refresh the gridview..
                // The rows are gone after the move, so the chosen handle is clamped to the last
                // row. With 4 rows left, a handle of 5 becomes 3.
                if (newRowHandle >= currentGridView.RowCount)
                {
                    newRowHandle = currentGridView.RowCount - 1;
                }
                currentGridView.FocusedRowHandle = newRowHandle;

                // Both source and trash are passed to the background worker to be synchronized. If
                // the worker is already busy, this request is not queued.
                ImapWorkerArgument e = new ImapWorkerArgument(acc, fList);
                if (!ImapWorker.IsBusy)
                {
                    ImapWorker.RunWorkerAsync(e);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("ModuleEmail_DeleteImapMails(): " + ex.Message, Tracer.MessageTypes.Error);
            }

        }

        /// <summary>
        /// Removes the folder's "list.unr" file if present. A missing file is not an error, and any
        /// IO failure is only traced.
        /// </summary>
        private void DeleteUnreadList(MailFolder folder)
        {
            try
            {
                string path = Path.Combine(folder.PathAbsolute, "list.unr");
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("ModuleEmail_DeleteUnreadList(): " + ex.Message, Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// actual delete for imap mails
        /// </summary>
        /// <param name="trashfolder"></param>
        /// <param name="acc"></param>
        private void DeleteImapMailsFinally(MailFolder trashfolder, MailAccount acc)
        {
            // Deletes the selected mails from the trash folder through ImapHandler.DoDeleteMails.
            // Focus is kept near the removed rows in the same way as DeleteImapMails, and only the
            // trash folder is handed to the worker.
            try
            {
                int currentRowHandle = currentGridView.FocusedRowHandle;
                int nOfSelectedMails = SelectedMails.Count;
                int newRowHandle;
                if (nOfSelectedMails == 1)
                {
                    newRowHandle = currentRowHandle;
                }
                else
                {
                    newRowHandle = currentRowHandle - nOfSelectedMails + 1;
                }

                currentGridView.BeginDataUpdate();
                ImapHandler.DoDeleteMails(trashfolder, SelectedMails, acc);
                List<MailFolder> fList = new List<MailFolder>() { trashfolder };
                currentGridView.EndDataUpdate();
                currentGridView.LayoutChanged(); //I need this to refresh the gridview..
                if (newRowHandle >= currentGridView.RowCount)
                {
                    newRowHandle = currentGridView.RowCount - 1;
                }
                currentGridView.FocusedRowHandle = newRowHandle;

                ImapWorkerArgument e = new ImapWorkerArgument(acc, fList);
                if (!ImapWorker.IsBusy)
                {
                    ImapWorker.RunWorkerAsync(e);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("ModuleEmail_DeleteImapMailsFinally(): " + ex.Message, Tracer.MessageTypes.Error);
            }

        }


        /// <summary>
        /// move the selected mails in an imap folder to a local folder
        /// </summary>
        private void MoveImapMails()
        {

            // Moves the selected mails of the focused IMAP folder to a folder picked in the
            // MoveMails dialog, opened for this account. Focus handling and the background sync of
            // source and target match DeleteImapMails. Errors, including a failed move, are
            // traced.
            MailAccount acc = CurrentImapAccount;
            if (!CurrentMailFolder.IsImap || acc == null)
            {
                return;
            }
            try
            {
                MoveMails frm = new MoveMails(acc, true);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    MailFolder source = CurrentMailFolder;
                    MailFolder target = frm.SelctedFolder;

                    int currentRowHandle = currentGridView.FocusedRowHandle;
                    int nOfSelectedMails = SelectedMails.Count;
                    int newRowHandle;
                    if (nOfSelectedMails == 1)
                    {
                        newRowHandle = currentRowHandle;
                    }
                    else
                    {
                        newRowHandle = currentRowHandle - nOfSelectedMails + 1;
                    }

                    currentGridView.BeginDataUpdate();
                    try
                    {
                        ImapHandler.DoMoveMails(source, target, SelectedMails, acc, true);
                    }
                    finally
                    {
                        currentGridView.EndDataUpdate();
                    }
                    List<MailFolder> fList = new List<MailFolder>() { source, target };
                    currentGridView.LayoutChanged(); //I need this to refresh the gridview..
                    if (newRowHandle >= currentGridView.RowCount)
                    {
                        newRowHandle = currentGridView.RowCount - 1;
                    }
                    currentGridView.FocusedRowHandle = newRowHandle;

                    ImapWorkerArgument e = new ImapWorkerArgument(acc, fList);
                    if (!ImapWorker.IsBusy)
                    {
                        ImapWorker.RunWorkerAsync(e);
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("ModuleEmail_MoveImapMails(): " + ex.Message, Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// move the selected mails in a local folder
        /// </summary>
        private void MoveMails()
        {
            try
            {
                // Local move. The dialog is opened without an account, and the actual move is done
                // by moveMailsToFolder.
                MoveMails frm = new MoveMails(null, false);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    MailFolder source = CurrentMailFolder;
                    MailFolder target = frm.SelctedFolder;
                    // The local-folders root, outbox, sent and concept folders cannot be move
                    // targets; choosing one shows MSG_NOMOVE and nothing moves.
                    if (target.FolderID == EmailApp.Instance.SpecialFolderKeys["localFolders"] ||
                        target.FolderID == EmailApp.Instance.SpecialFolderKeys["outbox"] ||
                        target.FolderID == EmailApp.Instance.SpecialFolderKeys["sent"] ||
                        target.FolderID == EmailApp.Instance.SpecialFolderKeys["concept"])
                    {
                        XtraMessageBox.Show(Strings.MSG_NOMOVE, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    moveMailsToFolder(source, target);

                }
            }

            catch (Exception ex)
            {
                Tracer.WriteLine("ModuleEmail_MoveMails(): " + ex.Message, Tracer.MessageTypes.Error);
            }
        }

        #endregion

        #region Public Methods

        #region IModuleMethods

        /// <summary>
        /// Fixed key of this module, independent of the UI culture.
        /// </summary>
        public string ModuleName
        {
            get { return "ModuleEmail"; }
        }

        public string DisplayName
        {
            // Looked up in moduleStrings, so it depends on InitializeStrings having run through
            // InitializeModule.
            get { return moduleStrings["MOD_DISPLAY_NAME"]; }
        }

        public void InitializeModule(string culture, RibbonPage ribbonPage,
                                     string pathToUserSettingsDir)
        {
            // InitializeStrings runs with the culture first, then InitializeFuntions and
            // TranslateDesignerGUI. The settings path is only stored here; LoadData passes it to
            // LoadLayout.
            this.ribbonPage = ribbonPage;
            InitializeStrings(culture);
            InitializeFuntions();
            // design time gui texts
            TranslateDesignerGUI(culture);
            this.pathToUserSettingsDir = pathToUserSettingsDir;
        }

        public void LoadLayout(string pathToUserSettingsDir)
        {
            // The saved tree state object is created on first use and rebound to treeList1 when it
            // has no tree, so LoadState always has a control to apply the state to.
            if (userLocalConfig.MailFolderState == null)
            {
                userLocalConfig.MailFolderState = new EmailTreeListViewState(treeList1);
            }
            if (userLocalConfig.MailFolderState.TreeList == null)
            {
                userLocalConfig.MailFolderState.TreeList = treeList1;
            }

            userLocalConfig.MailFolderState.LoadState();
           

            // Date grouping is applied to whichever grid view is current, horizontal or vertical,
            // and all groups are then expanded.
            if (currentGridView == this.gridViewHorz)
            {
                DateGroup.Group();
            }
            else
                DateGroupVert.Group();
            currentGridView.ExpandAllGroups();

        }

        /// <summary>
        /// not in use
        /// </summary>
        /// <param name="pathToUserSettingsDir"></param>
        public void SaveLayout(string pathToUserSettingsDir)
        {
        }

        private void SaveTreeLayout()
        {
            // Until LoadData has finished, the tree holds no data yet; saving its state then would
            // overwrite the stored state with an empty one.
            if (initialLoadingFinished)//avoid saving if not initial empty layout occurs
            {
                if (userLocalConfig.MailFolderState == null)
                {
                    userLocalConfig.MailFolderState = new EmailTreeListViewState(treeList1);
                }
                userLocalConfig.MailFolderState.SaveState();
            }
        }
        public void LoadData()
        {
            try
            {
                // Runs the first-time load once per instance, guarded by initialLoadingFinished.
                // Later calls do nothing.
                if (!initialLoadingFinished)
                {

                    // With no accounts, the account list is shown and then reloaded. If it is
                    // still empty, the ribbon is disabled, but loading continues with an empty
                    // account list.
                    if (EmailApp.Instance.AccountList.Count == 0)
                    {
                        showAccountList(true);
                        EmailApp.Instance.ReloadAccountList();
                        if (EmailApp.Instance.AccountList.Count == 0)
                        {
                            disableRibbon();
                        }
                    }
                    setMailAccount();
                    fillImapDict();
                    // The tree is bound to the shared folder list that ReInitializeFolders
                    // rebuilds; other methods refresh this binding after folder changes.
                    treeList1.DataSource = EmailApp.Instance.MailFolderList;
                    treeList1.ExpandAll();

                    LoadLayout(pathToUserSettingsDir);

                    // The flag is set only after LoadLayout, so tree-state saves triggered during
                    // the first load are ignored by SaveTreeLayout.
                    initialLoadingFinished = true;
                    LoadCategories();
                }
            }
            catch (NoMailAccountException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }

        }

        private void fillImapDict()
        {
            // Replaces the dictionary with one connection per IMAP account, keyed by AccountNr.
            // Non-IMAP accounts get no entry, and a duplicate AccountNr would make Add throw.
            imaps = new Dictionary<int, Imap>();
            Imap img;
            foreach (MailAccount acc in EmailApp.Instance.AccountList)
            {
                if (acc.IsImap)
                {
                    img = EmailApp.GetImap(acc);
                    imaps.Add(acc.AccountNr, img);
                }
            }
        }
        /// <summary>
        /// free all imap connections
        /// </summary>
        public void UnloadModule(bool programExit)
        {
            // Disconnects every stored IMAP connection and saves pending file-search changes. On
            // program exit, if a folder is focused, it also saves the layout through the
            // SaveLayout(Guid) overload.
            if (imaps != null)
            {
                foreach (KeyValuePair<int, Imap> pair in imaps)
                {
                    if (pair.Value != null)
                    {
                        pair.Value.Disconnect();
                    }
                }
            }
            EmailApp.Instance.fileSearcher.SaveChanges();
            if (programExit)
            {
                if (CurrentMailFolderID != Guid.Empty)
                {
                    SaveLayout(CurrentMailFolderID);

                }
            }
        }

        /// <summary>
        /// Rebuilds the connection dictionary. Unlike fillImapDict, it calls GetImap for every
        /// account, IMAP or not, keyed by AccountNr, so a duplicate number would throw.
        /// </summary>
        private void resetImapList()
        {
            imaps = null;
            imaps = new Dictionary<int, Imap>();
            Imap img;
            foreach (MailAccount acc in EmailApp.Instance.AccountList)
            {
                img = EmailApp.GetImap(acc);
                imaps.Add(acc.AccountNr, img);
            }
        }

        #endregion

        #region IFunctionInitializations
        #endregion

        #region FunctionLogic

        private void bbi_newMergedMail_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowNewMailForm(true);
        }

        private void bbi_new_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowNewMailForm();
        }

        private void bbi_reply_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ShowMailForm(FocusedMail, CurrentMailFolder, MailDetail.Actions.Reply);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("ModuleEmail_bbi_reply_ItemClick(): " + ex.Message, Tracer.MessageTypes.Error);
            }
        }

        private void bbi_replyAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ShowMailForm(FocusedMail, CurrentMailFolder, MailDetail.Actions.ReplyAll);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("ModuleEmail_bbi_replyall_ItemClick(): " + ex.Message, Tracer.MessageTypes.Error);
            }
        }

        private void bbi_forward_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ShowMailForm(FocusedMail, CurrentMailFolder, MailDetail.Actions.Forward);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("ModuleEmail_bbi_forward_ItemClick(): " + ex.Message, Tracer.MessageTypes.Error);
            }
        }

        private void bbi_delete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Deletes in IMAP folders go through the move-to-trash logic; everything else goes to
            // the local Delete.
            if (CurrentMailFolder.IsImap)
            {
                DeleteImapMails();
                return;
            }
            this.Delete();
        }

        private void bbi_restore_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.RestoreDeleted();
        }

        private void bbi_markAsUnread_ItemClick(object sender, ItemClickEventArgs e)
        {
            MarkAsUnRead();
        }


        private void bbi_markAsRead_ItemClick(object sender, ItemClickEventArgs e)
        {
            MarkAsRead();
        }


        private void bbi_archive_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.MoveToArchive();
        }

        private void bbi_save_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SaveMail();
        }

        private void bbi_categorize_ItemClick(object sender, ItemClickEventArgs e)
        {
        }


        private void bbi_sendReceive_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The same button works as a toggle. While the receiver, sender or IMAP slave is busy,
            // a click aborts all three and starts nothing. Otherwise it receives, sends and then
            // runs the full IMAP receive.
            if (EmailApp.Instance.MailReciever.Busy || EmailApp.Instance.MailSender.Busy || EmailApp.Instance.ImapSlave.Busy)
            {
                EmailApp.Instance.MailReciever.AbortMission();
                EmailApp.Instance.MailSender.AbortMission();
                EmailApp.Instance.ImapSlave.DoAbort();
                return;
            }
            this.receiveMails();
            this.sendMails();
            this.ReceiveAll();
        }

        private void bbi_manageAccounts_ItemClick(object sender, ItemClickEventArgs e)
        {
            showAccountList(false);
        }

        private void bbi_options_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The options event is raised only if someone subscribed.
            if (OptionsClicked != null)
            {
                OptionsClicked(this, new EventArgs());
            }
        }

        private void bbi_clearTrash_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentMailFolder.IsImap)
            {
                DeleteImapTrash();
                return;
            }

            DeleteLocalTrash();
        }

        private void bbi_splitterOff_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Turns the reading pane off. It does nothing when only Panel1 is already shown.
            // Otherwise it stores the choice, rebuilds the grid layout for the current folder and
            // reapplies date grouping.
            if (splitContainerControl2.PanelVisibility == SplitPanelVisibility.Panel1)
            {
                return;
            }
            userLocalConfig.EmailSplitPanelDirectionHorz = false;
            userLocalConfig.EmailSplitPanelOff = true;
            setGridLayout(CurrentMailFolderID);

            if (currentGridView == this.gridViewHorz)
            {
                DateGroup.Group();
            }
            else
                DateGroupVert.Group();
            this.currentGridView.ExpandAllGroups();
        }

        private void bbi_splitterVert_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Does nothing when the split is already horizontal. It stores
            // EmailSplitPanelDirectionHorz = true, restores the saved EmailSplitPosHorz position,
            // then rebuilds the layout and grouping.
            if (splitContainerControl2.Horizontal)
            {
                return;
            }
            userLocalConfig.EmailSplitPanelDirectionHorz = true;
            userLocalConfig.EmailSplitPanelOff = false;
            splitContainerControl2.SplitterPosition = userLocalConfig.EmailSplitPosHorz;
            setGridLayout(CurrentMailFolderID);

            if (currentGridView == this.gridViewHorz)
            {
                DateGroup.Group();
            }
            else
                DateGroupVert.Group();
            currentGridView.ExpandAllGroups();
        }

        private void bbi_splitterHorz_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Has no early exit. It always stores EmailSplitPanelDirectionHorz = false and
            // restores EmailSplitPosVert before the layout is rebuilt.
            userLocalConfig.EmailSplitPanelDirectionHorz = false;
            userLocalConfig.EmailSplitPanelOff = false;
            splitContainerControl2.SplitterPosition = userLocalConfig.EmailSplitPosVert;
            setGridLayout(CurrentMailFolderID);
            if (currentGridView == this.gridViewHorz)
            {
                DateGroup.Group();
            }
            else
                DateGroupVert.Group();
            this.currentGridView.ExpandAllGroups();
        }
        private void bbi_imapCompleteSync_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReceiveAll();
        }

        private void bbi_imapSync_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReceiveCurrentFolder();
        }

        private void bbi_imapDeleteFolder_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentMailFolder.IsImap)
            {
                DeleteImapFolder();
                return;
            }
            DeleteFolder();
        }

        private void bbi_renameFolder_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A cancelled dialog, an unchanged name or an empty name ends the rename.
            string oldName = CurrentMailFolder.FolderName;

            RenameFolder frmNewFolder = new RenameFolder();
            frmNewFolder.OldFolderName = oldName;
            DialogResult ret = frmNewFolder.ShowDialog();
            if (ret != DialogResult.OK)
            {
                return;
            }

            string newFolderName = frmNewFolder.NewFolderName;
            if (newFolderName == oldName || string.IsNullOrEmpty(newFolderName))
            {
                return;
            }

            // IMAP folders are renamed with the name exactly as entered. Local names are first
            // passed through makeSaveFileName, since they become directory names.
            if (CurrentMailFolder.IsImap)
            {
                renameImapFolder(newFolderName);
                return;
            }
            newFolderName = Utility.makeSaveFileName(newFolderName);

            renamePopFolder(newFolderName);
        }

        private void bbi_imapNewFolder_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentMailFolder.IsImap)
            {
                CreateImapFolder();
                return;
            }
            CreateLocalFolder();
        }

        private void bbi_moveMails_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentMailFolder.IsImap)
            {
                MoveImapMails();
                return;
            }
            this.MoveMails();
        }
        private void bbi_importOutlook_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The import target is a fixed subfolder of the local mail data folder. It is created
            // if missing and then filled by the Outlook import dialog under the default POP
            // account.
            string importfolder = Path.Combine(EmailApp.Instance.MailDataLocalFolders, Strings.IMPORT_FOLDER_NAME);
            if (!Directory.Exists(importfolder))
            {
                Directory.CreateDirectory(importfolder);
            }
            OutlookEmailImport.OutlookImportView frmNewMail = new
                OutlookEmailImport.OutlookImportView(importfolder, EmailApp.DefaultPopAccountNo);
            frmNewMail.ShowDialog(this);
            // After the dialog closes, the folders are rebuilt, so imported folders appear in the
            // tree.
            Utility.ReInitializeFolders();
            treeList1.RefreshDataSource();
        }

        private void bbi_rules_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateRules();
        }
        private void bbi_quickRule_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateQuickRule();
        }


        private void catItem_ItemPress(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The category comes from the pressed item's Tag. A null category means "no
                // category" and stores 0 on each selected mail; otherwise the mail stores the
                // category colour as an ARGB integer.
                BLL.Category cat = e.Item.Tag as BLL.Category;

                if (CurrentMailFolder.IsImap)
                {
                    // On a lost connection, the new session must select the current folder before
                    // flags can be set on its messages.
                    Imap img = imap;
                    if (img.State != ImapState.Authenticated)  //connection was lost
                    {
                        img = EmailApp.GetImap(CurrentImapAccount);
                        img.SelectFolder(CurrentMailFolder.FolderName);
                    }
                    try
                    {
                        // The message set holds the selected mails' UIDs, and oldKeywords holds
                        // each mail's previous category number as text. Both are filled in the
                        // same loop in which the new category is assigned.
                        ImapMessageSet set = new ImapMessageSet();
                        List<string> oldKeywords = new List<string>();
                        if (cat == null)
                        {
                            foreach (Email mail in SelectedMails)
                            {
                                set.Add(mail.Uid);
                                oldKeywords.Add(mail.Category.ToString());
                                mail.Category = 0;
                            }
                            // Keywords are only written when the selected folder's PermanentFlags
                            // include Custom1. Otherwise the category changes only locally.
                            if ((img.CurrentFolder.PermanentFlags &
                                ImapMessageFlags.Custom1) != 0)
                            {
                                // the category's old keyword goes, so that only one is left
                                img.SetMessageFlags(set, ImapFlagAction.Remove, ImapMessageFlags.Custom1, oldKeywords.ToArray());
                                // After the old keywords are removed, "0" is added as the only
                                // keyword, so a mail whose category was 0 loses and then gets back
                                // "0".
                                img.SetMessageFlags(set, ImapFlagAction.Add,
                                    ImapMessageFlags.Custom1, new string[] { "0" });
                            }
                        }
                        else
                        {
                            foreach (Email mail in SelectedMails)
                            {
                                set.Add(mail.Uid);
                                oldKeywords.Add(mail.Category.ToString());
                                mail.Category = cat.Color.ToArgb();
                            }
                            if ((img.CurrentFolder.PermanentFlags &
                                ImapMessageFlags.Custom1) != 0)
                            {
                                // the category's old keyword goes, so that only one is left
                                img.SetMessageFlags(set, ImapFlagAction.Remove, ImapMessageFlags.Custom1, oldKeywords.ToArray());
                                // The new keyword is the colour's ARGB value as a decimal string,
                                // the same form used for the old keywords.
                                img.SetMessageFlags(set, ImapFlagAction.Add,
                                    ImapMessageFlags.Custom1, new string[] { cat.Color.ToArgb().ToString() });
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Local folders only change the in-memory mails; the list is persisted below.
                    if (cat == null)
                    {
                        foreach (Email mail in SelectedMails)
                        {
                            mail.Category = 0;
                        }
                    }
                    else
                    {
                        foreach (Email mail in SelectedMails)
                        {
                            mail.Category = cat.Color.ToArgb();
                        }
                    }
                }
                //save changes
                EmailApp.Instance.SaveList(CurrentMailFolder.EmailList);
                currentGridView.RefreshData();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("ModuleEmail_Categorize: " + ex.ToString(), Tracer.MessageTypes.Error);
            }
        }
                
        #endregion

        #endregion
    }
}
