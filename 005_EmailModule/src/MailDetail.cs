/*
 * Provides the window for writing a mail, either new, a reply, a reply to all, a forward or a
 * merged mail. The constructors store the account, the original mail and folder and the action,
 * then build the controls. A Load handler calls Prefill, so PreDef values set between construction
 * and Show still apply. Prefill reads the original .eml, and both it and Attach add attachments to
 * the one shared MailMessage. Send checks the addresses, completes that message and saves it to
 * the outbox. It then updates the original's status in memory, raises MailCreated and closes the
 * window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Rebex.Mail;
using Rebex.Mime.Headers;

namespace EmailModule
{
    /// <summary>
    /// The editor of a mail: new, reply, reply to all, forward, or a merged mail (with merge
    /// fields). Send writes the mail as &lt;account&gt;_&lt;guid&gt;.eml to the outbox and raises
    /// MailCreated; the module then sends the outbox.
    /// </summary>
    public partial class MailDetail : XtraForm
    {
        /// <summary>
        /// Decides the subject prefix, the recipients Prefill copies, which signature flag applies
        /// and which status Send gives the original mail.
        /// </summary>
        public enum Actions { New, Reply, ReplyAll, Forward }

        /// <summary>
        /// Raised only after the .eml file is saved and before the window closes; for a new mail
        /// the folder and mail passed on are null.
        /// </summary>
        public event EventHandler<MailEventArgs> MailCreated;

        private readonly MailAccount account;
        /// <summary>
        /// The only effect shown is the extra "Merge field" toolbar button.
        /// </summary>
        private readonly bool merged;
        /// <summary>
        /// The original mail and its folder count only together: if either is null, Prefill uses
        /// the PreDef values and Send changes no status.
        /// </summary>
        private readonly Email original;
        private readonly MailFolder originalFolder;
        private readonly Actions action;
        /// <summary>
        /// Built up over the form's life: attachments go in from Prefill and Attach, and Send sets
        /// the headers, body and addresses just before saving.
        /// </summary>
        private readonly MailMessage message = new MailMessage();

        /// <summary>
        /// Internal so that other code in the assembly can read or fill the fields directly.
        /// </summary>
        internal readonly TextEdit teTo = new TextEdit();
        internal readonly TextEdit teCC = new TextEdit();
        internal readonly TextEdit teBCC = new TextEdit();
        internal readonly TextEdit teSubject = new TextEdit();
        internal readonly RichTextBox body = new RichTextBox();
        internal readonly ListBox attachments = new ListBox();

        public MailDetail(MailAccount acc) : this(acc, null, null, Actions.New, false) { }

        public MailDetail(MailAccount acc, bool merged) : this(acc, null, null, Actions.New, merged) { }

        public MailDetail(MailAccount acc, Email mail, MailFolder folder, Actions action) : this(acc, mail, folder, action, false) { }

        /// <summary>
        /// A null account throws before any field is set or any control is built.
        /// </summary>
        private MailDetail(MailAccount acc, Email mail, MailFolder folder, Actions action, bool merged)
        {
            if (acc == null)
                throw new NoMailAccountException();
            account = acc;
            original = mail;
            originalFolder = folder;
            this.action = action;
            this.merged = merged;
            BuildForm();
            // Deferring Prefill to Load lets callers set the PreDef properties after construction.
            Load += delegate { Prefill(); };
        }

        /// <summary>
        /// Read only by Prefill and only when there is no original mail; a null value becomes an
        /// empty field.
        /// </summary>
        public string PreDefReceiver { get; set; }
        public string PreDefCC { get; set; }
        public string PreDefBCC { get; set; }
        public string PreDefSubject { get; set; }
        public string PreDefBody { get; set; }

        /// <summary>
        /// Order of Controls.Add matters for docking: the control added last is docked first, so
        /// the toolbar takes the top edge, the header sits below it, the attachment list the
        /// bottom, and the body fills the rest.
        /// </summary>
        private void BuildForm()
        {
            Text = account.AccountName + " - " + account.MailAddress;
            ClientSize = new Size(640, 480);
            ToolStrip bar = new ToolStrip();
            bar.Items.Add("Send", null, delegate { Send(); });
            bar.Items.Add("Attach", null, delegate { Attach(); });
            if (merged)
                bar.Items.Add("Merge field", null, delegate { InsertMergeField(); });
            // Two columns: labels get a fixed 70 pixels, editors the remaining width; 110 pixels
            // hold the four rows.
            TableLayoutPanel head = new TableLayoutPanel { Dock = DockStyle.Top, Height = 110, ColumnCount = 2 };
            head.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70));
            head.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(head, "To:", teTo);
            AddRow(head, "CC:", teCC);
            AddRow(head, "BCC:", teBCC);
            AddRow(head, "Subject:", teSubject);
            attachments.Dock = DockStyle.Bottom;
            attachments.Height = 40;
            body.Dock = DockStyle.Fill;
            Controls.Add(body);
            Controls.Add(attachments);
            Controls.Add(head);
            Controls.Add(bar);
        }

        /// <summary>
        /// With ColumnCount 2, each label lands in column 0 and its editor in column 1, so every
        /// call fills one new row.
        /// </summary>
        private static void AddRow(TableLayoutPanel panel, string label, Control edit)
        {
            edit.Dock = DockStyle.Fill;
            panel.Controls.Add(new Label { Text = label, AutoSize = true });
            panel.Controls.Add(edit);
        }

        /// <summary>Fills the fields from the predefined values or from the mail answered or forwarded.</summary>
        public void Prefill()
        {
            string text = "";
            if (original != null && originalFolder != null)
            {
                MailMessage org = new MailMessage();
                // Reads the original from its file in the folder's directory; a missing or
                // unreadable file throws out of Prefill.
                org.Load(Path.Combine(originalFolder.PathAbsolute, original.FileName));
                // The quote is two blank lines, a line with the sender and the local date in short
                // "g" format, then the original's plain-text body.
                string quote = "\n\n----- " + org.From + " " + org.Date.LocalTime.ToString("g") + " -----\n" + org.BodyText;
                if (action == Actions.Forward)
                {
                    // "Fwd: " is always prefixed, even to a subject that already has one; To stays
                    // empty and the original's attachments are copied in.
                    teSubject.Text = "Fwd: " + org.Subject;
                    foreach (Attachment a in org.Attachments)
                        AddAttachment(a, a.FileName);
                }
                else
                {
                    // Case-insensitive check, so "RE: Offer" stays as it is and "Offer" becomes
                    // "Re: Offer".
                    teSubject.Text = org.Subject.StartsWith("Re:", StringComparison.OrdinalIgnoreCase) ? org.Subject : "Re: " + org.Subject;
                    // Only the first From address is used; a mail without a sender leaves To
                    // empty.
                    teTo.Text = org.From.Count > 0 ? org.From[0].Address : "";
                    if (action == Actions.ReplyAll)
                    {
                        // Reply to all starts from the sender and appends every original To
                        // address except the account's own. Example: From a@x, To me@y and b@z,
                        // for the account me@y, gives "a@x, b@z". CC is copied whole, unfiltered.
                        StringBuilder to = new StringBuilder(teTo.Text);
                        foreach (MailAddress ma in org.To)
                            if (!string.Equals(ma.Address, account.MailAddress, StringComparison.OrdinalIgnoreCase))
                                to.Append(", ").Append(ma.Address);
                        teTo.Text = to.ToString();
                        teCC.Text = org.CC.ToString();
                    }
                }
                text = quote;
            }
            else
            {
                teTo.Text = PreDefReceiver ?? "";
                teCC.Text = PreDefCC ?? "";
                teBCC.Text = PreDefBCC ?? "";
                teSubject.Text = PreDefSubject ?? "";
                text = PreDefBody ?? "";
            }
            // New uses UseSigNew, Forward uses UseSigFwd, and Reply and ReplyAll both use
            // UseSigReply.
            bool useSig = action == Actions.New ? account.UseSigNew : action == Actions.Forward ? account.UseSigFwd : account.UseSigReply;
            string sig = useSig && !string.IsNullOrEmpty(account.Sig) ? SignatureText(account.Sig) : "";
            // A blank or whitespace-only signature is dropped. Otherwise it goes before the quote
            // with a line break ensured. Example: "Bob" and a quote give "\n\nBob\n" followed by
            // the quote.
            if (sig.Trim().Length > 0)
                text = "\n\n" + sig + (sig.EndsWith("\n") ? "" : "\n") + text;
            body.Text = text;
        }

        /// <summary>The signature is kept as RTF between the markers [SIG] and [\SIG] (Konto's editor); the mail gets the text between them.</summary>
        private static string SignatureText(string sig)
        {
            // Plain text is returned unchanged; only text starting with "{\rtf" goes through a
            // temporary editor control, which is disposed once its Text is read.
            if (!sig.StartsWith("{\\rtf"))
                return sig;
            using (DevExpress.XtraRichEdit.RichEditControl rec = new DevExpress.XtraRichEdit.RichEditControl())
            {
                Konto.insertSig(rec, sig);
                return rec.Text;
            }
        }

        /// <summary>
        /// Cancelling the dialog adds nothing; the list shows only the file name, not the path.
        /// </summary>
        private void Attach()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    AddAttachment(new Attachment(dlg.FileName), Path.GetFileName(dlg.FileName));
            }
        }

        /// <summary>
        /// Keeps the message's attachments and the visible list in the same order; the same file
        /// chosen twice is added twice.
        /// </summary>
        internal void AddAttachment(Attachment a, string name)
        {
            message.Attachments.Add(a);
            attachments.Items.Add(name);
        }

        /// <summary>Inserts a merge field (MailDetail.Merge.cs).</summary>
        partial void InsertMergeField();

        /// <summary>Builds the mail, writes it to the outbox and closes; a bad address is refused.</summary>
        public bool Send()
        {
            // To, CC and BCC are each split at commas and semicolons, and each trimmed part is
            // checked. For example "a@x;b@y" is checked as "a@x" and "b@y". The first bad address
            // is shown and Send returns false before anything is saved.
            foreach (string list in new[] { teTo.Text, teCC.Text, teBCC.Text })
                foreach (string adr in (list ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                    if (!Utility.IsValidEmail(adr.Trim()))
                    {
                        XtraMessageBox.Show(Res.Strings.VAL_ADDRESSNOTVALID + "\n" + adr.Trim());
                        return false;
                    }
            // Even with valid CC or BCC addresses, a blank To refuses the mail.
            if ((teTo.Text ?? "").Trim().Length == 0)
            {
                XtraMessageBox.Show(Res.Strings.VAL_ADDRESSNOTVALID);
                return false;
            }
            // With an owner name the sender is written as "\"Owner\" <address>", otherwise as the
            // bare address.
            message.From.Add(new MailAddress(string.IsNullOrEmpty(account.OwnerName)
                ? account.MailAddress : "\"" + account.OwnerName + "\" <" + account.MailAddress + ">"));
            message.To.Add(teTo.Text);
            if ((teCC.Text ?? "").Trim().Length > 0) message.CC.Add(teCC.Text);
            if ((teBCC.Text ?? "").Trim().Length > 0) message.Bcc.Add(teBCC.Text);
            message.Subject = teSubject.Text;
            message.BodyText = body.Text;
            // The HTML part is the encoded plain body with CRs removed and each LF turned into
            // <br>, inside pre. For example "a<b\r\nc" becomes "a&lt;b<br>c".
            if (account.UseHtml)
                message.BodyHtml = "<html><body><pre>" + System.Web.HttpUtility.HtmlEncode(body.Text).Replace("\r", "").Replace("\n", "<br>") + "</pre></body></html>";
            if (account.RequestReadReceipt)
                message.Headers.Add("Disposition-Notification-To", account.MailAddress);
            if (account.RequestDeliveryReceipt)
                message.Headers.Add("Gartarel-DeliveryNotification", "true");
            message.DefaultCharset = Encoding.UTF8;

            // The account number and a new GUID keep every saved file name distinct and tie it to
            // the account.
            string fileName = account.AccountNr + "_" + Guid.NewGuid() + ".eml";
            message.Save(Path.Combine(EmailApp.Instance.MailDataOutbox, fileName));

            // The status changes only in memory here; the MailCreated handler saves the folder's
            // list.
            if (original != null && originalFolder != null)
                original.Status = (int)(action == Actions.Forward ? EmailStatus.Forward : EmailStatus.Repond);

            if (MailCreated != null)
                MailCreated(this, new MailEventArgs(originalFolder, original, action));
            Close();
            return true;
        }
    }
}
