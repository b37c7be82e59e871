/*
 * Holds the module's process-wide email state as one lazily built instance. That instance loads
 * mail accounts and filter rules from per-user config directories, sets the special-folder keys
 * and contacts, and creates the sender, the POP receiver and the IMAP worker. Completion reports
 * from both receivers go to one handler, which re-raises NewMailsReceived only when mails arrived.
 * Each folder's message list is stored in list.pim, and listup.pim holds pending additions that
 * loadMailsInDictionary merges in; the save methods back a file up before writing and restore it
 * on failure. Every path property is derived on each call from the data directory and the current
 * acting user.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.IO;

using Rebex.Net;

using BLL.Trace;

namespace EmailModule
{
    public class EmailApp
    {
        /// <summary>
        /// This is a public delegate field rather than an event, so outside code can assign or
        /// invoke it directly; it carries the count of new mails from either receiver.
        /// </summary>
        public EventHandler<IntDataEventArgs> NewMailsReceived;

        /// <summary>
        /// NotifierClicked raises this with the instance as sender and empty arguments.
        /// </summary>
        public EventHandler OnNotifierClicked;

        /// <summary>
        /// Backing delegate for EmailTimerNeeded; StartEmailTimer invokes it with a null sender and
        /// null arguments, so handlers must not dereference either.
        /// </summary>
        private static EventHandler EmailTimerNeededEvent;
        public static event EventHandler EmailTimerNeeded
        {
            // Synchronized on a static accessor locks on the EmailApp type object, so subscribe
            // and unsubscribe calls on this event and on ImapTimerNeeded are serialized against
            // each other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                EmailTimerNeededEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                EmailTimerNeededEvent -= value;
            }
        }

        /// <summary>
        /// Backing delegate for ImapTimerNeeded; only StartImapTimer raises it, passing a null
        /// sender and null arguments.
        /// </summary>
        private static EventHandler ImapTimerNeededEvent;
        public static event EventHandler ImapTimerNeeded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ImapTimerNeededEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ImapTimerNeededEvent -= value;
            }
        }

        #region singleton
        /// <summary>
        /// The constructor is private, so the Instance property is the only way to obtain the
        /// object.
        /// </summary>
        private EmailApp() { }
        private static EmailApp instance;
        public static EmailApp Instance
        {
            get
            {
                try
                {
                    if (instance == null)
                    {
                        // instance is assigned before loading because loadAccountList and
                        // loadRulesList read ConfigAcc and ConfigRules through the static field.
                        instance = new EmailApp();

                        // This runs before the loaders, which call Directory.GetFiles on ConfigAcc
                        // and ConfigRules; GetFiles throws when a directory is absent, and any
                        // exception during initialization ends in the catch below.
                        Utility.CheckDefaultDirectories(instance);

                        instance.accountList = instance.loadAccountList();
                        instance.rulesList = instance.loadRulesList();

                        // File.Exists returns false for a directory, so the conversion runs only
                        // when a plain file named unread is in the config directory.
                        if (File.Exists(instance.ConfigUnread))
                        {
                            Utility.ConvertUnread(instance);
                        }

                        Utility.InitialCheckImap(instance);

                        // The special-folder keys are filled before Utility.InitializeFolders
                        // receives the instance.
                        instance.specialFolderKeys = instance.loadspecialFolderDict();
                        Utility.InitializeFolders(instance);

                        instance.EmailContacts = EmailContactList.Load(instance.ConfigEmailContactsPath);

                        instance.mailReceiver = new MailReceiver();
                        instance.mailSender = new MailSender();
                        instance.imapSlave = new ImapSlave();
                        instance.fileSearcher = new FileSearcher(null);
                        instance.receiverLocked = false;

                        // The POP receiver and the IMAP worker report to the same handler, so
                        // subscribers of NewMailsReceived cannot tell which one produced the
                        // mails.
                        instance.MailReciever.ReceivingComplete +=
                            new EventHandler<IntDataEventArgs>(instance.MailReciever_ReceivingComplete);

                        instance.ImapSlave.ReceivingComplete +=
                            new EventHandler<IntDataEventArgs>(instance.MailReciever_ReceivingComplete);
                    }

                    return instance;
                }
                catch (Exception ex)
                {
                    // On failure the half-built object is dropped and null is returned, so callers
                    // must handle null; the next access retries the whole initialization from the
                    // start.
                    Tracer.WriteLine("EmailApp Instance: " + ex.Message, Tracer.MessageTypes.Error);
                    instance = null;
                    return null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Filters completion reports: a count of zero or less is swallowed, and a positive count
        /// is re-sent with this instance as sender. Example: the IMAP worker reports 3, so
        /// NewMailsReceived gets IntData 3; a report of 0 raises nothing.
        /// </summary>
        private void MailReciever_ReceivingComplete(object sender, IntDataEventArgs e)
        {
            //sendNotification
            if (e.IntData > 0)
            {
                // The null check is needed because NewMailsReceived is a plain field with no
                // subscribers until someone assigns it.
                if (NewMailsReceived != null)
                    NewMailsReceived(this, new IntDataEventArgs(e.IntData));
            }
        }

        public void NotifierClicked()
        {
            if (OnNotifierClicked != null)
                OnNotifierClicked(this, new EventArgs());
        }

        internal static List<string> LocalImapFolders;

        /// <summary>
        /// Initialization constructs it with a null argument, and it is exposed as a writable
        /// public field.
        /// </summary>
        public FileSearcher fileSearcher;

        #region instance objects
        public MailSender MailSender { get { return mailSender; } }
        public MailReceiver MailReciever { get { return mailReceiver; } }
        public ImapSlave ImapSlave{ get { return imapSlave; } }
        #endregion

        #region status
        /// <summary>
        /// A plain flag with no logic in this class; initialization sets it to false, and outside
        /// code changes it through ReceiverLocked.
        /// </summary>
        private bool receiverLocked;
        public bool ReceiverLocked
        {
            get { return receiverLocked; }
            set { receiverLocked = value; }
        }
        #endregion

        #region mailSender
        private MailSender mailSender;
        #endregion

        #region mailReceiver
        private MailReceiver mailReceiver;
        #endregion

        #region imapSlave
        private ImapSlave imapSlave;
        #endregion

        #region mailFolders
        /// <summary>
        /// Maps special-folder names to fixed GUIDs; loadspecialFolderDict fills it once during
        /// initialization.
        /// </summary>
        private Dictionary<string, Guid> specialFolderKeys;
        public Dictionary<string, Guid> SpecialFolderKeys { get { return specialFolderKeys; } }
        #endregion

        #region accountlist
        private List<MailAccount> accountList;
        /// <summary>
        /// Builds a new list from every account file ending in .pmac under ConfigAcc and skips
        /// files for which ReadAccountFromFile returns null. It also stores the list in the field,
        /// and the caller then assigns the same object again.
        /// </summary>
        private List<MailAccount> loadAccountList()
        {
            accountList = new List<MailAccount>();

            // Directory.GetFiles returns entries already prefixed with the directory passed in,
            // and the suffix test below is case-sensitive, so a file ending in .PMAC is ignored.
            string[] files = Directory.GetFiles(instance.ConfigAcc);

            for (int i = 0; i < files.Length; i++)
            {
                if (files[i].EndsWith(".pmac"))
                {
                    // Path.Combine returns its second argument unchanged when that argument is
                    // rooted, so with a rooted ConfigAcc this yields files[i] itself.
                    string filepath = Path.Combine(instance.ConfigAcc, files[i]);
                    MailAccount acc = MailAccount.ReadAccountFromFile(filepath);

                    if (acc != null)
                    {
                        accountList.Add(acc);
                    }
                }
            }
            return accountList;
        }
        /// <summary>
        /// Never returns null; it creates an empty list if loading has not happened.
        /// ReloadAccountList later refills this same object in place, so references held by callers
        /// stay current.
        /// </summary>
        public List<MailAccount> AccountList
        {
            get
            {
                if (accountList == null)
                {
                    accountList = new List<MailAccount>();
                }
                return accountList;
            }
        }
        /// <summary>
        /// Reads the field directly, so it relies on initialization having loaded the account list.
        /// </summary>
        public bool HasAccount
        {
            get
            {
                return (accountList.Count > 0);
            }
        }
        #endregion

        #region ruleslist
        private List<EmailModule.Rules.MailRule> rulesList;
        /// <summary>
        /// Follows the same scheme as loadAccountList for files ending in .pmr under ConfigRules.
        /// Each file is deserialized by Utility.deserializeIt and cast to MailRule, and null
        /// results are skipped.
        /// </summary>
        private List<EmailModule.Rules.MailRule> loadRulesList()
        {
            rulesList = new List<EmailModule.Rules.MailRule>();

            string[] files = Directory.GetFiles(instance.ConfigRules);

            foreach (string filename in files)
            {
                if (filename.EndsWith(".pmr"))
                {
                    EmailModule.Rules.MailRule rule =
                        (EmailModule.Rules.MailRule)Utility.deserializeIt(filename);

                    if (rule != null)
                    {
                        rulesList.Add(rule);
                    }
                }
            }

            return rulesList;
        }

        /// <summary>
        /// Clears and refills the existing list instead of replacing it, so any caller holding the
        /// object returned by RulesList sees the reloaded rules.
        /// </summary>
        public void ReloadRulesList()
        {
            rulesList.Clear();

            string[] files = Directory.GetFiles(instance.ConfigRules);

            foreach (string filename in files)
            {
                if (filename.EndsWith(".pmr"))
                {
                    EmailModule.Rules.MailRule rule =
                        (EmailModule.Rules.MailRule)Utility.deserializeIt(filename);

                    if (rule != null)
                    {
                        rulesList.Add(rule);
                    }
                }
            }
        }

        /// <summary>
        /// Never returns null; an empty list is created if rules were never loaded.
        /// </summary>
        public List<EmailModule.Rules.MailRule> RulesList
        {
            get
            {
                if (rulesList == null)
                {
                    rulesList = new List<EmailModule.Rules.MailRule>();
                }
                return rulesList;
            }
        }
        public bool HasRules
        {
            get
            {
                return (rulesList.Count > 0);
            }
        }
        #endregion

        #region mailfolderdictionary
        /// <summary>
        /// ReloadFolder, UpdateFolder and loadMailsInDictionary look folders up here by FolderID;
        /// this class never adds entries to it.
        /// </summary>
        private Dictionary<Guid, MailFolder> mailFolderDict;
        public Dictionary<Guid, MailFolder> MailFolderDict
        {
            get
            {
                if (mailFolderDict == null)
                {
                    mailFolderDict = new Dictionary<Guid, MailFolder>();
                }
                return mailFolderDict;
            }
        }
        #endregion

        #region mailfolderlist
        /// <summary>
        /// GetMailFolderByPath searches this list; this class never adds entries to it.
        /// </summary>
        private List<MailFolder> mailFolderList;
        public List<MailFolder> MailFolderList
        {
            get
            {
                if (mailFolderList == null)
                {
                    mailFolderList = new List<MailFolder>();
                }
                return mailFolderList;
            }
        }
        #endregion

        #region EmailContactDictionary
        public EmailContactList EmailContacts { get; set; }
        #endregion


        /// <summary>
        /// Searches linearly for the first account whose AccountNr equals accNr; returns null when
        /// none matches or the list was never loaded.
        /// </summary>
        public MailAccount GetMailAccount(int accNr)
        {
            if (accountList == null)
            {
                return null;
            }

            foreach (MailAccount acc in accountList)
            {
                if (acc.AccountNr == accNr)
                {
                    return acc;
                }
            }

            return null;
        }

        /// <summary>
        /// sendet Event an EmailModule.EmailTimer
        /// </summary>
        public void StartEmailTimer()
        {
            if (EmailTimerNeededEvent != null)
            {
                EmailTimerNeededEvent(null, null);
            }
        }

        /// <summary>
        /// sendet Event an EmailModule.ImapTimer
        /// </summary>
        public void StartImapTimer()
        {
            if (ImapTimerNeededEvent != null)
            {
                ImapTimerNeededEvent(null, null);
            }
        }

        /// <summary>
        /// Returns the first account flagged IsDefault, in file order; null if no account is
        /// flagged or accounts were never loaded.
        /// </summary>
        public MailAccount DefaultAccount
        {
            get
            {
                if (accountList == null)
                {
                    return null;
                }

                foreach (MailAccount acc in accountList)
                {
                    if (acc.IsDefault)
                    {
                        return acc;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Matches only IMAP accounts, using an exact, case-sensitive comparison of the address; a
        /// POP account with the same address is never returned.
        /// </summary>
        public MailAccount GetMailAccount(string mailAddress)
        {
            if (accountList == null)
            {
                return null;
            }

            foreach (MailAccount acc in accountList)
            {
                if (acc.MailAddress == mailAddress && acc.IsImap)
                {
                    return acc;
                }
            }

            return null;
        }

        /// <summary>
        /// Refills the same list object in place. It reads the directory through
        /// Instance.ConfigAcc, so the accounts come from the acting user at the time of the reload.
        /// </summary>
        public void ReloadAccountList()
        {
            accountList.Clear();


            string[] files = Directory.GetFiles(Instance.ConfigAcc);

            for (int i = 0; i < files.Length; i++)
            {
                if (files[i].EndsWith(".pmac"))
                {
                    string filepath = Path.Combine(Instance.ConfigAcc, files[i]);
                    MailAccount acc = MailAccount.ReadAccountFromFile(filepath);

                    if (acc != null)
                    {
                        accountList.Add(acc);
                    }
                }
            }
        }

        /// <summary>
        /// Creates seven fixed entries, one per special local folder name, and both stores the
        /// dictionary in the field and returns it; Dictionary.Add would throw on a repeated name.
        /// </summary>
        private Dictionary<string, Guid> loadspecialFolderDict()
        {
            specialFolderKeys = new Dictionary<string, Guid>();

            specialFolderKeys.Add("localFolders", new Guid("00000000-0000-0000-0000-000000003300"));
            specialFolderKeys.Add("inbox", new Guid("00000000-0000-0000-0000-000000003301"));
            specialFolderKeys.Add("archive", new Guid("00000000-0000-0000-0000-000000003302"));
            specialFolderKeys.Add("outbox", new Guid("00000000-0000-0000-0000-000000003303"));
            specialFolderKeys.Add("sent", new Guid("00000000-0000-0000-0000-000000003304"));
            specialFolderKeys.Add("concept", new Guid("00000000-0000-0000-0000-000000003305"));
            specialFolderKeys.Add("trash", new Guid("00000000-0000-0000-0000-000000003306"));

            return specialFolderKeys;
        }


        /// <summary>
        /// reloads a mailfolder from filesystem
        /// </summary>
        /// <param name="folderID"></param>
        public void ReloadFolder(Guid folderID)
        {
            // Guid.Empty is treated as no folder and ignored; any other ID missing from the
            // dictionary makes the indexer throw KeyNotFoundException before the try block.
            if (folderID == Guid.Empty)
            {
                return;
            }

            MailFolder folder = mailFolderDict[folderID];
            string filepath = folder.PathAbsolute;
            filepath = Path.Combine(filepath, "list.pim");

            // The backup is taken before the try so that the catch can put back the previous
            // list.pim if reading or writing fails.
            Utility.backItUp(filepath);

            try
            {
                // If anything below throws, the folder keeps this null list; loadMailsInDictionary
                // later loads it again from the restored file, because it only loads when
                // EmailList is null.
                folder.EmailList = null;

                EmailList list = new EmailList();
                list.FolderPath = folder.Path;
                list.FolderID = folder.FolderID;

                // readMails rebuilds the list from the folder contents rather than from the old
                // list.pim, and the result is written to disk before it becomes the folder's
                // in-memory list.
                list.readMails();
                Utility.serializeIt(list, filepath);

                folder.EmailList = list;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("EmailApp_ReloadFolder(): " + ex.ToString(), Tracer.MessageTypes.Debug);
                Utility.restoreIt(filepath);
            }
        }

        /// <summary>
        /// Writes the folder's current in-memory list to list.pim, with the same backup and restore
        /// on failure as ReloadFolder. An ID missing from the dictionary throws
        /// KeyNotFoundException before the backup is taken.
        /// </summary>
        public void UpdateFolder(Guid folderID)
        {
            MailFolder folder = mailFolderDict[folderID];
            string filepath = folder.PathAbsolute;
            filepath = Path.Combine(filepath, "list.pim");

            Utility.backItUp(filepath);

            try
            {
                EmailList list = folder.EmailList;
                Utility.serializeIt(list, filepath);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("EmailApp_UpdateFolder(): " + ex.ToString(), Tracer.MessageTypes.Debug);
                Utility.restoreIt(filepath);
            }
        }

        /// <summary>
        /// Saves a list to its own FolderPathAbsolute instead of looking up a folder, so it works
        /// for lists not registered in MailFolderDict; a null list is ignored.
        /// </summary>
        public void SaveList(EmailList list)
        {
            if (list == null)
            {
                return;
            }

            string folderPath = list.FolderPathAbsolute;
            folderPath = Path.Combine(folderPath, "list.pim");

            Utility.backItUp(folderPath);

            try
            {
                Utility.serializeIt(list, folderPath);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("EmailApp_SaveList(): " + ex.ToString(), Tracer.MessageTypes.Debug);
                Utility.restoreIt(folderPath);
            }
        }

        /// <summary>
        /// Deletes the main list, the pending update list and the .bak copy, so a later
        /// loadMailsInDictionary on a folder whose in-memory list is null rebuilds it with
        /// readMails. If one delete fails, the remaining ones are skipped and the error is only
        /// traced.
        /// </summary>
        public static void ClearFolder(string folderPath)
        {
            try
            {
                string listPath = Path.Combine(folderPath, "list.pim");
                if (File.Exists(listPath))
                {
                    File.Delete(listPath);
                }

                listPath = Path.Combine(folderPath, "listup.pim");
                if (File.Exists(listPath))
                {
                    File.Delete(listPath);
                }

                listPath = Path.Combine(folderPath, "list.pim.bak");
                if (File.Exists(listPath))
                {
                    File.Delete(listPath);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("EmailApp_ClearFolder(): " + ex.ToString(), Tracer.MessageTypes.Debug);
            }
        }


        /// <summary>
        /// searches the outbox and generates a list
        /// </summary>
        /// <returns></returns>
        public static List<Email> getMailsInOutbox()
        {
            List<Email> outList = new List<Email>();

            string[] files = Directory.GetFiles(EmailApp.Instance.MailDataOutbox);

            // Reads every file ending in .eml in the outbox into a new Email object, in the order
            // Directory.GetFiles returns them, which is not guaranteed to be sorted.
            for (int i = 0; i < files.Length; i++)
            {
                if (files[i].EndsWith(".eml"))
                {
                    Email mail = new Email();
                    string filepath = Path.Combine(EmailApp.Instance.MailDataOutbox, files[i]);
                    mail.ReadFromfile(filepath);
                    outList.Add(mail);
                }
            }

            return outList;
        }

        /// <summary>
        /// Makes sure the folder's in-memory list exists, then folds in pending additions; every
        /// exception, including one from an unknown folder ID, is traced and swallowed.
        /// </summary>
        public void loadMailsInDictionary(Guid folderID)
        {
            try
            {
                MailFolder folder = MailFolderDict[folderID];

                EmailList list = folder.EmailList;

                // When no list is in memory there are three cases. If neither file exists, the
                // list is rebuilt from the folder and saved. If only listup.pim exists, it is
                // promoted to list.pim and deleted. Otherwise list.pim is loaded as it is.
                if (list == null)
                {
                    string filepath = Path.Combine(folder.PathAbsolute, "list.pim");
                    string filepathUp = Path.Combine(folder.PathAbsolute, "listup.pim");

                    if (!File.Exists(filepath) && !File.Exists(filepathUp))
                    {
                        list = new EmailList();
                        list.FolderPath = folder.Path;
                        list.FolderID = folder.FolderID;

                        list.readMails();
                        Utility.serializeIt(list, filepath);
                    }
                    else if (!File.Exists(filepath) && File.Exists(filepathUp))
                    {
                        list = (EmailList)Utility.deserializeIt(filepathUp);
                        Utility.serializeIt(list, filepath);
                        // Deleting listup.pim here keeps the merge step below from adding the same
                        // mails a second time.
                        File.Delete(filepathUp);
                    }
                    else
                    {
                        list = (EmailList)Utility.deserializeIt(filepath);
                    }

                    folder.EmailList = list;
                }

                string filepathUp2 = Path.Combine(folder.PathAbsolute, "listup.pim");

                // Merges pending additions, for example when both files existed: list.pim holds 10
                // mails and listup.pim holds 3, so the folder ends with 13 mails, list.pim is
                // rewritten and listup.pim is removed. Mails are appended without a duplicate
                // check.
                if (File.Exists(filepathUp2))
                {
                    EmailList updateList = (EmailList)Utility.deserializeIt(filepathUp2);

                    foreach (Email mail in updateList.Mails)
                    {
                        folder.EmailList.Mails.Add(mail);
                    }

                    string filepathC = Path.Combine(folder.PathAbsolute, "list.pim");
                    Utility.serializeIt(list, filepathC);

                    File.Delete(filepathUp2);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("EmailApp_LoadMailsInDictionary(): " + ex.ToString(), Tracer.MessageTypes.Debug);
            }
        }

        /// <summary>
        /// A constant account number of 1000 that does not depend on the loaded accounts.
        /// </summary>
        public static int DefaultPopAccountNo
        {
            get { return 1000; }
        }

        /// <summary>
        /// Static and built directly from BLL.App.DataDir, so it answers without touching Instance
        /// or its initialization. A file counts as an IMAP account when its name starts with 20, as
        /// in 2001.pmac. Directory.GetFiles throws if the acc directory is missing.
        /// </summary>
        public static bool HasImapAccount
        {
            get
            {
                string userId = EmailApp.GetUserId();

                string accRoot = Path.Combine(BLL.App.DataDir, "email\\"+ userId + "\\config\\acc");
                string[] files = Directory.GetFiles(accRoot);

                foreach (string filename in files)
                {
                    string name = Path.GetFileName(filename);
                    if (name.EndsWith(".pmac") && name.StartsWith("20"))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Scans the same way as HasImapAccount but with the prefix 10, as in 1000.pmac; both look
        /// only at the file name, not its contents.
        /// </summary>
        public static bool HasPopAccount
        {
            get
            {
                string userId = EmailApp.GetUserId();

                string accRoot = Path.Combine(BLL.App.DataDir, "email\\" + userId + "\\config\\acc");
                string[] files = Directory.GetFiles(accRoot);

                foreach (string filename in files)
                {
                    string name = Path.GetFileName(filename);
                    if (name.EndsWith(".pmac") && name.StartsWith("10"))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Recomputed on every call from the acting user, so this and every path property below
        /// follow a change of user, while accounts and rules stay as loaded until they are
        /// reloaded.
        /// </summary>
        public string MailRoot
        {
            get
            {
                string userId = EmailApp.GetUserId();

                return Path.Combine(BLL.App.DataDir, Path.Combine("email", userId));
            }
        }

        /// <summary>
        /// Falls back to the literal folder name default when the session has no acting user, so
        /// all such sessions share one mail directory.
        /// </summary>
        private static string GetUserId()
        {
            string userId = "default";

            BLL.User user = BLL.App.Instance.GetActingUser(BLL.App.Instance.GetAppSession());
            if (user != null)
            {
                userId = user.OidString;
            }

            return userId;
        }

        #region filepathes
        /// <summary>
        /// Layout under MailRoot: data holds localFolders, with inbox, archive, outbox, sent, trash
        /// and concept subfolders, plus per-address IMAP trees used by GetImapTrashFolder; temp;
        /// and config, with acc, adrl, downloaded, rule, unread, folders.pim and contacts.
        /// </summary>
        public string MailDataRoot
        {
            get
            {
                return Path.Combine(MailRoot, "data");
            }
        }

        public string MailDataLocalFolders
        {
            get
            {
                return Path.Combine(MailDataRoot, "localFolders");
            }
        }

        public string MailDataArchive
        {
            get
            {
                return Path.Combine(MailDataLocalFolders, "archive");
            }
        }

        public string MailDataInbox
        {
            get
            {
                return Path.Combine(MailDataLocalFolders, "inbox");
            }
        }

        public string MailDataOutbox
        {
            get
            {
                return Path.Combine(MailDataLocalFolders, "outbox");
            }
        }

        public string MailDataSent
        {
            get
            {
                return Path.Combine(MailDataLocalFolders, "sent");
            }
        }

        public string MailDataTrash
        {
            get
            {
                return Path.Combine(MailDataLocalFolders, "trash");
            }
        }

        public string MailDataConcept
        {
            get
            {
                return Path.Combine(MailDataLocalFolders, "concept");
            }
        }

        public string MailTemp
        {
            get
            {
                return Path.Combine(MailRoot, "temp");
            }
        }

        public string Config
        {
            get
            {
                return Path.Combine(MailRoot, "config");
            }
        }

        public string ConfigAcc
        {
            get
            {
                return Path.Combine(Config, "acc");
            }
        }

        public string ConfigAdrList
        {
            get
            {
                return Path.Combine(Config, "adrl");
            }
        }
        public string ConfigDownloaded
        {
            get
            {
                return Path.Combine(Config, "downloaded");
            }
        }

        public string ConfigRules
        {
            get
            {
                return Path.Combine(Config, "rule");
            }
        }

        public string ConfigUnread
        {
            get
            {
                return Path.Combine(Config, "unread");
            }
        }

        public string ConfigFoldersFile
        {
            get
            {
                return Path.Combine(Config, "folders.pim");
            }
        }

        public string ConfigEmailContactsPath
        {
            get
            {
                return Path.Combine(Config, "contacts");
            }
        }
        #endregion

        /// <summary>
        /// Opens a new connection and logs in. It returns null for a non-IMAP account or when
        /// connecting or logging in throws; the caller owns the returned Imap object.
        /// </summary>
        public static Imap GetImap(MailAccount acc)
        {
            if (!acc.IsImap)
            {
                return null;
            }

            try
            {
                Imap imap = new Imap();
                imap.Options |= ImapOptions.AuthenticationIgnoreCapabilities

                ; // prefer logging in via LOGIN to AUTH (see the documentation)

                // ImapSecure selects implicit TLS, which starts encryption as soon as it connects
                // on the account's port; otherwise the plain Connect overload is used on that
                // port.
                if (acc.ImapSecure)
                {
                    imap.Connect(acc.ImapServer, acc.ImapPort, null, ImapSecurity.Implicit);
                }
                else
                {
                    imap.Connect(acc.ImapServer, acc.ImapPort);
                }

                // When the server lists methods, the first entry is used; a null or empty result
                // falls back to the two-argument Login.
                ImapAuthentication[] methods = imap.GetSupportedAuthenticationMethods();
                if (methods == null)
                {
                    imap.Login(acc.ImapUser, acc.ImapPass); // log in in the most secure way which both the server and Imap supports
                }
                else if (methods.Length > 0)
                {
                    imap.Login(acc.ImapUser, acc.ImapPass, methods[0]);
                }

                else
                {
                    imap.Login(acc.ImapUser, acc.ImapPass);
                }

                return imap;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("EmailApp.GetImap(" + acc.AccountName + "): " + ex.Message, Tracer.MessageTypes.Debug);
                return null;
            }
        }

        /// <summary>
        /// Matches the absolute path linearly and case-insensitively via ToLower; returns the first
        /// folder found, or null.
        /// </summary>
        internal MailFolder GetMailFolderByPath(string pathAbsolute)
        {
            foreach (MailFolder curr in mailFolderList)
            {
                if (curr.PathAbsolute.ToLower() == pathAbsolute.ToLower())
                {
                    return curr;
                }
            }

            return null;
        }

        /// <summary>
        /// Maps the account's IMAP trash folder to its local directory. Example: with delimiter "."
        /// and trash name "INBOX.Trash", the subfolder becomes INBOX\Trash, so the lookup path is
        /// MailDataRoot\&lt;address&gt;\INBOX\Trash.
        /// </summary>
        internal MailFolder GetImapTrashFolder(MailAccount acc)
        {
            string parentFolderPath = Path.Combine(MailDataRoot, acc.MailAddress);
            string subFolderPath = acc.ImapDelFolderName.Replace(acc.ImapDelimiter, "\\");            
            parentFolderPath = Path.Combine(parentFolderPath, subFolderPath);

            return GetMailFolderByPath(parentFolderPath);
        }
    }
}
