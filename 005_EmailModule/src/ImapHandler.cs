/*
 * Keeps local IMAP folder lists in step with the server and performs moves and deletions there.
 * Receive walks the given folders one by one. It splits the server's UIDs into new and known ones,
 * downloads new mails either in full or as headers depending on the account's offline setting,
 * drops local mails whose UIDs are gone from the server, and refreshes status and category of
 * known mails from the server flags. Each folder's unread count and newest mail date live in small
 * serialised files beside the folder and are updated along the way. Progress is announced through
 * static events raised with a null sender, and Receive polls a BackgroundWorker for cancellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using ModuleBase;
using BLL;
using Rebex.Net;
using BLL.Trace;
using System.IO;

namespace EmailModule
{
    public partial class ImapHandler
    {
        /// <summary>
        /// Raised in offline mode with the number of mails expected to be downloaded for a folder,
        /// before the download starts.
        /// </summary>
        public static event EventHandler<IntDataEventArgs> ImapMailsOnServerCounted;
        /// <summary>
        /// Raised after each downloaded mail in offline mode, with the expected total, the number
        /// loaded so far and the folder ID.
        /// </summary>
        public static event EventHandler<MailActionArgs> ImapMailHandled;
        public static event EventHandler<IntDataEventArgs> ImapReceivingFinished;
        /// <summary>
        /// Carries a status text: Receive sends one per folder, and the move and delete methods
        /// send one at their start.
        /// </summary>
        public static event EventHandler<StringDataEventArgs> FolderChanged;
        public static event EventHandler ImapActionDone;
        /// <summary>
        /// Carries the folder ID as a string once a folder has been fully synchronised.
        /// </summary>
        public static event EventHandler<StringDataEventArgs> FolderFinished;

        /// <summary>
        /// Returns at once for non-IMAP accounts or when no connection is obtained. All folders
        /// share one connection. After the folder loop ends, whether it finished, was cancelled or
        /// failed, ImapReceivingFinished is raised and the connection is disconnected.
        /// </summary>
        internal static void Receive(List<MailFolder> folders, MailAccount acc, BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (!acc.IsImap)
                return;
            Imap i = EmailApp.GetImap(acc);
            if (i == null)
                return;
            // Counts, across all folders, the new mails dated after the folder's stored newest
            // date, leaving out the account's draft and sent folders.
            int count = 0;
            try
            {
                foreach (MailFolder folder in folders)
                {
                    ImapFolderInfo fInfo = null;
                    try
                    {
                        // This throws for a folder that no longer exists on the server; that
                        // folder is skipped and the rest continue.
                        fInfo = i.GetFolderInfo(folder.FolderName);
                    }
                    catch //if folder doesn't exist anymore
                    {
                        continue;
                    }
                    // Folders that cannot be selected are passed over.
                    if (fInfo.IsSelectable)
                    {
                        // The folder's entry in MailFolderDict is read right after this call.
                        EmailApp.Instance.loadMailsInDictionary(folder.FolderID);
                        //inform GUI about changed folder//
                        if (FolderChanged != null)
                            FolderChanged(null, new StringDataEventArgs(string.Format(Res.Strings.IMAP_LOADHEADERS, folder.FolderName)));

                        HashSet<string> serverUidSet = new HashSet<string>();
                        // This is the folder's live UID set, not a copy. Mails added below also
                        // add their UIDs to it, which is why the split into new and known mails
                        // finishes before any download starts.
                        HashSet<string> localUidSet = EmailApp.Instance.MailFolderDict[folder.FolderID].EmailList.Uids;

                        i.SelectFolder(folder.FolderName);

                        //get all mailinfos on imap-server
                        ImapMessageCollection imapList = i.GetMessageList(ImapListFields.UniqueId | ImapListFields.Flags);
                        ImapMessageCollection newList = new ImapMessageCollection();

                        //count for progress
                        int mailCountOnServer = 0;
                        int mailCountLoaded = 0;

                        // An estimate of the mails to download: 120 on the server and 100 local
                        // gives 20. When local mails have been deleted on the server this can be
                        // off or negative, and a value of zero or less raises no event.
                        mailCountOnServer = imapList.Count - localUidSet.Count;
                        if (acc.ImapOffline && mailCountOnServer > 0)
                        {
                            if (ImapMailsOnServerCounted != null)
                                ImapMailsOnServerCounted(null, new IntDataEventArgs(mailCountOnServer));
                        }
                        //unread
                        string unreadPath = Path.Combine(folder.PathAbsolute, "list.unr");
                        int unread = 0;
                        try
                        {
                            // The stored unread count; a missing or unreadable file counts as 0.
                            unread = (int)Utility.deserializeIt(unreadPath);
                        }
                        catch
                        {
                            unread = 0;
                        }
                        int unreadOnServer = 0;

                        //last
                        string lastPath = Path.Combine(folder.PathAbsolute, "list.tme");
                        DateTime last;
                        try
                        {
                            // The newest mail date stored by the last pass; without that file,
                            // every new mail counts as newer.
                            last = (DateTime)Utility.deserializeIt(lastPath);
                        }
                        catch
                        {
                            last = DateTime.MinValue;
                        }
                        DateTime newest = last;

                        // synchroList keeps the server info of mails already known locally, keyed
                        // by UID, for the flag refresh below; synchroSet collects the UIDs still
                        // to fetch.
                        Dictionary<string, ImapMessageInfo> synchroList = new Dictionary<string, ImapMessageInfo>();
                        ImapMessageSet synchroSet = new ImapMessageSet();
                        foreach (ImapMessageInfo msg in imapList)
                        {
                            //add every uid in the list of all mailuids on server
                            serverUidSet.Add(msg.UniqueId);
                            //if mail is not in the localslist, add it to the new mails
                            if (!localUidSet.Contains(msg.UniqueId))
                            {
                                synchroSet.Add(msg.UniqueId);
                                newList.Add(msg);
                            }
                            else
                            {
                                synchroList.Add(msg.UniqueId, msg);
                            }
                        }
                        //----------------------synchronize offline files---------------------//
                        if (acc.ImapOffline)
                        {
                            //download and save new mails
                            foreach (ImapMessageInfo msg in newList)
                            {
                                try
                                {
                                    // A null result means building the mail failed, so it is
                                    // skipped without being added or counted.
                                    Email mail = getOfflineEmail(msg, acc, i, folder.PathAbsolute);
                                    if (mail == null)
                                        continue;
                                    //add mail into list of actual folder
                                    EmailApp.Instance.MailFolderDict[folder.FolderID].EmailList.Mails.Add(mail);
                                    EmailApp.Instance.MailFolderDict[folder.FolderID].EmailList.Uids.Add(mail.Uid);
                                    if (mail.Date > newest) newest = mail.Date;
                                    // A mail counts as new for the account only if it is newer
                                    // than the last pass and not in the draft or sent folder.
                                    if (mail.Date > last &&
                                        (acc.ImapDraftFolderName != folder.FolderName && acc.ImapSentFolderName != folder.FolderName))
                                    {
                                        count++;
                                    }
                                    mailCountLoaded++;

                                    if (mail.Status == (int)EmailStatus.NotRead)
                                    {
                                        unreadOnServer++;
                                    }
                                    if (ImapMailHandled != null)
                                        ImapMailHandled(null, new MailActionArgs(mailCountOnServer, mailCountLoaded, folder.FolderID));
                                }
                                catch (Exception er)
                                {
                                    Tracer.WriteLine("ImapHandler_Receive_OfflineInnerLoop: " + er.Message);
                                    continue;
                                }

                                // Cancellation ends only this inner loop; the check after the list
                                // is saved then leaves the folder loop as well.
                                if (worker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            //download mail headers
                            ImapMessageCollection synchroInfo = i.GetMessageList(synchroSet,
                                                            ImapListFields.Subject | ImapListFields.Date | ImapListFields.To | ImapListFields.MessageSize | ImapListFields.UniqueId | ImapListFields.From | ImapListFields.Flags | ImapListFields.HasAttachment);
                            //save new mails in newMailsList
                            foreach (ImapMessageInfo msg in synchroInfo)
                            {
                                try
                                {
                                    Email newMail = getOnlineEmail(msg, acc, i, folder.PathAbsolute);
                                    if (newMail == null)
                                        continue;
                                    //add mail into list of actual folder
                                    EmailApp.Instance.MailFolderDict[folder.FolderID].EmailList.Mails.Add(newMail);
                                    EmailApp.Instance.MailFolderDict[folder.FolderID].EmailList.Uids.Add(msg.UniqueId);
                                    if (newMail.Date > newest) newest = newMail.Date;
                                    if (newMail.Date > last &&
                                        (acc.ImapDraftFolderName != folder.FolderName &&
                                         acc.ImapSentFolderName != folder.FolderName))
                                    {
                                        count++;
                                    }

                                    if (newMail.Status == (int)EmailStatus.NotRead)
                                    {
                                        unreadOnServer++;
                                    }
                                }
                                catch (Exception er)
                                {
                                    Tracer.WriteLine("ImapHandler_Receiver_OnlineInnerLoop: " + er.Message);
                                    continue;
                                }
                                if (worker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    break;
                                }
                            }
                        }

                        try
                        {
                            // The date of the newest mail fetched: the next pass counts only mails after it.
                            Utility.serializeIt(newest, lastPath);
                        }
                        catch (Exception exc)
                        {
                            Tracer.WriteLine("ImapHandler_DoReceive_write last received: " + exc.Message);
                        }
                        try
                        {
                            // First write of the unread count: the stored count plus the new
                            // unread mails, e.g. 4 stored and 2 new unread gives 6. It is
                            // rewritten after the flag refresh below.
                            Utility.serializeIt(unread + unreadOnServer, unreadPath);
                        }
                        catch (Exception exc)
                        {
                            Tracer.WriteLine("ImapHandler_DoReceive_write unread list: " + exc.Message);
                        }
                        // Saving here keeps the new mails even if the steps below are cancelled.
                        EmailApp.Instance.SaveList(folder.EmailList);
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }

                        //remove deleted mails on client
                        HashSet<string> removeList = new HashSet<string>(localUidSet);
                        removeList.ExceptWith(serverUidSet);
                        foreach (string uid in removeList)
                        {
                            try
                            {
                                Email m = getEmailFromList(EmailApp.Instance.MailFolderDict[folder.FolderID].EmailList.Mails, uid);
                                if (m == null)
                                    continue;
                                EmailApp.Instance.MailFolderDict[folder.FolderID].EmailList.Mails.Remove(m);
                                EmailApp.Instance.MailFolderDict[folder.FolderID].EmailList.Uids.Remove(m.Uid);
                                string path = System.IO.Path.Combine(folder.PathAbsolute, m.FileName);
                                // The file is deleted only if it exists, so mails with no saved
                                // file pass through as well.
                                if (File.Exists(path))
                                    File.Delete(path);
                            }
                            catch (Exception er)
                            {
                                Tracer.WriteLine("ImapHandler_Receive_RemoveInnerLoop: " + er.Message);
                                continue;
                            }
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                break;
                            }
                        }
                        EmailApp.Instance.SaveList(folder.EmailList);
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }

                        //refresh flags
                        unread = 0;
                        //update unreadlist (mails could be deleted on client) and refresh of flags//
                        foreach (Email m in EmailApp.Instance.MailFolderDict[folder.FolderID].EmailList.Mails)
                        {
                            try
                            {
                                // Mails downloaded in this pass are not in synchroList and keep
                                // the status they were built with; their unread ones are already
                                // counted in unreadOnServer.
                                if (!synchroList.ContainsKey(m.Uid))
                                    continue;
                                ImapMessageInfo oldInfo = synchroList[m.Uid];
                                //check flags
                                string flags = oldInfo.Flags.ToString();
                                // Same rules as when a mail is built: Answered wins over Seen, and
                                // only an integer first keyword sets the category.
                                if (flags.Contains("Answered"))
                                {
                                    m.Status = (int)EmailStatus.Repond;
                                }
                                else if (flags.Contains("Seen"))
                                {
                                    m.Status = (int)EmailStatus.Read;
                                }
                                else
                                {
                                    m.Status = (int)EmailStatus.NotRead;
                                    unread++;
                                }
                                //get categorie
                                string[] keywords = oldInfo.GetKeywords();
                                if (keywords.Length > 0)
                                {
                                    int category;
                                    bool parsed = int.TryParse(keywords[0], out category);
                                    if (parsed)
                                    {
                                        m.Category = category;
                                    }
                                    else
                                    {
                                        m.Category = (int)MailCategory.None;
                                    }
                                }
                                else
                                {
                                    m.Category = (int)MailCategory.None;
                                }
                            }
                            catch (Exception er)
                            {
                                Tracer.WriteLine("ImapHandler_Receiver_RefreshFlagsInnerLoop: " + er.Message);
                                continue;
                            }

                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                break;
                            }
                        }

                        try
                        {
                            // Final unread count: unread known mails plus unread new mails, e.g. 3
                            // + 2 = 5.
                            Utility.serializeIt(unread + unreadOnServer, unreadPath);
                        }
                        catch (Exception exc)
                        {
                            Tracer.WriteLine("ImapSlave_DoReceiveAll_write unread list: " + exc.Message);
                        }
                        EmailApp.Instance.SaveList(folder.EmailList);
                        if (FolderFinished != null)
                        {
                            FolderFinished(null, new StringDataEventArgs(folder.FolderID.ToString()));
                        }
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // A failure outside the per-mail loops ends the whole pass, including any
                // remaining folders.
                Tracer.WriteLine("ImapHandler_Receive(): " + er.Message);
            }

            // Raised once for the whole pass, after the folder loop ends for any reason.
            if (ImapReceivingFinished != null)
                ImapReceivingFinished(null, new IntDataEventArgs(0));

            i.Disconnect();
        }

        /// <summary>
        /// Copies the selected mails to folderTo on the server, and deletes them from folderFrom if
        /// delete is set. When delete is set, the local list, search index, unread count and offline
        /// files are changed before the server call, so a server error leaves the local side already updated.
        /// </summary>
        internal static void DoMoveMails(MailFolder folderFrom, MailFolder folderTo,
 List<Email> selectedMails, MailAccount acc, bool delete)
        {
            Imap i = EmailApp.GetImap(acc);
            //inform GUI about changed folder//
            if (FolderChanged != null)
                FolderChanged(null, new StringDataEventArgs(Res.Strings.IMAP_MOVEMAILS));
            try
            {
                try
                {
                    // If either folder is missing on the server, nothing is changed and no
                    // completion event is raised.
                    i.GetFolderInfo(folderFrom.FolderName);
                }
                catch
                {
                    return;
                }

                try
                {
                    i.GetFolderInfo(folderTo.FolderName);
                }
                catch
                {
                    return;
                }
                i.SelectFolder(folderFrom.FolderName);
                ImapMessageSet mails = new ImapMessageSet();

                string unreadPath = Path.Combine(folderFrom.PathAbsolute, "list.unr");
                int unread = 0;
                try
                {
                    unread = (int)Utility.deserializeIt(unreadPath);
                }
                catch
                {
                    unread = 0;
                }

                // Every selected UID is collected for the server call. The local removal, index
                // removal, unread decrement and file deletion happen only when delete is set.
                foreach (Email m in selectedMails)
                {
                    mails.Add(m.Uid);
                    if (!delete)
                        continue;
                    EmailApp.Instance.MailFolderDict[folderFrom.FolderID].EmailList.Mails.Remove(m);
                    EmailApp.Instance.MailFolderDict[folderFrom.FolderID].EmailList.Uids.Remove(m.Uid);
                    EmailApp.Instance.fileSearcher.RemoveFile(folderFrom.PathAbsolute, m.FileName);
                    if (m.Status == (int)EmailStatus.NotRead)
                    {
                        unread--;
                    }
                    if (acc.ImapOffline)
                    {
                        string path = Path.Combine(folderFrom.PathAbsolute, m.FileName);
                        if (File.Exists(path))
                            File.Delete(path);
                    }
                }
                EmailApp.Instance.SaveList(folderFrom.EmailList);
                // The count is clamped at 0: with 2 recorded and 3 unread mails removed it would
                // be -1, so 0 is stored.
                if (unread < 0)
                    unread = 0;
                try
                {
                    Utility.serializeIt(unread, unreadPath);
                }
                catch (Exception exc)
                {
                    Tracer.WriteLine("ImapHandler_DoMoveMails_write unread list: " + exc.Message);
                } 
                // The copy comes before the delete, so if the copy throws, nothing is deleted on
                // the server.
                i.CopyMessage(mails, folderTo.FolderName);
                if (delete)
                {
                    i.DeleteMessage(mails);
                    // DeleteMessage marks the messages as deleted, and Purge then removes the
                    // marked messages from the folder.
                    i.Purge();
                }
                i.Disconnect();
                if (ImapActionDone != null)
                    ImapActionDone(null, new EventArgs());
            }
            catch (Exception er)
            {
                Tracer.WriteLine("ImapHandler_DoMoveMails: " + er.Message);
            }
        }

        /// <summary>
        /// Removes the selected mails locally first (list, UID set, search index, unread count,
        /// offline files), then deletes and purges them on the server. If the server step throws,
        /// the local changes remain and the error is only traced.
        /// </summary>
        internal static void DoDeleteMails(MailFolder currentMailFolder,
                   List<Email> selectedMails, MailAccount acc)
        {
            //inform GUI about changed folder//
            if (FolderChanged != null)
                FolderChanged(null, new StringDataEventArgs(Res.Strings.IMAP_DELETEMAILS));

            try
            {
                Imap i = EmailApp.GetImap(acc);

                try
                {
                    // A missing folder ends the call before any local change and without the
                    // completion event.
                    i.GetFolderInfo(currentMailFolder.FolderName);
                }
                catch
                {
                    return;
                }

                i.SelectFolder(currentMailFolder.FolderName);
                ImapMessageSet mails = new ImapMessageSet();

                string unreadPath = Path.Combine(currentMailFolder.PathAbsolute, "list.unr");
                int unread = 0;
                try
                {
                    unread = (int)Utility.deserializeIt(unreadPath);
                }
                catch
                {
                    unread = 0;
                }

                foreach (Email m in selectedMails)
                {
                    mails.Add(m.Uid);
                    EmailApp.Instance.MailFolderDict[currentMailFolder.FolderID].EmailList.Mails.Remove(m);
                    EmailApp.Instance.MailFolderDict[currentMailFolder.FolderID].EmailList.Uids.Remove(m.Uid);
                    EmailApp.Instance.fileSearcher.RemoveFile(currentMailFolder.PathAbsolute, m.FileName);
                    if (m.Status == (int)EmailStatus.NotRead)
                    {
                        unread--;
                    }
                    if (acc.ImapOffline)
                    {
                        string path = Path.Combine(currentMailFolder.PathAbsolute, m.FileName);
                        if (File.Exists(path))
                            File.Delete(path);
                    }
                }
                EmailApp.Instance.SaveList(currentMailFolder.EmailList);
                // Clamped at 0, as in DoMoveMails, when more unread mails are removed than were
                // recorded.
                if (unread < 0)
                    unread = 0;

                try
                {
                    Utility.serializeIt(unread, unreadPath);
                }
                catch (Exception exc)
                {
                    Tracer.WriteLine("ImapHandler_DoDeleteMails_write unread list: " + exc.Message);
                }
                
                i.DeleteMessage(mails);
                i.Purge();
                i.Disconnect();
                if (ImapActionDone != null)
                    ImapActionDone(null, new EventArgs());
            }
            catch (Exception er)
            {
                Tracer.WriteLine("ImapHandler_DoDelete(): " + er.Message);
            }
        }
    }
}
