/*
 * Pairs a mail account with a list of folders in one object; both are set in the constructor and
 * exposed only through getters.
 */
using System.Collections.Generic;
using ModuleBase;

namespace EmailModule
{
    class ImapWorkerArgument
    {
        List<MailFolder> folders;
        MailAccount account;

        public ImapWorkerArgument(MailAccount acc, List<MailFolder> folders)
        {
            this.folders = folders;
            this.account = acc;
        }

        public MailAccount Account
        {
            get { return account; }
        }

        public List<MailFolder> Folders
        {
            get { return folders; }
        } 
    }
}
