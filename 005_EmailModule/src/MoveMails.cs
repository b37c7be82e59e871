/*
 * Dialog for choosing a target mail folder: the constructor roots the folder browser at the
 * account's own subdirectory of the mail data root for IMAP, or at the shared root otherwise, and
 * SelctedFolder maps the browsed path back to a MailFolder.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace EmailModule
{
    public partial class MoveMails : DevExpress.XtraEditors.XtraForm
    {
        private bool isImap;

        public MoveMails(MailAccount acc,bool imap)
        {
            isImap = imap;
            InitializeComponent();
            String dir;
            if (isImap)
            {
                // IMAP folders are looked up per account, under a subdirectory named by the mail
                // address.
                dir = Path.Combine(EmailApp.Instance.MailDataRoot, acc.MailAddress);
                this.folderBrowser1.IsImap = true;
            }
            else
            {
                dir = EmailApp.Instance.MailDataRoot;
                this.folderBrowser1.IsImap = false;
            }

            this.folderBrowser1.RootDirectoryPath = dir;
            this.folderBrowser1.makeNice();
        }

        public MailFolder SelctedFolder
        {
            get
            {
                String folder = this.folderBrowser1.SelectedFolderPath;
                return EmailApp.Instance.GetMailFolderByPath(folder);
            }
        }
    }
}
