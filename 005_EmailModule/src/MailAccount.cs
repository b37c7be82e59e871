/*
 * Holds the settings of one mail account and stores them through Utility.serializeIt.
 * WriteAccountFile writes the whole object to a .pmac file named by AccountNr, and
 * ReadAccountFromFile reads one back. The fetched POP3 UIDLs stay out of that file;
 * DownloadedMails loads them from their own .plm file on first use and saveDownloadedList writes
 * them. Both paths come from EmailApp.Instance folders plus AccountNr, so AccountNr must be set
 * before either file is touched.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EmailModule
{
    /// <summary>
    /// One mail account (POP3 or IMAP, with its SMTP server), shown in the account grid and kept as
    /// config\acc\&lt;AccountNr&gt;.pmac; the UIDLs of the POP3 mails already fetched are kept apart
    /// in config\downloaded\&lt;AccountNr&gt;.plm.
    /// </summary>
    [Serializable]
    public class MailAccount
    {
        /// <summary>
        /// yes has the same underlying value as always, so a stored yes can't be told apart from
        /// always.
        /// </summary>
        public enum receiptOptions { always, ask, never, yes = always }

        public const string DefaultImapDraftsFolder = "Drafts";
        public const string DefaultImapSentFolder = "Sent";
        public const string DefaultImapDeletedFolder = "Trash";

        public int AccountNr { get; set; }
        public string AccountName { get; set; }
        public string OwnerName { get; set; }
        public string MailAddress { get; set; }
        public bool IsImap { get; set; }
        public bool IsDefault { get; set; }
        public string Sig { get; set; }
        public bool UseSigNew { get; set; }
        public bool UseSigReply { get; set; }
        public bool UseSigFwd { get; set; }
        public bool UseHtml { get; set; }
        public bool ReceiveOnStart { get; set; }

        public string PopServer { get; set; }
        public int PopPort { get; set; }
        public string PopUsername { get; set; }
        public string PopPassword { get; set; }
        public bool PopLeaveOnServer { get; set; }
        public bool PopGetAutomatically { get; set; }
        public int PopInterval { get; set; }
        public bool PopSecure { get; set; }

        public string ImapServer { get; set; }
        public int ImapPort { get; set; }
        public string ImapUser { get; set; }
        public string ImapPass { get; set; }
        public bool ImapSynchAuto { get; set; }
        public int ImapInterval { get; set; }
        public bool ImapSecure { get; set; }
        public bool ImapOffline { get; set; }
        public string ImapDelimiter { get; set; }
        public string ImapDraftFolderName { get; set; }
        public string ImapSentFolderName { get; set; }
        public string ImapDelFolderName { get; set; }
        public bool ImapSaveDraftsOnServer { get; set; }
        public bool ImapSaveSentOnServer { get; set; }

        public string SmtpServer { get; set; }
        public int SmtpPort { get; set; }
        public string SmtpUserName { get; set; }
        public string SmtpPassword { get; set; }
        public bool SmtpNeedsAuth { get; set; }
        public bool SmtpSecure { get; set; }

        public bool RequestReadReceipt { get; set; }
        public bool RequestDeliveryReceipt { get; set; }
        public receiptOptions RespondReadReceipt { get; set; }

        /// <summary>
        /// Keeps the UIDL set out of the .pmac file, so a freshly read account has this field null
        /// and the getter reloads it from the .plm file.
        /// </summary>
        [NonSerialized]
        private HashSet<string> downloadedMails;

        /// <summary>UIDLs of the POP3 mails already fetched, read from the .plm file on first use.</summary>
        public HashSet<string> DownloadedMails
        {
            get
            {
                // Loads only once per instance, so a later change to the .plm file on disk isn't
                // seen until a new instance is read.
                if (downloadedMails == null)
                {
                    downloadedMails = File.Exists(DownloadedListPath)
                        ? (HashSet<string>)Utility.deserializeIt(DownloadedListPath) : null;
                    // A missing file or a null result both give an empty set, so callers never get
                    // null.
                    if (downloadedMails == null)
                        downloadedMails = new HashSet<string>();
                }
                return downloadedMails;
            }
        }

        private string DownloadedListPath
        {
            // For example, AccountNr 3 gives 3.plm in the ConfigDownloaded folder. Changing
            // AccountNr later moves the save target, but the set already loaded stays cached.
            get { return Path.Combine(EmailApp.Instance.ConfigDownloaded, AccountNr + ".plm"); }
        }

        public void saveDownloadedList()
        {
            // Reading DownloadedMails first means a save before any lookup still loads or creates
            // the set rather than writing null.
            Utility.serializeIt(DownloadedMails, DownloadedListPath);
        }

        public void WriteAccountFile()
        {
            // Accounts sharing an AccountNr overwrite each other's file.
            Utility.serializeIt(this, Path.Combine(EmailApp.Instance.ConfigAcc, AccountNr + ".pmac"));
        }

        /// <summary>The account in the file, or null when it can't be read.</summary>
        public static MailAccount ReadAccountFromFile(string path)
        {
            try
            {
                // A file holding some other type also gives null here, through the as cast.
                return Utility.deserializeIt(path) as MailAccount;
            }
            catch (Exception)
            {
                // Any read or deserialize failure turns into null, so callers must check for it.
                return null;
            }
        }

        public override string ToString()
        {
            // The account grid shows this name; a null AccountName shows as blank.
            return AccountName;
        }
    }

    public class NoMailAccountException : Exception
    {
        public NoMailAccountException() : base("No mail account is set up.") { }
        public NoMailAccountException(string message) : base(message) { }
    }
}
