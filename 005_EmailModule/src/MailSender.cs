/*
 * Sends the mails waiting in the outbox over SMTP on a background thread, grouped by sender
 * account, and moves each sent message file into the sent folder. Send starts the worker thread,
 * or sets moreWorkToDo if a pass is already running so that DoSend runs another pass when it
 * finishes. For each account, DoSend logs in through loginSmtp and chooses delivery-status options
 * per mail. It then sends the mail and moves its file, and logs out through logoutSmtp. After all
 * accounts it clears the outbox folder and writes the sent list into the sent index, while events
 * report progress, busy changes and completion.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BLL.Trace;
using System.IO;
using Rebex.Net;
using Rebex.Mail;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using EmailModule.Res;

namespace EmailModule
{
    public class MailSender
    {
        /// <summary>
        /// Thread running DoSend; Send reuses it only when its state is Suspended and otherwise
        /// creates a new one.
        /// </summary>
        private Thread worker;
        /// <summary>
        /// Set by Send while a pass is running; DoSend checks it at the end to run another pass.
        /// </summary>
        private bool moreWorkToDo;
        /// <summary>
        /// Set by AbortMission; checked after each mail and after each account, and reset to false
        /// when a pass completes.
        /// </summary>
        private bool cancelled;
        /// <summary>
        /// Set when a message file exceeds the server's MaxMailSize; passed to SendingComplete,
        /// then reset.
        /// </summary>
        private bool incredibleMailSize;
        /// <summary>
        /// Guards running and the final read of moreWorkToDo in Send and DoSend.
        /// </summary>
        private readonly object sendLock = new object();
        /// <summary>
        /// True from the Send that starts a pass until DoSend finds no further work under the lock.
        /// </summary>
        private bool running;
        
        /// <summary>
        /// Session for the current account: replaced by loginSmtp for each account, disposed by
        /// logoutSmtp, and read by AbortMission from another thread.
        /// </summary>
        private Smtp smtp;

        /// <summary>
        /// Raised once per account that GetMailAccount resolves, with that account's mail count and
        /// address.
        /// </summary>
        public event EventHandler<MailsCountedArgs> MailsToSendCounted;
        /// <summary>
        /// Raised after each mail that was sent or skipped for size, but not after one whose
        /// processing threw.
        /// </summary>
        public event EventHandler MailSent;
        /// <summary>
        /// The flag is true if any mail in the pass was skipped because it was too large.
        /// </summary>
        public event EventHandler<BoolDataEventRags> SendingComplete;
        public event EventHandler BusyStateChanged;

        private bool busy;

        public MailSender()
        {
            
        }

        /// <summary>
        /// Raises BusyStateChanged only on an actual change; DoSend sets it, so the event fires on
        /// the worker thread.
        /// </summary>
        public bool Busy
        {
            get { return busy; }
            set
            {
                if (value == busy)
                    return;
                busy = value;

                if (BusyStateChanged != null)
                    BusyStateChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// The check and set of running happen under the lock, so only one caller starts a thread
        /// and later callers only request another pass.
        /// </summary>
        public void Send()
        {
            lock (sendLock)
            {
                if (running)
                {
                    moreWorkToDo = true;
                    return;
                }
                running = true;
            }

            
            // A Thread object can be started only once, so a fresh one is created unless the old
            // one is Suspended.
            if (worker == null || worker.ThreadState != System.Threading.ThreadState.Suspended)
                worker = new Thread(new ThreadStart(DoSend));
            worker.Start();
        }

        private void DoSend()
        {
            Busy = true;
            try
            {
                // Outbox holen
                Guid outboxKey = EmailApp.Instance.SpecialFolderKeys["outbox"];
                Guid sentBoxKey = EmailApp.Instance.SpecialFolderKeys["sent"];
                // The outbox must be loaded into the dictionary before its EmailList is read.
                EmailApp.Instance.loadMailsInDictionary(outboxKey);
                EmailList outbox = EmailApp.Instance.MailFolderDict[outboxKey].EmailList;

                // Alle Mails holen
                List<Email> mails = EmailApp.getMailsInOutbox();
                if (mails.Count > 0)
                {

                    // Nach Accounts aufsplitten
                    Dictionary<int, List<Email>> accDict = new Dictionary<int, List<Email>>();
                    foreach (Email mail in mails)
                    {
                        if (!accDict.ContainsKey(mail.AccountNr))
                            accDict.Add(mail.AccountNr, new List<Email>());
                        accDict[mail.AccountNr].Add(mail);
                    }

                    // Pro Account alle Mails verschicken
                    EmailList sent = new EmailList();
                    sent.FolderPath = EmailApp.Instance.MailFolderDict[sentBoxKey].Path;

                    foreach (KeyValuePair<int, List<Email>> item in accDict)
                    {
                        // MailAccount holen und SMTP-login
                        MailAccount acc = EmailApp.Instance.GetMailAccount(item.Key);
                        // An account that GetMailAccount cannot resolve gets no login and no
                        // events.
                        if (acc != null)
                        {
                            // loginSmtp catches and reports its own errors, so the loop continues
                            // whether or not the login succeeded.
                            loginSmtp(acc);

                            if (MailsToSendCounted != null)
                                MailsToSendCounted(this, new MailsCountedArgs(item.Value.Count, acc.MailAddress));

                            // Pro Mail verschicken
                            foreach (Email mail in item.Value)
                            {
                                string fromPath = Path.Combine(EmailApp.Instance.MailDataOutbox, mail.FileName);
                                string toPath = Path.Combine(EmailApp.Instance.MailDataSent, mail.FileName);
                                try
                                {
                                    // Reciept
                                    if (acc.RequestDeliveryReceipt)
                                    {
                                        smtp.DeliveryStatusNotificationConditions = DeliveryStatusNotificationConditions.Delayed | DeliveryStatusNotificationConditions.Failure | DeliveryStatusNotificationConditions.Success;
                                        smtp.DeliveryStatusNotificationOriginalMessageMethod = DeliveryStatusNotificationOriginalMessageMethod.Default;
                                    }
                                    else
                                    {
                                        String mailLoc = EmailApp.Instance.MailDataOutbox;
                                        String file = Path.Combine(mailLoc, mail.FileName);
                                        MailMessage m = new MailMessage();
                                        m.Load(file);
                                        if (requestsDelivery(m))
                                        {
                                            smtp.DeliveryStatusNotificationConditions = DeliveryStatusNotificationConditions.Delayed | DeliveryStatusNotificationConditions.Failure | DeliveryStatusNotificationConditions.Success;
                                            smtp.DeliveryStatusNotificationOriginalMessageMethod = DeliveryStatusNotificationOriginalMessageMethod.Default;
                                            // The header is removed and the file saved before
                                            // sending, so the outgoing message does not carry it.
                                            m.Headers.Remove("Gartarel-DeliveryNotification");
                                            m.Save(file);
                                        }
                                        else
                                        {
                                            // Without a request, only failure notifications are
                                            // asked for.
                                            smtp.DeliveryStatusNotificationConditions = DeliveryStatusNotificationConditions.Failure;
                                            smtp.DeliveryStatusNotificationOriginalMessageMethod = DeliveryStatusNotificationOriginalMessageMethod.Default;
                                        }
                                    }

                                    // Pruefen, ob Nachricht ueberhaupt verschickt werden kann
                                    FileInfo file2 = new FileInfo(fromPath);
                                    // A MaxMailSize of zero or less means no limit; with a limit
                                    // of 10000 bytes, a 12000-byte file is not sent and its file
                                    // stays in the outbox.
                                    if ((smtp.MaxMailSize > 0) && (file2.Length > smtp.MaxMailSize))
                                    {
                                        incredibleMailSize = true;
                                    }
                                    else
                                    {

                                        // Sending
                                        smtp.Send(fromPath);

                                        // Umbuchung
                                        File.Move(fromPath, toPath);
                                        mail.OrgFolderID = EmailApp.Instance.SpecialFolderKeys["sent"];
                                        sent.Mails.Add(mail);   // zur spaeteren Rueckschreibung merken
                                    }
                                    
                                    if (MailSent != null)
                                        MailSent(this, new EventArgs());

                                    // Cancellation takes effect after the current mail has
                                    // finished.
                                    if (cancelled)
                                        break;
                                }
                                catch (SmtpException conExc)
                                {
                                    // SMTP errors, including those from AbortMission aborting the
                                    // session, are logged without a dialog and the loop moves to
                                    // the next mail.
                                    Tracer.WriteLine("MailSender_DoSend(): Aborted " + conExc.Message, Tracer.MessageTypes.WARNING);
                                }
                                catch (Exception ex)
                                {
                                    Tracer.WriteLine("MailSender_DoSend(): " + ex.ToString(), Tracer.MessageTypes.FATAL);
                                    // Other errors show a dialog from the worker thread, titled
                                    // with the account name.
                                    XtraMessageBox.Show(Strings.ERR_SEND + "\n\n" + ex.Message, Strings.ERR_ACCOUNT + acc.AccountName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                            }

                            // Logout
                            logoutSmtp();

                            if (cancelled)
                                break;
                        }
                    }

                    // Sent-Items in Mail-Index schreiben
                    EmailApp.Instance.MailFolderDict[outboxKey].EmailList = null;
                    EmailApp.ClearFolder(EmailApp.Instance.MailDataOutbox);
                    Utility.writeListUp(sent, EmailApp.Instance.MailDataSent);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("MailSender_DoSend(): " + ex.ToString(), Tracer.MessageTypes.ERROR);
            }

            // Runs another pass at once, leaving Busy true and skipping SendingComplete for this
            // pass.
            if (moreWorkToDo)
            {
                moreWorkToDo = false;
                DoSend();
                return;
            }

            Busy = false;
            cancelled = false;
            if (SendingComplete != null)
            {
                SendingComplete(this, new BoolDataEventRags(incredibleMailSize));
            }
            incredibleMailSize = false;

            bool again;
            // running is cleared only when no more work was requested, so a later Send sees it
            // false and starts a new thread.
            lock (sendLock)
            {
                again = moreWorkToDo;
                moreWorkToDo = false;
                if (!again)
                    running = false;
            }
            if (again)
                DoSend();
        }

        /// <summary>
        /// Exact, case-sensitive match on the header name; true on the first hit.
        /// </summary>
        private bool requestsDelivery(MailMessage msg)
        {
            foreach (Rebex.Mime.MimeHeader headerEntry in msg.Headers)
            {
                if (headerEntry.Name == "Gartarel-DeliveryNotification")
                    return true;
            }
            return false;
        }

        private void loginSmtp(MailAccount acc)
        {
            try
            {
                smtp = new Smtp();

                // Secure accounts use explicit TLS on the configured port.
                if (acc.SmtpSecure)
                    smtp.Connect(acc.SmtpServer, acc.SmtpPort, null, SmtpSecurity.Explicit);
                else
                    smtp.Connect(acc.SmtpServer, acc.SmtpPort);

                if (acc.SmtpNeedsAuth)
                {
                    // Uses the first authentication method the server advertises, or the library's
                    // default when it lists none.
                    SmtpAuthentication[] auths = smtp.GetSupportedAuthenticationMethods();
                    if (auths.Length > 0)
                        smtp.Login(acc.SmtpUserName, acc.SmtpPassword, auths[0]);
                    else
                        smtp.Login(acc.SmtpUserName, acc.SmtpPassword);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("MailSender_loginSmtp(): " + ex.ToString(), Tracer.MessageTypes.ERROR);
                XtraMessageBox.Show(Strings.ERR_LOGIN + "\n" + Strings.ERR_MESSAGE + "\n\n" + ex.Message, Strings.ERR_ACCOUNT + acc.AccountName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Errors are only traced; the field keeps referring to the disposed session until the next
        /// login replaces it.
        /// </summary>
        private void logoutSmtp()
        {
            try
            {
                smtp.Disconnect();
                smtp.Dispose();
            }
            catch (Exception conExc)
            {
                Tracer.WriteLine("MailSender_logoutSmtp(): " + conExc.Message, Tracer.MessageTypes.FATAL);
            }
        }

        /// <summary>
        /// Meant for another thread: it aborts the current SMTP operation, which surfaces as an
        /// exception inside DoSend.
        /// </summary>
        public void AbortMission()
        {
            cancelled = true;
            if (smtp != null)
            {
                smtp.Abort();
            }
        }
    }
}
