/*
 * Downloads new POP3 mail on a background thread into the local inbox and applies mail rules to
 * each message. Receive starts a worker running DoReceive. For each non-IMAP account that is due,
 * DoReceive logs in, lists the server's messages, keeps those whose unique IDs the account has not
 * yet recorded, and passes each one to downloadMail. downloadMail saves the message into the inbox
 * and then runs one matching rule's actions, which may copy it, forward it or move it. The pop,
 * cancelled and moreWorkToDo fields are shared between the worker and calls made from other
 * threads.
 */
using System;
using System.Threading;
using Rebex.Mime.Headers;
using Rebex.Net;
using Rebex.Mail;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EmailModule.Res;
using BLL.Trace;
using EmailModule.Rules;

namespace EmailModule
{
    public class MailReceiver
    {
        /// <summary>
        /// A thread that has finished cannot be started again, so Receive creates a new one unless
        /// this one is Suspended.
        /// </summary>
        private Thread worker;
        /// <summary>
        /// Set when Receive is called during a run. DoReceive then makes one extra pass with its
        /// own minute value, so any number of overlapping calls collapse into a single rerun.
        /// </summary>
        private bool moreWorkToDo;
        /// <summary>
        /// Counts successful downloads. Only Receive resets it, so a queued rerun adds to the same
        /// total that ReceivingComplete reports.
        /// </summary>
        private int downLoadedMails;
        /// <summary>
        /// Set by AbortMission and read by the worker after each mail and after each account.
        /// DoReceive clears it when it finishes.
        /// </summary>
        private bool cancelled;
        /// <summary>
        /// Connection for the account being fetched. loginPop replaces it for each account, and
        /// AbortMission aborts whatever connection it currently holds.
        /// </summary>
        private Pop3 pop;

        public event EventHandler<MailsCountedArgs> NewMailsCounted;

        public event EventHandler<MailActionArgs> MailReceived;

        public event EventHandler<IntDataEventArgs> ReceivingComplete;

        public event EventHandler BusyStateChanged;

        private bool busy;

        public bool Busy
        {
            get { return busy; }
            // The event fires only when the value actually changes. DoReceive sets this property,
            // so handlers run on the worker thread and UI code must marshal to its own thread.
            set
            {
                if (value == busy)
                    return;

                busy = value;

                if (BusyStateChanged != null)
                    BusyStateChanged(this, new EventArgs());
            }
        }

        public MailReceiver() { }

        public void Receive()
        {
            // -1 marks a manual request, for which shallFetchMails fetches every POP account
            // regardless of its schedule.
            Receive(-1);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="downloadMinute">Interval</param>
        public void Receive(int downloadMinute)
        {
            // In any case: if worker is doing some work, start it again after it is finished
            if (Busy)
            {
                this.moreWorkToDo = true;
                return;
            }

            // Unlike the busy case, a request made while the receiver is locked is dropped, not
            // queued.
            if (EmailApp.Instance.ReceiverLocked)
                return;

            downLoadedMails = 0;

            cancelled = false;
            if (worker == null || worker.ThreadState != ThreadState.Suspended)
                worker = new Thread(new ParameterizedThreadStart(DoReceive));

            // The minute value is boxed for ParameterizedThreadStart and unboxed as an int in
            // DoReceive.
            worker.Start(downloadMinute);
        }

        private void DoReceive(object minuteObject)
        {
            int minute = (int)minuteObject;
            Busy = true;

            try
            {
                // ACCOUNTS
                Guid inboxKey = EmailApp.Instance.SpecialFolderKeys["inbox"];
                // The inbox mails are loaded into memory first, because doDownloadInInbox adds to
                // the inbox's EmailList and moveMail removes from it.
                EmailApp.Instance.loadMailsInDictionary(inboxKey);
                List<MailAccount> accountList = EmailApp.Instance.AccountList;
                foreach (MailAccount acc in accountList)
                {
                    if (acc.IsImap)
                        continue;

                    bool shallFetch = shallFetchMails(acc, minute);

                    if (shallFetch)
                    {
                        try
                        {
                            // loginPop has already logged the error and shown it, so catching it
                            // here skips only this account.
                            this.loginPop(acc);
                        }
                        catch
                        {
                            continue;
                        }

                        // Listing with full headers gives each message's UniqueId and
                        // SequenceNumber, which are needed for filtering and fetching.
                        Pop3MessageCollection messages = pop.GetMessageList(Rebex.Net.Pop3ListFields.FullHeaders);

                        // Example: the server lists 5 messages and 3 of their UniqueIds are
                        // already recorded, so the sequence numbers of the other 2 are returned.
                        List<int> newMessageSeqNrList = this.getNewSequenceNrList(messages, acc);

                        if (NewMailsCounted != null)
                        {
                            // Raised even when the count is 0. In that case the loop below does
                            // nothing, but the bookkeeping steps after it still run.
                            NewMailsCounted(this, new MailsCountedArgs(newMessageSeqNrList.Count, acc.MailAddress));
                        }

                        try
                        {
                        foreach (int seqNr in newMessageSeqNrList)
                        {
                            bool isOkay = downloadMail(seqNr, acc, pop);
                            
                            // Raised before the counter is incremented. With 3 new mails, the
                            // first event carries (3, 0), so the reported count lags one behind.
                            if (MailReceived != null)
                                    MailReceived(this, new MailActionArgs(newMessageSeqNrList.Count, downLoadedMails, Guid.Empty));

                            // A message that could not be fetched, or that a Delete rule sent to
                            // trash, is not counted.
                            if (isOkay)
                                downLoadedMails++;

                            // Cancellation is checked only between mails, so the mail in progress
                            // always finishes.
                            if (cancelled)
                                break;
                        }
                        }
                        catch (Exception e)
                        {
                            // Any error in the batch ends the loop for this account, including one
                            // caused by AbortMission aborting a transfer. The saving, folder
                            // update and logout below still run.
                            Tracer.WriteLine("MailReceiver_DoReceive(): " + e.Message, Tracer.MessageTypes.Error);
                        }

                        // The downloaded-ID set is persisted after the batch, including when it
                        // was cut short by cancel or an error, so IDs already recorded are not fetched again.
                        acc.saveDownloadedList();

                        EmailApp.Instance.UpdateFolder(inboxKey);

                        Tracer.WriteLine("Inbox aktualisiert", Tracer.MessageTypes.Information);

                        Guid inboxFolderKey = EmailApp.Instance.SpecialFolderKeys["inbox"];
                        // The inbox unread set is written once per account after the batch. This
                        // covers the names added by doDownloadInInbox and those removed by
                        // moveMail or by mark-read rules.
                        string pathUnreadInbox = Path.Combine(EmailApp.Instance.MailFolderDict[inboxFolderKey].PathAbsolute, "list.uhs");
                        Utility.serializeIt(EmailApp.Instance.MailFolderDict[inboxFolderKey].UnreadHash, pathUnreadInbox);

                        this.logoutPop();

                        // Once cancelled, the remaining accounts are skipped. The current account
                        // has already been saved and logged out.
                        if (cancelled)//user clicked the send/receive cancel button
                            break;
                    }
                }
            }
            catch (Pop3Exception)
            {
                // A Pop3Exception that escapes the per-mail try, for example from GetMessageList,
                // ends the whole pass and is logged as an abort.
                BLL.Trace.Tracer.WriteLine("MailReceiver_DoReceive(): Aborted", Tracer.MessageTypes.Information);
            }
            catch(Exception e)
            {
                // Any other error also ends the pass, so accounts after the failing one are not
                // fetched this time.
                BLL.Trace.Tracer.WriteLine("MailReceiver_DoReceive(): " + e.ToString(), Tracer.MessageTypes.Error);
            }

            if (moreWorkToDo)
            {
                moreWorkToDo = false;
                // The rerun happens while Busy is still true, so Receive calls made during it only
                // set the flag again.
                DoReceive(minuteObject);
            }

            this.Busy = false;
            this.cancelled = false;
            if (ReceivingComplete != null)
                ReceivingComplete(this, new IntDataEventArgs(downLoadedMails));
        }

        /// <summary>
        /// Example with PopGetAutomatically set and PopInterval 5: minute 10 gives 10 % 5 == 0, so
        /// the account is fetched, while minute 7 is not. Minute -1 always fetches. Minute 1
        /// ignores the interval and follows ReceiveOnStart alone, so even an account with interval
        /// 1 is skipped at minute 1 unless ReceiveOnStart is set. With PopInterval 0 and automatic
        /// fetching on, the modulo throws DivideByZeroException, which DoReceive's general catch
        /// logs, ending that pass.
        /// </summary>
        private bool shallFetchMails(MailAccount acc, int minute)
        {
            bool shallDo = false;

            if (acc.PopGetAutomatically && (minute % acc.PopInterval) == 0)
            {
                shallDo = true;
            }

            if (minute == -1)
            {
                shallDo = true;
            }

            if (minute == 1)
            {
                if (acc.ReceiveOnStart)
                    shallDo = true;
                else
                    shallDo = false;

            }
            
            return shallDo;
        }

        private void loginPop(MailAccount acc)
        {
            try
            {
                // Each login creates a new client, which logoutPop disposes.
                pop = new Pop3();
                // Implicit security starts TLS as soon as the connection opens, instead of
                // upgrading it after connecting.
                if (acc.PopSecure)
                    pop.Connect(acc.PopServer, acc.PopPort, null, Pop3Security.Implicit);
                else
                    pop.Connect(acc.PopServer, acc.PopPort);

                Pop3Authentication[] methods = pop.GetSupportedAuthenticationMethods();
                // The first method the server advertises is used. If the server lists none, the
                // default Login overload is used.
                if (methods.Length > 0)
                    pop.Login(acc.PopUsername, acc.PopPassword, methods[0]);
                else
                    pop.Login(acc.PopUsername, acc.PopPassword);
            }
            catch (Exception e)
            {
                BLL.Trace.Tracer.WriteLine("MailReceiver_loginPop(): " + e.ToString(), Tracer.MessageTypes.Error);
                // This message box is shown from the worker thread, so it does not come from the
                // UI thread's message loop.
                XtraMessageBox.Show(Strings.ERR_LOGIN + "\n" + Strings.ERR_MESSAGE + "\n\n" + e.Message,
                                    Strings.ERR_ACCOUNT + acc.AccountName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);


                // Rethrown so that DoReceive skips this account.
                throw e;
            }
        }

        private void logoutPop()
        {
            try
            {
                // Failures during disconnect or dispose are only logged, so the next account is
                // still processed.
                pop.Disconnect();

                pop.Dispose();
            }
            catch (Exception e)
            {
                Tracer.WriteLine("MailReceiver_logoutPop(): " + e.Message, Tracer.MessageTypes.FatalError);
            }
        }

        private List<int> getNewSequenceNrList(Pop3MessageCollection messages, MailAccount acc)
        {
            // Filtering uses UniqueId because POP3 sequence numbers are valid only for one
            // session, while unique IDs stay the same across sessions.
            HashSet<String> downloadedMails = acc.DownloadedMails;
            List<Int32> retListe = new List<Int32>();

            foreach (Pop3MessageInfo info in messages)
            {
                if (!downloadedMails.Contains(info.UniqueId))
                {
                    retListe.Add(info.SequenceNumber);
                }
            }

            return retListe;
        }

        //returns false if mail is no longer on the server or deleted by a rule
        private bool downloadMail(int seqNr, MailAccount acc, Pop3 pop)
        {
            bool retVal = true;

            // Fetched only to obtain the UniqueId, which is recorded at the end.
            Pop3MessageInfo info = pop.GetMessageInfo(seqNr, Pop3ListFields.FullHeaders);
            // Named after the account number plus a new GUID, so names do not collide within a
            // folder.
            string filename = acc.AccountNr + "_" + Guid.NewGuid() + ".eml";

            MailMessage riceveMsg = new MailMessage();
            try
            {
                riceveMsg = pop.GetMailMessage(seqNr);
            }
            catch (Exception e)
            {
                BLL.Trace.Tracer.WriteLine("MailReceiver_downloadMail; Mail wohl nicht mehr da... " + e.Message, Tracer.MessageTypes.FatalError);
                // Returns before the UniqueId is recorded, so the message is tried again on the
                // next run if the server still lists it.
                return false;
            }

            //Download im Inbox
            Email mail = this.doDownloadInInbox(riceveMsg, filename);

            //realize rules
            if (EmailApp.Instance.RulesList.Count > 0)
            {
                // Only the single rule returned by checkAllRules is applied.
                MailRule rule = RulesHandling.checkAllRules(riceveMsg, acc);
                if (rule != null)
                {
                    // Collects the move and trash targets. Only the last entry is used, so the
                    // mail is moved at most once.
                    List<string> folderList = new List<string>();
                    //jetzt haben wir aber vielleicht mehrere Actions...
                    foreach (MailRuleAction currentAction in rule.Actions)
                    {
                        if (currentAction.Action == MailRuleAction.Actions.Move)
                        {
                            string folderAbsPath = this.getTargetFolderPath(currentAction);
                            // A Move to a folder that does not exist is ignored, and the mail
                            // stays where the other actions leave it.
                            if (folderAbsPath != string.Empty)
                                folderList.Add(folderAbsPath);
                        }
                        else if (currentAction.Action == MailRuleAction.Actions.Copy)
                        {
                            // Copy writes a separate file into the target folder. It does not
                            // affect the inbox copy or the move.
                            this.doCopyAction(riceveMsg, acc, currentAction);
                        }
                        else if (currentAction.Action == MailRuleAction.Actions.Fwd)
                        {
                            RulesHandling.doFwdAction(riceveMsg, acc, currentAction);
                        }
                        else if (currentAction.Action == MailRuleAction.Actions.MarkRead)
                        {
                            // Mark-read and categorize act on the inbox Email object returned by
                            // doDownloadInInbox.
                            RulesHandling.doMarkReadAction(mail);
                        }
                        else if (currentAction.Action == MailRuleAction.Actions.Categorize)
                        {
                            RulesHandling.doCategorizeAction(mail, currentAction);
                        }
                        else if (currentAction.Action == MailRuleAction.Actions.Delete)
                        {
                            retVal = false;
                            Guid trashKey = EmailApp.Instance.SpecialFolderKeys["trash"];
                            MailFolder trashFolder = EmailApp.Instance.MailFolderDict[trashKey];
                            folderList.Add(trashFolder.PathAbsolute);
                            // Break skips any later actions. Trash becomes the last entry, so it
                            // wins over earlier moves: with Move A then Delete, the mail goes to
                            // trash, and with Move A then Move B, it goes to B.
                            break;
                        }
                    }

                    if (folderList.Count > 0)
                        this.moveMail(folderList[folderList.Count - 1], mail);
                }
            }

            // Server deletion does not depend on the rule result. Even a mail that a rule sends to
            // trash stays on the server if PopLeaveOnServer is set.
            if (!acc.PopLeaveOnServer)
                pop.Delete(seqNr);

            // Recorded only in memory here. DoReceive persists the set through saveDownloadedList
            // after the batch.
            acc.DownloadedMails.Add(info.UniqueId);

            return retVal;
        }

        //IN-BOX-Sortierung
        private Email doDownloadInInbox(MailMessage msg, string filename)
        {
            Guid inBoxKey = EmailApp.Instance.SpecialFolderKeys["inbox"];
            string inboxPath = EmailApp.Instance.MailFolderDict[inBoxKey].PathAbsolute; 

            string downFileFullPath = Path.Combine(inboxPath, filename);
            // The raw message is saved first. It is then indexed and added to the inbox unread
            // set, so every downloaded mail starts out unread.
            msg.Save(downFileFullPath);

            EmailApp.Instance.fileSearcher.AddFile(inboxPath, filename);

            //Aber auch in der Inbox ist der EMail ein UnreadHash und ein Objekt hinzuzufügen
            EmailApp.Instance.MailFolderDict[inBoxKey].UnreadHash.Add(filename);

            Email mail = new Email();
            // The Email object is read back from the saved file and returned, so rule actions and
            // moveMail work on the same instance that sits in the inbox list.
            mail.ReadFromfile(downFileFullPath);
            mail.OrgFolderID = inBoxKey;
            EmailApp.Instance.MailFolderDict[inBoxKey].EmailList.Mails.Add(mail);

            return mail;
        }

        //REGELN AUSWERTEN
        private string getTargetFolderPath(MailRuleAction action)
        {
            // action.Value holds the folder path as stored in the rule. An unknown folder yields
            // an empty string, which the caller skips.
            string folderPath = action.Value.ToString();
            MailFolder mf = EmailApp.Instance.GetMailFolderByPath(folderPath);
            if (mf == null)
                return string.Empty;

            return mf.PathAbsolute;
        }

        private void doCopyAction(MailMessage msg, MailAccount acc, MailRuleAction action)
        {
            try
            {
                //Ist Zielordner überhaupt da?
                string folderPath = action.Value.ToString();
                MailFolder mf = EmailApp.Instance.GetMailFolderByPath(folderPath);
                if(mf == null)
                    return;

                //Vorhandene Maildaten kopieren
                string filename = acc.AccountNr + "_" + Guid.NewGuid() + ".eml";
                // The copy gets its own GUID-based name, so it is a separate file from the inbox
                // copy and starts out unread in the target folder.
                string absolutePath = mf.PathAbsolute;
                string destFullPath = Path.Combine(absolutePath, filename);

                msg.Save(destFullPath);

                EmailApp.Instance.fileSearcher.AddFile(absolutePath, filename);

                mf.UnreadHash.Add(filename);

                Email mail = new Email();
                mail.ReadFromfile(destFullPath);
                mail.OrgFolderID = mf.FolderID;

                //Neues Listenobjekt erstellen
                EmailList list = new EmailList();
                list.FolderID = mf.FolderID;
                list.FolderPath = mf.Path;
                // A list holding only the new mail is passed to writeListUp to update the target
                // folder's list file.
                list.Mails.Add(mail);

                //Änderungen an Liste.xml übertragen bzw. Liste.xml neu erstellen
                Utility.writeListUp(list, mf.PathAbsolute);


                //die geänderte unreadList in file schreiben
                string xmlListUH = Path.Combine(mf.PathAbsolute, "list.uhs");
                Utility.serializeIt(mf.UnreadHash, xmlListUH);
            }
            catch (Exception e)
            {
                // Errors are only logged, so the remaining rule actions still run.
                BLL.Trace.Tracer.WriteLine("MailReceiver_doCopyAction(): " + e.Message, Tracer.MessageTypes.FatalError);
            }
        }

        private void doFwdAction(MailMessage msg, string filename, MailAccount acc, MailRuleAction action)
        {
            try
            {
                string strAddr = action.Value.ToString();
                if (!Utility.IsValidEmail(strAddr))
                    return;

                msg.To.Clear();
                msg.From.Clear();
                MailAddress fromAddr = new MailAddress(acc.MailAddress);
                MailAddress toAddr = new MailAddress(strAddr);

                msg.From.Add(fromAddr);
                msg.To.Add(toAddr);

                msg.Subject = "FWD: " + msg.Subject;

                filename = acc.AccountNr + "_" + Guid.NewGuid() + ".eml";

                string outboxPath = EmailApp.Instance.MailDataOutbox;
                string destFullPath = Path.Combine(outboxPath, filename);

                msg.Save(destFullPath);
            }
            catch (Exception e)
            {
                BLL.Trace.Tracer.WriteLine("MailReceiver_doFWDAction(): " + e.Message, Tracer.MessageTypes.FatalError);
            }
        }

        //Rules: Mark as read
        private void doMarkReadAction(Email mail)
        {
            Guid inboxKey = EmailApp.Instance.SpecialFolderKeys["inbox"];
            if (EmailApp.Instance.MailFolderDict[inboxKey].UnreadHash.Contains(mail.FileName))
            {
                EmailApp.Instance.MailFolderDict[inboxKey].UnreadHash.Remove(mail.FileName);
            }
        }

        //Rules: Categorize
        private void doCategorizeAction(Email mail, MailRuleAction action)
        {
            bool isInt;
            int cat;
            isInt = int.TryParse(action.Value.ToString(), out cat);
            if (!isInt)
                cat = 0;

            mail.Category = cat;
        }

        //moveMail = default mit unreadHash-Invalidation
        private void moveMail(string destFolderPath, Email mail)
        {
            try
            {
                Guid inboxKey = EmailApp.Instance.SpecialFolderKeys["inbox"];
                // The source is always the inbox, because moveMail is called only for mail that
                // doDownloadInInbox has just saved.
                MailFolder orgMailDisp = EmailApp.Instance.MailFolderDict[inboxKey];
                MailFolder destMailDisp = EmailApp.Instance.GetMailFolderByPath(destFolderPath);
                // If the destination cannot be found, the mail stays in the inbox.
                if (destMailDisp == null)
                    return;

                EmailList list = new EmailList();
                list.FolderID = destMailDisp.FolderID;
                list.FolderPath = destMailDisp.Path;

                String originAbs = orgMailDisp.PathAbsolute;
                String destAbs = destMailDisp.PathAbsolute;

                originAbs = Path.Combine(originAbs, mail.FileName);
                destAbs = Path.Combine(destAbs, mail.FileName);

                //UnreadHash um den filename bereinigen, bzw. dem neuen Ordner hinzufügen
                if (orgMailDisp.UnreadHash.Contains(mail.FileName))
                {
                    // Unread status moves with the mail only if it was unread, so a mail already
                    // marked read by a rule stays read.
                    orgMailDisp.UnreadHash.Remove(mail.FileName);
                    destMailDisp.UnreadHash.Add(mail.FileName);
                }

                //RefID auf neuen Ordner bei move, bzw. behalte refID bei move ins Löschverzeichnis/papierkorrb
                if (destMailDisp.PathAbsolute != EmailApp.Instance.MailDataTrash)
                {
                    // A move to trash keeps the mail's original folder ID, while any other move
                    // makes the destination its origin. The trash is recognised by comparing
                    // absolute paths with MailDataTrash.
                    mail.OrgFolderID = destMailDisp.FolderID;
                }

                list.Mails.Add(mail);

                // After the file moves, the search index and the in-memory inbox list are updated
                // to match.
                File.Move(originAbs, destAbs);
                EmailApp.Instance.fileSearcher.RemoveFile(orgMailDisp.PathAbsolute, mail.FileName);
                EmailApp.Instance.fileSearcher.AddFile(destMailDisp.PathAbsolute, mail.FileName);
                orgMailDisp.EmailList.Mails.Remove(mail);


                Utility.writeListUp(list, destMailDisp.PathAbsolute);

                //die geänderte unreadList in file schreiben
                string xmlListUH = Path.Combine(destMailDisp.PathAbsolute, "list.uhs");
                // Only the destination's unread set is written here. DoReceive writes the inbox's
                // set after the batch.
                Utility.serializeIt(destMailDisp.UnreadHash, xmlListUH);
            }
            catch (Exception e)
            {
                BLL.Trace.Tracer.WriteLine("MailReceiver_moveMail(): " + e.Message, Tracer.MessageTypes.FatalError);
            }
        }

        /// <summary>
        /// called from User Interface Thread
        /// </summary>
        public void AbortMission()
        {
            // The worker reads this flag between mails and between accounts.
            this.cancelled = true;
            BLL.Trace.Tracer.WriteLine("MailReceiver: Aborted", Tracer.MessageTypes.Information);
            if (this.pop != null)
                this.pop.Abort();
        }
    }
}
