/*
 * Holds the emails loaded from one mail folder on disk, together with a set of uid strings, the
 * folder's path relative to the application's mail data root, and a folder Guid. readMails
 * resolves the absolute folder, parses every .eml file in it into an Email and appends it to the
 * list. Outside the trash folder, each mail is also tagged with this folder's Guid. Custom
 * serialization writes four named values, and reading tolerates a stream without the Uids entry.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.IO;


namespace EmailModule
{
    [Serializable]
    public class EmailList : ISerializable
    {
        /// <summary>
        /// Filled by readMails, which only appends, so mails from earlier calls stay in the list.
        /// </summary>
        List<Email> mails;
        /// <summary>
        /// No code here adds to this set; it is only persisted and restored.
        /// </summary>
        HashSet<string> uids;
        /// <summary>
        /// Relative to EmailApp.Instance.MailDataRoot; see FolderPathAbsolute.
        /// </summary>
        string folderPath;
        Guid folderID;

        public EmailList()
        {
            mails = new List<Email>();
            uids = new HashSet<string>();
        }

        public List<Email> Mails
        {
            get { return mails; }
            set { mails = value; }
        }

        public HashSet<string> Uids
        {
            get { return uids; }
            set { uids = value; }
        }

        public string FolderPath
        {
            get { return folderPath; }
            set { folderPath = value; }
        }

        /// <summary>
        /// For example, a root of C:\data and a folderPath of Inbox give C:\data\Inbox; a rooted
        /// folderPath is returned unchanged by Path.Combine.
        /// </summary>
        public string FolderPathAbsolute
        {
            get 
            {
                return Path.Combine(EmailApp.Instance.MailDataRoot, folderPath);
            }
        }

        public Guid FolderID
        {
            get { return folderID; }
            set { folderID = value; }
        }

        public void readMails()
        {
            string folderPath = FolderPathAbsolute;
            string[] files = Directory.GetFiles(folderPath);
            for (int i = 0; i < files.Length; i++)
            {
                // EndsWith with a string argument is case-sensitive, so a file ending in .EML is
                // skipped.
                if (files[i].EndsWith(".eml"))
                {
                    Email mail = new Email();
                    mail.ReadFromfile(files[i]);
                    // This is a plain string comparison of paths. For the trash folder, whatever
                    // OrgFolderID ReadFromfile set is left unchanged.
                    if (FolderPathAbsolute != EmailApp.Instance.MailDataTrash)
                    {
                        mail.OrgFolderID = folderID;
                    }
                    mails.Add(mail);
                }
            }
        }

        public EmailList(SerializationInfo info, StreamingContext ctxt)
        {
            // The three keys read here must match the names written in GetObjectData.
            mails = (List<Email>)info.GetValue("Mails", typeof(List<Email>));
            folderPath = (string)info.GetValue("FolderPath", typeof(string));
            folderID = (Guid)info.GetValue("FolderID", typeof(Guid));
            // If the stream has no Uids entry, GetValue throws and the catch starts with an empty
            // set.
            try
            {
                uids = (HashSet<string>)info.GetValue("Uids", typeof(HashSet<string>));
            }
            catch { uids = new HashSet<string>(); }
            
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Mails", mails);
            info.AddValue("FolderPath", folderPath);
            info.AddValue("FolderID", folderID);
            info.AddValue("Uids", this.uids);
        }

    }
}
