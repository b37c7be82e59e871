/*
 * Shows one received message read-only in a ribbon window and turns its buttons into events or
 * local actions. The constructor stores the account, folder, list item and parsed message, builds
 * the controls, then hands the message to mailView1 for display. Reply, reply-all, forward and
 * link clicks go out through MailActionClicked for the owner to handle. Printing uses mailView1
 * for HTML bodies and a lazily built EmailMemo report for plain text and page setup.
 */
namespace EmailModule {
    using System;
    using System.Collections.Generic;
    using ModuleBase;
    using System.Windows.Forms;
    using System.IO;
    using Rebex.Mail;
    using Rebex.Mime.Headers;
    using Rebex.Mime;
    using EmailModule.Reports;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    public partial class MailDetailReadOnly : DevExpress.XtraBars.Ribbon.RibbonForm {
        private MailMessage mailMsg;
        private MailAccount acc;
        private Email email;
        private MailFolder folder;
        public event EventHandler<MailEventArgs> MailActionClicked;
        /// <summary>
        /// Built on first need by CreateReport and then reused, so page setup choices carry over
        /// into a later text preview.
        /// </summary>
        private EmailMemo report;
        /// <summary>
        /// Indicates external file path if email is read from external file.
        /// </summary>
        private string externalPath;
        public event EventHandler DeleteMailClicked;
        public MailDetailReadOnly(MailAccount acc, Email email, MailFolder folder, MailMessage mailMsg, string externalPath)
            : base() {
            this.acc = acc;
            this.mailMsg = mailMsg;
            this.email = email;
            this.folder = folder;
            this.externalPath = externalPath;
            InitializeComponent();
            //Use a plain print button if no Html body available.
            if (!this.mailMsg.HasBodyHtml) {
                // The designer makes this button a drop-down offering full and text printing;
                // barButtonItemPrint_ItemClick takes the text path anyway when there is no HTML
                // body.
                barButtonItemPrinting.ButtonStyle = BarButtonStyle.Default;
            }
            mailView1.EmailLinkClicked += mailView1_EmailLinkClicked;

            mailView1.ViewMail(mailMsg);

            // Reply and forward are disabled when the application has no account; reply-all is not
            // changed here.
            if (EmailApp.Instance.AccountList.Count < 1) {
                this.barButtonItemForward.Enabled = false;
                this.barButtonItemReply.Enabled = false;
            }
            
        }
        /// <summary>
        /// Handlers go straight onto mailView1's event, so they receive whatever sender mailView1
        /// passes, not this form.
        /// </summary>
        public event EventHandler<StringDataEventArgs> CreateContact {
            add { 
                mailView1.CreateContact += value; 
            }
            remove { 
                mailView1.CreateContact -= value; 
            }
        }
        public event EventHandler<StringDataEventArgs> EmailAddressClicked {
            add {
                mailView1.EmailAddressClicked += value;
            }
            remove {
                mailView1.EmailAddressClicked -= value;
            }
        }
        /// <summary>
        /// A link in the message body becomes a request for a new mail, carrying e.Data rather than
        /// the folder and message.
        /// </summary>
        private void mailView1_EmailLinkClicked(object sender, StringDataEventArgs e) {
            if (MailActionClicked != null) {
                MailActionClicked(this, new MailEventArgs(e.Data, MailDetail.Actions.New));
            }

        }
        /// <summary>
        /// Returns at once if the report already exists. Otherwise it wraps the single message in a
        /// one-item list as the data source and attaches the account.
        /// </summary>
        private void CreateReport() {
            if (report != null) {
                return;
            }
            List<MailMessage> reportDataSource = new List<MailMessage>();
            reportDataSource.Add(mailMsg);
            report = new EmailMemo();            
            report.DataSource = reportDataSource;
            report.Account = acc;
        }
        private void barButtonItemReply_ItemClick(object sender, ItemClickEventArgs e) {
            // The form closes only when a handler is subscribed; with none, the click does
            // nothing.
            if (MailActionClicked != null) {
                MailActionClicked(this, new MailEventArgs(folder, email, MailDetail.Actions.Reply));
                this.Close();
            }
        }
        private void barButtonItemReplyAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (MailActionClicked != null) {
                MailActionClicked(this, new MailEventArgs(folder, email, MailDetail.Actions.ReplyAll));
                this.Close();
            }
        }

        private void barButtonItemForward_ItemClick(object sender, ItemClickEventArgs e) {
            if (MailActionClicked != null) {
                MailActionClicked(this, new MailEventArgs(folder, email, MailDetail.Actions.Forward));
                this.Close();
            }
        }

        private void barButtonItemPageSetup_ItemClick(object sender, ItemClickEventArgs e) {
            CreateReport();
            report.ShowPageSetupDialog();
        }

        private void barButtonItemPrint_ItemClick(object sender, ItemClickEventArgs e) {
            // Both the Print item and the drop-down Printing button land here. HTML messages print
            // through mailView1, and others go to the report preview.
            if (mailMsg.HasBodyHtml) {
                PrintFull();
            } else {
                PrintText();
            }
        }

        private void barButtonItemPrintText_ItemClick(object sender, ItemClickEventArgs e) {
            PrintText();
        }
        private void PrintFull() {
            mailView1.Print(mailMsg);
        }
        private void PrintText() {
            CreateReport();
            report.ShowPreviewDialog();
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e) {
            this.Close();
        }

        private void barButtonItemSave_ItemClick(object sender, ItemClickEventArgs e) {
            // The subject is passed through Utility.makeSaveFileName and then gets ".eml"
            // appended. The message is written only if the user confirms the dialog.
            string fileName = Utility.makeSaveFileName(mailMsg.Subject) + ".eml";
            saveFileDialog1.FileName = fileName;
            DialogResult result = saveFileDialog1.ShowDialog();
            if (result == DialogResult.OK) {
                mailMsg.Save(saveFileDialog1.FileName);
            }
        }

        private void barButtonItemDelete_ItemClick(object sender, ItemClickEventArgs e) {
            // A message opened from a file is deleted from disk and its folder is reloaded;
            // otherwise the owner is asked to delete it through DeleteMailClicked. The form closes
            // in both cases.
            if (externalPath != "") {
                File.Delete(externalPath);
                EmailApp.Instance.ReloadFolder(folder.FolderID);
            } else {
                if (DeleteMailClicked != null) {
                    DeleteMailClicked(this, new EventArgs());
                }
            }
            this.Close();
        }
    }
}
