// Stand-in for Rebex.Mime / Rebex.Mime.Headers (headers, dates, addresses of a mail):
// thin views over MimeKit's HeaderList, InternetAddressList and MailboxAddress.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MimeKit;

namespace Rebex.Mime
{
    /// <summary>One header line of a message.</summary>
    public class MimeHeader
    {
        public MimeHeader(string name, string value) { Name = name; Value = value; }
        public string Name { get; private set; }
        public string Value { get; private set; }
        public override string ToString() { return Name + ": " + Value; }
    }

    /// <summary>The headers of a message, a live view of MimeKit's header list.</summary>
    public class MimeHeaderCollection : IEnumerable<MimeHeader>
    {
        readonly HeaderList list;
        internal MimeHeaderCollection(HeaderList list) { this.list = list; }
        public int Count { get { return list.Count; } }
        public void Add(string name, string value) { list.Add(name, value); }
        public void Remove(string name) { list.RemoveAll(name); }
        public IEnumerator<MimeHeader> GetEnumerator()
        {
            return list.Select(h => new MimeHeader(h.Field, h.Value)).ToList().GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A message date, read as local or universal time.</summary>
    public class MimeDateTime
    {
        readonly DateTimeOffset value;
        public MimeDateTime(DateTimeOffset value) { this.value = value; }
        public DateTime LocalTime { get { return value.LocalDateTime; } }
        public DateTime UniversalTime { get { return value.UtcDateTime; } }
        public override string ToString() { return LocalTime.ToString(); }
    }
}

namespace Rebex.Mime.Headers
{
    /// <summary>A mailbox: address plus display name.</summary>
    public class MailAddress
    {
        internal readonly MailboxAddress Mailbox;
        public MailAddress(string address)
        {
            InternetAddressList parsed;
            if (InternetAddressList.TryParse(address ?? "", out parsed) && parsed.Mailboxes.Any())
                Mailbox = parsed.Mailboxes.First();
            else
                Mailbox = new MailboxAddress("", address ?? "");
        }
        internal MailAddress(MailboxAddress mailbox) { Mailbox = mailbox; }
        public string Address { get { return Mailbox.Address; } }
        public string DisplayName { get { return Mailbox.Name ?? ""; } }
        public override string ToString()
        {
            return DisplayName.Length > 0 ? "\"" + DisplayName + "\" <" + Address + ">" : Address;
        }
    }

    /// <summary>An address header (From, To, CC, Bcc), a live view of MimeKit's address list.</summary>
    public class MailAddressCollection : IEnumerable<MailAddress>
    {
        readonly InternetAddressList list;
        public MailAddressCollection() : this(new InternetAddressList()) { }
        internal MailAddressCollection(InternetAddressList list) { this.list = list; }
        List<MailAddress> Items { get { return list.Mailboxes.Select(m => new MailAddress(m)).ToList(); } }
        public int Count { get { return list.Mailboxes.Count(); } }
        public MailAddress this[int index] { get { return Items[index]; } }
        public void Add(MailAddress address) { list.Add(address.Mailbox); }
        /// <summary>Adds every address of a comma-separated list.</summary>
        public void Add(string addresses)
        {
            InternetAddressList parsed;
            if (InternetAddressList.TryParse(addresses ?? "", out parsed))
                list.AddRange(parsed.Mailboxes);
            else
                list.Add(new MailAddress(addresses).Mailbox);
        }
        public void Clear() { list.Clear(); }
        public IEnumerator<MailAddress> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public override string ToString() { return string.Join(", ", Items.Select(a => a.ToString())); }
    }

    /// <summary>The Content-ID of an embedded resource.</summary>
    public class ContentId
    {
        public ContentId(string id) { Id = id; }
        public string Id { get; private set; }
        public override string ToString() { return Id; }
    }
}
