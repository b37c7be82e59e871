/*
 * Synchronizes IMAP accounts into existing local mail folders on a BackgroundWorker and reports
 * progress through events. DoWork starts a run with a minute counter, and shallFetchMails uses
 * that counter to decide for each account whether to fetch. For each selectable server folder that
 * maps to a registered local folder, ReceiveAll downloads messages whose UIDs are not stored yet
 * and deletes local copies of messages gone from the server. It then refreshes the read state and
 * category of the mails that were already stored. For each folder it keeps the newest mail date
 * and an unread count in list.tme and list.unr. Busy is set before the worker starts and cleared
 * when it completes, and ReceivingComplete then reports the number of newly received mails, or 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Rebex.Net;
using System.IO;

namespace EmailModule {
    public class ImapSlave {
        BackgroundWorker worker;
        /// <summary>
        /// This event, ImapMailHandled, FolderChanged and FolderFinished are raised from the worker
        /// thread inside DoWork, so handlers that touch UI must marshal to it themselves.
        /// </summary>
        public event EventHandler<IntDataEventArgs> ImapMailsOnServerCounted;
        public event EventHandler<MailActionArgs> ImapMailHandled;
        public event EventHandler<ModuleBase.StringDataEventArgs> FolderChanged;
        public event EventHandler<ModuleBase.StringDataEventArgs> FolderFinished;
        /// <summary>
        /// Raised from the RunWorkerCompleted handler with the received count, or 0 after
        /// cancellation or error.
        /// </summary>
        public event EventHandler<IntDataEventArgs> ReceivingComplete;
        public event EventHandler BusyStateChanged;
        public bool Busy {
            get {
                return busy;
            }
            // BusyStateChanged fires only on an actual change, so assigning the same value again
            // is silent.
            set {
                if (value == busy) {
                    return;
                } else {
                    busy = value;
                    if (BusyStateChanged != null) {
                        BusyStateChanged(this, new EventArgs());
                    }
                }
            }
        }
        bool busy;
        public ImapSlave() {
            worker = new BackgroundWorker();
            // Cancellation support is needed for DoAbort's CancelAsync, which would otherwise
            // throw.
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }
        public void DoWork(int minute) {
            // Ignored while a run is in progress, so repeated timer ticks never start a second
            // run. The minute value reaches ReceiveAll as e.Argument.
            if (!worker.IsBusy) {
                Busy = true;
                worker.RunWorkerAsync(minute);
            }
        }
        public void DoAbort() {
            // Only requests cancellation. ReceiveAll checks CancellationPending after each message
            // and after each folder stage, so the message in progress is finished first.
            worker.CancelAsync();
        }
        internal void ReceiveAll(BackgroundWorker worker, DoWorkEventArgs e) {
            int minute = (int)e.Argument;
            bool fetch;
            int mailReceived = 0;
            // Iterates a copy of the account list so the loop survives accounts being added or
            // removed meanwhile. Accounts removed since the copy are skipped by the Contains
            // check.
            List<MailAccount> allAcc = getCurrentAccs();
            foreach (MailAccount acc in allAcc) {
                if (EmailApp.Instance.AccountList.Contains(acc)) {
                    if (acc.IsImap) {
                        fetch = shallFetchMails(acc, minute);
                        if (fetch) {
                            try {
                                Imap imap = EmailApp.GetImap(acc);
                                // A null client skips the account without any logging.
                                if (imap == null) {
                                    continue;
                                }
                                // Requests every folder of the account. Only selectable ones are
                                // processed below.
                                ImapFolderCollection rootFolders = imap.GetFolderList("", ImapFolderListMode.AllFolders, true);
                                foreach (ImapFolder rootFolder in rootFolders) {
                                    if (rootFolder.IsSelectable) {
                                        string dir = Path.Combine(EmailApp.Instance.MailDataRoot, acc.MailAddress);
                                        string accountDir = dir;
                                        string name = rootFolder.Name;
                                        // Turns the server hierarchy into a relative local path.
                                        // For example, "INBOX/Work" with delimiter "/" becomes
                                        // INBOX\Work under the account directory.
                                        name = name.Replace(acc.ImapDelimiter, "\\");
                                        dir = Path.Combine(dir, name);
                                        // Skips names that resolve outside the account directory,
                                        // for example through ".." segments, so the file reads and
                                        // deletes below stay inside it.
                                        if (!isInsideFolder(accountDir, dir)) {
                                            BLL.Trace.Tracer.WriteLine("ImapSlave_ReceiveAll(): folder outside account directory skipped: " + rootFolder.Name, BLL.Trace.Tracer.MessageTypes.DEBUG);
                                            continue;
                                        }
                                        // Only folders that already exist locally and are
                                        // registered through GetMailFolderByPath are synced.
                                        // Server folders without a local counterpart are not
                                        // created here.
                                        if (Directory.Exists(dir)) {
                                            MailFolder mf = EmailApp.Instance.GetMailFolderByPath(dir);
                                            if (mf != null) {
                                                // Fills MailFolderDict with this folder's stored
                                                // mails and UIDs, which the comparison against the
                                                // server list needs.
                                                EmailApp.Instance.loadMailsInDictionary(mf.FolderID);
                                                if (FolderChanged != null) {
                                                    FolderChanged(null, new ModuleBase.StringDataEventArgs(
                                                        string.Format(EmailModule.Res.Strings.IMAP_LOADHEADERS, mf.FolderName)));
                                                }
                                                HashSet<string> onlineList = new HashSet<string>();
                                                // Snapshot of stored UIDs taken before any download,
                                                // so mails added in this pass never become deletion
                                                // candidates below.
                                                List<string> offlineList = new List<string>(EmailApp.Instance.MailFolderDict[mf.FolderID].EmailList.Uids);
                                                imap.SelectFolder(mf.FolderName);
                                                ImapMessageCollection emails = imap.GetMessageList(ImapListFields.Envelope | ImapListFields.Flags);
                                                ImapMessageCollection downloads = new ImapMessageCollection();
                                                int totalCount = 0;
                                                int newCount = 0;
                                                // A difference of counts, not of UID sets. For
                                                // example, 120 on the server and 100 stored gives
                                                // 20. It is reported only when positive and only for
                                                // offline accounts.
                                                totalCount = emails.Count - offlineList.Count;
                                                if (acc.ImapOffline && totalCount > 0 && ImapMailsOnServerCounted != null) {
                                                    ImapMailsOnServerCounted(null, new IntDataEventArgs(totalCount));
                                                }
                                                
                                                //grab last unread number of folder
                                                string unreadPath = Path.Combine(mf.PathAbsolute, "list.unr");
                                                int lastUnread;
                                                try {
                                                    // A missing or unreadable unread file counts as 0.
                                                    lastUnread = (int)Utility.deserializeIt(unreadPath);
                                                } catch {
                                                    lastUnread = 0;
                                                }
                                                int tempUnread = 0;

                                                //grab last received date of folder
                                                string timePath = Path.Combine(mf.PathAbsolute, "list.tme");
                                                DateTime lastReceived;
                                                try {
                                                    // Without a stored date, DateTime.MinValue makes
                                                    // every downloaded mail count as received.
                                                    lastReceived = (DateTime)Utility.deserializeIt(timePath);
                                                } catch {
                                                    lastReceived = DateTime.MinValue;
                                                }
                                                DateTime newest = lastReceived;

                                                 // Server info for messages already stored locally,
                                                 // keyed by UID. It is used by the flag refresh
                                                 // below.
                                                 Dictionary<string, ImapMessageInfo> readStatList = new Dictionary<string, ImapMessageInfo>();

                                                ImapMessageSet set = new ImapMessageSet();
                                                // Unknown UIDs are queued both in set, used by the
                                                // online listing, and in downloads, used by the
                                                // offline loop. Known UIDs keep their info for the
                                                // flag refresh.
                                                foreach (ImapMessageInfo message in emails) {
                                                    onlineList.Add(message.UniqueId);
                                                    if (!offlineList.Contains(message.UniqueId)) {
                                                        set.Add(message.UniqueId);
                                                        downloads.Add(message);
                                                    } else {
                                                        readStatList.Add(message.UniqueId, message);
                                                    }
                                                }
                                                
                                                // ImapOffline selects getOfflineEmail per listed
                                                // message. Otherwise getOnlineEmail runs over a
                                                // second listing limited to the new UIDs, with
                                                // header, envelope and size fields.
                                                if (acc.ImapOffline) {
                                                    //message parts download
                                                    foreach (ImapMessageInfo message in downloads) {
                                                        try {
                                                            Email eMail = ImapHandler.getOfflineEmail(message, acc, imap, dir);
                                                            if (eMail == null) {
                                                                continue;
                                                            }
                                                            EmailApp.Instance.MailFolderDict[mf.FolderID].EmailList.Mails.Add(eMail);
                                                            // The UID is recorded from the Email here, but from
                                                            // the server info in the online branch.
                                                            EmailApp.Instance.MailFolderDict[mf.FolderID].EmailList.Uids.Add(eMail.Uid);
                                                            if (eMail.Date > newest) newest = eMail.Date;
                                                            // Drafts and sent folders never add to the received
                                                            // count. Only mails newer than the folder's last
                                                            // date count: with lastReceived at 10:00, a mail
                                                            // dated 09:30 is stored but not counted.
                                                            if (eMail.Date > lastReceived && acc.ImapDraftFolderName != mf.FolderName && acc.ImapSentFolderName != mf.FolderName) {
                                                                mailReceived++;
                                                            }
                                                            newCount++;
                                                            // Status 1 is unread, matching the flag mapping
                                                            // below, where answered is 2 and seen is 0.
                                                            if (eMail.Status == 1) {
                                                                tempUnread++;
                                                            }
                                                            if (ImapMailHandled != null) {
                                                                // Progress per stored mail as the pair (totalCount,
                                                                // newCount). The online branch raises no progress.
                                                                ImapMailHandled(null, new MailActionArgs(totalCount, newCount, mf.FolderID));
                                                            }
                                                        } catch (Exception x) {
                                                            // The message is skipped. If it failed before its
                                                            // UID was added, the next run downloads it again.
                                                            BLL.Trace.Tracer.WriteLine("ImapSlave_ReceiveAll_OfflineInnerLoop: " + x.Message, BLL.Trace.Tracer.MessageTypes.DEBUG);
                                                            continue;
                                                        }
                                                        // Cancellation takes effect only after a successful
                                                        // message, because the catch's continue and the null
                                                        // check bypass this check.
                                                        if (worker.CancellationPending) {
                                                            e.Cancel = true;
                                                            break;
                                                        }
                                                    }
                                                } else {
                                                    ImapMessageCollection onlines = imap.GetMessageList(set, ImapListFields.IdOnly | ImapListFields.Flags | ImapListFields.Envelope | ImapListFields.RfcHeader | ImapListFields.Rfc822Size);
                                                    foreach (ImapMessageInfo message in onlines) {
                                                        try {
                                                            Email eMail = ImapHandler.getOnlineEmail(message, acc, imap, dir);
                                                            if (eMail == null) {
                                                                continue;
                                                            }
                                                            EmailApp.Instance.MailFolderDict[mf.FolderID].EmailList.Mails.Add(eMail);
                                                            EmailApp.Instance.MailFolderDict[mf.FolderID].EmailList.Uids.Add(message.UniqueId);
                                                            if (eMail.Date > newest) newest = eMail.Date;
                                                            if (eMail.Date > lastReceived && acc.ImapDraftFolderName != mf.FolderName && acc.ImapSentFolderName != mf.FolderName) {
                                                                mailReceived++;
                                                            }
                                                            if (eMail.Status == 1) {
                                                                tempUnread++;
                                                            }
                                                        } catch (Exception x) {
                                                            BLL.Trace.Tracer.WriteLine("ImapSlave_ReceiveAll_OnlineInnerLoop: " + x.Message, BLL.Trace.Tracer.MessageTypes.DEBUG);
                                                            continue;
                                                        }
                                                        if (worker.CancellationPending) {
                                                            e.Cancel = true;
                                                            break;
                                                        }
                                                    }
                                                }

                                                //store last received date of folder
                                                try {
                                                    // newest only moves forward, so the stored date is
                                                    // the later of the old date and every mail fetched
                                                    // in this pass.
                                                    Utility.serializeIt(newest, timePath);
                                                } catch (Exception x) {
                                                    BLL.Trace.Tracer.WriteLine("ImapSlave_DoReceiveAll_write last received: " + x.Message, BLL.Trace.Tracer.MessageTypes.DEBUG);
                                                }
                                                
                                                //store current unread count of folder
                                                try {
                                                    // Running total: the old count plus this pass's new
                                                    // unread mails. It is replaced after the flag
                                                    // refresh below.
                                                    Utility.serializeIt(lastUnread + tempUnread, unreadPath);
                                                } catch (Exception x) {
                                                    BLL.Trace.Tracer.WriteLine("ImapSlave_DoReceiveAll_write unread list: " + x.Message, BLL.Trace.Tracer.MessageTypes.DEBUG);
                                                }

                                                // Saving before deletions keeps the downloads even
                                                // if the run is cancelled right after.
                                                EmailApp.Instance.SaveList(mf.EmailList);
                                                if (worker.CancellationPending) {
                                                    e.Cancel = true;
                                                    break;
                                                }

                                                // UIDs stored locally but missing from the server
                                                // listing. For example, stored {1,2,3} and server
                                                // {2,3,4} leaves {1}.
                                                HashSet<string> removeUid = new HashSet<string>(offlineList);
                                                removeUid.ExceptWith(onlineList);

                                                //remove deleted
                                                foreach (string uid in removeUid) {
                                                    try {
                                                        Email eMail = ImapHandler.getEmailFromList(EmailApp.Instance.MailFolderDict[mf.FolderID].EmailList.Mails, uid);
                                                        if (eMail == null) {
                                                            continue;
                                                        }
                                                        EmailApp.Instance.MailFolderDict[mf.FolderID].EmailList.Mails.Remove(eMail);
                                                        EmailApp.Instance.MailFolderDict[mf.FolderID].EmailList.Uids.Remove(eMail.Uid);
                                                        // Removes the mail's file in the folder directory
                                                        // after dropping it from both lists.
                                                        string w = Path.Combine(mf.PathAbsolute, eMail.FileName);
                                                        if (File.Exists(w)) {
                                                            File.Delete(w);
                                                        }
                                                    } catch (Exception x) {
                                                        BLL.Trace.Tracer.WriteLine("ImapSlave_ReceiveAll_RemoveInnerLoop: " + x.Message, BLL.Trace.Tracer.MessageTypes.DEBUG);
                                                        continue;
                                                    }
                                                    if (worker.CancellationPending) {
                                                        e.Cancel = true;
                                                        break;
                                                    }
                                                }
                                                EmailApp.Instance.SaveList(mf.EmailList);
                                                if (worker.CancellationPending) {
                                                    e.Cancel = true;
                                                    break;
                                                }

                                                //update flags
                                                int tempUnreadCount = 0;
                                                // Only mails stored before this pass appear in
                                                // readStatList, so newly downloaded ones keep the
                                                // status set on download.
                                                foreach (Email eMail in EmailApp.Instance.MailFolderDict[mf.FolderID].EmailList.Mails) {
                                                    try {
                                                        if (!readStatList.ContainsKey(eMail.Uid)) {
                                                            continue;
                                                        }
                                                        ImapMessageInfo info = readStatList[eMail.Uid];
                                                        // Flags are matched on their string form. Answered
                                                        // wins over Seen, so a mail that is both answered
                                                        // and seen gets Status 2.
                                                        string flags = info.Flags.ToString();
                                                        if (flags.Contains("Answered")) {
                                                            eMail.Status = 2;
                                                        } else if (flags.Contains("Seen")) {
                                                            eMail.Status = 0;
                                                        } else {
                                                            eMail.Status = 1;
                                                            tempUnreadCount++;
                                                        }
                                                        // The first keyword is the category if it parses as
                                                        // an int: ["3"] gives 3, while ["work"] or no
                                                        // keywords give 0.
                                                        string[] keywords = info.GetKeywords();
                                                        if (keywords.Length > 0) {
                                                            int category;
                                                            bool ok = int.TryParse(keywords[0], out category);
                                                            if (ok) {
                                                                eMail.Category = category;
                                                            } else {
                                                                eMail.Category = 0;
                                                            }
                                                        } else {
                                                            eMail.Category = 0;
                                                        }
                                                    } catch (Exception x) {
                                                        BLL.Trace.Tracer.WriteLine("ImapSlave_ReceiveAll_RefreshFlagsInnerLoop: " + x.Message, BLL.Trace.Tracer.MessageTypes.DEBUG);
                                                        continue;
                                                    }
                                                    if (worker.CancellationPending) {
                                                        e.Cancel = true;
                                                        break;
                                                    }
                                                }

                                                //store current unread count of folder
                                                try {
                                                    // Recomputed as unread among refreshed mails plus
                                                    // unread new downloads. This drops lastUnread,
                                                    // unlike the write above.
                                                    Utility.serializeIt(tempUnreadCount + tempUnread, unreadPath);
                                                } catch (Exception x) {
                                                    BLL.Trace.Tracer.WriteLine("ImapSlave_DoReceiveAll_write unread list: " + x.Message, BLL.Trace.Tracer.MessageTypes.DEBUG);
                                                }

                                                EmailApp.Instance.SaveList(mf.EmailList);
                                                if (FolderFinished != null) {
                                                    // Identifies the finished folder by its FolderID as
                                                    // a string.
                                                    FolderFinished(null, new ModuleBase.StringDataEventArgs(mf.FolderID.ToString()));
                                                }
                                                if (worker.CancellationPending) {
                                                    e.Cancel = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Also reached when cancellation breaks out of the folder loop.
                                // Any exception inside the loop lands in the catch below and the
                                // next account follows.
                                imap.Disconnect();
                            } catch (Exception x) {
                                BLL.Trace.Tracer.WriteLine("ImapSlave_ReceiveAll(): " + x.Message, BLL.Trace.Tracer.MessageTypes.DEBUG);
                            }
                            if (worker.CancellationPending) {
                                e.Cancel = true;
                                break;
                            }
                        }
                    }
                }
            }
            // Written even after cancellation. The completion handler checks Cancelled before
            // reading it.
            e.Result = mailReceived;
        }
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // Cleared first so BusyStateChanged and ReceivingComplete handlers already see the
            // worker idle, although IsBusy may still be true inside this handler.
            Busy = false;
            if (e.Cancelled || e.Error != null) {
                if (ReceivingComplete != null) {
                    ReceivingComplete(null, new IntDataEventArgs(0));
                }
                return;
            }
            try {
                // Reading Result throws InvalidOperationException if the run was cancelled. The
                // catch reports 0 in that case too.
                int result = (int)e.Result;
                if (ReceivingComplete != null) {
                    ReceivingComplete(null, new IntDataEventArgs(result));
                }
            } catch (InvalidOperationException) {
                if (ReceivingComplete != null) {
                    ReceivingComplete(null, new IntDataEventArgs(0));
                }
            }
        }
        private void worker_DoWork(object sender, DoWorkEventArgs e) {
            // ReceiveAll gets the worker to poll CancellationPending and the event args to set
            // Cancel and Result.
            BackgroundWorker worker = sender as BackgroundWorker;
            ReceiveAll(worker, e);
        }
        private bool shallFetchMails(MailAccount acc, int minute) {
            bool result = false;
            // Rules apply in order, and later ones override. With interval 5, minute 10 fetches
            // and minute 7 does not. ImapInterval 0 with ImapSynchAuto set throws
            // DivideByZeroException outside any try, ending the run with an error.
            if (acc.ImapSynchAuto && minute % acc.ImapInterval == 0) {
                result = true;
            }
            // -1 fetches every IMAP account regardless of settings.
            if (minute == -1) {
                result = true;
            }
            // Minute 1 depends only on ReceiveOnStart, even when the interval alone would have
            // fetched.
            if (minute == 1) {
                if (acc.ReceiveOnStart) {
                    result = true;
                } else {
                    result = false;
                }
            }
            return result;
        }
        List<MailAccount> getCurrentAccs() {
            // Shallow copy, so the run iterates a stable list of the same account objects.
            return new List<MailAccount>(EmailApp.Instance.AccountList);
        }
        private static bool isInsideFolder(string baseDir, string path) {
            try {
                // Normalizes both paths and requires the target to start with the base plus one
                // separator. A sibling like "Acc2" fails for base "Acc", and the base itself fails
                // too. Case is ignored.
                string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            } catch (Exception) {
                // Invalid path characters or other GetFullPath failures count as outside.
                return false;
            }
        }
    }
}
