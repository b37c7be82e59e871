// Stand-in for Rebex.Mail (MailMessage, attachments, embedded resources): a MimeKit MimeMessage
// whose headers are kept as read and whose body is rebuilt from text, HTML, attachments and
// resources when the message is saved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;
using Rebex.Mime;
using Rebex.Mime.Headers;

namespace Rebex.Mail
{
    /// <summary>An e-mail message read from or written to an .eml file.</summary>
    public class MailMessage
    {
        /// <summary>
        /// Keeps the MimeKit message for its headers but holds the text, HTML, attachments and
        /// embedded resources in fields of its own. Build replaces the message body from those
        /// fields on every save, so any change made directly to Message.Body between a load and a
        /// save is lost.
        /// </summary>
        internal MimeMessage Message;
        string text, html;
        readonly AttachmentCollection attachments = new AttachmentCollection();
        readonly LinkedResourceCollection resources = new LinkedResourceCollection();

        public MailMessage() { Message = new MimeMessage(); }

        internal MailMessage(MimeMessage message) { Read(message); }

        void Read(MimeMessage message)
        {
            Message = message;
            text = message.TextBody;
            html = message.HtmlBody;
            attachments.Clear();
            resources.Clear();
            foreach (MimeEntity e in message.Attachments)
                attachments.Add(new Attachment(e));
            // embedded parts: the body parts that are neither the text nor an attachment
            foreach (MimePart part in message.BodyParts.OfType<MimePart>())
            {
                if (part.IsAttachment || part is TextPart) continue;
                resources.Add(new LinkedResource(part));
            }
        }

        public void Load(string path) { Read(MimeMessage.Load(path)); }
        public void Load(Stream stream) { Read(MimeMessage.Load(stream)); }

        public void Save(string path)
        {
            using (FileStream fs = File.Create(path)) Save(fs);
        }

        public void Save(Stream stream)
        {
            Build();
            Message.WriteTo(stream);
        }

        public byte[] ToByteArray()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Save(ms);
                return ms.ToArray();
            }
        }

        void Build()
        {
            BodyBuilder b = new BodyBuilder();
            b.TextBody = text;
            b.HtmlBody = html;
            foreach (LinkedResource r in resources) b.LinkedResources.Add(r.Part);
            foreach (Attachment a in attachments) b.Attachments.Add(a.Entity);
            Message.Body = b.ToMessageBody();
            if (DefaultCharset != null)
                foreach (TextPart t in Message.BodyParts.OfType<TextPart>())
                    if (!t.IsAttachment) t.SetText(DefaultCharset, t.Text);
        }

        public MailAddressCollection From { get { return new MailAddressCollection(Message.From); } }
        public MailAddressCollection To { get { return new MailAddressCollection(Message.To); } }
        public MailAddressCollection CC { get { return new MailAddressCollection(Message.Cc); } }
        public MailAddressCollection Bcc { get { return new MailAddressCollection(Message.Bcc); } }
        public MailAddressCollection ReplyTo { get { return new MailAddressCollection(Message.ReplyTo); } }

        public string Subject
        {
            get { return Message.Subject ?? ""; }
            set { Message.Subject = value; }
        }

        public MimeDateTime Date { get { return new MimeDateTime(Message.Date); } }

        public string BodyText { get { return text ?? ""; } set { text = value; } }
        public string BodyHtml { get { return html ?? ""; } set { html = value; } }
        public bool HasBodyHtml { get { return !string.IsNullOrEmpty(html); } }

        /// <summary>Charset of the text parts written on save (UTF-8 when not set).</summary>
        public Encoding DefaultCharset { get; set; }

        public MimeHeaderCollection Headers { get { return new MimeHeaderCollection(Message.Headers); } }
        public AttachmentCollection Attachments { get { return attachments; } }
        public LinkedResourceCollection Resources { get { return resources; } }
    }

    /// <summary>A file attached to a message.</summary>
    public class Attachment
    {
        internal readonly MimeEntity Entity;
        internal Attachment(MimeEntity entity) { Entity = entity; }

        /// <summary>Attaches the file at path.</summary>
        public Attachment(string path)
        {
            MimePart part = new MimePart(MimeTypes.GetMimeType(path));
            part.Content = new MimeContent(new MemoryStream(File.ReadAllBytes(path)));
            part.ContentDisposition = new ContentDisposition(ContentDisposition.Attachment);
            part.ContentTransferEncoding = ContentEncoding.Base64;
            part.FileName = Path.GetFileName(path);
            Entity = part;
        }

        public string FileName
        {
            get
            {
                MimePart p = Entity as MimePart;
                if (p != null && p.FileName != null) return p.FileName;
                MessagePart m = Entity as MessagePart;
                if (m != null) return (m.Message.Subject ?? "message") + ".eml";
                return "attachment";
            }
        }

        public void Save(string path)
        {
            using (FileStream fs = File.Create(path)) Save(fs);
        }

        public void Save(Stream stream)
        {
            MimePart p = Entity as MimePart;
            if (p != null) p.Content.DecodeTo(stream);
            else ((MessagePart)Entity).Message.WriteTo(stream);
        }

        public long GetContentLength()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Save(ms);
                return ms.Length;
            }
        }
    }

    public class AttachmentCollection : IEnumerable<Attachment>
    {
        readonly List<Attachment> items = new List<Attachment>();
        public int Count { get { return items.Count; } }
        public Attachment this[int index] { get { return items[index]; } }
        public void Add(Attachment a) { items.Add(a); }
        public void Remove(Attachment a) { items.Remove(a); }
        public void Clear() { items.Clear(); }
        public IEnumerator<Attachment> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A part embedded in the HTML body (an image referenced by cid:).</summary>
    public class LinkedResource
    {
        internal readonly MimePart Part;
        internal LinkedResource(MimePart part) { Part = part; }
        public ContentId ContentId { get { return new ContentId(Part.ContentId ?? ""); } }
        public string FileName { get { return Part.FileName ?? Part.ContentId ?? ""; } }
        public void Save(string path)
        {
            using (FileStream fs = File.Create(path)) Part.Content.DecodeTo(fs);
        }
    }

    public class LinkedResourceCollection : IEnumerable<LinkedResource>
    {
        readonly List<LinkedResource> items = new List<LinkedResource>();
        public int Count { get { return items.Count; } }
        public LinkedResource this[int index] { get { return items[index]; } }
        internal void Add(LinkedResource r) { items.Add(r); }
        internal void Clear() { items.Clear(); }
        public IEnumerator<LinkedResource> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
