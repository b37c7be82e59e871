/*
 * Shows one Rebex MailMessage: ViewMail fills the header labels and attachment list, then puts the
 * body either in the read-only rich text box or, for HTML mail, writes it with its embedded images
 * into the MailTemp folder and loads that file in webBrowser1. SetHeaderSize runs after every fill
 * and whenever the To or CC address labels resize, stacking the header and giving the rest of the
 * control to the body panel. Link, address, attachment and selection actions are passed out
 * through events or the system shell, and Print reuses the shown HTML file to build print.html for
 * a print preview.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Rebex.Mail;
using Rebex.Mime;
using DevExpress.XtraEditors;
using System.IO;
using System.Diagnostics;
using System.Net;
using Rebex.Mime.Headers;
using System.ComponentModel;
using EmailModule.Controls;
using BLL.Trace;
using System.Drawing;
using System.Text.RegularExpressions;
using ModuleBase;
using Process = System.Diagnostics.Process;

namespace EmailModule
{
    public partial class MailView : XtraUserControl
    {
        /// <summary>
        /// Backing field for HeaderBackColor; the setter compares against it to skip repainting
        /// when the colour is unchanged.
        /// </summary>
        private Color headerBackColor = Color.WhiteSmoke;

        /// <summary>
        /// True after ViewMail rendered an HTML body into webBrowser1, false after ClearView or a
        /// plain-text body; GetSelectedText uses it to decide which control holds the selection.
        /// </summary>
        public bool IsHtmlView;


        public MailView()
        {
            this.InitializeComponent();
            // Only the To and CC labels are hooked, because their wrapping is what SetHeaderSize
            // turns into header height.
            this.multiAddressLabelTo.SizeChanged += this.multiAddressLabel_SizeChanged;
            this.multiAddressLabel1.SizeChanged += this.multiAddressLabel_SizeChanged;

            IntPtr Temp = AttachedFile.Handle;
        }

        /// <summary>
        /// Reentrancy guard: SetHeaderSize resizes the very labels whose SizeChanged calls it, so
        /// while this is true those nested events are ignored.
        /// </summary>
        private bool isUpdating = false;

        private void multiAddressLabel_SizeChanged(object sender, EventArgs e)
        {
            if (!this.isUpdating)
            {
                this.SetHeaderSize();
            }
        }

        /// <summary>
        /// Each address label gets height 20 when its last child sits at Top 0 (one line) and 40
        /// otherwise (wrapped), and is widened up to the attachment list. The CC label goes at x
        /// 68, one pixel below the To label, and its bottom becomes the header height; e.g. a To
        /// label ending at 50 puts CC at Top 51, and with no CC addresses the header ends at 51.
        /// </summary>
        private void SetHeaderSize()
        {
            this.isUpdating = true;
            int lastTop;
            int availableWidth;

            // With no children the To label keeps whatever height it had.
            int Count = this.multiAddressLabelTo.Controls.Count;
            if (Count > 0)
            {
                lastTop = this.multiAddressLabelTo.Controls[Count - 1].Top;
                if (lastTop == 0)
                {
                    this.multiAddressLabelTo.Height = 20;
                }
                else
                {
                    this.multiAddressLabelTo.Height = 40;
                }
            }
            // Width runs to the attachment list's left edge minus a 5-pixel gap; e.g. list at 600
            // and label at 68 gives width 527.
            availableWidth = this.imageListBoxControlAtt.Left - this.multiAddressLabelTo.Left;
            this.multiAddressLabelTo.Width = availableWidth - 5;
            this.multiAddressLabel1.Location = new Point(68, multiAddressLabelTo.Bottom + 1);
            Count = multiAddressLabel1.Controls.Count;
            if (Count > 0)
            {
                lastTop = this.multiAddressLabel1.Controls[Count - 1].Top;
                if (lastTop == 0)
                {
                    this.multiAddressLabel1.Height = 20;
                }
                else
                {
                    this.multiAddressLabel1.Height = 40;
                }
            }
            else
            {
                // No CC addresses: height 0 so the CC row takes no space and the header ends right
                // under the To row.
                this.multiAddressLabel1.Height = 0;
            }
            availableWidth = this.imageListBoxControlAtt.Left - this.multiAddressLabel1.Left;
            this.multiAddressLabel1.Width = availableWidth - 5;
            int Height = this.multiAddressLabel1.Bottom;
            this.panelHead.Height = Height;
            // The body panel starts at the header's bottom and takes the remaining height and the
            // full width of the control.
            this.panelViewHolder.Top = this.panelHead.Bottom;
            int Height2 = base.Height - this.panelViewHolder.Top;
            this.panelViewHolder.Height = Height2;
            this.panelViewHolder.Width = base.Width;

            this.isUpdating = false;
        }



        /// <summary>
        /// Gets or sets the header background color.
        /// </summary>
        public Color HeaderBackColor
        {
            get
            {
                return this.headerBackColor;
            }
            set
            {
                // An unchanged colour returns early so the header controls are not repainted.
                if (value == this.headerBackColor) { return; }
                this.headerBackColor = value;
                this.panelHead.BackColor = value;
                imageListBoxControlAtt.Appearance.BackColor = value;
                multiAddressLabelTo.BackColor = value;
                multiAddressLabelFrom.BackColor = value;
                labelSubject.BackColor = value;
                labelDate.BackColor = value;
                label1.BackColor = value;
                label2.BackColor = value;
                this.Appearance.BackColor = value;
            }
        }

        #region Events
        /// <summary>
        /// Raised from webBrowser1_ProgressChanged when current progress equals maximum, with null
        /// sender and null arguments.
        /// </summary>
        public event EventHandler LoadingFinished;
        /// <summary>
        /// Has no backing field: subscribers are forwarded to the From, To and CC labels, so one
        /// handler receives clicks from any of them, and removal detaches from all three.
        /// </summary>
        public event EventHandler<StringDataEventArgs> EmailAddressClicked
        {
            add
            {
                this.multiAddressLabelTo.AddressClicked += value;
                this.multiAddressLabelFrom.AddressClicked += value;
                this.multiAddressLabel1.AddressClicked += value;
            }
            remove
            {
                this.multiAddressLabelTo.AddressClicked -= value;
                this.multiAddressLabelFrom.AddressClicked -= value;
                this.multiAddressLabel1.AddressClicked -= value;
            }
        }
        /// <summary>
        /// Raised by OpenSelectedAttachment with the temp path of a saved .vcf, .vcs or .ics
        /// attachment in place of opening it through the shell; with no subscriber those files go
        /// to the shell as well.
        /// </summary>
        public event EventHandler<StringDataEventArgs> OpenAttachment;
        /// <summary>
        /// Raised by the body context menu with the selected text; the menu's Opening handler
        /// disables the item while nothing is selected.
        /// </summary>
        public event EventHandler<StringDataEventArgs> CreateContact;
        /// <summary>
        /// Raised for mailto links in the plain-text body, carrying the text after the mailto:
        /// prefix.
        /// </summary>
        public event EventHandler<StringDataEventArgs> EmailLinkClicked;
        #endregion
        /// <summary>
        /// Empties header, attachments and body and brings the rich text box to the front;
        /// hideHeader true hides the whole control, not only the header.
        /// </summary>
        internal void ClearView(bool hideHeader)
        {
            this.Visible = !hideHeader;
            this.labelSubject.Text = "";
            this.labelDate.Text = "";
            this.multiAddressLabelTo.Clear();
            this.multiAddressLabelFrom.Clear();
            this.multiAddressLabel1.Clear();
            this.richTextBox1.Text = "";
            this.richTextBox1.BringToFront();
            this.imageListBoxControlAtt.Items.Clear();
            this.IsHtmlView = false;
        }



        /// <summary>
        /// ClearView runs first so nothing of the previous message remains, then header,
        /// attachments and body are filled. Any failure is traced as an error and rethrown, and the
        /// finally block still recomputes the layout because the address labels have changed either
        /// way.
        /// </summary>
        internal void ViewMail(MailMessage msg)
        {
            try
            {

                ClearView(false);
                this.labelSubject.Text = msg.Subject;
                this.labelDate.Text = msg.Date.LocalTime.ToLongDateString() + " " + msg.Date.LocalTime.ToLongTimeString();
                this.multiAddressLabelTo.BeginUpdate();
                foreach (MailAddress toItem in msg.To)
                {
                    this.multiAddressLabelTo.AddAddress(toItem);
                }
                this.multiAddressLabelTo.EndUpdate();
                this.multiAddressLabelFrom.BeginUpdate();
                foreach (MailAddress fromItem in msg.From)
                {
                    this.multiAddressLabelFrom.AddAddress(fromItem);
                }
                this.multiAddressLabelFrom.EndUpdate();
                this.multiAddressLabel1.BeginUpdate();
                foreach (MailAddress ccItem in msg.CC)
                {
                    this.multiAddressLabel1.AddAddress(ccItem);
                }
                this.multiAddressLabel1.EndUpdate();
                // Each list item pairs the AttachedFile with an icon index keyed by file
                // extension, so all attachments with one extension share the icon added the first
                // time that extension appears; with no icon and no earlier entry, IndexOfKey gives
                // -1 and the item has no image.
                BindingList<AttachedFile> attFileList = new BindingList<AttachedFile>();
                foreach (Attachment att in msg.Attachments)
                {
                    AttachedFile file = AttachedFile.FromTemplate(att);
                    if (file.Icon != null &&
                        !this.imageListMimeIcons.Images.ContainsKey(file.FileExtension))
                    {
                        this.imageListMimeIcons.Images.Add(file.FileExtension, file.Icon);
                    }
                    int imgindex = this.imageListMimeIcons.Images.IndexOfKey(file.FileExtension);
                    this.imageListBoxControlAtt.Items.Add(file, imgindex);
                    attFileList.Add(file);
                }
                // attFileList is only used for this count; with attachments the list starts with
                // no item selected.
                if (attFileList.Count > 0)
                {
                    this.imageListBoxControlAtt.SelectedIndex = -1;
                }
                   
                // HTML path: everything in MailTemp except currentMail.html is deleted first, so
                // images and print.html from the previous message do not pile up, and the current
                // message's images are then written next to the HTML.
                if (msg.HasBodyHtml)
                {
                    // lösche temp Dateien
                    string[] fileArray = System.IO.Directory.GetFiles(EmailApp.Instance.MailTemp);
                    foreach (string filename in fileArray)
                    {
                        if (!String.IsNullOrEmpty(filename) && !filename.EndsWith("currentMail.html"))
                            File.Delete(filename);
                    }
                    #region Embedded Resources

                    // Inserted resources for the embedded images into the "MailList/Temp" folder so we can link it.

                    if (msg.Resources.Count > 0)
                    {
                        foreach (LinkedResource res in msg.Resources)
                        {
                            try
                            {
                                // Each linked resource is saved with its Content-ID as file name,
                                // matching the later rewrite of cid: to ./; a resource that fails,
                                // including one whose Content-ID leads outside MailTemp, is only
                                // traced and skipped.
                                string filename = CombineWithinFolder(EmailApp.Instance.MailTemp, res.ContentId.Id);
                                res.Save(filename);
                            }
                            catch (Exception ex)
                            {
                                Tracer.WriteLine("MailView_ViewMail(): " + ex.Message);
                            }
                        }
                    }
                    if (msg.Attachments.Count > 0)
                    {
                        foreach (Attachment res in msg.Attachments)
                        {
                            // Image attachments are also copied to MailTemp under their file names
                            // so HTML that refers to them by name can show them; the extension
                            // test is case sensitive, e.g. photo.JPG is not copied.
                            if (res.FileName.EndsWith(".jpg")
                                || res.FileName.EndsWith(".gif")
                                || res.FileName.EndsWith(".png"))
                            {
                                try
                                {
                                    string filename = CombineWithinFolder(EmailApp.Instance.MailTemp, res.FileName);
                                    res.Save(filename);
                                }
                                catch (Exception ex)
                                {
                                    Tracer.WriteLine("MailView_ViewMail(): " + ex.Message);
                                }
                            }
                        }
                    }
                    #endregion
                    string htmlFile = Path.Combine(
                        EmailApp.Instance.MailTemp,
                        "currentMail.html");
                    // Rewriting every cid: to ./ makes cid:img1 resolve to MailTemp/img1 saved
                    // above; the file is written as UTF-8, the encoding Print reads it back with.
                    string html = Utility.StripBlock(msg.BodyHtml, "script");
                    html = html.Replace("cid:", "./");
                    File.WriteAllText(htmlFile, html, System.Text.Encoding.UTF8);
                    Uri uri = new Uri("file://" + htmlFile.Replace("\\", "/"));
                    if (this.webBrowser1.Url != null
                        && this.webBrowser1.Url.ToString() == uri.ToString())
                    {
                        this.webBrowser1.Refresh();
                    }
                    else
                    {
                        this.webBrowser1.Url = uri;
                    }
                    
                    this.webBrowser1.BringToFront();
                    this.IsHtmlView = true;

                }
                else
                {

                    // Plain-text path: the text goes into the read-only rich text box, whose
                    // LinkClicked handler routes mailto and web links.
                    this.richTextBox1.Text = Utility.insertMailToLinks(msg.BodyText);
                    this.richTextBox1.BringToFront();
                    this.IsHtmlView = false;
                }
            }
            catch (Exception yex)
            {
                Tracer.WriteLine("MailView_ViewMail(): " + yex.ToString(), Tracer.MessageTypes.Error);
                throw yex;
            }
            finally
            {
                SetHeaderSize();
            }
        }

        /// <summary>
        /// Joins folder and fileName and throws IOException when the full path lands outside
        /// folder, e.g. for ..\x.exe or an absolute name. The root gets a trailing separator so a
        /// sibling such as Temp2 does not count as inside Temp, and the comparison ignores case as
        /// Windows paths do.
        /// </summary>
        private static string CombineWithinFolder(string folder, string fileName)
        {
            string path = Path.Combine(folder, fileName);
            string root = Path.GetFullPath(Path.Combine(folder, "."));
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new IOException("File name leads outside of folder: " + fileName);
            return path;
        }

        /// <summary>
        /// Chooses the body control from IsHtmlView, not from which control is in front, then reads
        /// that control's selection.
        /// </summary>
        private string GetSelectedText()
        {
            Control ctrl = richTextBox1;
            if (IsHtmlView)
                ctrl = webBrowser1;
            if (ctrl is RichTextBox)
                return GetSelectedTextRichtText((RichTextBox)ctrl);
            if (ctrl is WebBrowser)
                return GetSelectedTextWebBrowser((WebBrowser)ctrl);
            return "";
        }
        

        private string GetSelectedTextRichtText(RichTextBox richTextBox)
        {
            return richTextBox.SelectedText;
        }


        /// <summary>
        /// Reads the selection through the page's MSHTML document; returns "" when there is no
        /// selection object or the range is not a text range.
        /// </summary>
        private string GetSelectedTextWebBrowser(WebBrowser webBrowser)
        {

            mshtml.IHTMLDocument2 htmlDocument = webBrowser1.Document.DomDocument as mshtml.IHTMLDocument2;
            mshtml.IHTMLSelectionObject selection = htmlDocument.selection;
            if (selection != null)
            {
                mshtml.IHTMLTxtRange range = selection.createRange() as mshtml.IHTMLTxtRange;
                if (range != null)
                {
                    return range.text;
                }
            }

            return "";
        }

        /// <summary>
        /// Saves the selected attachment into the system temp folder under its own file name, then
        /// either hands .vcf, .vcs and .ics files to OpenAttachment subscribers or opens the file
        /// with its associated program. Any exception, including a name leading outside the temp
        /// folder, is only traced.
        /// </summary>
        private void OpenSelectedAttachment()
        {
            try
            {
                AttachedFile file = this.imageListBoxControlAtt.SelectedValue as AttachedFile;
                if (file != null && file.TemplateAttachement != null)
                {
                    string fileToOpen = CombineWithinFolder(Path.GetTempPath(), file.TemplateAttachement.FileName);
                    file.TemplateAttachement.Save(fileToOpen);
                    string ext = Path.GetExtension(fileToOpen).ToLower();
                    if (OpenAttachment != null
                        && (ext == ".vcf"
                        || ext == ".vcs"
                        || ext == ".ics"))
                    {
                        OpenAttachment(this, new StringDataEventArgs(fileToOpen));
                        return;
                    }
                    System.Diagnostics.Process.Start(fileToOpen);
                }
            }
            catch (Exception yex) 
            {
                Tracer.WriteLine("MailView_OpenSelectedAttachment(): " + yex.ToString());
                
            }
        }

        /// <summary>
        /// Clipboard.SetText rejects an empty string; the Opening handler keeps this item disabled
        /// while nothing is selected.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string selectedText = GetSelectedText();
            Clipboard.SetText(selectedText, TextDataFormat.UnicodeText);
        }

        private void createGartarelContactToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string selectedText = GetSelectedText();
            if (CreateContact != null)
            {
                CreateContact(this, new StringDataEventArgs(selectedText));
            }
        }

        /// <summary>
        /// A left click pops up the Open/Save menu at the cursor; those items act on the list's
        /// SelectedValue.
        /// </summary>
        private void imageListBoxControl1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                this.contextMenuStripAtt.Show( Cursor.Position);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenSelectedAttachment();
        }

        /// <summary>
        /// Offers the attachment's own name in the save dialog and writes the file only when the
        /// user confirms with OK.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AttachedFile file = this.imageListBoxControlAtt.SelectedValue as AttachedFile;
            if (file != null && file.TemplateAttachement != null)
            {
                this.saveFileDialogAtt.FileName = file.TemplateAttachement.FileName;
                if (this.saveFileDialogAtt.ShowDialog(this) == DialogResult.OK)
                {
                    file.TemplateAttachement.Save(this.saveFileDialogAtt.FileName);
                }
            }
        }

        /// <summary>
        /// A mailto link with a subscriber raises EmailLinkClicked with the text after the
        /// seven-character prefix; this prefix test is case sensitive. Web, ftp and www links, and
        /// mailto links when nobody subscribes, open through the shell; any other link text is
        /// ignored.
        /// </summary>
        private void richTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            if (e.LinkText.StartsWith("mailto:")
                    && EmailLinkClicked != null)
            {
                string val = e.LinkText.Substring(7);
                EmailLinkClicked(this, new StringDataEventArgs(val));
            }
            else if (e.LinkText.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                    || e.LinkText.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                    || e.LinkText.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase)
                    || e.LinkText.StartsWith("www.", StringComparison.OrdinalIgnoreCase)
                    || e.LinkText.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
                Process.Start(e.LinkText);
        }

        /// <summary>
        /// Runs each time the menu opens, so Copy and Create contact are enabled only while the
        /// active body control has selected text.
        /// </summary>
        private void contextMenuStripMailBody_Opening(object sender, CancelEventArgs e)
        {
            string selectedText = GetSelectedText();
            if (String.IsNullOrEmpty(selectedText))
            {
                this.copyToolStripMenuItem.Enabled = false;
                this.createGartarelContactToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.copyToolStripMenuItem.Enabled = true;
                this.createGartarelContactToolStripMenuItem.Enabled = true;
            }
        }


        /// <summary>
        /// Ausfuehren, wenn auf HTML-Link geklickt wird
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // http and https targets open in the system browser and the navigation is cancelled so
            // the mail stays in view; file URIs, such as the load of currentMail.html, pass
            // through.
            string GameURL = e.Url.ToString();
            if (GameURL.StartsWith("http://") || GameURL.StartsWith("https://"))
            {
                Process.Start(GameURL);
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Fires when webBrowserPrinting finishes loading print.html written by Print, and opens
        /// the print preview for it.
        /// </summary>
        private void tmpBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            var webBrowser = (WebBrowser)sender;
            webBrowser.ShowPrintPreviewDialog();
        }



        /// <summary>
        /// Builds an HTML header block of From, To, optional CC, date, subject and attachment
        /// names, HTML-encoding everything but the date, and inserts it into the file webBrowser1
        /// shows, or currentMail.html when it has no Url. The result is written to print.html in
        /// MailTemp and loaded into the printing browser; a From, To or CC list that throws while
        /// being formatted is printed empty.
        /// </summary>
        internal void Print(MailMessage mailMsg)
        {
            string from;
            string to = "";
            string cc = "";

            try { from = WebUtility.HtmlEncode(mailMsg.From[0].DisplayName) + " &lt;" + WebUtility.HtmlEncode(mailMsg.From[0].Address) + "&gt;"; }
            catch { from = ""; }
            try
            {
                foreach (MailAddress tmpAdr in mailMsg.To)
                {
                    to += WebUtility.HtmlEncode(tmpAdr.DisplayName) + " &lt;" + WebUtility.HtmlEncode(tmpAdr.Address) + "&gt;; ";
                }
                // Drops the trailing "; " after the last address, so two addresses end as "x; y"
                // instead of "x; y; ".
                if (to.Length > 2) to = to.Remove(to.Length - 2);
            }
            catch { to = ""; }
            try
            {
                foreach (MailAddress tmpAdr in mailMsg.CC)
                {
                    cc += WebUtility.HtmlEncode(tmpAdr.DisplayName) + " &lt;" + WebUtility.HtmlEncode(tmpAdr.Address) + "&gt;; ";
                }
                if (cc.Length > 2) cc = cc.Remove(cc.Length - 2);
            }
            catch { cc = ""; }

            // The "g" format gives short date and short time in the current culture.
            string date = mailMsg.Date.LocalTime.ToString("g");
            string subject = WebUtility.HtmlEncode(mailMsg.Subject);

            string Headtemplate = "<table style=\"width:100%; font-family:Arial;\">";
            Headtemplate += "<tr><td style=\"width:70%; vertical-align:top;\">";
            Headtemplate += "<table style=\"width:100%;\">";
            Headtemplate += "<tr><td style=\"width:10px;\"></td><td style=\"width:60px; font-size:11px; vertical-align:top; font-weight:bold;\">" + Res.Strings.PRINT_FROM + "</td>";
            Headtemplate += "<td style=\"width:auto; font-size:11px;\">" + from + "</td></tr>";
            Headtemplate += "<tr><td style=\"width:10px;\"></td><td style=\"width:60px; font-size:11px; vertical-align:top; font-weight:bold;\">" + Res.Strings.PRINT_TO + "</td>";
            Headtemplate += "<td style=\"width:auto; font-size:11px;\">" + to + "</td></tr>";
            if (mailMsg.CC.Count > 0)
            {
                Headtemplate += "<tr><td style=\"width:10px;\"></td><td style=\"width:60px; font-size:11px; vertical-align:top; font-weight:bold;\">CC:</td>";
                Headtemplate += "<td style=\"width:auto; font-size:11px;\">" + cc + "</td></tr>";
            }
            Headtemplate += "<tr><td style=\"width:10px;\"></td><td style=\"width:60px; font-size:11px; vertical-align:top; font-weight:bold;\">" + Res.Strings.PRINT_DATE + "</td>";
            Headtemplate += "<td style=\"width:auto; font-size:11px;\">" + date + "</td></tr>";
            Headtemplate += "<tr><td style=\"width:10px;\"></td><td style=\"width:60px; font-size:11px; vertical-align:top; font-weight:bold;\">" + Res.Strings.PRINT_SUBJECT + "</td>";
            Headtemplate += "<td style=\"width:auto; font-size:11px;\">" + subject + "</td></tr>";
            Headtemplate += "</table>";
            Headtemplate += "</td><td style=\"width:30%; vertical-align:top;\">";
            Headtemplate += "<table style=\"width:100%;\">";
            if (mailMsg.Attachments.Count > 0)
            {
                Headtemplate += "<tr><td style=\"font-weight:bold; font-size:11px; padding-left:25px;\">Anhänge</td></tr>";
                Headtemplate += "<tr><td style=\"font-size:11px;\"><ul>";

                foreach (Attachment attitem in mailMsg.Attachments)
                {
                    Headtemplate += "<li>" + WebUtility.HtmlEncode(attitem.FileName) + "</li>";
                }
            }
            Headtemplate += "</ul></td></tr>";
            Headtemplate += "</ul></table>";
            Headtemplate += "</td></tr></table><br /><hr /><br />";

            string file;
            if (this.webBrowser1.Url != null)
            {
                file = this.webBrowser1.Url.LocalPath;
            }
            else
            {
                file = Path.Combine(EmailApp.Instance.MailTemp, "currentMail.html");
            }
            string content = File.ReadAllText(file, System.Text.Encoding.UTF8);

            
            // The greedy pattern matches up to the last > on the line holding <body, and the
            // header goes after that point; without a body tag it goes after <html>, otherwise at
            // the very start of the file.
            Regex bodytag = new Regex("<body.*>");
            Match bodystart = null;
            int insertStart;

            bodystart = bodytag.Match(content);
            if (bodystart.Success)
            {
                insertStart = bodystart.Index + bodystart.Length;
            }
            else
            {
                Regex htmltag = new Regex("<html>");
                bodystart = htmltag.Match(content);
                if (bodystart.Success)
                    insertStart = bodystart.Index + bodystart.Length;
                else
                    insertStart = 0;
            }


            StringBuilder printhtml = new StringBuilder(content);
            printhtml.Insert(insertStart, Headtemplate);


            string tmpFile = Path.Combine(EmailApp.Instance.MailTemp, "print.html");
            File.WriteAllText(tmpFile, printhtml.ToString(), System.Text.Encoding.UTF8);
            
            // Loading runs asynchronously; the preview appears later from
            // tmpBrowser_DocumentCompleted.
            this.webBrowserPrinting.Url = new Uri(tmpFile);

        }


        private void webBrowser1_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            // Equal current and maximum progress is taken as the end of loading and reported
            // through LoadingFinished.
            if( e.CurrentProgress == e.MaximumProgress
                && this.LoadingFinished != null)
            {
                // webBrowser ist fertig
                this.LoadingFinished(null, null);
            }
                
        }

        
    }
}
