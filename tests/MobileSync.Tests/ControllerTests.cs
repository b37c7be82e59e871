/*
 * Runs the mobile Controller against the device directory and its Outlook store. Each test makes a
 * fresh user with one default appointment, task and contact folder, saves items on both sides,
 * runs Sync, and then checks both the device's items through OutlookSession and the database
 * through App queries in a new UnitOfWork. The constructor reloads the login session from the
 * shared database fixture and deletes every known MobileDevice, so the first sync of each test
 * raises NewDeviceFound. The handlers set m_bContinue to true so that the sync goes on with the
 * new device. The Device field empties the device directory on construction and again on disposal.
 * Sync waits for the completed progress event and commits only after it reports success.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using BLL;
using BLL.Tests;
using DevExpress.Xpo;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Xml;
using Appointment = Microsoft.WindowsMobile.PocketOutlook.Appointment;
using Contact = Microsoft.WindowsMobile.PocketOutlook.Contact;
using DaysOfWeek = Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek;
using OutlookSession = Microsoft.WindowsMobile.PocketOutlook.OutlookSession;
using Task = Microsoft.WindowsMobile.PocketOutlook.Task;
using Xunit;

namespace MobileSync.Tests
{
    /// <summary>
    /// Tests in the "database" collection share one DatabaseFixture and, as xUnit runs a
    /// collection's tests one after another, never touch the database or the device at the same
    /// time.
    /// </summary>
    [CollectionDefinition("database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }

    /// <summary>
    /// 003's PimeroMobile.Controller syncing a user's appointments, tasks and contacts with the
    /// stand-in device, through SfhSync and 009's MobileSync.exe.
    /// </summary>
    [Collection("database")]
    public class ControllerTests : IDisposable
    {
        /// <summary>
        /// Built with each test instance, so every test starts from an empty device directory;
        /// Dispose empties it again.
        /// </summary>
        private readonly Device device = new Device();

        public ControllerTests(DatabaseFixture db)
        {
            Assert.True(db.Created, "Install.CreateNewData failed");
            // Points the app at the fixture's data directory before any session is taken.
            App.ReloadLoginSession(db.DataDir);
            // The stand-in device's id is the machine's: the device that an earlier test paired is
            // removed, so each test's user pairs it anew.
            foreach (PimeroMobile.MobileDevice known in new XPCollection<PimeroMobile.MobileDevice>(App.Instance.GetAppSession()))
                known.Delete();
        }

        public void Dispose()
        {
            device.Dispose();
        }

        /// <summary>Logs in a new user who owns one folder of each type.</summary>
        private static User NewUser(string login)
        {
            Session session = App.Instance.GetAppSession();
            // Each test passes a login with a fresh Guid part, so users never clash across tests
            // or runs.
            User user = new User(session);
            user.Login = login;
            user.Password = "pw";
            user.LastName = login;
            user.Save();
            // Every folder is a default folder owned by the user, which GetFirstFolderOfType later
            // finds.
            foreach (Folder folder in new Folder[] { new ApptFolder(session, "Appts"), new BLL.TaskFolder(session, "Tasks"), new BLL.ContactFolder(session, "Contacts") })
            {
                folder.Owner = user;
                folder.IsDefaultFolder = true;
                folder.Save();
            }
            // Login makes the new user the logged-in one before the controller runs.
            App.Instance.Login(login, "pw");
            return user;
        }

        /// <summary>The user's "Desk meeting", on the day from 10 to 11.</summary>
        private static void SaveDeskMeeting(Session session, User user, DateTime day)
        {
            FolderApptItem meeting = new FolderApptItem(session);
            meeting.Subject = "Desk meeting";
            meeting.Start = day.AddHours(10);
            meeting.End = day.AddHours(11);
            meeting.Folders.Add(user.GetFirstFolderOfType(FolderTypes.AppointmentFolder));
            meeting.Save();
        }

        /// <summary>One sync run in a unit of work, committed when it has succeeded.</summary>
        private static bool Sync(PimeroMobile.Controller controller)
        {
            // The unit of work holds what the sync brings in from the device until CommitChanges;
            // the later checks open a separate UnitOfWork, which sees only committed data.
            using (UnitOfWork uow = new UnitOfWork())
            {
                ManualResetEvent done = new ManualResetEvent(false);
                ProgressEventArgs result = null;
                // The handler is attached before SyncWithDevice, so a run that completes at once
                // still sets the event.
                EventHandler<ProgressEventArgs> handler = (s, e) => { if (e.Completed) { result = e; done.Set(); } };
                controller.SyncProgressChanged += handler;
                controller.SyncWithDevice(uow);
                // Two minutes for a full run; on time-out the test fails here rather than hanging.
                Assert.True(done.WaitOne(120000), "the sync did not end");
                // Detaching keeps a later Sync on the same controller from calling this run's
                // handler.
                controller.SyncProgressChanged -= handler;
                // result is set whenever WaitOne returned true; the message is the failure text.
                Assert.True(result.Success, result.Message);
                uow.CommitChanges();
                // Always true here, since a failed run throws at the assert above.
                return result.Success;
            }
        }

        private static T Find<T>(System.Collections.IEnumerable items, Func<T, bool> match)
        {
            // SingleOrDefault gives null when nothing matches and throws when two items match, so
            // every subject or name the tests look for must be unique.
            return items.Cast<T>().SingleOrDefault(match);
        }

        [Fact]
        public void SyncWithDeviceTakesItemsBothWaysAndFindsTheNewDevice()
        {
            User user = NewUser("mobile" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Session session = App.Instance.GetAppSession();
            DateTime tomorrow = DateTime.Today.AddDays(1);
            // The next Monday at 9:00, 1 to 7 days ahead: on a Wednesday (DayOfWeek 3) (3 + 6) % 7
            // is 2, giving 5 days; on a Monday it is 0, giving 7; on a Sunday it is 6, giving 1.
            DateTime monday = DateTime.Today.AddDays(7 - ((int)DateTime.Today.DayOfWeek + 6) % 7).AddHours(9);

            SaveDeskMeeting(session, user, tomorrow);
            FolderApptItem weekly = new FolderApptItem(session);
            weekly.Subject = "Desk weekly";
            weekly.Start = monday;
            weekly.End = monday.AddHours(1);
            // A weekly Monday series with no end, stored as the XML of the DevExpress recurrence
            // helper.
            RecurrenceInfo info = new RecurrenceInfo(monday, monday.AddDays(21));
            info.Type = DevExpress.XtraScheduler.RecurrenceType.Weekly;
            info.WeekDays = WeekDays.Monday;
            info.Range = RecurrenceRange.NoEndDate;
            weekly.RecurPattern = new RecurrenceInfoXmlPersistenceHelper(info, DateSavingType.Original).ToXml();
            weekly.AppointmentType = 1;
            weekly.Folders.Add(user.GetFirstFolderOfType(FolderTypes.AppointmentFolder));
            weekly.Save();
            FolderTaskItem task = new FolderTaskItem(session);
            task.Subject = "Desk task";
            task.Folders.Add(user.GetFirstFolderOfType(FolderTypes.TaskFolder));
            task.Save();
            FolderContactItem contact = new FolderContactItem(session);
            contact.Firstname = "Dora";
            contact.Lastname = "Desk";
            // A web address with no scheme; the device side is checked for the form it gets.
            contact.WebPage = "example.org";
            contact.Folders.Add(user.GetFirstFolderOfType(FolderTypes.ContactFolder));
            contact.Save();

            // These items exist only on the device before the first sync.
            using (OutlookSession pim = new OutlookSession())
            {
                Appointment a = pim.Appointments.Items.AddNew();
                a.Subject = "Device lunch";
                a.Start = tomorrow.AddHours(12);
                a.End = tomorrow.AddHours(13);
                a.Update();
                Task t = pim.Tasks.Items.AddNew();
                t.Subject = "Device task";
                t.Update();
                Contact c = pim.Contacts.Items.AddNew();
                c.FirstName = "Pia";
                c.LastName = "Device";
                c.Update();
            }

            PimeroMobile.Controller controller = new PimeroMobile.Controller();
            int newDevices = 0;
            // Counts new-device notices and lets the sync go on with the device.
            controller.NewDeviceFound += (s, e) => { newDevices++; e.m_bContinue = true; };
            Sync(controller);
            // The first sync finds the device, which the constructor left unknown.
            Assert.Equal(1, newDevices);

            using (OutlookSession pim = new OutlookSession())
            {
                // The local meeting must arrive at the same local time, 10:00 tomorrow.
                Assert.NotNull(Find<Appointment>(pim.Appointments.Items, a => a.Subject == "Desk meeting" && a.Start == tomorrow.AddHours(10)));
                Appointment series = Find<Appointment>(pim.Appointments.Items, a => a.Subject == "Desk weekly");
                Assert.True(series.IsRecurring);
                // The local weekly Monday series must reach the device as a weekly pattern on
                // Mondays.
                Assert.Equal(Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly, series.RecurrencePattern.RecurrenceType);
                Assert.Equal(DaysOfWeek.Monday, series.RecurrencePattern.DaysOfWeekMask);
                Assert.NotNull(Find<Task>(pim.Tasks.Items, t => t.Subject == "Desk task"));
                // The web address without a scheme, which the device could not take, gets one.
                Assert.Equal("http://example.org/", Find<Contact>(pim.Contacts.Items, c => c.LastName == "Desk").WebPage.ToString());

                // The rename is done on one Find result; the item is found again by its new
                // subject and moved to 14:00–15:00 before Update stores it.
                Find<Appointment>(pim.Appointments.Items, a => a.Subject == "Device lunch").Subject = "Device lunch, later";
                Appointment lunch = Find<Appointment>(pim.Appointments.Items, a => a.Subject == "Device lunch, later");
                lunch.Start = tomorrow.AddHours(14);
                lunch.End = tomorrow.AddHours(15);
                lunch.Update();
            }
            using (UnitOfWork uow = new UnitOfWork())
            {
                // The query takes the folder ids as OID strings.
                ReadOnlyCollection<string> appts = new ReadOnlyCollection<string>(new[] { user.GetFirstFolderOfType(FolderTypes.AppointmentFolder).OidString });
                // The device items must now be in the user's folders in the database.
                Assert.NotNull(Find<FolderApptItem>(App.Instance.GetAppointments(uow, appts), a => a.Subject == "Device lunch"));
                Assert.NotNull(Find<FolderTaskItem>(App.Instance.GetTasks(uow, new ReadOnlyCollection<string>(new[] { user.GetFirstFolderOfType(FolderTypes.TaskFolder).OidString }), true, true), t => t.Subject == "Device task"));
                Assert.NotNull(Find<FolderContactItem>(App.Instance.GetContacts(uow, new ReadOnlyCollection<string>(new[] { user.GetFirstFolderOfType(FolderTypes.ContactFolder).OidString })), c => c.Lastname == "Device"));
            }

            // Changes on either side arrive on the other; the device is known now.
            task.Reload();
            task.Subject = "Desk task, changed";
            task.Save();
            Sync(controller);
            // Still one: the second sync meets a device it already knows.
            Assert.Equal(1, newDevices);
            using (OutlookSession pim = new OutlookSession())
                Assert.NotNull(Find<Task>(pim.Tasks.Items, t => t.Subject == "Desk task, changed"));
            using (UnitOfWork uow = new UnitOfWork())
            {
                FolderApptItem lunch = Find<FolderApptItem>(App.Instance.GetAppointments(uow, new ReadOnlyCollection<string>(new[] { user.GetFirstFolderOfType(FolderTypes.AppointmentFolder).OidString })), a => a.Subject == "Device lunch, later");
                // The device's later move of the lunch must reach the database.
                Assert.Equal(tomorrow.AddHours(14), lunch.Start);
            }
        }

        /// <summary>
        /// The device's delete and edits of items made on the client, before pairing and after it,
        /// reach the client at the next sync and stay on both sides.
        /// </summary>
        [Fact]
        public void TheDevicesDeleteAndEditOfClientMadeItemsStay()
        {
            // A user with one meeting and one contact, synced once to pair the device.
            User user = NewUser("mobile" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Session session = App.Instance.GetAppSession();
            DateTime tomorrow = DateTime.Today.AddDays(1);
            SaveDeskMeeting(session, user, tomorrow);
            FolderContactItem contact = new FolderContactItem(session);
            contact.Firstname = "Dora";
            contact.Lastname = "Desk";
            contact.Folders.Add(user.GetFirstFolderOfType(FolderTypes.ContactFolder));
            contact.Save();
            PimeroMobile.Controller controller = new PimeroMobile.Controller();
            controller.NewDeviceFound += (s, e) => { e.m_bContinue = true; };
            Sync(controller);

            using (OutlookSession pim = new OutlookSession())
            {
                // On the device, the meeting is deleted and the contact's first name changed.
                pim.Appointments.Items.Remove(Find<Appointment>(pim.Appointments.Items, a => a.Subject == "Desk meeting"));
                Contact c = Find<Contact>(pim.Contacts.Items, x => x.LastName == "Desk");
                c.FirstName = "Dorothea";
                c.Update();
            }
            // A task made on the client after pairing; the next sync carries it to the device.
            FolderTaskItem task = new FolderTaskItem(session);
            task.Subject = "Desk task";
            task.Folders.Add(user.GetFirstFolderOfType(FolderTypes.TaskFolder));
            task.Save();
            // This sync must take the device's delete and edit to the client and the new task to
            // the device.
            Sync(controller);
            using (OutlookSession pim = new OutlookSession())
            {
                Task t = Find<Task>(pim.Tasks.Items, x => x.Subject == "Desk task");
                t.Subject = "Desk task, done on the device";
                t.Update();
            }
            // A third sync brings back the device's edit of the task the client made.
            Sync(controller);

            using (OutlookSession pim = new OutlookSession())
            {
                // The deleted meeting must stay gone on the device and the edits must stay there
                // too.
                Assert.Null(Find<Appointment>(pim.Appointments.Items, a => a.Subject == "Desk meeting"));
                Assert.Equal("Dorothea", Find<Contact>(pim.Contacts.Items, x => x.LastName == "Desk").FirstName);
                Assert.NotNull(Find<Task>(pim.Tasks.Items, x => x.Subject == "Desk task, done on the device"));
            }
            using (UnitOfWork uow = new UnitOfWork())
            {
                // The same three outcomes must hold in the database.
                Assert.Null(Find<FolderApptItem>(App.Instance.GetAppointments(uow, new ReadOnlyCollection<string>(new[] { user.GetFirstFolderOfType(FolderTypes.AppointmentFolder).OidString })), a => a.Subject == "Desk meeting"));
                Assert.Equal("Dorothea", Find<FolderContactItem>(App.Instance.GetContacts(uow, new ReadOnlyCollection<string>(new[] { user.GetFirstFolderOfType(FolderTypes.ContactFolder).OidString })), x => x.Lastname == "Desk").Firstname);
                Assert.NotNull(Find<FolderTaskItem>(App.Instance.GetTasks(uow, new ReadOnlyCollection<string>(new[] { user.GetFirstFolderOfType(FolderTypes.TaskFolder).OidString }), true, true), x => x.Subject == "Desk task, done on the device"));
            }
        }
    }
}
