/*
 * Tests the phone sync service over HTTP. The fixture hosts the web app on a local port, and each
 * test posts form fields as a phone would, parses the XML answer and then reads the database
 * directly to confirm what was stored. Fields builds the common form and lets a test add or
 * override pairs, Item encodes one phone record, and Unix turns local times into the epoch-second
 * strings the service exchanges. Each sync test runs a sequence on one device: a first round that
 * swaps new items both ways, a confirmation mapping server ids to phone ids, an unchanged round
 * that must do nothing, and a changed round.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using BLL;
using DevExpress.Xpo;
using Xunit;

namespace WebApps.Tests
{
    /// <summary>
    /// 013's Service.aspx served by 011's WebServer.Server; the tests play the phone, posting its
    /// fields in its encoding: properties key{__}value (values URL-encoded) joined by {--}.
    /// </summary>
    public class SyncServiceTests : IClassFixture<WebAppFixture>
    {
        readonly WebAppFixture f;
        readonly string url;
        /// <summary>
        /// The remoteHost value that identifies the phone; the service's per-item sync records are
        /// queried by it in the RHOST column.
        /// </summary>
        const string Device = "device-token-1";

        public SyncServiceTests(WebAppFixture f)
        {
            Assert.True(f.Created, "Install.CreateNewData failed");
            this.f = f;
            // Serve hosts the app on port 18184 under the given path and returns its base url;
            // every command posts to Service.aspx below it.
            url = f.Serve("SyncService", "/PimeroSyncService/", 18184, null) + "Service.aspx";
        }

        /// <summary>
        /// Extra arguments are name-value pairs; a later pair overwrites a field of the same name,
        /// such as remoteHost, and a trailing unpaired argument is ignored because the loop needs
        /// both i and i + 1.
        /// </summary>
        NameValueCollection Fields(string command, params string[] more)
        {
            NameValueCollection fields = new NameValueCollection {
                { "command", command }, { "remoteHost", Device }, { "user", f.Login }, { "pass", WebAppFixture.Password } };
            for (int i = 0; i + 1 < more.Length; i += 2)
                fields[more[i]] = more[i + 1];
            return fields;
        }

        /// <summary>
        /// Keys stay as given while values are URL-encoded, so separators or newlines inside them
        /// cannot break the format; for example Item("id", "P1", "ttl", "Lunch + talk") gives
        /// "id{__}P1{--}ttl{__}Lunch%20%2B%20talk". An odd count drops the last key through integer
        /// division.
        /// </summary>
        static string Item(params string[] keyValues)
        {
            return String.Join("{--}", Enumerable.Range(0, keyValues.Length / 2)
                .Select(i => keyValues[2 * i] + "{__}" + Uri.EscapeDataString(keyValues[2 * i + 1])));
        }

        static string Unix(DateTime local)
        {
            // Converts to UTC before subtracting the epoch and truncates to whole seconds, so the
            // same local time always yields the same string; for example 1970-01-01 00:01:30 UTC
            // gives "90".
            return ((long)(local.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
        }

        static string Message(string answer)
        {
            // Returns the text of the root's MESSAGE child, or null when the answer has none,
            // since the explicit string conversion of a missing XElement yields null.
            return (string)XDocument.Parse(answer).Root.Element("MESSAGE");
        }

        [Fact]
        public void LoginCheckAcceptsTheUserAndRefusesAWrongPassword()
        {
            // A correct login gets the exact success message, while a wrong password and a missing
            // remoteHost are each answered with an XML message rather than failing the request.
            Assert.Equal("Login successful!", Message(WebAppFixture.Post(url, Fields("LOGIN_CHECK"))));
            NameValueCollection wrong = Fields("LOGIN_CHECK");
            wrong["pass"] = "wrong";
            Assert.StartsWith("Invalid user or password", Message(WebAppFixture.Post(url, wrong)));
            NameValueCollection noDevice = Fields("LOGIN_CHECK");
            noDevice.Remove("remoteHost");
            Assert.Contains("remoteHost", Message(WebAppFixture.Post(url, noDevice)));
            // the database is opened with the account of the app's web.config: one that Firebird refuses lets no login through
            string refused = f.ServeWithRefusedRootPassword("SyncService", "/PimeroSyncService/", 18187);
            // The refused setup runs on its own port, so the main url used by the other tests is
            // untouched.
            Assert.StartsWith("Your user name and password are not defined", Message(WebAppFixture.Post(refused + "Service.aspx", Fields("LOGIN_CHECK"))));
        }

        [Fact]
        public void FolderListsNameTheUsersFolders()
        {
            XElement appts = XDocument.Parse(WebAppFixture.Post(url, Fields("GET_PIMERO_APPT_FOLDERS"))).Root;
            // The user is expected to have a single appointment folder, named "Appts", whose id is
            // the fixture's folder key.
            Assert.Equal(new[] { "Appts" }, appts.Elements("PIMERO_FOLDER").Select(e => (string)e.Element("PIMERO_FOLDER_NAME")));
            Assert.Equal(f.ApptFolder.ToString(), (string)appts.Element("PIMERO_FOLDER").Element("PIMERO_FOLDER_ID"));
            XElement contacts = XDocument.Parse(WebAppFixture.Post(url, Fields("GET_PIMERO_CONTACT_FOLDERS"))).Root;
            Assert.Equal(f.ContactFolder.ToString(), (string)contacts.Element("PIMERO_FOLDER").Element("PIMERO_FOLDER_ID"));
            // an unknown folder id is refused before any command runs
            Assert.StartsWith("Pimero folder does not exist", Message(WebAppFixture.Post(url, Fields("GET_PIMERO_APPT_FOLDERS", "folderId", Guid.NewGuid().ToString()))));
        }

        [Fact]
        public void AppointmentSyncTakesItemsBothWaysAndConfirms()
        {
            // The desk item is saved through the XPO session directly, so it exists on the server
            // before the phone's first sync.
            Session session = App.Instance.GetAppSession();
            DateTime day = DateTime.Today.AddDays(2);
            FolderApptItem desk = new FolderApptItem(session);
            desk.Subject = "Desk review";
            // The description uses CRLF breaks while the phone later sends LF; the unchanged round
            // shows the two still count as equal.
            desk.Description = "line one\r\nline two";
            desk.Start = day.AddHours(9);
            desk.End = day.AddHours(10);
            desk.Folders.Add(session.GetObjectByKey<ApptFolder>(f.ApptFolder));
            desk.Save();
            // The phone's new item has a plus sign and spaces in its title and a bare LF in its
            // notes, exercising URL-encoding and newline handling.
            string phoneItem = Item("id", "P1", "sd", Unix(day.AddHours(12)), "ed", Unix(day.AddHours(13)), "ttl", "Lunch + talk",
                "nts", "bring\nnotes", "ad", "0", "loc", "Cafe", "av", "0");
            // Scope shared by every appointment post here: the folder, version 3 and a window from
            // seven days before to seven days after today, which holds both the desk and the phone
            // items.
            string[] scope = { "folderId", f.ApptFolder.ToString(), "version", "3", "SCOPEFROM", "-7", "SCOPETO", "7" };

            // Items are sent as apptCount plus appt_0 to appt_{n-1}.
            XElement answer = XDocument.Parse(WebAppFixture.Post(url, Fields("SYNC_APPTS", scope.Concat(new[] { "apptCount", "1", "appt_0", phoneItem }).ToArray()))).Root;
            // APPT elements carry what the phone must apply and APPT_SERVER elements what the
            // server applied from the phone; on the first round each holds exactly one item.
            XElement toPhone = answer.Elements("APPT").Single();
            Assert.Equal("new", (string)toPhone.Element("ACTION"));
            Assert.Equal(desk.OID.ToString(), (string)toPhone.Element("PIMERO_ID"));
            Assert.Equal("Desk review", (string)toPhone.Element("TITLE"));
            Assert.Equal(Unix(day.AddHours(9)), (string)toPhone.Element("START_DATE"));
            XElement fromPhone = answer.Elements("APPT_SERVER").Single();
            Assert.Equal("new", (string)fromPhone.Element("ACTION_SERVER"));
            Assert.Equal("P1", (string)fromPhone.Element("EVENT_IDENTIFIER_SERVER"));
            string lunch = "SELECT FI.\"Description\" FROM \"FolderItem\" FI JOIN \"FolderRecurItem\" FR ON FR.OID = FI.OID " +
                "JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" L ON L.\"Items\" = FI.OID WHERE FI.\"Subject\" = 'Lunch + talk' AND FR.\"Start\" = @p0 AND L.\"Folders\" = @p1";
            // The phone's LF line break is stored as CRLF, and the item is found through its link
            // to the fixture's folder.
            Assert.Equal("bring\r\nnotes", f.Scalar(lunch, day.AddHours(12), f.ApptFolder.ToString()));
            // Until the phone confirms, the desk item's record for this device stays unconfirmed
            // at 0.
            Assert.Equal(0, Convert.ToInt32(f.Scalar("SELECT CONFIRMED FROM SYNCRES_APPT WHERE LID = @p0 AND RHOST = @p1", desk.OID.ToString(), Device)));

            // the phone confirms the id it gave the desk's appointment
            WebAppFixture.Post(url, Fields("SYNC_APPTS_OK", scope.Concat(new[] { "apptCount", "1", "mapping_0", desk.OID + "{==}P2" }).ToArray()));
            // The mapping value is server id {==} phone id; the server stores the phone's id as
            // RID and marks the record confirmed.
            Assert.Equal("P2", f.Scalar("SELECT RID FROM SYNCRES_APPT WHERE LID = @p0 AND CONFIRMED = 1", desk.OID.ToString()));

            // unchanged on both sides: both hash alike, nothing to do
            string deskOnPhone = Item("id", "P2", "sd", Unix(day.AddHours(9)), "ed", Unix(day.AddHours(10)), "ttl", "Desk review",
                "nts", "line one\nline two", "ad", "0", "loc", "", "av", "0");
            // The desk item is now sent with the phone id it was just given, an empty location and
            // LF breaks, and still gets the action "empty".
            answer = XDocument.Parse(WebAppFixture.Post(url, Fields("SYNC_APPTS", scope.Concat(new[] { "apptCount", "2", "appt_0", phoneItem, "appt_1", deskOnPhone }).ToArray()))).Root;
            Assert.Equal("empty", (string)answer.Element("APPT").Element("ACTION"));
            Assert.Empty(answer.Elements("APPT_SERVER"));

            // changed on the phone: the database follows; left out by the phone: deleted
            string moved = Item("id", "P2", "sd", Unix(day.AddHours(15)), "ed", Unix(day.AddHours(16)), "ttl", "Desk review moved",
                "nts", "line one\nline two", "ad", "0", "loc", "", "av", "0");
            answer = XDocument.Parse(WebAppFixture.Post(url, Fields("SYNC_APPTS", scope.Concat(new[] { "apptCount", "1", "appt_0", moved }).ToArray()))).Root;
            // Descending order makes the check independent of the answer's order, since "update"
            // sorts before "delete".
            Assert.Equal(new[] { "update", "delete" }, answer.Elements("APPT_SERVER").Select(e => (string)e.Element("ACTION_SERVER")).OrderByDescending(a => a));
            Assert.Equal("Desk review moved", f.Scalar("SELECT \"Subject\" FROM \"FolderItem\" WHERE OID = @p0", desk.OID.ToString()));
            Assert.Equal(day.AddHours(15), f.Scalar("SELECT \"Start\" FROM \"FolderRecurItem\" WHERE OID = @p0", desk.OID.ToString()));
            // The deletion is soft: the lunch row stays and its GCRecord becomes non-null.
            Assert.NotNull(f.Scalar("SELECT S.\"GCRecord\" FROM \"SyncronizableItem\" S JOIN \"FolderItem\" FI ON FI.OID = S.OID WHERE FI.\"Subject\" = 'Lunch + talk'"));
        }

        [Fact]
        public void ContactSyncTakesItemsBothWaysAndConfirms()
        {
            Session session = App.Instance.GetAppSession();
            FolderContactItem desk = new FolderContactItem(session);
            desk.Firstname = "Dora";
            desk.Lastname = "Desk";
            desk.CompanyName = "Desk Ltd";
            desk.Folders.Add(session.GetObjectByKey<ContactFolder>(f.ContactFolder));
            desk.Save();
            // A birthday with no time part converts to whole seconds and back to the exact date,
            // so it can be compared with the stored column.
            DateTime birthday = new DateTime(1985, 3, 14);
            // The address value is itself a list of sub-fields, key {==} value joined by {&&},
            // which Item URL-encodes as one value.
            string phoneItem = Item("id", "C1", "fn", "Pia", "ln", "Dial", "birth", Unix(birthday), "comp", "Phone & Co", "p_mob", "+49 170 1234",
                "e_wor", "pia@phone.example", "note", "met\nat fair",
                "adr", "adrTyp{==}bus{&&}strt{==}Main St 1{&&}zip{==}12345{&&}city{==}Town{&&}cntr{==}DE");
            // firstCharOfLastname "D" goes with every contact post; both test contacts' last names
            // start with D.
            string[] folder = { "folderId", f.ContactFolder.ToString(), "version", "3", "firstCharOfLastname", "D" };

            XElement answer = XDocument.Parse(WebAppFixture.Post(url, Fields("SYNC_CONTACTS", folder.Concat(new[] { "contactCount", "1", "contact_0", phoneItem }).ToArray()))).Root;
            XElement toPhone = answer.Elements("CONTACT").Single();
            Assert.Equal("new", (string)toPhone.Element("CONTACT_ACTION"));
            Assert.Equal(desk.OID.ToString(), (string)toPhone.Element("CONTACT_PIMERO_ID"));
            Assert.Equal("new", (string)answer.Element("CONTACT_SERVER").Element("CONTACT_ACTION_SERVER"));
            string pia = "SELECT C.OID FROM \"FolderContactItem\" C JOIN \"FolderContactItemItems_E07C250E\" L ON L.\"Items\" = C.OID " +
                "WHERE C.\"Lastname\" = 'Dial' AND C.\"CompanyName\" = 'Phone & Co' AND C.\"BusinessAddressCity\" = 'Town' AND C.\"Email1Address\" = 'pia@phone.example' AND L.\"Folders\" = @p0";
            // The phone contact is found by last name, company, address city, email and folder
            // link; the cast gives null if no row matches, and the next assert requires one.
            string piaId = (string)f.Scalar(pia, f.ContactFolder.ToString());
            Assert.NotNull(piaId);
            // The mobile number is stored as a separate PhoneNumber row linked to the contact.
            Assert.Equal("+49 170 1234", f.Scalar("SELECT \"Number\" FROM \"PhoneNumber\" WHERE \"Contact\" = @p0 AND \"PhoneNumberType\" = 7", piaId));
            string piaBirthday = "SELECT \"Birthday\" FROM \"FolderContactItem\" WHERE OID = @p0";
            Assert.Equal(birthday, f.Scalar(piaBirthday, piaId));

            WebAppFixture.Post(url, Fields("SYNC_CONTACTS_OK", folder.Concat(new[] { "contactCount", "1", "mapping_0", desk.OID + "{==}C2" }).ToArray()));
            // Confirmation works as for appointments, mapping the desk contact to phone id C2.
            Assert.Equal(1, Convert.ToInt32(f.Scalar("SELECT CONFIRMED FROM SYNCRES_CONTACT WHERE LID = @p0 AND RID = 'C2'", desk.OID.ToString())));

            // unchanged on both sides: nothing to do
            string deskOnPhone = Item("id", "C2", "fn", "Dora", "ln", "Desk", "comp", "Desk Ltd");
            answer = XDocument.Parse(WebAppFixture.Post(url, Fields("SYNC_CONTACTS", folder.Concat(new[] { "contactCount", "2", "contact_0", phoneItem, "contact_1", deskOnPhone }).ToArray()))).Root;
            Assert.Equal("empty", (string)answer.Element("CONTACT").Element("CONTACT_ACTION"));
            Assert.Empty(answer.Elements("CONTACT_SERVER"));

            // edited on the phone, its birthday too: the database follows
            string edited = phoneItem.Replace(Unix(birthday), Unix(birthday.AddDays(1))).Replace("fair", "show");
            answer = XDocument.Parse(WebAppFixture.Post(url, Fields("SYNC_CONTACTS", folder.Concat(new[] { "contactCount", "2", "contact_0", edited, "contact_1", deskOnPhone }).ToArray()))).Root;
            Assert.Equal("update", (string)answer.Element("CONTACT_SERVER").Element("CONTACT_ACTION_SERVER"));
            Assert.Equal(birthday.AddDays(1), f.Scalar(piaBirthday, piaId));
        }
        [Fact]
        public void AllDayAppointmentsKeepTheirDaysOnBothSides()
        {
            // out of the other appointment test's scope (-7..7 days), on a device of its own
            Session session = App.Instance.GetAppSession();
            // Twenty days ahead lies inside the 15 to 30 day window posted below and outside the
            // other test's window.
            DateTime day = DateTime.Today.AddDays(20);
            FolderApptItem holiday = new FolderApptItem(session);
            holiday.Subject = "Desk holiday";
            holiday.AllDay = true;
            holiday.Start = day;
            // On the server an all-day item ends at midnight after its day.
            holiday.End = day.AddDays(1);
            holiday.Folders.Add(session.GetObjectByKey<ApptFolder>(f.ApptFolder));
            holiday.Save();
            // the phone's all-day item ends on the last second of its day
            string phoneItem = Item("id", "A1", "sd", Unix(day.AddDays(2)), "ed", Unix(day.AddDays(3).AddSeconds(-1)), "ttl", "Phone fair", "ad", "1", "av", "1");
            // The trailing remoteHost pair overrides the default device token, giving this test
            // sync records of its own.
            NameValueCollection fields = Fields("SYNC_APPTS", "folderId", f.ApptFolder.ToString(), "version", "3", "SCOPEFROM", "15", "SCOPETO", "30",
                "apptCount", "1", "appt_0", phoneItem, "remoteHost", "device-token-2");

            XElement answer = XDocument.Parse(WebAppFixture.Post(url, fields)).Root;
            XElement toPhone = answer.Elements("APPT").Single();
            Assert.Equal("1", (string)toPhone.Element("ALL_DAY"));
            // The server's midnight end reaches the phone as the last second of the day, one
            // second before End.
            Assert.Equal(Unix(day.AddDays(1).AddSeconds(-1)), (string)toPhone.Element("END_DATE"));
            // In reverse, the phone's last-second end is stored as the following midnight, three
            // days after day.
            Assert.Equal(day.AddDays(3), f.Scalar("SELECT FR.\"End\" FROM \"FolderRecurItem\" FR JOIN \"FolderItem\" FI ON FI.OID = FR.OID WHERE FI.\"Subject\" = 'Phone fair' AND FR.\"AllDay\" = '1'"));

            // the same item again: its day is unchanged
            answer = XDocument.Parse(WebAppFixture.Post(url, fields)).Root;
            // A second identical post must change nothing on the server, showing the converted end
            // compares equal to the phone's.
            Assert.Empty(answer.Elements("APPT_SERVER"));
        }
    }
}
