/*
 * Runs MobileSync.exe through Device, one command per run, and checks the response.xml it writes.
 * Each test builds a command element with item children, then reads items back by attribute
 * through XPath. Between runs, some tests edit the device's data directly through OutlookSession.
 * Dates are "dd.MM.yyyy HH:mm:ss" text, and "01.01.0001 00:00:00" stands for no date. Items sent
 * with id "000" are new to the device; the response gives each one its device id.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.WindowsMobile.PocketOutlook;
using Xunit;

namespace MobileSync.Tests
{
    /// <summary>009's Main on the stand-in device: one command.xml in, one response.xml out.</summary>
    public class ProgramTests
    {
        /// <summary>
        /// A December 2026 window, passed with the appointment updates and downloads.
        /// </summary>
        private const string Window = "start=\"01.12.2026 00:00:00\" end=\"31.12.2026 23:59:59\"";
        /// <summary>
        /// A recurrence pattern that is sent as it stands and must come back unchanged.
        /// </summary>
        private const string Weekly = "0~2~True~0~01.01.0001 00:00:00~01.01.0001 09:30:00~14.12.2026 00:00:00~01.01.0001 09:00:00~Weekly~monday, wednesday~0~~";

        private static string Appt(string id, string pimeroid, string subject, string start, string end, string pattern)
        {
            // Values are placed into the XML unescaped, so callers pass escaped text such as
            // "&amp;"; isrecurring is "true" exactly when a pattern is given.
            return "<item id=\"" + id + "\" pimeroid=\"" + pimeroid + "\" subject=\"" + subject + "\" start=\"" + start + "\" end=\"" + end +
                "\" body=\"\" location=\"Room 1\" alldayevent=\"false\" categories=\"Work\" isrecurring=\"" + (pattern != "" ? "true" : "false") + "\" pattern=\"" + pattern + "\" />";
        }

        private static XmlElement Item(XmlElement response, string attribute, string value)
        {
            // Finds the first item child whose attribute has the value, or null; the value must
            // not contain an apostrophe, which would end the XPath literal.
            return (XmlElement)response.SelectSingleNode("item[@" + attribute + "='" + value + "']");
        }

        [Fact]
        public void DeviceIdIsFortyHexDigitsAndTheSameEachRun()
        {
            using (Device device = new Device())
            {
                string id = device.Run("<xml command=\"deviceid\" />").GetAttribute("id");
                // The id is 40 uppercase hex digits and must not change between runs.
                Assert.Matches(new Regex("^[0-9A-F]{40}$"), id);
                Assert.Equal(id, device.Run("<xml command=\"deviceid\" />").GetAttribute("id"));
                // An unknown command writes no response, so Run returns null.
                Assert.Null(device.Run("<xml command=\"nosuchcommand\" />"));
            }
        }

        [Fact]
        public void AppointmentsIncludingARecurringOneAreStoredListedAndScoped()
        {
            using (Device device = new Device())
            {
                XmlElement r = device.Run("<xml command=\"updateallappointments\" " + Window + ">" +
                    Appt("000", "p1", "Dentist &amp; more", "15.12.2026 10:00:00", "15.12.2026 11:00:00", "") +
                    Appt("000", "p2", "Jour fixe", "14.12.2026 09:00:00", "14.12.2026 09:30:00", Weekly) + "</xml>");
                XmlElement plain = Item(r, "pimeroid", "p1"), series = Item(r, "pimeroid", "p2");
                // The escaped "&amp;" in the command comes back as a plain "&".
                Assert.Equal("Dentist & more", plain.GetAttribute("subject"));
                Assert.Equal("15.12.2026 10:00:00", plain.GetAttribute("start"));
                Assert.Equal("true", series.GetAttribute("isrecurring"));
                Assert.Equal(Weekly, series.GetAttribute("pattern"));

                // A download lists both appointments, and a device listing carries an empty
                // pimeroid.
                r = device.Run("<xml command=\"downloadallappointments\" " + Window + " />");
                Assert.Equal(2, r.SelectNodes("item").Count);
                Assert.Equal("", Item(r, "id", plain.GetAttribute("id")).GetAttribute("pimeroid"));

                // In January only the recurring one is kept in the download; both lie outside the window.
                r = device.Run("<xml command=\"downloadallappointments\" start=\"01.01.2027 00:00:00\" end=\"31.01.2027 00:00:00\" />");
                // Only the series is listed for January.
                Assert.Equal(series.GetAttribute("id"), ((XmlElement)r.SelectSingleNode("item")).GetAttribute("id"));
                Assert.Equal(1, r.SelectNodes("item").Count);
                r = device.Run("<xml command=\"downloadallappointmentsoutofscope\" start=\"01.01.2027 00:00:00\" end=\"31.01.2027 00:00:00\" />");
                // The plain appointment is listed by the out-of-scope command instead.
                Assert.NotNull(Item(r, "id", plain.GetAttribute("id")));
            }
        }

        [Fact]
        public void AnUpdateKeepsDeviceEditsAndNewItemsAndDeletesKnownItemsLeftOut()
        {
            using (Device device = new Device())
            {
                XmlElement r = device.Run("<xml command=\"updateallappointments\" " + Window + ">" +
                    Appt("000", "p1", "Dentist", "15.12.2026 10:00:00", "15.12.2026 11:00:00", "") +
                    Appt("000", "p2", "Lunch", "16.12.2026 12:00:00", "16.12.2026 13:00:00", "") + "</xml>");
                // The device ids from the first run identify the items in the later commands.
                string id1 = Item(r, "pimeroid", "p1").GetAttribute("id"), id2 = Item(r, "pimeroid", "p2").GetAttribute("id");

                // On the device: the dentist moves to Room 2, and a new appointment is made.
                using (OutlookSession session = new OutlookSession())
                {
                    foreach (Appointment a in session.Appointments.Items)
                        if (a.Subject == "Dentist") { a.Location = "Room 2"; a.Update(); }
                    Appointment added = session.Appointments.Items.AddNew();
                    added.Subject = "Made on the device";
                    added.Start = new System.DateTime(2026, 12, 20, 8, 0, 0);
                    added.End = added.Start.AddHours(1);
                    added.Update();
                }

                // The desktop sends the dentist unchanged and leaves out the lunch (deleted there).
                r = device.Run("<xml command=\"updateallappointments\" " + Window + ">" +
                    Appt(id1, "p1", "Dentist", "15.12.2026 10:00:00", "15.12.2026 11:00:00", "") + "</xml>");
                // The device's change of location survives the desktop's unchanged copy.
                Assert.Equal("Room 2", Item(r, "id", id1).GetAttribute("location"));
                // The lunch, known to the device but left out of the update, is deleted.
                Assert.Null(Item(r, "id", id2));
                // The appointment made on the device is kept, with no pimeroid.
                Assert.Equal("", Item(r, "subject", "Made on the device").GetAttribute("pimeroid"));

                // A change from the desktop reaches the device.
                r = device.Run("<xml command=\"updateallappointments\" " + Window + ">" +
                    Appt(id1, "p1", "Dentist (moved)", "17.12.2026 10:00:00", "17.12.2026 11:00:00", "") + "</xml>");
                // The moved time of the renamed appointment reaches the device.
                Assert.Equal("17.12.2026 10:00:00", Item(r, "subject", "Dentist (moved)").GetAttribute("start"));
            }
        }

        [Fact]
        public void TasksAreStoredAndListedWithNoDateAsFirstOfJanuaryOne()
        {
            using (Device device = new Device())
            {
                // A task with no start date and a real due date.
                XmlElement r = device.Run("<xml command=\"updatealltasks\">" +
                    "<item id=\"000\" pimeroid=\"t1\" subject=\"Report\" start=\"01.01.0001 00:00:00\" end=\"20.12.2026 00:00:00\" body=\"b\" priority=\"high\" status=\"false\" categories=\"\" />" +
                    "</xml>");
                XmlElement task = Item(r, "pimeroid", "t1");
                Assert.Equal("01.01.0001 00:00:00", task.GetAttribute("start"));
                Assert.Equal("20.12.2026 00:00:00", task.GetAttribute("end"));
                Assert.Equal("high", task.GetAttribute("priority"));

                r = device.Run("<xml command=\"downloadalltasks\" />");
                Assert.Equal("Report", Item(r, "id", task.GetAttribute("id")).GetAttribute("subject"));
            }
        }

        [Fact]
        public void ATaskDateTheDeviceCannotHoldBecomesNoDate()
        {
            using (Device device = new Device())
            {
                // Dates of 1850 and 3100 are ones the device cannot hold, so both come back as no
                // date while the status is kept.
                XmlElement r = device.Run("<xml command=\"updatealltasks\">" +
                    "<item id=\"000\" pimeroid=\"t1\" subject=\"Old\" start=\"01.06.1850 00:00:00\" end=\"01.06.3100 00:00:00\" body=\"\" priority=\"low\" status=\"true\" categories=\"\" />" +
                    "</xml>");
                XmlElement task = Item(r, "pimeroid", "t1");
                Assert.Equal("01.01.0001 00:00:00", task.GetAttribute("start"));
                Assert.Equal("01.01.0001 00:00:00", task.GetAttribute("end"));
                Assert.Equal("true", task.GetAttribute("status"));
            }
        }

        [Fact]
        public void ContactsAreStoredAndListed()
        {
            using (Device device = new Device())
            {
                // The company is escaped and must come back as "A <&> B".
                XmlElement r = device.Run("<xml command=\"updateallcontacts\">" +
                    "<item id=\"000\" pimeroid=\"c1\" name=\"Anna Muster\" firstname=\"Anna\" lastname=\"Muster\" company=\"A &lt;&amp;&gt; B\" " +
                    "email1=\"anna@example.org\" webpage=\"http://example.org/\" birthday=\"03.04.1980 00:00:00\" anniversary=\"01.01.0001 00:00:00\" />" +
                    "</xml>");
                XmlElement contact = Item(r, "pimeroid", "c1");
                Assert.Equal("A <&> B", contact.GetAttribute("company"));
                Assert.Equal("http://example.org/", contact.GetAttribute("webpage"));
                Assert.Equal("03.04.1980 00:00:00", contact.GetAttribute("birthday"));

                r = device.Run("<xml command=\"downloadallcontacts\" />");
                Assert.Equal("anna@example.org", Item(r, "id", contact.GetAttribute("id")).GetAttribute("email1"));
            }
        }

        [Fact]
        public void MoreThanThreeHundredContactsAreAllStored()
        {
            using (Device device = new Device())
            {
                string items = "";
                // 301 contacts in one command, named c0 to c300; all must come back, the last one
                // included.
                for (int i = 0; i < 301; i++)
                    items += "<item id=\"000\" pimeroid=\"c" + i + "\" name=\"N" + i + "\" lastname=\"N" + i + "\" />";
                XmlElement r = device.Run("<xml command=\"updateallcontacts\">" + items + "</xml>");
                Assert.Equal(301, r.SelectNodes("item").Count);
                Assert.NotNull(Item(r, "pimeroid", "c300"));
            }
        }

        [Fact]
        public void TheNotesHashListsEveryFileOfTheDocumentsFolder()
        {
            // A folder with a unique name under "/My Documents", removed in the finally block even
            // when an assert fails.
            string folder = Path.Combine("/My Documents", System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (Device device = new Device())
                {
                    // 101 note files are written after the device is set up.
                    for (int i = 0; i < 101; i++)
                        File.WriteAllText(Path.Combine(folder, "n" + i + ".txt"), "note");
                    device.Run("<xml command=\"updatenoteshash\" />");
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Path.Combine(Device.Temp, "nhash.xml"));
                    // Counts the nhash.xml items whose name contains the folder's name; all 101
                    // files must be listed.
                    Assert.Equal(101, doc.SelectNodes("/xml/item[contains(@name, '" + Path.GetFileName(folder) + "')]").Count);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
