/*
 * Tests of the mail menu's Print ▸ Print as text that send mail from one test account, receive it
 * in the inbox and inspect the report behind the preview. PrintAsText focuses the mail, opens the
 * Print entry's drop-down through MenuItem, arms WhenShown to take the module's private report and
 * close the preview, then clicks Print as text. Captions reads the report's non-public Pages to
 * find where caption texts sit on the first page, and the tests compare those bounds to check the
 * order of rows. One test exports the report to text to check that the body's line breaks and the
 * signature survive.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using Rebex.Mail;
using Xunit;

namespace EmailModule.Tests
{
    /// <summary>The mail menu's Print ▸ Print as text, through the module as the client hosts it.</summary>
    public partial class MailJobTests
    {
        [Fact]
        public void PrintAsTextKeepsTheLinesOfAMailWrittenHere()
        {
            string subject = "lines " + Guid.NewGuid();
            // HTML and the signature for new mail are switched on and saved, so the mail written
            // next carries both.
            imap.UseHtml = imap.UseSigNew = true;
            imap.Sig = WizardSignature("Best regards\nVera");
            imap.WriteAccountFile();
            app.ReloadAccountList();
            using (MailDetail md = new MailDetail(imap))
            {
                md.PreDefReceiver = PopAddress;
                md.PreDefSubject = subject;
                md.Prefill();
                RichTextBox body = (RichTextBox)Field(md, "body");
                // The text goes before what Prefill put in the body, with a line break inside it
                // that must survive into the printout.
                body.Text = "The offer is\nstill valid." + body.Text;
                Assert.True(md.Send());
            }
            SendOutbox();
            ReceivePop();

            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            PrintAsText(subject).ExportToText(file);
            // Trimmed so each line compares regardless of spaces the export adds around it.
            string[] lines = File.ReadAllLines(file).Select(l => l.Trim()).ToArray();
            File.Delete(file);
            foreach (string line in new[] { "The offer is", "still valid.", "Best regards", "Vera" })
                Assert.Contains(line, lines);
        }

        [Fact]
        public void PrintAsTextGivesToCcAndSubjectTheirOwnRows()
        {
            string plain = "no cc " + Guid.NewGuid(), copied = "cc " + Guid.NewGuid();
            Write(imap, PopAddress, plain);
            using (MailDetail md = new MailDetail(imap))
            {
                md.PreDefReceiver = PopAddress;
                md.PreDefCC = ImapAddress;
                md.PreDefSubject = copied;
                md.Prefill();
                Assert.True(md.Send());
            }
            SendOutbox();
            ReceivePop();

            RectangleF[] rows = Captions(plain, "To:", "Subject:");
            // One row's Bottom at or above the next one's Top means the rows do not overlap and To
            // comes above Subject.
            Assert.True(rows[0].Bottom <= rows[1].Top, "Subject over To");
            rows = Captions(copied, "To:", "CC:", "Subject:");
            Assert.True(rows[0].Bottom <= rows[1].Top && rows[1].Bottom <= rows[2].Top, "CC not between To and Subject");

            // one report over both, the second with CC and an attachment: only its CC and attachments get their captions
            XtraReport report = PrintAsText(copied);
            MailMessage attached = ((List<MailMessage>)report.DataSource)[0];
            // GetTempFileName creates an empty file, which gives the mail an attachment; the file
            // is deleted once it is added.
            string file = Path.GetTempFileName();
            attached.Attachments.Add(new Attachment(file));
            File.Delete(file);
            // The plain mail comes first and the copied mail second, with the attachment added
            // above.
            report.DataSource = new List<MailMessage> { ((List<MailMessage>)PrintAsText(plain).DataSource)[0], attached };
            // Pages is non-public, so it is read through reflection.
            var pages = (List<RenderPage>)typeof(XtraReport).GetProperty("Pages", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(report);
            // Exactly one CC: caption across all pages, since only the second mail has a CC.
            Assert.Single(pages.SelectMany(p => p.Items), i => i.Text == "CC:");
            Assert.Single(pages.SelectMany(p => p.Items), i => i.Text == "Attachments");
        }

        /// <summary>Where the preview of the received mail of that subject, printed as text, shows these captions.</summary>
        RectangleF[] Captions(string subject, params string[] captions)
        {
            XtraReport report = PrintAsText(subject);
            var pages = (System.Collections.Generic.List<RenderPage>)typeof(XtraReport).GetProperty("Pages", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(report);
            // Only the first page is searched, and Single fails if a caption is missing or occurs
            // twice there.
            return captions.Select(c => pages[0].Items.Single(i => i.Text == c).Bounds).ToArray();
        }

        /// <summary>The received mail of that subject printed with the menu's Print ▸ Print as text: the report of the preview shown.</summary>
        XtraReport PrintAsText(string subject)
        {
            GridView list = ShowInbox();
            Focus(list, subject);
            PopupMenu print = (PopupMenu)((BarButtonItem)MenuItem(list, "Print")).DropDownControl;
            XtraReport shown = null;
            // Armed before the click, because the click is what shows the preview.
            WhenShown<ReportPreviewForm>(preview =>
            {
                shown = (XtraReport)Field(module, "report");
                preview.Close();
            });
            print.ItemLinks.Cast<BarItemLink>().Single(l => l.Item.Caption == "Print as text").Item.PerformClick();
            Settle();
            // Still null if the preview never appeared.
            Assert.NotNull(shown);
            return shown;
        }
    }
}
