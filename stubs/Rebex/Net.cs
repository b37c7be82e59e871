// Stand-in for Rebex.Net (Imap, Pop3, Smtp sessions): hands each call on to MailKit's
// ImapClient, Pop3Client and SmtpClient; their errors surface as ImapException,
// Pop3Exception and SmtpException. Abort() cancels the running call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Security;
using MimeKit;
using Rebex.Mail;
using Rebex.Mime;
using Rebex.Mime.Headers;
using KitSmtp = MailKit.Net.Smtp;

namespace Rebex.Net
{
    public class ImapException : Exception { public ImapException(string m, Exception inner) : base(m, inner) { } }
    public class Pop3Exception : Exception { public Pop3Exception(string m, Exception inner) : base(m, inner) { } }
    public class SmtpException : Exception { public SmtpException(string m, Exception inner) : base(m, inner) { } }

    public enum ImapSecurity { Unsecure, Implicit, Explicit }
    public enum Pop3Security { Unsecure, Implicit, Explicit }
    public enum SmtpSecurity { Unsecure, Implicit, Explicit }

    public enum ImapAuthentication { Auto, ClearText, Plain, Login, CramMD5, DigestMD5, Ntlm, GssApi, OAuth20 }
    public enum Pop3Authentication { Auto, ClearText, Plain, Login, CramMD5, DigestMD5, Ntlm, GssApi, OAuth20 }
    public enum SmtpAuthentication { Auto, ClearText, Plain, Login, CramMD5, DigestMD5, Ntlm, GssApi, OAuth20 }

    /// <summary>SASL names of the authentication methods, both ways.</summary>
    static class Auth
    {
        static readonly string[] names = { null, null, "PLAIN", "LOGIN", "CRAM-MD5", "DIGEST-MD5", "NTLM", "GSSAPI", "XOAUTH2" };

        public static T[] Supported<T>(HashSet<string> mechanisms)
        {
            List<T> list = new List<T>();
            foreach (string m in mechanisms)
            {
                int i = Array.IndexOf(names, m.ToUpperInvariant());
                if (i > 0) list.Add((T)Enum.ToObject(typeof(T), i));
            }
            return list.ToArray();
        }

        /// <summary>Keeps only the chosen method's mechanism; Auto and ClearText leave MailKit's choice.</summary>
        public static void Restrict(HashSet<string> mechanisms, int method)
        {
            string name = method < names.Length ? names[method] : null;
            if (name != null && mechanisms.Contains(name)) mechanisms.RemoveWhere(m => m != name);
        }

        public static SecureSocketOptions Options(int security)
        {
            return security == 1 ? SecureSocketOptions.SslOnConnect
                 : security == 2 ? SecureSocketOptions.StartTls : SecureSocketOptions.None;
        }
    }

    /// <summary>What is common to the three sessions: the cancellation of Abort and the error wrapping.</summary>
    public abstract class MailSession<TClient, TException> : IDisposable
        where TClient : MailService where TException : Exception
    {
        protected TClient Client;
        protected CancellationTokenSource Cancel = new CancellationTokenSource();
        protected abstract TException Wrap(Exception e);

        protected T Run<T>(Func<CancellationToken, T> f)
        {
            try { return f(Cancel.Token); }
            catch (TException) { throw; }
            catch (Exception e) { throw Wrap(e); }
        }

        protected void Run(Action<CancellationToken> f) { Run<bool>(t => { f(t); return true; }); }

        protected void DoConnect(string host, int port, int security)
        {
            Run(t => Client.Connect(host, port, Auth.Options(security), t));
        }

        protected void DoLogin(string user, string password, int method)
        {
            Auth.Restrict(Client.AuthenticationMechanisms, method);
            Run(t => Client.Authenticate(user, password, t));
        }

        public void Disconnect() { Run(t => { if (Client.IsConnected) Client.Disconnect(true, t); }); }

        /// <summary>Breaks off the running call (from another thread).</summary>
        public void Abort()
        {
            Cancel.Cancel();
            try { Client.Disconnect(false); } catch { }
            Cancel = new CancellationTokenSource();
        }

        public void Dispose() { Client.Dispose(); }
    }

    // ------------------------------------------------------------------ IMAP

    [Flags]
    public enum ImapOptions { None = 0, AuthenticationIgnoreCapabilities = 1 }
    public enum ImapState { Disconnected, Connected, Authenticated, Selected }
    public enum ImapFolderListMode { Default, All, Full, AllFolders, Subscribed }
    public enum ImapFlagAction { Add, Remove, Replace }

    /// <summary>System flags; Keywords (also named UserDefined and Custom1) stands for keywords.</summary>
    [Flags]
    public enum ImapMessageFlags
    {
        None = 0, Answered = 1, Deleted = 2, Draft = 4, Flagged = 8, Recent = 16, Seen = 32,
        Keywords = 64, UserDefined = 64, Custom1 = 64
    }

    [Flags]
    public enum ImapListFields
    {
        IdOnly = 0, UniqueId = 1, Flags = 2, Envelope = 4, RfcHeader = 8, Rfc822Size = 16, MessageSize = 16,
        Subject = 32, Date = 64, To = 128, From = 256, HasAttachment = 512, FullHeaders = 1024
    }

    /// <summary>A set of messages by unique id.</summary>
    public class ImapMessageSet
    {
        internal readonly List<UniqueId> Ids = new List<UniqueId>();
        public int Count { get { return Ids.Count; } }
        public void Add(string uniqueId) { Ids.Add(Imap.ParseUid(uniqueId)); }
        public void Add(ImapMessageSet set) { Ids.AddRange(set.Ids); }
    }

    public class ImapFolder
    {
        internal ImapFolder(IMailFolder f)
        {
            Name = f.FullName;
            Delimiter = f.DirectorySeparator == '\0' ? "" : f.DirectorySeparator.ToString();
            IsSelectable = (f.Attributes & (FolderAttributes.NoSelect | FolderAttributes.NonExistent)) == 0;
            CanContainInferiors = (f.Attributes & FolderAttributes.NoInferiors) == 0;
            FolderAttributes a = f.Attributes;
            Purpose = (a & FolderAttributes.Trash) != 0 ? "Trash" : (a & FolderAttributes.Sent) != 0 ? "Sent"
                : (a & FolderAttributes.Drafts) != 0 ? "Drafts" : (a & FolderAttributes.Junk) != 0 ? "Junk"
                : (a & FolderAttributes.Archive) != 0 ? "Archive" : (f.FullName.ToUpperInvariant() == "INBOX" ? "Inbox" : "");
            ImapMessageFlags p = Imap.ToFlags(f.PermanentFlags);
            if (f.PermanentKeywords != null && f.PermanentKeywords.Count > 0) p |= ImapMessageFlags.Keywords;
            PermanentFlags = p;
        }
        public string Name { get; private set; }
        public string Delimiter { get; private set; }
        public bool IsSelectable { get; private set; }
        public bool CanContainInferiors { get; private set; }
        /// <summary>The special use of the folder: "Trash", "Sent", "Drafts", "Junk", "Archive", "Inbox" or "".</summary>
        public string Purpose { get; private set; }
        public ImapMessageFlags PermanentFlags { get; private set; }
    }

    /// <summary>What GetFolderInfo tells about one folder.</summary>
    public class ImapFolderInfo : ImapFolder
    {
        internal ImapFolderInfo(IMailFolder f) : base(f) { }
    }

    public class ImapFolderCollection : List<ImapFolder> { }

    /// <summary>What a message list holds about one message.</summary>
    public class ImapMessageInfo
    {
        readonly string[] keywords;
        internal ImapMessageInfo(IMessageSummary s)
        {
            UniqueId = s.UniqueId.Id.ToString();
            SequenceNumber = s.Index + 1;
            Flags = s.Flags.HasValue ? Imap.ToFlags(s.Flags.Value) : ImapMessageFlags.None;
            keywords = s.Keywords != null ? s.Keywords.ToArray() : new string[0];
            if (keywords.Length > 0) Flags |= ImapMessageFlags.Keywords;
            Envelope env = s.Envelope;
            From = new MailAddressCollection(env != null ? env.From : new InternetAddressList());
            To = new MailAddressCollection(env != null ? env.To : new InternetAddressList());
            Subject = env != null && env.Subject != null ? env.Subject : "";
            Date = new MimeDateTime(env != null && env.Date.HasValue ? env.Date.Value
                : s.InternalDate.HasValue ? s.InternalDate.Value : DateTimeOffset.MinValue);
            Length = s.Size.HasValue ? s.Size.Value : 0;
            HasAttachment = s.Body != null && s.Attachments.Any();
        }
        public string UniqueId { get; private set; }
        public int SequenceNumber { get; private set; }
        public ImapMessageFlags Flags { get; private set; }
        public string[] GetKeywords() { return keywords; }
        public MailAddressCollection From { get; private set; }
        public MailAddressCollection To { get; private set; }
        public string Subject { get; private set; }
        public MimeDateTime Date { get; private set; }
        public long Length { get; private set; }
        public bool HasAttachment { get; private set; }
    }

    public class ImapMessageCollection : List<ImapMessageInfo> { }

    /// <summary>An IMAP session over MailKit's ImapClient.</summary>
    public class Imap : MailSession<ImapClient, ImapException>
    {
        IMailFolder current;

        public Imap() { Client = new ImapClient(); }
        protected override ImapException Wrap(Exception e) { return new ImapException(e.Message, e); }

        public ImapOptions Options { get; set; }

        public void Connect(string host, int port) { Connect(host, port, null, ImapSecurity.Unsecure); }
        /// <summary>
        /// The parameters argument is ignored in this stub, so any TLS settings passed here have no
        /// effect, unlike Rebex, where this argument carries the TLS parameters of the connection.
        /// The same holds for the POP3 and SMTP Connect overloads.
        /// </summary>
        public void Connect(string host, int port, object parameters, ImapSecurity security) { DoConnect(host, port, (int)security); }
        public ImapAuthentication[] GetSupportedAuthenticationMethods() { return Auth.Supported<ImapAuthentication>(Client.AuthenticationMechanisms); }
        public void Login(string user, string password) { DoLogin(user, password, 0); }
        public void Login(string user, string password, ImapAuthentication method) { DoLogin(user, password, (int)method); }

        public ImapState State
        {
            get
            {
                if (!Client.IsConnected) return ImapState.Disconnected;
                // logged in, with or without a folder selected: the client goes on using the session
                return Client.IsAuthenticated ? ImapState.Authenticated : ImapState.Connected;
            }
        }

        public ImapFolder CurrentFolder { get { return current == null ? null : new ImapFolder(current); } }

        IMailFolder Folder(string name) { return Run(t => Client.GetFolder(name, t)); }

        public void SelectFolder(string name)
        {
            IMailFolder f = Folder(name);
            Run(t => f.Open(FolderAccess.ReadWrite, t));
            current = f;
        }

        /// <summary>
        /// mode is never read except to pass it on in the recursion. Every mode lists all
        /// subfolders of the reference, or of the first personal namespace, so Subscribed gives the
        /// same folders as All in this stub, unlike Rebex, which then lists only subscribed
        /// folders.
        /// </summary>
        public ImapFolderCollection GetFolderList(string reference, ImapFolderListMode mode, bool recursive)
        {
            ImapFolderCollection list = new ImapFolderCollection();
            IMailFolder root = string.IsNullOrEmpty(reference) ? Client.GetFolder(Client.PersonalNamespaces[0]) : Folder(reference);
            foreach (IMailFolder f in Run(t => root.GetSubfolders(false, t)))
            {
                list.Add(new ImapFolder(f));
                if (recursive && (f.Attributes & (FolderAttributes.HasNoChildren | FolderAttributes.NoInferiors)) == 0)
                    list.AddRange(GetFolderList(f.FullName, mode, true));
            }
            return list;
        }

        public ImapFolderInfo GetFolderInfo(string name) { return new ImapFolderInfo(Folder(name)); }

        public bool FolderExists(string name)
        {
            try { Client.GetFolder(name, Cancel.Token); return true; }
            catch (FolderNotFoundException) { return false; }
            catch (Exception e) { throw Wrap(e); }
        }

        /// <summary>Splits a full name into its parent folder and leaf name.</summary>
        IMailFolder Parent(string name, out string leaf)
        {
            IMailFolder root = Client.GetFolder(Client.PersonalNamespaces[0]);
            char sep = root.DirectorySeparator;
            int i = sep == '\0' ? -1 : name.LastIndexOf(sep);
            leaf = i < 0 ? name : name.Substring(i + 1);
            return i < 0 ? root : Folder(name.Substring(0, i));
        }

        public void CreateFolder(string name)
        {
            string leaf;
            IMailFolder parent = Parent(name, out leaf);
            Run(t => parent.Create(leaf, true, t));
        }

        public void RenameFolder(string oldName, string newName)
        {
            IMailFolder f = Folder(oldName);
            string leaf;
            IMailFolder parent = Parent(newName, out leaf);
            Run(t => f.Rename(parent, leaf, t));
        }

        public void DeleteFolder(string name)
        {
            IMailFolder f = Folder(name);
            if (f == current) current = null;
            Run(t => f.Delete(t));
        }

        IMailFolder Selected
        {
            get
            {
                if (current == null || !current.IsOpen) throw new ImapException("No folder is selected.", null);
                return current;
            }
        }

        internal static UniqueId ParseUid(string uid) { return new UniqueId(uint.Parse(uid)); }

        internal static ImapMessageFlags ToFlags(MessageFlags f)
        {
            ImapMessageFlags r = ImapMessageFlags.None;
            if ((f & MessageFlags.Answered) != 0) r |= ImapMessageFlags.Answered;
            if ((f & MessageFlags.Deleted) != 0) r |= ImapMessageFlags.Deleted;
            if ((f & MessageFlags.Draft) != 0) r |= ImapMessageFlags.Draft;
            if ((f & MessageFlags.Flagged) != 0) r |= ImapMessageFlags.Flagged;
            if ((f & MessageFlags.Recent) != 0) r |= ImapMessageFlags.Recent;
            if ((f & MessageFlags.Seen) != 0) r |= ImapMessageFlags.Seen;
            if ((f & MessageFlags.UserDefined) != 0) r |= ImapMessageFlags.Keywords;
            return r;
        }

        static MessageFlags ToKit(ImapMessageFlags f)
        {
            MessageFlags r = MessageFlags.None;
            if ((f & ImapMessageFlags.Answered) != 0) r |= MessageFlags.Answered;
            if ((f & ImapMessageFlags.Deleted) != 0) r |= MessageFlags.Deleted;
            if ((f & ImapMessageFlags.Draft) != 0) r |= MessageFlags.Draft;
            if ((f & ImapMessageFlags.Flagged) != 0) r |= MessageFlags.Flagged;
            if ((f & ImapMessageFlags.Seen) != 0) r |= MessageFlags.Seen;
            return r;
        }

        /// <summary>
        /// FullHeaders adds nothing to the fetch in this stub, and ImapMessageInfo keeps no header
        /// list, whereas Rebex fetches the message headers for it. A list asked with FullHeaders
        /// alone gets only unique ids.
        /// </summary>
        static IFetchRequest Request(ImapListFields fields)
        {
            MessageSummaryItems items = MessageSummaryItems.UniqueId;
            if ((fields & ImapListFields.Flags) != 0) items |= MessageSummaryItems.Flags;
            if ((fields & (ImapListFields.Envelope | ImapListFields.Subject | ImapListFields.Date
                           | ImapListFields.To | ImapListFields.From | ImapListFields.RfcHeader)) != 0)
                items |= MessageSummaryItems.Envelope | MessageSummaryItems.InternalDate;
            if ((fields & (ImapListFields.Rfc822Size | ImapListFields.Envelope)) != 0) items |= MessageSummaryItems.Size;
            if ((fields & (ImapListFields.HasAttachment | ImapListFields.Envelope)) != 0) items |= MessageSummaryItems.BodyStructure;
            return new FetchRequest(items);
        }

        static ImapMessageCollection ToList(IEnumerable<IMessageSummary> summaries)
        {
            ImapMessageCollection list = new ImapMessageCollection();
            foreach (IMessageSummary s in summaries) list.Add(new ImapMessageInfo(s));
            return list;
        }

        public ImapMessageCollection GetMessageList(ImapListFields fields)
        {
            IMailFolder f = Selected;
            if (f.Count == 0) return new ImapMessageCollection();
            return ToList(Run(t => f.Fetch(0, -1, Request(fields), t)));
        }

        public ImapMessageCollection GetMessageList(ImapMessageSet set, ImapListFields fields)
        {
            IMailFolder f = Selected;
            if (set.Count == 0) return new ImapMessageCollection();
            return ToList(Run(t => f.Fetch(set.Ids, Request(fields), t)));
        }

        public MailMessage GetMailMessage(string uniqueId)
        {
            IMailFolder f = Selected;
            return new MailMessage(Run(t => f.GetMessage(ParseUid(uniqueId), t)));
        }

        /// <summary>Writes the whole message to the file at path.</summary>
        public void GetMessage(string uniqueId, string path)
        {
            IMailFolder f = Selected;
            MimeMessage m = Run(t => f.GetMessage(ParseUid(uniqueId), t));
            Run(t => m.WriteTo(path, t));
        }

        public void SetMessageFlags(string uniqueId, ImapFlagAction action, ImapMessageFlags flags, params string[] keywords)
        {
            ImapMessageSet set = new ImapMessageSet();
            set.Add(uniqueId);
            SetMessageFlags(set, action, flags, keywords);
        }

        public void SetMessageFlags(ImapMessageSet set, ImapFlagAction action, ImapMessageFlags flags, params string[] keywords)
        {
            IMailFolder f = Selected;
            if (set.Count == 0) return;
            HashSet<string> kw = new HashSet<string>(keywords ?? new string[0]);
            MessageFlags kit = ToKit(flags);
            StoreAction a = action == ImapFlagAction.Add ? StoreAction.Add
                : action == ImapFlagAction.Remove ? StoreAction.Remove : StoreAction.Set;
            Run(t => f.Store(set.Ids, new StoreFlagsRequest(a, kit, kw) { Silent = true }, t));
        }

        public void CopyMessage(ImapMessageSet set, string targetFolder)
        {
            IMailFolder f = Selected;
            IMailFolder target = Folder(targetFolder);
            Run(t => f.CopyTo(set.Ids, target, t));
        }

        /// <summary>Marks the messages \Deleted; Purge removes them.</summary>
        public void DeleteMessage(ImapMessageSet set)
        {
            IMailFolder f = Selected;
            Run(t => f.Store(set.Ids, new StoreFlagsRequest(StoreAction.Add, MessageFlags.Deleted) { Silent = true }, t));
        }

        public void Purge()
        {
            IMailFolder f = Selected;
            Run(t => f.Expunge(t));
        }
    }

    // ------------------------------------------------------------------ POP3

    [Flags]
    public enum Pop3ListFields { SequenceNumber = 0, UniqueId = 1, Length = 2, FullHeaders = 4 }

    public class Pop3MessageInfo
    {
        internal Pop3MessageInfo(int sequenceNumber, string uniqueId, long length, HeaderList headers)
        {
            SequenceNumber = sequenceNumber; UniqueId = uniqueId; Length = length;
            MimeMessage m = new MimeMessage();
            if (headers != null) foreach (Header h in headers) m.Headers.Add(h);
            From = new MailAddressCollection(m.From);
            To = new MailAddressCollection(m.To);
            Subject = m.Subject ?? "";
        }
        public int SequenceNumber { get; private set; }
        public string UniqueId { get; private set; }
        public long Length { get; private set; }
        public MailAddressCollection From { get; private set; }
        public MailAddressCollection To { get; private set; }
        public string Subject { get; private set; }
    }

    public class Pop3MessageCollection : List<Pop3MessageInfo> { }

    /// <summary>A POP3 session over MailKit's Pop3Client; sequence numbers start at 1.</summary>
    public class Pop3 : MailSession<Pop3Client, Pop3Exception>
    {
        public Pop3() { Client = new Pop3Client(); }
        protected override Pop3Exception Wrap(Exception e) { return new Pop3Exception(e.Message, e); }

        public void Connect(string host) { Connect(host, 110); }
        public void Connect(string host, int port) { Connect(host, port, null, Pop3Security.Unsecure); }
        /// <summary>
        /// As with IMAP, the parameters argument is ignored here, unlike Rebex, where it holds the
        /// TLS parameters.
        /// </summary>
        public void Connect(string host, int port, object parameters, Pop3Security security) { DoConnect(host, port, (int)security); }
        public Pop3Authentication[] GetSupportedAuthenticationMethods() { return Auth.Supported<Pop3Authentication>(Client.AuthenticationMechanisms); }
        public void Login(string user, string password) { DoLogin(user, password, 0); }
        public void Login(string user, string password, Pop3Authentication method) { DoLogin(user, password, (int)method); }

        public Pop3MessageInfo GetMessageInfo(int sequenceNumber, Pop3ListFields fields)
        {
            int i = sequenceNumber - 1;
            string uid = (fields & Pop3ListFields.UniqueId) != 0 || fields == Pop3ListFields.FullHeaders
                ? Run(t => Client.GetMessageUid(i, t)) : null;
            long size = (fields & Pop3ListFields.Length) != 0 ? Run(t => Client.GetMessageSize(i, t)) : 0;
            HeaderList h = (fields & Pop3ListFields.FullHeaders) != 0 ? Run(t => Client.GetMessageHeaders(i, t)) : null;
            return new Pop3MessageInfo(sequenceNumber, uid, size, h);
        }

        public Pop3MessageCollection GetMessageList(Pop3ListFields fields)
        {
            Pop3MessageCollection list = new Pop3MessageCollection();
            int count = Run(t => Client.GetMessageCount(t));
            for (int n = 1; n <= count; n++) list.Add(GetMessageInfo(n, fields | Pop3ListFields.UniqueId));
            return list;
        }

        public MailMessage GetMailMessage(int sequenceNumber)
        {
            return new MailMessage(Run(t => Client.GetMessage(sequenceNumber - 1, t)));
        }

        /// <summary>Marks the message deleted; it goes when the session ends with Disconnect.</summary>
        public void Delete(int sequenceNumber) { Run(t => Client.DeleteMessage(sequenceNumber - 1, t)); }
    }

    // ------------------------------------------------------------------ SMTP

    [Flags]
    public enum DeliveryStatusNotificationConditions { None = 0, Success = 1, Failure = 2, Delayed = 4, Never = 8 }
    public enum DeliveryStatusNotificationOriginalMessageMethod { Default, FullMessage, HeadersOnly }

    /// <summary>MailKit's client asked for the DSN conditions and return type set on the session.</summary>
    class DsnSmtpClient : KitSmtp.SmtpClient
    {
        internal DeliveryStatusNotificationConditions Conditions;
        protected override MailKit.DeliveryStatusNotification? GetDeliveryStatusNotifications(MimeMessage message, MailboxAddress mailbox)
        {
            if (Conditions == DeliveryStatusNotificationConditions.None) return null;
            MailKit.DeliveryStatusNotification n = 0;
            if ((Conditions & DeliveryStatusNotificationConditions.Never) != 0) return MailKit.DeliveryStatusNotification.Never;
            if ((Conditions & DeliveryStatusNotificationConditions.Success) != 0) n |= MailKit.DeliveryStatusNotification.Success;
            if ((Conditions & DeliveryStatusNotificationConditions.Failure) != 0) n |= MailKit.DeliveryStatusNotification.Failure;
            if ((Conditions & DeliveryStatusNotificationConditions.Delayed) != 0) n |= MailKit.DeliveryStatusNotification.Delay;
            return n;
        }
    }

    /// <summary>An SMTP session over MailKit's SmtpClient.</summary>
    public class Smtp : MailSession<KitSmtp.SmtpClient, SmtpException>
    {
        public Smtp() { Client = new DsnSmtpClient(); }
        protected override SmtpException Wrap(Exception e) { return new SmtpException(e.Message, e); }

        public void Connect(string host, int port) { Connect(host, port, null, SmtpSecurity.Unsecure); }
        /// <summary>
        /// The parameters argument is ignored in this stub, unlike Rebex, where it holds the TLS
        /// parameters of the connection.
        /// </summary>
        public void Connect(string host, int port, object parameters, SmtpSecurity security) { DoConnect(host, port, (int)security); }
        public SmtpAuthentication[] GetSupportedAuthenticationMethods() { return Auth.Supported<SmtpAuthentication>(Client.AuthenticationMechanisms); }
        public void Login(string user, string password) { DoLogin(user, password, 0); }
        public void Login(string user, string password, SmtpAuthentication method) { DoLogin(user, password, (int)method); }

        public DeliveryStatusNotificationConditions DeliveryStatusNotificationConditions
        {
            get { return ((DsnSmtpClient)Client).Conditions; }
            set { ((DsnSmtpClient)Client).Conditions = value; }
        }

        DeliveryStatusNotificationOriginalMessageMethod method;
        public DeliveryStatusNotificationOriginalMessageMethod DeliveryStatusNotificationOriginalMessageMethod
        {
            get { return method; }
            set
            {
                method = value;
                Client.DeliveryStatusNotificationType = value == DeliveryStatusNotificationOriginalMessageMethod.FullMessage
                    ? KitSmtp.DeliveryStatusNotificationType.Full
                    : value == DeliveryStatusNotificationOriginalMessageMethod.HeadersOnly
                    ? KitSmtp.DeliveryStatusNotificationType.HeadersOnly : KitSmtp.DeliveryStatusNotificationType.Unspecified;
            }
        }

        /// <summary>The size limit the server announced (SIZE), 0 when none.</summary>
        public long MaxMailSize { get { return Client.MaxSize; } }

        /// <summary>Sends the .eml file at path to the recipients of its To, CC and Bcc headers.</summary>
        public void Send(string path)
        {
            MimeMessage m = Run(t => MimeMessage.Load(path, t));
            Run(t => Client.Send(m, t));
        }
    }
}
