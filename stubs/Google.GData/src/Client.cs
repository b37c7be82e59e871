// Stand-in for Google.GData.Client (see GDataStore.cs): the Atom members the sync calls.
using System;
using System.Collections.Generic;

namespace Google.GData.Client
{
    public class GDataRequestException : Exception
    {
        public GDataRequestException(string message) : base(message) { }
    }

    public class AtomUri
    {
        public AtomUri(string content) { Content = content; }
        public string Content { get; set; }
        public override string ToString() { return Content; }
    }

    public class AtomBaseLink
    {
        public AtomUri Uri { get; set; }
    }

    public class AtomId : AtomBaseLink
    {
        public AtomId(string link) { Uri = new AtomUri(link); }
    }

    public class AtomTextConstruct
    {
        public string Text { get; set; }
    }

    public class AtomContent
    {
        public string Content { get; set; }
    }

    public class AtomEntry
    {
        private AtomTextConstruct title = new AtomTextConstruct();
        private AtomContent content = new AtomContent { Content = "" };

        public AtomTextConstruct Title { get { return title; } set { title = value; } }
        public AtomContent Content { get { return content; } set { content = value; } }
        public AtomId Id { get; set; }
        public AtomUri SelfUri { get; set; }
    }

    public class FeedQuery
    {
        public Uri Uri { get; set; }
        public int NumberToRetrieve { get; set; }
    }

    public class Feed<T>
    {
        /// <summary>
        /// Entries is only the collection given to this constructor; the library's Feed&lt;T&gt;
        /// reads its entries from the service and, with AutoPaging on, fetches further pages as it
        /// is enumerated.
        /// </summary>
        public Feed(IEnumerable<T> entries) { Entries = entries; }
        public IEnumerable<T> Entries { get; private set; }
    }

    public class RequestSettings
    {
        public RequestSettings(string applicationName, string user, string password)
        {
            Application = applicationName;
            User = user;
            Password = password;
        }
        public string Application { get; private set; }
        public string User { get; private set; }
        public string Password { get; private set; }
        public bool AutoPaging { get; set; }
    }
}
