/*
 * Exercises the sync web service end to end, with Google's data kept in an XML file that the test
 * controls. The constructor points the served app's GoogleDataStore setting at that file in the
 * fixture's data directory. It then seeds the file with one account holding a calendar with one
 * event, a contact group and one contact. Tests post form fields through Call, read the MESSAGE
 * element of XML answers, and check the outcome both in the database through f.Scalar and in the
 * store file itself. StoreSyncString must run before SYNC_ALL, GET_GOOGLE_SYNC_STRING or a client
 * sync, because those read the folder mapping from the user's XConfigGoogle. The two client tests
 * drive BLL.GoogleSyncClient.Client against the served port and wait on its StatusChanged events.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BLL;
using DevExpress.Xpo;
using Xunit;

namespace WebApps.Tests
{
    /// <summary>
    /// 010's Service.aspx and Status.aspx served by 011's WebServer.Server; Google is the GData
    /// stand-in, its store a file of the test (the app's setting GoogleDataStore points at it).
    /// </summary>
    public class GoogleSyncServiceTests : IClassFixture<WebAppFixture>
    {
        readonly WebAppFixture f;
        /// <summary>
        /// root is the base URL returned by Serve, ending in the app's path, so page names such as
        /// "Service.aspx" are appended to it directly; store is the XML file the served app reads
        /// and writes as Google's data.
        /// </summary>
        readonly string root, store;
        /// <summary>
        /// The store's account element carries exactly these credentials; any other Google password
        /// gets the refusal message checked in FolderListsOnBothSides.
        /// </summary>
        const string GoogleUser = "anna@example.com", GooglePassword = "g-secret";

        public GoogleSyncServiceTests(WebAppFixture f)
        {
            // Every test needs the database the fixture created, so a failed install is reported
            // here rather than as a confusing later error.
            Assert.True(f.Created, "Install.CreateNewData failed");
            this.f = f;
            store = Path.Combine(f.DataDir, "google.xml");
            // Port 18185 is the one the client sync test later sets as
            // ServerGoogleSyncServicePort; the callback edits the web.config in the directory
            // Serve hands it.
            root = f.Serve("GoogleSyncService", "/GoogleSyncService/", 18185, dir =>
            {
                string config = Path.Combine(dir, "web.config");
                // Replace only matches the setting written exactly with an empty value; any other
                // spelling leaves web.config unchanged and the app does not use this store.
                File.WriteAllText(config, File.ReadAllText(config).Replace("key=\"GoogleDataStore\" value=\"\"", "key=\"GoogleDataStore\" value=\"" + store + "\""));
            });
            // The seeded event lies three days ahead, from 18:00 to 19:00 local time, written in
            // UTC as round-trip "o" text; the full sync test looks it up on the same day.
            DateTime day = DateTime.Today.AddDays(3);
            // Save overwrites the file in every constructor run, and xUnit builds a new instance
            // for each test, so every test starts from this same account; the contact's phone and
            // its group membership point at the group by its id "friends".
            new XDocument(new XElement("google", new XElement("account", new XAttribute("user", GoogleUser), new XAttribute("password", GooglePassword),
                new XElement("calendar", new XAttribute("id", "work"), new XAttribute("title", "Work"),
                    new XElement("event", new XAttribute("id", "ev1"), new XAttribute("title", "Gym"), new XAttribute("content", "bring\nshoes"), new XAttribute("location", "Hall"),
                        new XAttribute("start", day.AddHours(18).ToUniversalTime().ToString("o")), new XAttribute("end", day.AddHours(19).ToUniversalTime().ToString("o")), new XAttribute("allDay", "false"))),
                new XElement("group", new XAttribute("id", "friends"), new XAttribute("title", "Friends")),
                new XElement("contact", new XAttribute("id", "c1"), new XAttribute("given", "Gina"), new XAttribute("family", "Google"), new XAttribute("birthday", "1990-05-17"),
                    new XElement("phone", new XAttribute("rel", "http://schemas.google.com/g/2005#mobile"), new XAttribute("value", "+1 555 0100")),
                    new XElement("group", new XAttribute("href", "friends")))))).Save(store);
        }

        string SyncString()
        {
            // "---" separates the fields and "%%%" joins a local folder id to its Google calendar
            // or group id, here the appointment folder to "work" and the contact folder to
            // "friends"; the numeric fields are passed as they stand.
            return GoogleUser + "---" + GooglePassword + "---1---54---54---" + f.ApptFolder + "%%%work---1---" + f.ContactFolder + "%%%friends";
        }

        string Call(string page, params string[] fields)
        {
            // The login fields go in first, so a later pair with the same name replaces them:
            // Call("Service.aspx", "pimeropass", "wrong") posts the wrong password instead of the
            // right one.
            NameValueCollection values = new NameValueCollection { { "pimerouser", f.Login }, { "pimeropass", WebAppFixture.Password } };
            // The loop walks name/value pairs; a lone trailing name with no value is skipped by
            // the i + 1 bound.
            for (int i = 0; i + 1 < fields.Length; i += 2)
                values[fields[i]] = fields[i + 1];
            return WebAppFixture.Post(root + page, values);
        }

        static string Message(string answer)
        {
            // XDocument.Parse throws if the answer is not XML; a missing MESSAGE element gives
            // null through the explicit string conversion.
            return (string)XDocument.Parse(answer).Root.Element("MESSAGE");
        }

        void StoreSyncString()
        {
            // The sync string is written through the app's own session onto the fixture's user,
            // where the service reads it.
            Session session = App.Instance.GetAppSession();
            User user = session.GetObjectByKey<User>(f.UserId);
            user.XConfigGoogle = SyncString();
            user.Save();
        }

        [Fact]
        public void LoginCheckAndSettingsStringForTheUserOnly()
        {
            StoreSyncString();
            Assert.Equal("LOGIN_SUCCESSFUL", Message(Call("Service.aspx", "command", "LOGIN_CHECK", "sessionid", "s1")));
            Assert.Equal(SyncString(), Message(Call("Service.aspx", "command", "GET_GOOGLE_SYNC_STRING", "sessionid", "s1")));
            // The overriding "pimeropass" pair makes this the same request with a bad password.
            Assert.Equal("The Pimero user does not exist or the password is wrong.", Message(Call("Service.aspx", "command", "LOGIN_CHECK", "pimeropass", "wrong", "sessionid", "s1")));
            Assert.Equal("UNKNOWN_COMMAND", Message(Call("Service.aspx", "command", "NO_SUCH", "sessionid", "s1")));
            // the database is opened with the account of the app's web.config: one that Firebird refuses lets no login through
            string refused = f.ServeWithRefusedRootPassword("GoogleSyncService", "/GoogleSyncService/", 18186);
            Assert.StartsWith("Your user name and password are not defined", Message(WebAppFixture.Post(refused + "Service.aspx", new NameValueCollection {
                { "pimerouser", f.Login }, { "pimeropass", WebAppFixture.Password }, { "command", "LOGIN_CHECK" }, { "sessionid", "s1" } })));
        }

        [Fact]
        public void FolderListsOnBothSides()
        {
            // Folder lists come back as PIMERO_FOLDER elements holding an ID and a NAME; only the
            // first folder is checked.
            XElement pimero = XDocument.Parse(Call("Service.aspx", "command", "GET_PIMERO_APPT_FOLDERS", "sessionid", "s2")).Root;
            Assert.Equal(f.ApptFolder.ToString(), (string)pimero.Element("PIMERO_FOLDER").Element("PIMERO_FOLDER_ID"));
            pimero = XDocument.Parse(Call("Service.aspx", "command", "GET_PIMERO_CONTACT_FOLDERS", "sessionid", "s2")).Root;
            Assert.Equal("Contacts", (string)pimero.Element("PIMERO_FOLDER").Element("PIMERO_FOLDER_NAME"));
            // The Google folder commands take the Google credentials in each request rather than
            // from the stored sync string.
            XElement calendars = XDocument.Parse(Call("Service.aspx", "command", "GET_GOOGLE_APPT_FOLDERS", "googleuser", GoogleUser, "googlepass", GooglePassword, "sessionid", "s2")).Root;
            Assert.Equal("work", (string)calendars.Element("GOOGLE_FOLDER").Element("GOOGLE_FOLDER_ID"));
            Assert.Equal("Work", (string)calendars.Element("GOOGLE_FOLDER").Element("GOOGLE_FOLDER_NAME"));
            XElement groups = XDocument.Parse(Call("Service.aspx", "command", "GET_GOOGLE_CONTACT_FOLDERS", "googleuser", GoogleUser, "googlepass", GooglePassword, "sessionid", "s2")).Root;
            Assert.Equal("friends", (string)groups.Element("GOOGLE_FOLDER").Element("GOOGLE_FOLDER_ID"));
            // Google refuses a wrong password
            Assert.Equal("Google refused the request (check the Google user and password).",
                Message(Call("Service.aspx", "command", "GET_GOOGLE_APPT_FOLDERS", "googleuser", GoogleUser, "googlepass", "wrong", "sessionid", "s2")));
        }

        static string[] Entries(XElement result, string folder, string kind)
        {
            // Collects the Entry texts under every element named folder, in its child kind; after
            // the first sync Entries(result, "PimeroCalendarFolder", "New") gives { "Gym" }.
            return result.Descendants(folder).Elements(kind).Elements("Entry").Select(e => (string)e).ToArray();
        }

        [Fact]
        public void FullSyncTakesCalendarAndContactGroupBothWaysWithProgress()
        {
            StoreSyncString();
            Session session = App.Instance.GetAppSession();
            // The same day as the seeded Gym event, so both sides hold one appointment on that
            // day.
            DateTime day = DateTime.Today.AddDays(3);
            FolderApptItem review = new FolderApptItem(session);
            review.Subject = "Review";
            review.Location = "Office";
            review.Start = day.AddHours(9);
            review.End = day.AddHours(10);
            // Items go into the mapped folders; an item outside them would not be in the sync
            // string's mapping.
            review.Folders.Add(session.GetObjectByKey<ApptFolder>(f.ApptFolder));
            review.Save();
            FolderContactItem lars = new FolderContactItem(session);
            lars.Firstname = "Lars";
            lars.Lastname = "Local";
            lars.CompanyName = "Local GmbH";
            lars.Folders.Add(session.GetObjectByKey<ContactFolder>(f.ContactFolder));
            lars.Save();

            // The sessionid also keys the progress that Status.aspx reports for this run.
            XElement result = XDocument.Parse(Call("Service.aspx", "command", "SYNC_ALL", "sessionid", "s3")).Root;
            // The local-side folder lists what came from Google and the Google-side folder lists
            // what was pushed; a contact's entry reads given name then family name.
            Assert.Equal(new[] { "Gym" }, Entries(result, "PimeroCalendarFolder", "New"));
            Assert.Equal(new[] { "Review" }, Entries(result, "GoogleCalendarFolder", "New"));
            Assert.Equal(new[] { "Gina Google" }, Entries(result, "PimeroContactFolder", "New"));
            Assert.Equal(new[] { "Lars Local" }, Entries(result, "GoogleContactFolder", "New"));
            // Plain status text starts with the percentage and the message on separate "\n" lines;
            // with xml=1 the same value sits in STATUS/PROZENT.
            Assert.StartsWith("100\nFinished.\n", WebAppFixture.Get(root + "Status.aspx?sessionid=s3"));
            Assert.Equal("100", (string)XDocument.Parse(WebAppFixture.Get(root + "Status.aspx?sessionid=s3&xml=1")).Root.Element("STATUS").Element("PROZENT"));

            // The subject lives in FolderItem, the start in FolderRecurItem with the same OID, and
            // the folder link in the link table; @p0 and @p1 take Scalar's arguments in order.
            string gym = "SELECT FI.\"Description\" FROM \"FolderItem\" FI JOIN \"FolderRecurItem\" FR ON FR.OID = FI.OID " +
                "JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" L ON L.\"Items\" = FI.OID WHERE FI.\"Subject\" = 'Gym' AND FR.\"Start\" = @p0 AND L.\"Folders\" = @p1";
            // The event's "\n" content arrives in the database with "\r\n" line breaks.
            Assert.Equal("bring\r\nshoes", f.Scalar(gym, day.AddHours(18), f.ApptFolder.ToString()));
            // Checks that the contact taken from Google kept its phone number in the mapped
            // contact folder.
            Assert.Equal("+1 555 0100", f.Scalar("SELECT PN.\"Number\" FROM \"PhoneNumber\" PN JOIN \"FolderContactItem\" C ON C.OID = PN.\"Contact\" " +
                "JOIN \"FolderContactItemItems_E07C250E\" L ON L.\"Items\" = C.OID WHERE C.\"Firstname\" = 'Gina' AND PN.\"PhoneNumberType\" = 7 AND L.\"Folders\" = @p0", f.ContactFolder.ToString()));
            // The store is reloaded from disk to see what the service wrote there.
            XElement account = XDocument.Load(store).Root.Element("account");
            XElement pushed = account.Element("calendar").Elements("event").Single(e => (string)e.Attribute("title") == "Review");
            Assert.Equal("Office", (string)pushed.Attribute("location"));
            // The start is kept as text; parsing it and converting to local time must give the
            // 9:00 set on the local item.
            Assert.Equal(day.AddHours(9), DateTime.Parse((string)pushed.Attribute("start")).ToLocalTime());
            XElement larsAtGoogle = account.Elements("contact").Single(c => (string)c.Attribute("given") == "Lars");
            Assert.Equal("friends", (string)larsAtGoogle.Element("group").Attribute("href"));
            Assert.Equal("Local GmbH", (string)larsAtGoogle.Element("organization").Attribute("name"));

            // nothing changed: nothing to do on either side
            result = XDocument.Parse(Call("Service.aspx", "command", "SYNC_ALL", "sessionid", "s4")).Root;
            // With a fresh session id and no change on either side, the answer holds no Entry at
            // all, so the service remembers what it already synced.
            Assert.Empty(result.Descendants("Entry"));

            // changed at Google and in Pimero: each side takes the other's change
            pushed.SetAttributeValue("title", "Review moved");
            account.Document.Save(store);
            // lars is still held by the app session, so Save updates the stored contact.
            lars.CompanyName = "Local AG";
            lars.Save();
            result = XDocument.Parse(Call("Service.aspx", "command", "SYNC_ALL", "sessionid", "s5")).Root;
            // A change from Google shows as an Update on the local side, and the local company
            // change as an Update on the Google side.
            Assert.Equal(new[] { "Review moved" }, Entries(result, "PimeroCalendarFolder", "Update"));
            Assert.Equal(new[] { "Lars Local" }, Entries(result, "GoogleContactFolder", "Update"));
            Assert.Equal("Review moved", f.Scalar("SELECT \"Subject\" FROM \"FolderItem\" WHERE OID = @p0", review.OID.ToString()));
            Assert.Equal("Local AG", (string)XDocument.Load(store).Root.Element("account").Elements("contact")
                .Single(c => (string)c.Attribute("given") == "Lars").Element("organization").Attribute("name"));
        }
        [Fact]
        public void ClientSyncRunsTheFullSyncAndReportsItsProgress()
        {
            StoreSyncString();
            Session session = App.Instance.GetAppSession();
            DateTime day = DateTime.Today.AddDays(4);
            FolderApptItem lunch = new FolderApptItem(session);
            lunch.Subject = "Client lunch";
            lunch.Location = "Canteen";
            lunch.Start = day.AddHours(12);
            lunch.End = day.AddHours(13);
            lunch.Folders.Add(session.GetObjectByKey<ApptFolder>(f.ApptFolder));
            lunch.Save();
            // The client reads its server address and port from the local config and logs in as
            // the fixture's user, so it syncs the mapping stored above.
            App.Instance.CurrentLocalConfig.SyncWithServer = true;
            App.Instance.CurrentLocalConfig.ServerAddress = "127.0.0.1";
            App.Instance.CurrentLocalConfig.ServerGoogleSyncServicePort = 18185;
            App.Instance.Login(f.Login, WebAppFixture.Password);

            var client = new BLL.GoogleSyncClient.Client();
            var done = new System.Threading.ManualResetEvent(false);
            var messages = new System.Collections.Generic.List<string>();
            // The handler takes a lock because the status events may arrive on another thread;
            // each one is kept as "message progress", and the completed one releases the wait.
            client.StatusChanged += (s, e) => { lock (messages) messages.Add(e.Message + " " + e.Progress); if (e.Complete) done.Set(); };
            client.SyncAsync();
            Assert.True(done.WaitOne(60000), "the client's sync did not end");
            lock (messages)
                Assert.Equal("Done 100", messages.Last());
            // Exactly one event titled "Client lunch" must be in the store, so the client's run
            // pushed the new appointment once.
            Assert.Single(XDocument.Load(store).Root.Element("account").Element("calendar").Elements("event"), e => (string)e.Attribute("title") == "Client lunch");
        }

        [Fact]
        public void ClientSyncEndsWithTheErrorWhenTheServerIsUnreachable()
        {
            App.Instance.CurrentLocalConfig.SyncWithServer = true;
            App.Instance.CurrentLocalConfig.ServerAddress = "127.0.0.1";
            // Port 18199 is not one the fixture serves.
            App.Instance.CurrentLocalConfig.ServerGoogleSyncServicePort = 18199; // nothing listens there
            App.Instance.Login(f.Login, WebAppFixture.Password);
            var client = new BLL.GoogleSyncClient.Client();
            var done = new System.Threading.ManualResetEvent(false);
            var ends = new System.Collections.Generic.List<string>();
            // Only completed statuses are recorded, so a second end would show up as a second
            // entry.
            client.StatusChanged += (s, e) => { if (e.Complete) { lock (ends) ends.Add(e.Message); done.Set(); } };
            client.SyncAsync();
            Assert.True(done.WaitOne(60000), "the client's sync did not end");
            System.Threading.Thread.Sleep(1000); // a second end would come within the status loop's 200 ms
            lock (ends)
                Assert.StartsWith("Error: ", Assert.Single(ends));
        }
    }
}
