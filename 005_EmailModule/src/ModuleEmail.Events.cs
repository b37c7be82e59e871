/*
 * Event handlers for the email module's control. They keep the two split containers and the
 * per-user config in step in both directions, and feed the mail grid through a text filter backed
 * by the shared file searcher. They mirror IMAP receive progress on a status panel, always
 * switching to the UI thread first, print or preview the focused mail, and move the selected mails
 * when they are dropped on a folder tree node. Handlers share FocusedMail, CurrentMailFolder,
 * filteredFiles, downHitInfo, report and the mark-as-read timer. CreateReport must run before
 * report is used, and MouseDown must set downHitInfo before MouseMove can start a drag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Rebex.Mail;
using Rebex.Net;
using Tracer = BLL.Trace.Tracer;
using System.IO;
using DevExpress.XtraBars;
using ModuleBase;
using System.Linq;
using EmailModule.Reports;
using DevExpress.XtraGrid.Columns;
using System.Diagnostics;
using EmailModule.Res;
using DevExpress.XtraGrid;
using Microsoft.Office.Interop.Outlook;
using BLL;
using DevExpress.Data.Filtering;
using DevExpress.Utils;

namespace EmailModule {
    public partial class ModuleEmail : DevExpress.XtraEditors.XtraUserControl, IRibbonPage {

        #region progressBarControl

        /// <summary>
        /// Shows progress as value over maximum, for example "12 / 40" when Position is 12 and
        /// Maximum is 40; the IMAP handlers below set Maximum from the mail count.
        /// </summary>
        void progressBarControl_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e) {
            e.DisplayText = e.Value + " / " + (sender as ProgressBarControl).Properties.Maximum;
        }

        #endregion

        #region splitContainer events

        /// <summary>
        /// Applies a changed config value to the layout. Setting SplitterPosition here can raise
        /// the SplitterPositionChanged handlers below, which write the same value back to
        /// userLocalConfig.
        /// </summary>
        void userLocalConfig_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == "EmailSplitPanelDirectionHorz") {
                splitContainerControl2.Horizontal = userLocalConfig.EmailSplitPanelDirectionHorz;
                // A horizontal split pairs with gridViewVert and the other direction with
                // gridViewHorz. Each direction restores its own stored splitter position, so
                // switching back returns to where the user left it.
                if (splitContainerControl2.Horizontal) {
                    splitContainerControl2.SplitterPosition = userLocalConfig.EmailSplitPosHorz;
                    gridControl1.MainView = gridViewVert;
                }
                else {
                    splitContainerControl2.SplitterPosition = userLocalConfig.EmailSplitPosVert;
                    gridControl1.MainView = gridViewHorz;
                }
            }
            else if (e.PropertyName == "EmailSplitPosHorz") {
                splitContainerControl2.SplitterPosition = userLocalConfig.EmailSplitPosHorz;
            }
            else if (e.PropertyName == "EmailSplitPosVert") {
                splitContainerControl2.SplitterPosition = userLocalConfig.EmailSplitPosVert;
            }
            else if (e.PropertyName == "HeaderBackColor") {
                // The header colour is set to a fixed GhostWhite rather than read from
                // userLocalConfig.
                mailView1.HeaderBackColor = Color.GhostWhite;
            }
            else if (e.PropertyName == "EmailTreeWidth") {
                splitContainerControl1.SplitterPosition = userLocalConfig.EmailTreeWidth;
            }
            else if (e.PropertyName == "EmailSplitPanelOff") {
                // With the panel off only Panel1, the list, stays visible, and the mark-as-read
                // timer stops because no mail is being previewed. Turning it back on restores the
                // stored direction, relays out the grid, reloads the focused mail into the preview
                // and restarts the timer only for a positive delay.
                if (userLocalConfig.EmailSplitPanelOff) {
                    splitContainerControl2.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
                    splitContainerControl2.Horizontal = false;
                    timer.Stop();
                }
                else {
                    splitContainerControl2.PanelVisibility = SplitPanelVisibility.Both;
                    splitContainerControl2.Horizontal = userLocalConfig.EmailSplitPanelDirectionHorz;
                    currentGridView.LayoutChanged();
                    loadCompleteMail(FocusedMail, false);
                    if (userLocalConfig.EmailMarkAsReadTime > 0)
                        timer.Start();
                }
            }
            else if (e.PropertyName == "EmailMarkAsReadTime") {
                // A negative or zero setting pushes the interval to int.MaxValue so the mark-as-read
                // tick practically never fires.
                if (userLocalConfig.EmailMarkAsReadTime <= 0)
                    timer.Interval = int.MaxValue;
                else
                    timer.Interval = userLocalConfig.EmailMarkAsReadTime;
            }
        }

        /// <summary>
        /// Persists the folder tree width each time the user drags the first splitter.
        /// </summary>
        private void splitContainerControl1_SplitterPositionChanged(object sender, EventArgs e) {
            userLocalConfig.EmailTreeWidth = splitContainerControl1.SplitterPosition;
        }

        private void splitContainerControl2_SplitterPositionChanged(object sender, EventArgs e) {
            // The position is stored under the key for the current direction, so horizontal and
            // vertical layouts each keep their own value.
            if (splitContainerControl2.Horizontal)
                userLocalConfig.EmailSplitPosHorz = splitContainerControl2.SplitterPosition;
            else
                userLocalConfig.EmailSplitPosVert = splitContainerControl2.SplitterPosition;
        }

        #endregion

        #region side filtering mechanisme

        /// <summary>
        /// An empty box drops the filter by nulling filteredFiles, so the grid shows every mail
        /// again. Any other text starts a search in the current folder's directory, and
        /// fileSearcher_SearchResultsChanged is the handler that reads the results into
        /// filteredFiles.
        /// </summary>
        private void buttonEditSearchMails_TextChanged(object sender, EventArgs e) {
            string searchfor = this.buttonEditSearchMails.Text ?? "";

            // only filter if the search is stringent larger than 0; otherwise remove search.
            if (searchfor == "") {
                // Buttons[0] is the clear button, shown only while there is search text.
                buttonEditSearchMails.Properties.Buttons[0].Visible = false;
                this.buttonEditSearchMails.Text = null;
                filteredFiles = null;
            } else {
                buttonEditSearchMails.Properties.Buttons[0].Visible = true;
                // send a search query to the file-searcher
                EmailApp.Instance.fileSearcher.FindText(CurrentMailFolder.PathAbsolute, searchfor);
            }

            gridControl1.RefreshDataSource();

            // Focus is put back on the search box so typing can continue after the grid refresh.
            this.ActiveControl = buttonEditSearchMails;
        }

        private void buttonEditSearchMails_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            // Clearing the text raises TextChanged, which hides this button and removes the
            // filter.
            buttonEditSearchMails.Text = null;
        }

        /// <summary>
        /// Redraws grid and tree after a mail rule ran. When an EventHandler is invoked without
        /// arguments, WinForms supplies the control and EventArgs.Empty, so the original sender and
        /// e are not passed on.
        /// </summary>
        void rules_ruleExecuted(object sender, EventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler(rules_ruleExecuted));
                return;
            }
            gridControl1.RefreshDataSource();
            treeList1.Refresh();
        }


        /// <summary>
        /// Progressbar für den Fortschritt auf der Statusleiste
        /// </summary>
        void Imap_ImapMailsOnServerCounted(object sender, IntDataEventArgs e) {
            // Re-invoked on the UI thread with the original arguments, because controls may only
            // be touched from the thread that created them.
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler<IntDataEventArgs>(Imap_ImapMailsOnServerCounted), sender, e);
                return;
            }
            progressBarControlImap.Visible = true;
            progressBarControlImap.Properties.Minimum = 0;
            // The counted number of mails becomes the bar's maximum and the position restarts at
            // zero, so each handled mail then adds one.
            progressBarControlImap.Properties.Maximum = e.IntData;
            progressBarControlImap.Position = 0;
        }

        /// <summary>
        /// Advances the IMAP progress bar by one mail. If the count event did not show the bar
        /// first, the bar starts from the event's own numbers: with Total 40 and Current 5 it is
        /// set to 5 and then stepped to 6.
        /// </summary>
        void Imap_ImapMailHandled(object sender, MailActionArgs e) {

            if (this.InvokeRequired) {
                this.Invoke(new EventHandler<MailActionArgs>(Imap_ImapMailHandled), sender, e);
                return;
            }

            panelImap.Visible = true;
            if (!progressBarControlImap.Visible) {
                progressBarControlImap.Properties.Minimum = 0;
                progressBarControlImap.Properties.Maximum = e.Total;
                progressBarControlImap.Position = e.Current;
                progressBarControlImap.Visible = true;
            }

            progressBarControlImap.Position += 1;

            // The visible list is reloaded only when the handled mail belongs to the folder on
            // screen.
            if (CurrentMailFolderID == e.FolderID) {
                currentGridView.RefreshData();
            }
        }

        void Imap_ImapActionDone(object sender, EventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler(Imap_ImapActionDone));
                return;
            }
            currentGridView.RefreshData();
            // Resets the wait cursor that treeList1_DragDrop sets before an IMAP move.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

        }

        /// <summary>
        /// Set label for ImapWorker
        /// </summary>
        void Imap_FolderChanged(object sender, StringDataEventArgs e) {
            // Shows the panel and the text the worker reports for the folder it is processing.
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler<StringDataEventArgs>(Imap_FolderChanged), sender, e);
                return;
            }
            panelImap.Visible = true;
            lblImap.Text = e.Data;
        }

        /// <summary>
        /// Hides the bar, redraws the tree for new counts and reloads the list if the finished
        /// folder is the one shown.
        /// </summary>
        void Imap_FolderFinished(object sender, StringDataEventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler<StringDataEventArgs>(Imap_FolderFinished), sender, e);
                return;
            }

            progressBarControlImap.Visible = false;
            treeList1.Refresh();
            // e.Data carries the folder's Guid as text, and new Guid throws a FormatException if
            // it is not in a Guid format.
            if (CurrentMailFolderID == new Guid(e.Data)) {
                currentGridView.RefreshData();
            }
        }

        /// <summary>
        /// Ends the receive display by clearing the label and hiding the panel and bar.
        /// </summary>
        void Imap_ReceivingComplete(object sender, IntDataEventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler<IntDataEventArgs>(Imap_ReceivingComplete), sender, e);
                return;
            }
            lblImap.Text = "";
            panelImap.Visible = false;
            progressBarControlImap.Visible = false;
        }

        /// <summary>
        /// Runs on the worker's background thread. The argument has to be an ImapWorkerArgument,
        /// otherwise the as cast yields null and p.Folders throws. The worker and e are passed to
        /// ImapHandler.Receive along with the folders and account.
        /// </summary>
        private void ImapWorker_DoWork(object sender, DoWorkEventArgs e) {
            BackgroundWorker worker = sender as BackgroundWorker;
            ImapWorkerArgument p = e.Argument as ImapWorkerArgument;
            ImapHandler.Receive(p.Folders, p.Account, worker, e);
        }

        void fileSearcher_SearchResultsChanged(object sender, EventArgs e) {
            // Re-reads the results for the folder on screen and refreshes the grid so the filter
            // takes effect.
            filteredFiles = EmailApp.Instance.fileSearcher.GetSearchResults(CurrentMailFolder.PathAbsolute);
            gridControl1.RefreshDataSource();
            this.ActiveControl = buttonEditSearchMails;
        }
        #endregion

        /// <summary>
        /// Brings the user to the inbox: its tree node is focused and the list is scrolled to the
        /// first row.
        /// </summary>
        void mainview_onNotifierClicked(object sender, EventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler(mainview_onNotifierClicked));
                return;
            }

            treeList1.FocusedNode = treeList1.FindNodeByKeyID(EmailApp.Instance.SpecialFolderKeys["inbox"]);
            currentGridView.TopRowIndex = 0;
        }

        /// <summary>
        /// Picks the tree icon index. It returns 0 when FolderID cannot be cast to a Guid, 1 to 6
        /// for inbox, archive, outbox, sent, concept and trash, 7 for other nodes whose DisplayName
        /// contains "@", and 0 for everything else.
        /// </summary>
        int getImageListIndex(TreeListNode node) {
            Guid id;
            try {
                id = (Guid)node.GetValue("FolderID");
            }
            catch {
                return 0;
            }

            if (id == EmailApp.Instance.SpecialFolderKeys["inbox"])
                return 1;
            else if (id == EmailApp.Instance.SpecialFolderKeys["archive"])
                return 2;
            else if (id == EmailApp.Instance.SpecialFolderKeys["outbox"])
                return 3;
            else if (id == EmailApp.Instance.SpecialFolderKeys["sent"])
                return 4;
            else if (id == EmailApp.Instance.SpecialFolderKeys["concept"])
                return 5;
            else if (id == EmailApp.Instance.SpecialFolderKeys["trash"])
                return 6;

            string name = (string)node.GetValue("DisplayName");
            if (name.Contains("@"))
                return 7;

            return 0;
        }

        /// <summary>
        /// Maps a date group to its localized caption. Any value not listed, including groups older
        /// than three weeks, gets GROUP_OLD.
        /// </summary>
        string getStringFormGroup(Email.DateGroups group) {
            switch (group) {
                case Email.DateGroups.today:
                    return Strings.GROUP_TODAY;
                case Email.DateGroups.yesterday:
                    return Strings.GROUP_YESTERDAY;
                case Email.DateGroups.sunday:
                    return Strings.GROUP_SUNDAY;
                case Email.DateGroups.saturday:
                    return Strings.GROUP_SATURDAY;
                case Email.DateGroups.friday:
                    return Strings.GROUP_FRIDAY;
                case Email.DateGroups.thursday:
                    return Strings.GROUP_THURSDAY;
                case Email.DateGroups.wednesday:
                    return Strings.GROUP_WEDNESDAY;
                case Email.DateGroups.tuesday:
                    return Strings.GROUP_TUESDAY;
                case Email.DateGroups.monday:
                    return Strings.GROUP_MONDAY;
                case Email.DateGroups.lastweek:
                    return Strings.GROUP_LASTWEEK;
                case Email.DateGroups.last2weeks:
                    return Strings.GROUP_TWOWEEKS;
                case Email.DateGroups.last3weeks:
                    return Strings.GROUP_THREEWEEKS;
                default:
                    return Strings.GROUP_OLD;
            }
        }

        #region mail view

        /// <summary>
        /// Full printing goes through print, which picks HTML or text output.
        /// </summary>
        private void bbi_printFull_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            print();
        }

        private void bbi_printAsText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // CreateReport fills report from the focused mail before the preview opens.
            CreateReport();
            report.ShowPreviewDialog();
        }

        private void bbi_pageSetup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            CreateReport();
            report.ShowPageSetupDialog();
        }

        /// <summary>
        /// Builds an EmailMemo report for the focused mail. For an IMAP folder the message is
        /// downloaded and saved to its local file if that file is missing. For a local folder the
        /// account comes from the mail's AccountNr, falling back to myAccount. Either way the
        /// report then loads the message from the file. Without a focused mail or IMAP account, or
        /// when the download fails, the method returns early and leaves report unchanged.
        /// </summary>
        void CreateReport() {
            if (FocusedMail == null)
                return;

            MailMessage mm;
            MailAccount macc;
            string filepath = Path.Combine(CurrentMailFolder.PathAbsolute, FocusedMail.FileName);

            if (CurrentMailFolder.IsImap) {
                try {
                    macc = CurrentImapAccount;
                    if (macc == null) {
                        return;
                    }

                    if (!File.Exists(filepath)) {
                        Imap imap = this.imap;
                        // A disconnected shared client is replaced by a connection from
                        // EmailApp.GetImap for this account.
                        if (imap.State != ImapState.Connected)
                            imap = EmailApp.GetImap(macc);
                        imap.SelectFolder(CurrentMailFolder.FolderName);
                        mm = imap.GetMailMessage(FocusedMail.Uid);
                        // Saving here caches the message, so the Load below finds the file.
                        mm.Save(filepath);
                    }
                }
                catch (System.Exception e) {
                    Tracer.WriteLine("ModuleEmail_CreateReport: " + e.Message);
                    return;
                }
            }
            else {
                macc = myAccount;
                if (FocusedMail != null) {
                    macc = EmailApp.Instance.GetMailAccount(FocusedMail.AccountNr);
                }
                if (macc == null)
                    macc = myAccount;
            }

            mm = new MailMessage();
            mm.Load(filepath);



            // The report's data source is a list holding just this one message.
            List<MailMessage> source = new List<MailMessage>();
            source.Add(mm);
            report = new EmailMemo();
            report.DataSource = source;
            report.Account = macc;
        }


        #endregion


        /// <summary>
        /// Text printing shows the report preview, from which the user prints.
        /// </summary>
        void printAsText() {
            CreateReport();
            report.ShowPreviewDialog();
        }

        /// <summary>
        /// HTML mails are printed through mailView1. When the preview panel is off, the focused
        /// mail is first loaded into mailView1. Mails without an HTML body fall back to the plain
        /// text report.
        /// </summary>
        void print() {
            MailMessage msg = getMailMessage();
            if (msg == null)
                return;

            if (msg.HasBodyHtml) {
                if (userLocalConfig.EmailSplitPanelOff)
                    loadCompleteMail(FocusedMail, false);
                mailView1.Print(msg);
            }
            else {
                printAsText();
            }
        }

        /// <summary>
        /// Returns the focused mail as a MailMessage, or null when nothing is focused, no IMAP
        /// account is found or IMAP access throws. Unlike CreateReport, a missing IMAP file is
        /// fetched from the server without being saved. An existing file is loaded and then deleted
        /// unless the account keeps mail offline, and failures of that delete are ignored. Local
        /// folder loads are not wrapped in the try, so their exceptions reach the caller.
        /// </summary>
        MailMessage getMailMessage() {
            if (FocusedMail == null)
                return null;
            MailMessage mm;

            MailAccount macc;
            string filepath = Path.Combine(CurrentMailFolder.PathAbsolute, FocusedMail.FileName);

            if (CurrentMailFolder.IsImap) {
                try {

                    macc = CurrentImapAccount;

                    if (macc == null) {
                        return null;
                    }

                    filepath = Path.Combine(CurrentMailFolder.PathAbsolute, FocusedMail.FileName);
                    if (!File.Exists(filepath)) {

                        Imap imap = this.imap;

                        if (imap.State != ImapState.Connected)
                            imap = EmailApp.GetImap(macc);

                        imap.SelectFolder(CurrentMailFolder.FolderName);

                        mm = imap.GetMailMessage(FocusedMail.Uid);
                    }
                    else {
                        mm = new MailMessage();
                        mm.Load(filepath);
                        if (!macc.ImapOffline) {
                            try {
                                File.Delete(filepath);
                            }
                            catch { }
                        }
                    }
                }

                catch (System.Exception e) {
                    Tracer.WriteLine("ModuleEmail_getMailMessage: " + e.Message);
                    return null;
                }
            }
            else {
                mm = new MailMessage();
                mm.Load(filepath);
            }

            return mm;
        }

        /// <summary>
        /// Turns off the ribbon buttons that need an account; list_AccountDeleted calls this when
        /// the last account is gone.
        /// </summary>
        void disableRibbon() {
            bbi_importOutlook.Enabled = false;
            bbi_sendReceive.Enabled = false;
            bbi_new.Enabled = false;
            bbi_newMail.Enabled = false;
            bbi_newMergedMail.Enabled = false;

        }

        /// <summary>
        /// Turns those buttons on again; list_FirstAccountCreated calls this when the first account
        /// is added.
        /// </summary>
        void enableRibbon() {
            bbi_importOutlook.Enabled = true;
            bbi_sendReceive.Enabled = true;
            bbi_new.Enabled = true;
            bbi_newMail.Enabled = true;
            bbi_newMergedMail.Enabled = true;
        }

        void list_AccountDeleted(object sender, EventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler(list_AccountDeleted));
                return;
            }

            // The ribbon is disabled only when no account remains.
            if (EmailApp.Instance.AccountList.Count == 0) {
                disableRibbon();
            }

            // After a deletion, focus moves to the node whose FolderName is "inbox".
            treeList1.FocusedNode = treeList1.FindNodeByFieldValue("FolderName", "inbox");
        }

        void list_FirstAccountCreated(object sender, EventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler(list_FirstAccountCreated));
                return;
            }
            enableRibbon();
            // The menu is laid out for the folder currently selected.
            setMenuLayout(CurrentMailFolderID);
        }

        void timer_Tick(object sender, EventArgs e){
            // Fires once after the configured mark-as-read delay while the mail stays focused, then
            // redraws tree and list so read state and counts update.
            timer.Stop();
            openMail(FocusedMail);
            treeList1.Refresh();
            currentGridView.LayoutChanged();
        }

        #region drag and drop code

        /// <summary>
        /// Notes where a drag may start. downHitInfo is reset on every press and set only for a
        /// plain left click on a data row, because row handles below zero are not data rows. Any
        /// held modifier key skips it, so Ctrl or Shift clicks keep selecting rows instead of
        /// dragging.
        /// </summary>
        private void gridViewHorz_MouseDown(object sender, MouseEventArgs e) {
            GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            downHitInfo = null;

            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            if (ModifierKeys != Keys.None)
                return;
            if (e.Button == MouseButtons.Left && hitInfo.RowHandle >= 0)
                downHitInfo = hitInfo;
        }

        /// <summary>
        /// A drag starts once the pointer leaves a DragSize rectangle centred on the press point.
        /// With DragSize 4 by 4 and a press at (100, 50) the rectangle spans x 98 to 101 and y 48
        /// to 51, so moving to (103, 50) starts the drag. The selected mails are the drag data and
        /// only Move is offered.
        /// </summary>
        private void gridViewHorz_MouseMove(object sender, MouseEventArgs e) {
            GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.Button == MouseButtons.Left && downHitInfo != null) {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2,
                    downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y))) {
                    view.GridControl.DoDragDrop(SelectedMails, DragDropEffects.Move);
                    // clean up
                    downHitInfo = null;
                    // Marking the event handled stops the grid from processing this mouse move any
                    // further after the drag.
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        /// <summary>
        /// Decides the drop effect for the node under the pointer. From an IMAP folder, the target
        /// must be an IMAP folder whose path contains the current account's address. From inbox,
        /// archive or any other local folder, the target can be any local folder except the
        /// localFolders root, outbox, concept and sent. Outbox, concept and sent allow only trash.
        /// The localFolders root and trash allow nothing.
        /// </summary>
        private void treeList1_DragOver(object sender, DragEventArgs e) {
            TreeList tree = sender as TreeList;
            // Drag events give screen coordinates, so they are converted to tree client
            // coordinates before the hit test.
            TreeListHitInfo info = tree.CalcHitInfo(tree.PointToClient(new Point(e.X, e.Y)));
            if (info.Node == null) {
                e.Effect = DragDropEffects.None;
                return;
            }
            Guid mailfolderid = (Guid)info.Node.GetValue("FolderID");
            MailFolder mfolder = EmailApp.Instance.MailFolderDict[mailfolderid];

            if (CurrentMailFolder.IsImap) {
                if (mfolder.IsImap && mfolder.PathAbsolute.Contains(CurrentImapAccount.MailAddress)) {
                    e.Effect = DragDropEffects.Move;
                }
                else {
                    e.Effect = DragDropEffects.None;
                }
            }
            else if (CurrentMailFolderID == EmailApp.Instance.SpecialFolderKeys["inbox"] || CurrentMailFolderID == EmailApp.Instance.SpecialFolderKeys["archive"]) {
                if (mailfolderid != EmailApp.Instance.SpecialFolderKeys["localFolders"] && mailfolderid != EmailApp.Instance.SpecialFolderKeys["outbox"]
                 && mailfolderid != EmailApp.Instance.SpecialFolderKeys["concept"] && mailfolderid != EmailApp.Instance.SpecialFolderKeys["sent"] && !mfolder.IsImap
                  ) {
                    e.Effect = DragDropEffects.Move;
                }
                else {
                    e.Effect = DragDropEffects.None;
                }
            }
            else if (CurrentMailFolderID == EmailApp.Instance.SpecialFolderKeys["outbox"] || CurrentMailFolderID == EmailApp.Instance.SpecialFolderKeys["concept"] || CurrentMailFolderID == EmailApp.Instance.SpecialFolderKeys["sent"]) {
                if (mailfolderid == EmailApp.Instance.SpecialFolderKeys["trash"]) {
                    e.Effect = DragDropEffects.Move;
                }
                else {
                    e.Effect = DragDropEffects.None;
                }
            }
            else if (CurrentMailFolderID == EmailApp.Instance.SpecialFolderKeys["localFolders"] || CurrentMailFolderID == EmailApp.Instance.SpecialFolderKeys["trash"]) {
                e.Effect = DragDropEffects.None;
            }

            else if (mailfolderid != EmailApp.Instance.SpecialFolderKeys["localFolders"] && mailfolderid != EmailApp.Instance.SpecialFolderKeys["outbox"]
                 && mailfolderid != EmailApp.Instance.SpecialFolderKeys["concept"] && mailfolderid != EmailApp.Instance.SpecialFolderKeys["sent"] && !mfolder.IsImap) {
                e.Effect = DragDropEffects.Move;
            }
            else {
                e.Effect = DragDropEffects.None;
            }

        }


        /// <summary>
        /// Moves the dragged mails to the dropped-on folder, ignoring drops on the folder itself.
        /// WinForms raises DragDrop only where DragOver left an effect other than None, so the
        /// target rules are not checked again here.
        /// </summary>
        private void treeList1_DragDrop(object sender, DragEventArgs e) {
            TreeList tree = sender as TreeList;
            TreeListHitInfo info = tree.CalcHitInfo(tree.PointToClient(new Point(e.X, e.Y)));
            if (info.Node == null)
                return;
            Guid mailfolderid = (Guid)info.Node.GetValue("FolderID");
            MailFolder mfolder = EmailApp.Instance.MailFolderDict[mailfolderid];
            if (CurrentMailFolderID == mailfolderid)
                return;

            if (CurrentMailFolder.IsImap) {
                //Imap behandeln
                MailAccount macc = CurrentImapAccount;
                if (CurrentMailFolder.IsImap && macc != null) {

                    // The wait cursor stays until Imap_ImapActionDone restores the default.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    MailFolder from = CurrentMailFolder;
                    MailFolder to = mfolder;


                    // After the IMAP move, both the source and the target folder are queued for a
                    // new receive so their lists match the server. If ImapWorker is already busy,
                    // no receive is started.
                    ImapHandler.DoMoveMails(from, to, SelectedMails, macc, true);

                    List<MailFolder> foldersToReceive = new List<MailFolder>();
                    foldersToReceive.Add(from);
                    foldersToReceive.Add(to);

                    ImapWorkerArgument argument = new ImapWorkerArgument(macc, foldersToReceive);

                    if (!ImapWorker.IsBusy) {
                        ImapWorker.RunWorkerAsync(argument);
                    }
                }
            }
            else {
                MailFolder from = CurrentMailFolder;
                MailFolder to = EmailApp.Instance.MailFolderDict[mailfolderid];
                // Local folders are moved by moveMailsToFolder without going through the worker.
                moveMailsToFolder(from, to);
            }

        }

        #endregion

        /// <summary>
        /// Disposes the designer components container before the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
