// Stand-in for Google.GData.Calendar (see GDataStore.cs): calendars and their events kept in the store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Google.GData.Client;
using Google.GData.Extensions;

namespace Google.GData.Calendar
{
    public class CalendarQuery : FeedQuery { }

    public class EventQuery : FeedQuery
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }

    public class CalendarEntry : AtomEntry { }

    public class CalendarFeed
    {
        public List<CalendarEntry> Entries = new List<CalendarEntry>();
    }

    public class EventFeed
    {
        public List<EventEntry> Entries = new List<EventEntry>();
    }

    public class EventEntry : AtomEntry
    {
        private List<When> times = new List<When>();
        private List<Where> locations = new List<Where>();
        internal CalendarService service;
        internal string calendarId;

        public EventEntry() { }

        public EventEntry(string title, string description, string location)
        {
            Title.Text = title;
            Content.Content = description;
            locations.Add(new Where { ValueString = location });
        }

        public string EventId { get; set; }
        public Recurrence Recurrence { get; set; }
        public List<When> Times { get { return times; } }
        public List<Where> Locations { get { return locations; } }

        public EventEntry Update()
        {
            // Update and Delete find the stored event through the service and calendar id that
            // Read set, not through the entry's edit link over HTTP as in the library.
            service.Use(true, account =>
            {
                XElement ev = service.Event(account, calendarId, EventId);
                Write(ev);
                return ev;
            });
            return this;
        }

        public void Delete()
        {
            service.Use(true, account =>
            {
                XElement ev = service.Event(account, calendarId, EventId);
                ev.Remove();
                return ev;
            });
        }

        internal void Write(XElement ev)
        {
            // Only the first time span and the first location are stored in this stub, whereas the
            // library writes every When and Where of the entry into its Atom XML.
            When when = times.Count > 0 ? times[0] : new When();
            ev.SetAttributeValue("title", Title.Text ?? "");
            ev.SetAttributeValue("content", Content.Content ?? "");
            ev.SetAttributeValue("location", locations.Count > 0 ? locations[0].ValueString ?? "" : "");
            ev.SetAttributeValue("start", when.StartTime.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture));
            ev.SetAttributeValue("end", when.EndTime.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture));
            ev.SetAttributeValue("allDay", when.AllDay ? "true" : "false");
        }
    }

    /// <summary>
    /// Calendar feeds: .../calendar/feeds/default/owncalendars/full lists the calendars,
    /// .../calendar/feeds/{calendar id}/private/full holds a calendar's events.
    /// </summary>
    public class CalendarService
    {
        internal const string OwnCalendars = "https://www.google.com/calendar/feeds/default/owncalendars/full/";
        private string user, password;

        /// <summary>
        /// The application name is ignored in this stub, while the client library sends it with its
        /// requests to identify the caller.
        /// </summary>
        public CalendarService(string applicationName) { }

        public void setUserCredentials(string username, string password)
        {
            this.user = username;
            this.password = password;
        }

        internal T Use<T>(bool save, Func<XElement, T> work)
        {
            // Each call reads, and when save is true writes back, the local GDataStore under these
            // credentials, instead of sending an authenticated HTTP request to Google's feed
            // servers as the library does.
            return GDataStore.Use(user, password, save, work);
        }

        public CalendarFeed Query(CalendarQuery query)
        {
            // The query's URI is not read: this stub always lists the account's own calendars,
            // while the library fetches the feed the query names.
            return Use(false, account =>
            {
                CalendarFeed feed = new CalendarFeed();
                foreach (XElement cal in account.Elements("calendar"))
                {
                    CalendarEntry entry = new CalendarEntry();
                    entry.Title.Text = (string)cal.Attribute("title");
                    entry.SelfUri = new AtomUri(OwnCalendars + (string)cal.Attribute("id"));
                    feed.Entries.Add(entry);
                }
                return feed;
            });
        }

        public EventFeed Query(EventQuery query)
        {
            string calendarId = CalendarId(query.Uri);
            return Use(false, account =>
            {
                EventFeed feed = new EventFeed();
                foreach (XElement ev in Calendar(account, calendarId).Elements("event"))
                {
                    EventEntry entry = Read(ev, calendarId);
                    When when = entry.Times[0];
                    // start-min/start-max: the events overlapping the range
                    if ((query.StartTime != default(DateTime) && when.EndTime <= query.StartTime)
                        || (query.EndTime != default(DateTime) && when.StartTime >= query.EndTime))
                        continue;
                    if (query.NumberToRetrieve > 0 && feed.Entries.Count >= query.NumberToRetrieve)
                        break;
                    feed.Entries.Add(entry);
                }
                return feed;
            });
        }

        public TEntry Insert<TEntry>(Uri feedUri, TEntry entry) where TEntry : EventEntry
        {
            string calendarId = CalendarId(feedUri);
            return (TEntry)Use(true, account =>
            {
                XElement ev = new XElement("event", new XAttribute("id", GDataStore.NewId()));
                entry.Write(ev);
                Calendar(account, calendarId).Add(ev);
                return Read(ev, calendarId);
            });
        }

        private EventEntry Read(XElement ev, string calendarId)
        {
            EventEntry entry = new EventEntry((string)ev.Attribute("title"), (string)ev.Attribute("content"), (string)ev.Attribute("location"));
            entry.EventId = (string)ev.Attribute("id");
            entry.Id = new AtomId("http://www.google.com/calendar/feeds/" + calendarId + "/private/full/" + entry.EventId);
            if (ev.Attribute("recurrence") != null)
                entry.Recurrence = new Recurrence { Value = (string)ev.Attribute("recurrence") };
            entry.Times.Add(new When(DateTime.Parse((string)ev.Attribute("start"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).ToLocalTime(),
                DateTime.Parse((string)ev.Attribute("end"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).ToLocalTime(),
                (string)ev.Attribute("allDay") == "true"));
            entry.service = this;
            entry.calendarId = calendarId;
            return entry;
        }

        private static string CalendarId(Uri feed)
        {
            string[] parts = feed.AbsolutePath.Split('/');
            int i = Array.IndexOf(parts, "feeds");
            return Uri.UnescapeDataString(parts[i + 1]);
        }

        private static XElement Calendar(XElement account, string calendarId)
        {
            XElement cal = account.Elements("calendar").FirstOrDefault(c => (string)c.Attribute("id") == calendarId);
            if (cal == null)
                throw new GDataRequestException("Execution of request failed: 404 Not Found (calendar " + calendarId + ")");
            return cal;
        }

        internal XElement Event(XElement account, string calendarId, string eventId)
        {
            XElement ev = Calendar(account, calendarId).Elements("event").FirstOrDefault(e => (string)e.Attribute("id") == eventId);
            if (ev == null)
                throw new GDataRequestException("Execution of request failed: 404 Not Found (event " + eventId + ")");
            return ev;
        }
    }
}
