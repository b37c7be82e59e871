/*
 * Runs a sync between a local Firebird database and a Google account. The constructor builds a
 * LocalDB from a fixed connection string. connectToFirebird then resolves the user id, and
 * startLogger opens the XML log. sync_appts and sync_contacts each run one sync inside their own
 * log element, and endLogger closes the document. The userID and logger fields are shared state,
 * so calls must keep that order: a sync run before startLogger fails on a null logger. The folder
 * methods read folders either from the local database or straight from Google with the stored
 * credentials.
 */
using System;
using System.Web;
using System.Data;
using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;

using Google.Contacts;
using Google.GData.Contacts;
using Google.GData.Client;
using Google.GData.Extensions;

using Google.GData.Calendar;
using GoogleSyncWebService.Resources;

namespace GoogleSyncService
{
    public class GSyncService
    {
        /// <summary>
        /// Shared with every sync class; connectToFirebird writes pimeroUserId back into it.
        /// </summary>
        private GSyncServiceSettings gsettings;
        /// <summary>
        /// Handed unchanged to each sync class and never reset here, so it carries over between
        /// sync calls on the same instance.
        /// </summary>
        private GSyncServiceResult gresult;
        private HttpApplicationState Application;

        private string sessionid;

        /// <summary>
        /// Null until connectToFirebird succeeds; startLogger logs it and each sync class receives
        /// it.
        /// </summary>
        private string userID = null;

        private LocalDB localDB;

        private SyncAppts syncAppts = null;
        private SyncContacts syncContacts = null;

        /// <summary>
        /// Null until startLogger runs; both sync methods and endLogger use it without a null
        /// check.
        /// </summary>
        internal XmlLogger logger;

        /// <summary>
        /// Only stores the arguments and opens the local database wrapper; no user lookup or
        /// logging happens until the later calls.
        /// </summary>
        public GSyncService(GSyncServiceSettings gsettings, GSyncServiceResult gresult, HttpApplicationState Application, string sessionid)
        {
            this.gsettings = gsettings;
            this.Application = Application;
            this.sessionid = sessionid;
            this.gresult = gresult;

            localDB = new LocalDB(this.getConnectionString());
        }

        public string connectToFirebird()
        {
            // A null or empty id means no user matched the configured name and password, which
            // becomes an exception with a localized message.
            userID = localDB.GetUserId(gsettings.pimeroUsername, gsettings.pimeroPassword);

            if (String.IsNullOrEmpty(userID))
            {
                throw new Exception(Strings.PIMEROUSER_NOT_EXISTING);
            }

            // Written back so the sync classes, which receive gsettings, see the resolved id.
            gsettings.pimeroUserId = userID;

            return userID;
        }

        public void startLogger()
        {
            // The guard makes repeated calls harmless: the header is written only once per service
            // instance.
            if (logger == null)
            {
                // If the debug logger cannot clean up or create its file, fall back to a logger
                // with debug off, whose methods do nothing, so syncing still runs without a log.
                try
                {
                    logger = new XmlLogger(true);
                }
                catch (System.IO.IOException)
                {
                    logger = new XmlLogger(false);
                }

                logger.WriteStartDocument(false);
                // Opens the root Sync element that endLogger closes; each sync method nests its
                // folder element inside it.
                logger.WriteStartElement("Sync");
                logger.WriteElementString("Date", DateTime.Now.ToString());
                logger.WriteElementString("User", gsettings.pimeroUsername);
                logger.WriteElementString("PimeroUserID", userID);
                logger.WriteElementString("Google-Username", gsettings.googleUsername);
            }
        }

        public void endLogger()
        {
            // Closes the Sync element and the document and releases the file; any failure,
            // including a logger that was never started, is swallowed, so this never throws.
            try
            {
                logger.WriteEndElement();
                logger.WriteEndDocument();
                logger.Flush();
                logger.Close();
            }
            catch (Exception)
            {
            }
        }

        public void sync_appts()
        {
            // Perform some checks before start syncing
            if (String.IsNullOrEmpty(gsettings.pimeroUsername))
                throw new ArgumentException("No 'pimero-user' specified.");
            if (String.IsNullOrEmpty(gsettings.pimeroPassword))
                throw new ArgumentException("No 'pimero-pass' specified.");
            if (String.IsNullOrEmpty(gsettings.googleUsername))
                throw new ArgumentException("No 'google-user' specified.");
            if (String.IsNullOrEmpty(gsettings.googlePassword))
                throw new ArgumentException("No 'google-pass' specified.");

            // The scope must be a forward range: equal dates or a start after the end are rejected
            // before any log or sync work.
            DateTime scopeStartDate = gsettings.scopeStartDate;
            DateTime scopeEndDate = gsettings.scopeEndDate;

            if (scopeStartDate == scopeEndDate)
                throw new ArgumentException("Scope-start and scope-end are equal.");

            if (scopeStartDate > scopeEndDate)
                throw new ArgumentException("Scope-start greater than scope-end.");

            // Closed by WriteEndElement below only on success; on an exception the element stays
            // open and holds the logged error.
            logger.WriteStartElement("ApptsFolder");

            // A fresh SyncAppts for each call; the field is cleared only after a successful sync.
            syncAppts = new SyncAppts(localDB, userID, gsettings, gresult, logger, Application, sessionid);
            try
            {
                syncAppts.sync();
            }
            catch (Exception e)
            {
                // Logging the exception flags the logger, so Close renames the file with an -error
                // suffix.
                logger.WriteException(e);
                throw e;
            }
            syncAppts = null;

            logger.WriteEndElement();
        }

        public void sync_contacts()
        {
            // Perform some checks before start syncing
            if (String.IsNullOrEmpty(gsettings.pimeroUsername))
                throw new ArgumentException("No 'pimero-user' specified.");
            if (String.IsNullOrEmpty(gsettings.pimeroPassword))
                throw new ArgumentException("No 'pimero-pass' specified.");
            if (String.IsNullOrEmpty(gsettings.googleUsername))
                throw new ArgumentException("No 'google-user' specified.");
            if (String.IsNullOrEmpty(gsettings.googlePassword))
                throw new ArgumentException("No 'google-pass' specified.");
            

            logger.WriteStartElement("ContactsFolder");

            // Same pattern as appointments: a fresh instance inside its own ContactsFolder
            // element, with the error logged and rethrown on failure.
            syncContacts = new SyncContacts(localDB, userID, gsettings, gresult, logger, Application, sessionid);
            try
            {
                syncContacts.Sync();
            }
            catch (Exception e)
            {
                logger.WriteException(e);
                throw e;
            }
            syncContacts = null;

            logger.WriteEndElement();
        }

        /// <summary>
        /// Fills a fixed template. Version 5.5 becomes the digits 55, giving the database name
        /// PIMEROSERVER_55.FDB with an empty path prefix on the local server. Login and password
        /// come from the RootLogin and RootPassword app settings.
        /// </summary>
        private string getConnectionString()
        {
            string version = "5.5";
            string baseConnectionString = "XpoProvider=Firebird;User={0};Password={1};Database={2};DataSource=127.0.0.1;Role=PIMEROROLE;ServerType=0;Charset=UTF8";
            string versionDigits = version.Replace(".", "");
            string path = "";
            string dbName = String.Format("{0}PIMEROSERVER_{1}.FDB", path, versionDigits);
           
            return String.Format(baseConnectionString, System.Configuration.ConfigurationManager.AppSettings["RootLogin"], System.Configuration.ConfigurationManager.AppSettings["RootPassword"], dbName);
        }

        /// <summary>
        /// Pass-through to LocalDB; GetContactFoldersForUser below works the same way.
        /// </summary>
        public DataTable GetApptFoldersForUser(string userId)
        {
            return localDB.GetApptFoldersForUser(userId);
        }

        public DataTable GetContactFoldersForUser(string userId)
        {
            return localDB.GetContactFoldersForUser(userId);
        }

        public DataTable GetGoogleApptFoldersForUser()
        {
            // Authenticates with the stored Google name and password, then queries the feed of
            // calendars the account owns.
            CalendarService service = new CalendarService("GSyncService");
            service.setUserCredentials(gsettings.googleUsername, gsettings.googlePassword);

            CalendarQuery query = new CalendarQuery();

            query.Uri = new Uri("https://www.google.com/calendar/feeds/default/owncalendars/full");
            CalendarFeed resultFeed = service.Query(query);

            DataTable dt = new DataTable();
            dt.Columns.Add("OID");
            dt.Columns.Add("Name");

            foreach (CalendarEntry entry in resultFeed.Entries)
            {
                DataRow dr = dt.NewRow();

                // Stripping the feed prefix from the self link leaves just the calendar id; a link
                // with any other prefix is kept whole.
                string id = entry.SelfUri.Content.Replace("https://www.google.com/calendar/feeds/default/owncalendars/full/", "");
                dr["OID"] = id;
                dr["Name"] = entry.Title.Text;

                dt.Rows.Add(dr);
            }

            return dt;
        }

        public DataTable GetGoogleContactFoldersForUser()
        {
            // AutoPaging makes the request follow every page of the group feed, so the table gets
            // all groups, not only the first page.
            RequestSettings settings = new RequestSettings("GSyncService", gsettings.googleUsername, gsettings.googlePassword);
            settings.AutoPaging = true;
            ContactsRequest cr = new ContactsRequest(settings);

            DataTable dt = new DataTable();
            dt.Columns.Add("OID");
            dt.Columns.Add("Name");
            
            Feed<Google.Contacts.Group> f = cr.GetGroups();
            foreach (Google.Contacts.Group c in f.Entries)
            {
                DataRow dr = dt.NewRow();
                // Unlike the calendar table, OID holds the group's Id unchanged.
                dr["OID"] = c.Id;
                dr["Name"] = c.Title;
                dt.Rows.Add(dr);
            }

            return dt;
        }
    }
}
