/*
 * Exercises the business layer against the Firebird database that DatabaseFixture builds once and
 * shares with every test in the "database" collection. Tests go through App.Instance, which holds
 * the login state, so LogIn switches the acting user for all later calls, and rights must be
 * reloaded after each switch. Items are written through the app session and read back in fresh
 * UnitOfWork instances, so the asserts see stored rows rather than cached objects. Further tests
 * cover column cutting, vCard, vCalendar and XML round trips, local config files, the address
 * parser, and RSS rendering limits.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLL;
using BLL.Config;
using DevExpress.Xpo;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Xml;
using Xunit;

namespace BLL.Tests
{
    /// <summary>
    /// Tests under this collection name share one DatabaseFixture and run one after another, which
    /// they need because App.Instance and the database are shared state.
    /// </summary>
    [CollectionDefinition("database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }

    /// <summary>
    /// The core jobs of BLL on a database that its own setup made, on the running Firebird server.
    /// </summary>
    [Collection("database")]
    public class AppTests
    {
        readonly DatabaseFixture db;

        public AppTests(DatabaseFixture db)
        {
            this.db = db;
            // Checked in every test's constructor, so a failed setup fails every test with this
            // message instead of with later unrelated errors.
            Assert.True(db.Created, "Install.CreateNewData failed");
        }

        static ReadOnlyCollection<string> Ids(params Folder[] folders)
        {
            // Turns folders into the read-only list of OID strings that the App getters take as
            // their folder filter.
            return new ReadOnlyCollection<string>(folders.Select(f => f.OidString).ToList());
        }

        /// <summary>A user with an own appointment folder, logged in.</summary>
        static User LogIn(string login, string password)
        {
            // The user and its default appointment folder are only created the first time; later
            // calls find the stored user and never change its password, so a login must reuse the
            // first password given.
            Session session = App.Instance.GetAppSession();
            User user = session.FindObject<User>(User.Fields.Login == login);
            if (user == null)
            {
                user = new User(session);
                user.Login = login;
                user.Password = password;
                user.FirstName = "Ann";
                user.LastName = login;
                user.Save();
                ApptFolder own = new ApptFolder(session, "Own of " + login);
                own.Owner = user;
                own.IsDefaultFolder = true;
                own.Save();
            }
            App.Instance.Login(login, password);
            return user;
        }

        [Fact]
        public void CreateNewDataMakesAStandaloneDatabaseAndSession()
        {
            // The fixture's setup left a session file in the data directory naming the database
            // file, its mode and the encrypted network password.
            LoginSession session = LoginSession.ReadSessionFromFile(Path.Combine(db.DataDir, "session"));
            Assert.NotNull(session);
            Assert.True(File.Exists(Path.Combine(db.DataDir, session.DbName)));
            Assert.Equal(App.DatabaseModes.FirebirdServerDB, session.DbMode);
            // The stored network password must equal the test password encrypted by the same
            // helper with the same flag.
            Assert.Equal(LowLevelTools.EncryptionUtils.EncryptAdminPassword("admin-secret", false), session.NetworkPassword);
        }

        [Fact]
        public void AppStartsFromTheSessionFileAndLogsIn()
        {
            App.ReloadLoginSession(db.DataDir);
            LoginSession fromFile = LoginSession.ReadSessionFromFile(Path.Combine(db.DataDir, "session"));
            // After a reload from the file, both connection strings App hands out must equal the
            // ones stored in the session file.
            Assert.Equal(fromFile.DbConnectionString, App.GetDefaultConnectionString());
            Assert.Equal(fromFile.SfConnectionString, App.GetSfConnectionString());
            Assert.NotNull(App.Instance);
            Assert.NotNull(App.Instance.DataLayer);
            User user = LogIn("ann", "pw1");
            Assert.Equal(user.OID, App.Instance.GetActingUser(App.Instance.GetAppSession()).OID);
            Assert.NotNull(App.Instance.UserLocalConfig);
        }

        [Fact]
        public void ABadLoginIsRefused()
        {
            // Logs off first, so the refused login below is not covered by a user still logged in
            // from an earlier test.
            App.Instance.Logoff();
            LogIn("bob", "right");
            App.Instance.Logoff();
            App.Instance.Login("bob", "wrong");
            // After a wrong password no acting user is left.
            Assert.Null(App.Instance.GetActingUser(App.Instance.GetAppSession()));
        }

        [Fact]
        public void DefaultEntriesHaveTypesCategoriesAndFolders()
        {
            Session session = App.Instance.GetAppSession();
            Assert.Equal(11, App.Instance.GetPhoneNumberTypes(session).Count);
            Assert.NotNull(App.Instance.GetPhoneNumberTypeByTypeDef(session, App.PhoneNumerTypes.Skype));
            Assert.NotNull(session.GetObjectByKey<Category>(new Guid("00000000-0000-0000-0000-000000000100")));
            Assert.NotNull(App.Instance.GetPublicApptFolder(session));
            Assert.NotNull(App.Instance.GetPublicTaskFolder(session));
            Assert.NotNull(App.Instance.GetPublicContactFolder(session));
            Assert.Equal(new Guid("00000000-0000-0000-0000-000000000001"), App.Instance.GetPublicApptFolder(session).Parent.OID);
        }

        [Fact]
        public void ItemsAreSavedReadByFolderRightsAndDeleted()
        {
            User ann = LogIn("ann", "pw1");
            Session session = App.Instance.GetAppSession();
            ApptFolder own = (ApptFolder)ann.GetFirstFolderOfType(FolderTypes.AppointmentFolder);
            ApptFolder publicAppts = App.Instance.GetPublicApptFolder(session);
            TaskFolder tasks = App.Instance.GetPublicTaskFolder(session);
            ContactFolder contacts = App.Instance.GetPublicContactFolder(session);

            // a folder of another user that ann has no right on
            User bob = LogIn("bob", "right");
            ApptFolder bobs = (ApptFolder)bob.GetFirstFolderOfType(FolderTypes.AppointmentFolder);
            LogIn("ann", "pw1");
            App.Instance.LoadFolderAccessMatrix();
            var readable = App.Instance.GetFoldersWithTypeAndRight(session, typeof(ApptFolder), App.AccessRightTypes.Read).Cast<Folder>().Select(f => f.OID).ToList();
            Assert.Contains(own.OID, readable);
            Assert.Contains(publicAppts.OID, readable);
            Assert.DoesNotContain(bobs.OID, readable);

            FolderContactItem contact = new FolderContactItem(session);
            contact.Firstname = "Carl";
            contact.Lastname = "Contact";
            contact.Folders.Add(contacts);
            contact.Save();

            // Next Monday after today at 9:00: DayOfWeek counts Sunday as 0, so (day + 6) % 7
            // counts days since Monday; on a Wednesday that is 2 and today plus 5 is Monday, on a
            // Monday it is 0 and today plus 7 is next Monday, never today.
            DateTime monday = DateTime.Today.AddDays(7 - ((int)DateTime.Today.DayOfWeek + 6) % 7).AddHours(9);
            FolderApptItem weekly = new FolderApptItem(session);
            weekly.Subject = "weekly";
            weekly.Start = monday;
            weekly.End = monday.AddHours(1);
            // A weekly Monday series ending after three occurrences, stored on the item as the
            // scheduler's XML form of the pattern.
            RecurrenceInfo info = new RecurrenceInfo(monday, monday.AddDays(21));
            info.Type = RecurrenceType.Weekly;
            info.WeekDays = WeekDays.Monday;
            info.Range = RecurrenceRange.OccurrenceCount;
            info.OccurrenceCount = 3;
            weekly.RecurPattern = new RecurrenceInfoXmlPersistenceHelper(info, DateSavingType.Original).ToXml();
            weekly.AppointmentType = 1;
            weekly.Folders.Add(own);
            weekly.Save();

            FolderTaskItem task = new FolderTaskItem(session);
            task.Subject = "a task";
            task.Folders.Add(tasks);
            task.Save();

            FolderNoteItem note = new FolderNoteItem(session);
            note.Subject = "a note";
            note.Folders.Add(App.Instance.GetPublicNoteFolder(session));
            note.Save();

            // A new UnitOfWork reads from the database, so each item found here was really saved,
            // not just held by the app session.
            using (UnitOfWork fresh = new UnitOfWork())
            {
                Assert.Equal("Carl", App.Instance.GetContacts(fresh, Ids(contacts)).Cast<FolderContactItem>().Single(c => c.OID == contact.OID).Firstname);
                FolderApptItem read = App.Instance.GetAppointments(fresh, Ids(own)).Cast<FolderApptItem>().Single(a => a.OID == weekly.OID);
                Assert.True(read.IsRecurrening);
                // Occurrence index 2 is the third Monday, so its start must be 14 days after the
                // first.
                Assert.Equal(monday.AddDays(14), OccurrenceCalculator.CreateInstance(RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(read.RecurPattern, DateSavingType.Original)).CalcOccurrenceStartTime(2));
                Assert.Single(App.Instance.GetTasks(fresh, Ids(tasks), false, false).Cast<FolderTaskItem>().Where(t => t.OID == task.OID));
                Assert.Single(App.Instance.GetNotes(fresh, Ids(App.Instance.GetPublicNoteFolder(fresh))).Cast<FolderNoteItem>().Where(n => n.OID == note.OID));
            }

            contact.Delete();
            weekly.Delete();
            task.Delete();
            note.Delete();
            // After the deletes a fresh read must find none of the four items in their folders.
            using (UnitOfWork fresh = new UnitOfWork())
            {
                Assert.DoesNotContain(App.Instance.GetContacts(fresh, Ids(contacts)).Cast<FolderContactItem>(), c => c.OID == contact.OID);
                Assert.DoesNotContain(App.Instance.GetAppointments(fresh, Ids(own)).Cast<FolderApptItem>(), a => a.OID == weekly.OID);
                Assert.DoesNotContain(App.Instance.GetTasks(fresh, Ids(tasks), true, true).Cast<FolderTaskItem>(), x => x.OID == task.OID);
                Assert.DoesNotContain(App.Instance.GetNotes(fresh).Cast<FolderNoteItem>(), n => n.OID == note.OID);
            }
        }

        [Fact]
        public void ASubjectAndACustomValueLongerThanTheirColumnsAreSavedCut()
        {
            LogIn("ann", "pw1");
            Session session = App.Instance.GetAppSession();
            // 350 characters are stored and the fresh read must return only the first 300, both
            // for a task subject and for a custom value.
            string text = new string('x', 350);
            FolderTaskItem task = new FolderTaskItem(session);
            task.Subject = text;
            task.Folders.Add(App.Instance.GetPublicTaskFolder(session));
            task.Save();
            CustomValue value = new CustomValue(session);
            value.FolderItem = task;
            value.InternalValue = text;
            value.Save();
            using (UnitOfWork fresh = new UnitOfWork())
            {
                Assert.Equal(text.Substring(0, 300), fresh.GetObjectByKey<FolderTaskItem>(task.OID).Subject);
                Assert.Equal(text.Substring(0, 300), fresh.GetObjectByKey<CustomValue>(value.OID).InternalValue);
            }
        }

        [Fact]
        public void AContactAndAnAppointmentMakeTheTransferRoundTrips()
        {
            LogIn("ann", "pw1");
            Session session = App.Instance.GetAppSession();
            FolderContactItem contact = new FolderContactItem(session);
            contact.Firstname = "Dora";
            contact.Lastname = "Doe; Jr";
            contact.CompanyName = "Doe Ltd";
            contact.Email1Address = "dora@doe.example";
            contact.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Business_Fax, "+49 30 1234");
            contact.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Business_Phone, "030 1");
            contact.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Business_Phone_2, "030 2");
            contact.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Business_Mobile_Phone, "0170 3");
            // Reading the vCard back in a separate UnitOfWork must give the same OID, keep the
            // semicolon inside the last name, and map each of the four phone types back to its own
            // number.
            FolderContactItem fromVCard = FolderContactItem.FromMimeString(new UnitOfWork(), contact.ToMimeString("text/x-vcard"), "text/x-vcard");
            Assert.Equal(contact.OID, fromVCard.OID);
            Assert.Equal("Doe; Jr", fromVCard.Lastname);
            Assert.Equal("dora@doe.example", fromVCard.Email1Address);
            Assert.Equal("+49 30 1234", fromVCard.GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Business_Fax).Number);
            Assert.Equal("030 1", fromVCard.GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Business_Phone).Number);
            Assert.Equal("030 2", fromVCard.GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Business_Phone_2).Number);
            Assert.Equal("0170 3", fromVCard.GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Business_Mobile_Phone).Number);
            FolderContactItem fromXml = FolderContactItem.FromMimeString(session, contact.ToMimeString("text/xml"), "text/xml");
            Assert.Equal("Doe Ltd", fromXml.CompanyName);

            FolderApptItem appt = new FolderApptItem(session);
            appt.Subject = "Meeting, room 2";
            appt.Location = "Room 2";
            appt.Start = new DateTime(2026, 3, 2, 10, 0, 0);
            appt.End = new DateTime(2026, 3, 2, 11, 30, 0);
            // The vCalendar round trip must keep the OID, the comma in the subject and the end
            // time.
            FolderApptItem fromVCal = FolderApptItem.FromMimeString(new UnitOfWork(), appt.ToMimeString("text/x-vcalendar"), "text/x-vcalendar");
            Assert.Equal(appt.OID, fromVCal.OID);
            Assert.Equal("Meeting, room 2", fromVCal.Subject);
            Assert.Equal(appt.End, fromVCal.End);
            FolderApptItem fromXmlAppt = FolderApptItem.FromMimeString(session, appt.ToMimeString("text/xml"), "text/xml");
            Assert.Equal(appt.Start, fromXmlAppt.Start);
            Assert.Equal("Room 2", fromXmlAppt.Location);
        }

        [Fact]
        public void LocalConfigIsSavedAndLoaded()
        {
            string path = Path.Combine(db.DataDir, "localConfigTest");
            LocalConfig config = LocalConfig.Load(path);
            config.ServerPort = 9181;
            config.ServerAddress = "127.0.0.1";
            config.Save(path);
            LocalConfig loaded = LocalConfig.Load(path);
            Assert.Equal(9181, loaded.ServerPort);
            Assert.Equal("127.0.0.1", loaded.ServerAddress);
            // ServerChatPort is never set by the test, so 8083 must come through the load and save
            // unchanged.
            Assert.Equal(8083, loaded.ServerChatPort);
        }

        [Fact]
        public void AddressParserParsesAGermanAndACanadianAddressBlock()
        {
            using (Form editor = new Form())
            {
                // The parser is given a shown form through RegisterEditorForm before parsing.
                editor.Show();
                AddressParser.AddressParser parser = new AddressParser.AddressParser();
                parser.RegisterEditorForm(editor);
                AddressParser.Address address = parser.Parse(
                    "Muster GmbH\nMax Mustermann\nHauptstrasse 5\nD-10115 Berlin\nGermany\nTel. 030 123456\ninfo@muster.example\nwww.muster.example");
                Assert.Equal(AddressParser.AddressParser.Formats.Germany, address.Format);
                Assert.Equal("Muster GmbH", address.Company);
                Assert.Equal("Hauptstrasse 5", address.Address1);
                Assert.Equal("D-10115", address.Zip);
                Assert.Equal("Berlin", address.City);
                Assert.Equal("info@muster.example", address.Email);
                Assert.Equal("www.muster.example", address.Website);
                // The person's name line is the one part the German block leaves unused.
                Assert.Equal(new[] { "Max Mustermann" }, parser.UnusedParts);
                // a Canadian city line with a comma before the province
                address = parser.Parse("Maple Ltd\n100 Main St\nOttawa, ON K1A 0B1\nCanada\nTel. 613 555 0100\ninfo@maple.example");
                Assert.Equal("K1A 0B1", address.Zip);
                Assert.Equal("ON", address.State);
                Assert.Equal("Canada", address.Country);
                Assert.Equal("info@maple.example", address.Email);
                Assert.Equal("Ottawa", address.City);
                Assert.Empty(parser.UnusedParts);
                // a US city line with a comma before the state
                address = parser.Parse("100 Main St\nSpringfield, IL 62704\nUSA");
                Assert.Equal("Springfield", address.City);
                Assert.Equal("IL", address.State);
                Assert.Equal("62704", address.Zip);
            }
        }

        [Fact]
        public void RssHtmlHelperRendersEachFeedUpToItsMaxItems()
        {
            // One helper with a limit of five is reused for both feeds, so the longer feed also
            // checks that the limit, not the earlier feed's count, decides what is rendered.
            RSSFeedReader.RssHTMLHelper helper = new RSSFeedReader.RssHTMLHelper { MaxItems = 5 };
            foreach (int count in new[] { 3, 10 })
            {
                RSSFeedReader.RssFeed feed = new RSSFeedReader.RssFeed { Items = new RSSFeedReader.RssItems() };
                for (int i = 0; i < count; i++)
                    feed.Items.Add(new RSSFeedReader.RssItem { Title = "x" });
                // a 3-item feed renders 3, a 10-item feed after it renders 5
                Assert.Equal(string.Concat(Enumerable.Repeat("<li>x</li>", Math.Min(count, 5))), helper.GetHtmlContents(feed, "%Items%", "<li>%Title%", "</li>"));
            }
        }
    }
}
