// Stand-in for Microsoft.Office.Interop.Outlook's folder and item interfaces (Outlook is a Windows
// host program, not on this machine): the members 005's Outlook import reads. Nothing implements them.
namespace Microsoft.Office.Interop.Outlook
{
    public interface MAPIFolder
    {
        string Name { get; }
        string EntryID { get; }
        Items Items { get; }
    }

    public interface Items
    {
        int Count { get; }
    }

    public interface MailItem
    {
        string Subject { get; }
    }

    public enum OlDefaultFolders { olFolderInbox = 6, olFolderSentMail = 5, olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderDrafts = 16 }

    public enum OlObjectClass { olFolder = 2, olMail = 43 }
}
