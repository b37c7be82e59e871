using System;
using System.Collections.Generic;
using System.IO;

namespace EmailModule
{
    /// <summary>
    /// A node of the folder tree kept in config\folders.pim: a local folder (inbox, outbox, ...,
    /// user folders) or the mirror of an IMAP folder (FolderName is then the server's name).
    /// Path is relative to EmailApp.MailDataRoot, its parts joined by '\'.
    /// </summary>
    [Serializable]
    public class MailFolder
    {
        public static readonly MailFolderSortByName SortByName = new MailFolderSortByName();
        public static readonly MailFolderSortByGuid SortByGuid = new MailFolderSortByGuid();

        public Guid FolderID { get; set; }
        public string FolderName { get; set; }
        public string DisplayName { get; set; }
        public string Path { get; set; }
        public bool IsImap { get; set; }
        public MailFolder ParentFolder { get; set; }

        /// <summary>The parent's id, by which the folder tree nests its nodes.</summary>
        public Guid ParentFolderID
        {
            get { return ParentFolder != null ? ParentFolder.FolderID : Guid.Empty; }
        }

        private List<MailFolder> childFolders = new List<MailFolder>();
        public List<MailFolder> ChildFolders
        {
            get { return childFolders; }
            set { childFolders = value; }
        }

        /// <summary>The folder on disk.</summary>
        public string PathAbsolute
        {
            get
            {
                string p = (Path ?? "").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                return System.IO.Path.Combine(EmailApp.Instance.MailDataRoot, p);
            }
        }

        /// <summary>The index of the folder's mails (list.pim), loaded by EmailApp.loadMailsInDictionary.</summary>
        [NonSerialized]
        private EmailList emailList;
        public EmailList EmailList
        {
            get { return emailList; }
            set { emailList = value; }
        }

        /// <summary>File names of the unread mails, kept in list.uhs beside the mails.</summary>
        [NonSerialized]
        private HashSet<string> unreadHash;
        public HashSet<string> UnreadHash
        {
            get
            {
                if (unreadHash == null)
                {
                    string file = System.IO.Path.Combine(PathAbsolute, "list.uhs");
                    try
                    {
                        if (File.Exists(file))
                            unreadHash = Utility.deserializeIt(file) as HashSet<string>;
                    }
                    catch (Exception)
                    {
                    }
                    if (unreadHash == null)
                        unreadHash = new HashSet<string>();
                }
                return unreadHash;
            }
            set { unreadHash = value; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    public enum EmailStatus
    {
        Read = 0,
        NotRead = 1,
        Repond = 2,
        Forward = 3,
        // the names the IMAP preview and the status icons use for the same states
        New = NotRead,
        Old = Read,
        Unread = NotRead,
        Reply = Repond
    }

    public enum MailCategory
    {
        None = 0
    }
}
