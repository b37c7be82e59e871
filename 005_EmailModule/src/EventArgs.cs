/*
 * Event argument carriers for the mail module; each stores its constructor values in properties
 * that are only set privately, so handlers receive fixed values.
 */
using System;

namespace EmailModule
{
    /// <summary>A mail to open in the editor: an address to write to, or a mail to answer or forward.</summary>
    public class MailEventArgs : EventArgs
    {
        /// <summary>
        /// Writing to an address: Folder and Mail stay null.
        /// </summary>
        public MailEventArgs(string address, MailDetail.Actions action)
        {
            Address = address;
            Action = action;
        }

        /// <summary>
        /// Acting on an existing mail: Address stays null.
        /// </summary>
        public MailEventArgs(MailFolder folder, Email mail, MailDetail.Actions action)
        {
            Folder = folder;
            Mail = mail;
            Action = action;
        }

        public string Address { get; private set; }
        public MailFolder Folder { get; private set; }
        public Email Mail { get; private set; }
        public MailDetail.Actions Action { get; private set; }
    }

    public class MailsCountedArgs : EventArgs
    {
        public MailsCountedArgs(int count, string mailAddress)
        {
            Count = count;
            MailAddress = mailAddress;
        }

        public int Count { get; private set; }
        public string MailAddress { get; private set; }
    }

    /// <summary>Progress of a run: current of total mails, in a folder (Guid.Empty for the inbox).</summary>
    public class MailActionArgs : EventArgs
    {
        /// <summary>
        /// Stored as given; the constructor does not check that current lies between zero and
        /// total.
        /// </summary>
        public MailActionArgs(int total, int current, Guid folderID)
        {
            Total = total;
            Current = current;
            FolderID = folderID;
        }

        public int Total { get; private set; }
        public int Current { get; private set; }
        public Guid FolderID { get; private set; }
    }

    public class IntDataEventArgs : EventArgs
    {
        /// <summary>
        /// Holds one integer; its meaning comes from the event that raises it.
        /// </summary>
        public IntDataEventArgs(int data) { IntData = data; }
        public int IntData { get; private set; }
    }

    public class BoolDataEventRags : EventArgs
    {
        public BoolDataEventRags(bool data) { BoolData = data; }
        public bool BoolData { get; private set; }
    }

    public class MergeFieldInsertedEventArgs : EventArgs
    {
        public MergeFieldInsertedEventArgs(string field) { Field = field; }
        public string Field { get; private set; }
    }
}

namespace ModuleBase
{
    public class StringDataEventArgs : EventArgs
    {
        public StringDataEventArgs(string data) { Data = data; }
        public string Data { get; private set; }
    }
}
