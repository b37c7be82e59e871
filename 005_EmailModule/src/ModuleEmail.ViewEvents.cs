/*
 * Handles events for the mail module's views: the folder tree, the mail grid, the progress of
 * sending and receiving, and the editor and read-only windows. Changing the tree focus saves the
 * old folder's layout, clears the quick search and loads the new folder's mails. The grid handlers
 * then read that folder's list, its unread set and filteredFiles. The mark-as-read timer stops on
 * each tree or row change and restarts only for a previewed mail. Receiver and sender events can
 * arrive on other threads, so each handler marshals itself onto the UI thread with Invoke before
 * touching controls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ModuleBase;
using EmailModule.Res;

namespace EmailModule
{
    /// <summary>The handlers the module's designer and constructor wire: folder tree, mail list, progress, editor windows.</summary>
    public partial class ModuleEmail
    {
        #region folder tree

        /// <summary>
        /// Gives null for a null node, a node without a Guid FolderID, or an ID not in
        /// MailFolderDict, so every caller can skip non-folder nodes with one check.
        /// </summary>
        private MailFolder FolderOf(TreeListNode node)
        {
            if (node == null)
                return null;
            object id = node.GetValue("FolderID");
            MailFolder folder;
            return id is Guid && EmailApp.Instance.MailFolderDict.TryGetValue((Guid)id, out folder) ? folder : null;
        }

        /// <summary>Unread mails of a folder: the unread set of a local folder, the count in list.unr of an IMAP folder.</summary>
        private static int UnreadCount(MailFolder folder)
        {
            // Runs on every repaint of a folder's name and style, so for IMAP folders list.unr is
            // read each time; a missing file or any failure counts as 0.
            if (!folder.IsImap)
                return folder.UnreadHash.Count;
            string path = Path.Combine(folder.PathAbsolute, "list.unr");
            try
            {
                return File.Exists(path) ? (int)Utility.deserializeIt(path) : 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Order matters here. First the old folder's layout is saved, but only if its list was
        /// loaded. Then a non-folder node ends the handler. Otherwise the timer, search and filter
        /// are reset before the mails are loaded, and a folder that still has no list is left
        /// without a layout or refresh.
        /// </summary>
        private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            MailFolder old = FolderOf(e.OldNode);
            if (old != null && old.EmailList != null)
                SaveLayout(old.FolderID);
            if (FolderOf(e.Node) == null)
                return;
            // Stops a pending mark-as-read from the previous folder's mail.
            timer.Stop();
            // a quick search belongs to its folder
            buttonEditSearchMails.Text = null;
            // A null filter turns off gridViewHorz_CustomRowFilter, so the new folder shows all of
            // its mails.
            filteredFiles = null;
            EmailApp.Instance.loadMailsInDictionary(CurrentMailFolderID);
            if (CurrentMailFolder.EmailList == null)
                return;
            SelectImapFolder();
            setGridLayout(CurrentMailFolderID);
            RefreshDisplay(CurrentMailFolderID);
            setMenuLayout(CurrentMailFolderID);
        }

        /// <summary>The icon of a folder (getImageListIndex): a special local folder, an IMAP account, any other.</summary>
        private void treeList1_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            // Nodes that are not folders keep their default image.
            if (FolderOf(e.Node) != null)
                e.NodeImageIndex = getImageListIndex(e.Node);
        }

        /// <summary>Shows the unread count beside the folder's name, e.g. "Inbox (3)".</summary>
        private void treeList1_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
            MailFolder folder = FolderOf(e.Node);
            // Only the FolderName column changes; with 0 unread mails the plain display name is
            // shown.
            if (folder == null || e.Column != FolderName)
                return;
            int unread = UnreadCount(folder);
            e.Value = unread > 0 ? folder.DisplayName + " (" + unread + ")" : folder.DisplayName;
        }

        /// <summary>Folders with unread mails are shown bold.</summary>
        private void treeList1_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            MailFolder folder = FolderOf(e.Node);
            // The bold font is derived from the node's own font, or the tree's when that is unset.
            if (folder != null && UnreadCount(folder) > 0)
                e.Appearance.Font = new Font(e.Appearance.Font ?? treeList1.Font, FontStyle.Bold);
        }

        /// <summary>A right click focuses the folder under the mouse and opens the folder menu.</summary>
        private void treeList1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            // A right click on an empty area does nothing; focusing the node first runs
            // FocusedNodeChanged, so the menu acts on that folder.
            TreeListNode node = treeList1.CalcHitInfo(e.Location).Node;
            if (node == null)
                return;
            treeList1.FocusedNode = node;
            showTreeContextMenu(treeList1.PointToScreen(e.Location));
        }

        /// <summary>
        /// Every collapse and expand saves the tree layout at once.
        /// </summary>
        private void treeList1_AfterCollapse(object sender, NodeEventArgs e)
        {
            SaveTreeLayout();
        }

        private void treeList1_AfterExpand(object sender, NodeEventArgs e)
        {
            SaveTreeLayout();
        }

        #endregion

        #region mail list

        private Email MailAt(object view, int rowHandle)
        {
            GridView gv = view as GridView;
            // Group rows have negative handles, so they and any sender other than a GridView give
            // null.
            return gv == null || rowHandle < 0 ? null : gv.GetRow(rowHandle) as Email;
        }

        private bool IsUnread(Email mail)
        {
            // IMAP folders use the mail's status; local folders use their unread set of file
            // names.
            return CurrentMailFolder.IsImap ? mail.Status == (int)EmailStatus.NotRead
                                            : CurrentMailFolder.UnreadHash.Contains(mail.FileName);
        }

        /// <summary>A double click opens the mail in its own window.</summary>
        private void gridControl1_DoubleClick(object sender, EventArgs e)
        {
            // Opens the focused mail in a read-only window; no grid row focused means nothing
            // happens.
            if (FocusedMail != null)
                ShowMailFormReadOnly(FocusedMail, CurrentMailFolder, MailDetail.Actions.New);
        }

        /// <summary>Del deletes the selected mails, K marks them read.</summary>
        private void gridControl1_ProcessGridKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The delete handler gets null event arguments; Handled keeps the grid from
                // handling the key itself.
                bbi_delete_ItemClick(sender, null);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.K)
            {
                MarkAsRead();
                e.Handled = true;
            }
        }

        /// <summary>The focused mail is shown in the preview, the buttons follow the selection; the mark-as-read timer starts again.</summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The timer stops on every row change and restarts only below. With the preview turned
            // off the handler returns before loading, so no mail is marked read by the timer.
            timer.Stop();
            // The menu is updated only when the tree focus is a folder.
            if (FolderOf(treeList1.FocusedNode) != null)
                setMenuLayout(CurrentMailFolderID);
            if (userLocalConfig.EmailSplitPanelOff)
                return;
            loadCompleteMail(FocusedMail, false);
            if (FocusedMail != null && userLocalConfig.EmailMarkAsReadTime > 0)
                timer.Start();
        }

        /// <summary>Unread mails are bold, categorized mails get their category's colour.</summary>
        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            Email mail = MailAt(sender, e.RowHandle);
            if (mail == null)
                return;
            if (IsUnread(mail))
                e.Appearance.Font = new Font(e.Appearance.Font ?? gridControl1.Font, FontStyle.Bold);
            // Any category other than None is read as a packed ARGB colour for the row's
            // background.
            if (mail.Category != (int)MailCategory.None)
                e.Appearance.BackColor = Color.FromArgb(mail.Category);
        }

        /// <summary>The date groups are titled "Today", "Yesterday", ... rather than by their order number.</summary>
        private void gridViewHorz_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            // Only groups whose value is an Email.DateGroups get the text from getStringFormGroup;
            // other groupings keep the grid's default text.
            object group = view == null ? null : view.GetGroupRowValue(e.RowHandle);
            if (info != null && group is Email.DateGroups)
                info.GroupText = getStringFormGroup((Email.DateGroups)group);
        }

        /// <summary>While a quick search is active only the mails it found are shown.</summary>
        private void gridViewHorz_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            if (filteredFiles == null || CurrentMailFolder.EmailList == null)
                return;
            // ListSourceRow indexes EmailList.Mails directly, so the grid's data must be that list
            // in the same order. Setting Handled replaces the grid's own filtering for the row.
            Email mail = CurrentMailFolder.EmailList.Mails[e.ListSourceRow];
            e.Visible = filteredFiles.Contains(mail.FileName);
            e.Handled = true;
        }

        /// <summary>A click on the status icon toggles read and unread.</summary>
        private void gridViewHorz_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // Only the two status columns toggle; Handled stops the grid from also processing the
            // click.
            if (e.Column != Status && e.Column != StatusVert)
                return;
            Email mail = MailAt(sender, e.RowHandle);
            if (mail == null)
                return;
            if (IsUnread(mail))
                MarkAsRead();
            else
                MarkAsUnRead();
            e.Handled = true;
        }

        /// <summary>The status column shows the mail's status icon.</summary>
        private void gridViewVert_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column != Status && e.Column != StatusVert)
                return;
            Email mail = MailAt(sender, e.RowHandle);
            if (mail == null)
                return;
            // An unread mail always gets the unread icon, whatever its status. The image is
            // centred: a 40-pixel cell and a 16-pixel image give a 12-pixel offset.
            Image img = IsUnread(mail) ? MailRes.email_icon_unread : getStatusImage(mail);
            if (img != null)
                e.Graphics.DrawImage(img, e.Bounds.X + (e.Bounds.Width - img.Width) / 2, e.Bounds.Y + (e.Bounds.Height - img.Height) / 2);
            e.Handled = true;
        }

        /// <summary>The row preview of the side-by-side list shows the subject.</summary>
        private void gridViewVert_CustomDrawRowPreview(object sender, RowObjectCustomDrawEventArgs e)
        {
            Email mail = MailAt(sender, e.RowHandle);
            if (mail == null)
                return;
            // An unset fore colour falls back to DimGray; the brush is disposed after drawing, and
            // Handled suppresses the default preview.
            using (Brush b = new SolidBrush(e.Appearance.ForeColor.IsEmpty ? Color.DimGray : e.Appearance.ForeColor))
                e.Graphics.DrawString(mail.Subject, e.Appearance.Font ?? gridControl1.Font, b, e.Bounds);
            e.Handled = true;
        }

        #endregion

        #region progress of send and receive

        private void MailReciever_NewMailsCounted(object sender, MailsCountedArgs e)
        {
            // Called from the receiving run's thread: it calls itself again on the UI thread
            // through Invoke and returns.
            if (InvokeRequired)
            {
                Invoke(new EventHandler<MailsCountedArgs>(MailReciever_NewMailsCounted), sender, e);
                return;
            }
            panelAddress.Visible = true;
            lblAddress.Text = e.MailAddress;
            progressBarControlReceive.Properties.Minimum = 0;
            // The bar's range is 0 to the number of mails counted for this address.
            progressBarControlReceive.Properties.Maximum = e.Count;
            progressBarControlReceive.Position = 0;
            progressBarControlReceive.Visible = true;
        }

        private void MailReciever_MailReceived(object sender, MailActionArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<MailActionArgs>(MailReciever_MailReceived), sender, e);
                return;
            }
            // Current is zero-based, so the first mail received (Current 0) sets the position to
            // 1.
            progressBarControlReceive.Position = e.Current + 1;
        }

        private void MailReciever_ReceivingComplete(object sender, IntDataEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<IntDataEventArgs>(MailReciever_ReceivingComplete), sender, e);
                return;
            }
            panelAddress.Visible = false;
            progressBarControlReceive.Visible = false;
            // Only the inbox view is reloaded; the tree refresh updates every folder's unread
            // count.
            if (CurrentMailFolderID == EmailApp.Instance.SpecialFolderKeys["inbox"])
            {
                RefreshDisplay(CurrentMailFolderID);
                gridControl1.RefreshDataSource();
            }
            treeList1.Refresh();
        }

        private void MailSender_MailsToSendCounted(object sender, MailsCountedArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<MailsCountedArgs>(MailSender_MailsToSendCounted), sender, e);
                return;
            }
            // One bar step per mail to send, from 0 to the count for this address.
            panelSend.Visible = true;
            lblSend.Text = Strings.SEND + " " + e.MailAddress;
            progressBarControlSend.Properties.Minimum = 0;
            progressBarControlSend.Properties.Maximum = e.Count;
            progressBarControlSend.Position = 0;
        }

        private void MailSender_MailSent(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(MailSender_MailSent), sender, e);
                return;
            }
            // Each sent mail moves the bar one step.
            progressBarControlSend.Position += 1;
        }

        /// <summary>The outbox and sent lists are shown anew; a mail too large for the server is reported.</summary>
        private void MailSender_SendingComplete(object sender, BoolDataEventRags e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<BoolDataEventRags>(MailSender_SendingComplete), sender, e);
                return;
            }
            panelSend.Visible = false;
            lblSend.Text = "";
            Guid id = CurrentMailFolderID;
            // Only an open outbox or sent folder is reloaded, since sending moves mails between
            // those two.
            if (id == EmailApp.Instance.SpecialFolderKeys["outbox"] || id == EmailApp.Instance.SpecialFolderKeys["sent"])
            {
                EmailApp.Instance.ReloadFolder(id);
                RefreshDisplay(id);
            }
            treeList1.Refresh();
            if (e.BoolData)
                XtraMessageBox.Show(Strings.ERR_SEND, Strings.SEND, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>While any run is busy the send/receive button shows its stop icon (it then cancels).</summary>
        private void BusyStateChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(BusyStateChanged), sender, e);
                return;
            }
            // Busy while any of the receive, send or IMAP runs is busy; the small and large glyphs
            // switch together.
            bool busy = EmailApp.Instance.MailReciever.Busy || EmailApp.Instance.MailSender.Busy || EmailApp.Instance.ImapSlave.Busy;
            bbi_sendReceive.Glyph = busy ? MailRes.sendReceive_stop_16 : MailRes.sendReceive_16;
            bbi_sendReceive.LargeGlyph = busy ? MailRes.sendReceive_stop_32 : MailRes.sendReceive_32;
        }

        #endregion

        #region editor and read-only windows

        private void mailView1_EmailLinkClicked(object sender, StringDataEventArgs e)
        {
            // A mail link in the preview opens a new mail addressed to it.
            ShowNewMailForm(e.Data);
        }

        private void mailView1_CreateContact(object sender, StringDataEventArgs e)
        {
            // Passes the address data on to this module's CreateContact subscribers, if any.
            if (CreateContact != null)
                CreateContact(this, e);
        }

        /// <summary>A mail the editor put into the outbox: the answered mail keeps its new status, the outbox is sent.</summary>
        private void newMail_MailCreated(object sender, MailEventArgs e)
        {
            // Saving the folder's list persists the status Send set on the answered mail. The
            // outbox is then reloaded so the new file shows, and sendMails sends it.
            if (e.Folder != null && e.Folder.EmailList != null)
                EmailApp.Instance.SaveList(e.Folder.EmailList);
            Guid outbox = EmailApp.Instance.SpecialFolderKeys["outbox"];
            EmailApp.Instance.ReloadFolder(outbox);
            if (CurrentMailFolderID == outbox)
                RefreshDisplay(outbox);
            else
                currentGridView.RefreshData();
            sendMails();
        }

        private void mailRO_MailActionClicked(object sender, MailEventArgs e)
        {
            // New opens an empty editor to the given address; the other actions open the editor
            // for that mail and folder.
            if (e.Action == MailDetail.Actions.New)
                ShowNewMailForm(e.Address);
            else
                ShowMailForm(e.Mail, e.Folder, e.Action);
        }

        /// <summary>The read-only window's mail is the focused one: it is deleted like from the list.</summary>
        private void mailRO_DeleteMailClicked(object sender, EventArgs e)
        {
            // The delete handler acts on the grid's selection; after it the read-only window
            // closes, if the sender is a Form.
            bbi_delete_ItemClick(sender, null);
            Form f = sender as Form;
            if (f != null)
                f.Close();
        }

        #endregion
    }
}
