/*
 * Runs a two-way sync of appointments, contacts and tasks between the acting user's folders and a
 * connected mobile device, through an SfhSync.SfhSync object on a background thread.
 * SyncWithDevice resets the result fields and starts DoSyncWithDevice. That thread collects the
 * user's folder IDs, sets up the syncer and its per-user storage folder, connects, and finds or
 * creates the MobileDevice record. Then, for each data type enabled in the local config, it runs
 * SyncNewDevice on the first sync of that type and SyncKnownDevice afterwards. Both sync methods
 * fill the syncer's collections, call its upload and download steps, then create, update or delete
 * Pimero items and record each change in pimeroChanges. Progress and the final outcome go out
 * through SyncProgressChanged, and each step's command.xml and response.xml are copied into a log
 * in the storage folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Xpo;
using BLL.Resources;

namespace PimeroMobile
{
    /// <summary>
    /// Holds the state of one sync run; the private fields below are written by DoSyncWithDevice on
    /// the sync thread at the start of a run and then read by SyncNewDevice and SyncKnownDevice.
    /// </summary>
    public class Controller
    {
        /// <summary>
        /// Backing delegate for SyncProgressChanged; both FireProgressChanged overloads invoke it
        /// on the sync thread, so a subscriber that updates Windows Forms controls has to marshal
        /// to the UI thread itself.
        /// </summary>
        private EventHandler<BLL.ProgressEventArgs> SyncProgressHandler;
        public event EventHandler<BLL.ProgressEventArgs> SyncProgressChanged
        {
            // Synchronized locks on this Controller instance, so handlers added or removed from
            // different threads are combined one at a time.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                SyncProgressHandler += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                SyncProgressHandler -= value;
            }
        }
        /// <summary>
        /// Backing delegate for NewDeviceFound, raised at most once per run when the device record
        /// is new or was revived; with no subscriber the run simply continues.
        /// </summary>
        private EventHandler<BLL.PimeroMobile.NewDeviceEventArgs> NewDeviceHandler;
        public event EventHandler<BLL.PimeroMobile.NewDeviceEventArgs> NewDeviceFound
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                NewDeviceHandler += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                NewDeviceHandler -= value;
            }
        }

        /// <summary>
        /// Loaded at the start of each run from m_session; used for folder ownership checks, the
        /// storage path, the device owner and the target folder of items created from the device.
        /// </summary>
        private BLL.User actingUser = null;
        /// <summary>
        /// Appointment window computed from the user's week settings; DateTime.MinValue or MaxValue
        /// when the matching setting is 54 or more, which leaves that side unbounded.
        /// </summary>
        private DateTime apptScopeStart;
        private DateTime apptScopeEnd;
        /// <summary>
        /// OIDs, as strings, of the appointment, contact and task folders owned by the acting user;
        /// they limit which Pimero items are loaded for the sync.
        /// </summary>
        private ReadOnlyCollection<string> apptFolderIds;
        private ReadOnlyCollection<string> contactFolderIds;
        private ReadOnlyCollection<string> taskFolderIds;
        /// <summary>
        /// Session passed to SyncWithDevice; every lookup, creation and deletion during the run
        /// goes through it on the sync thread.
        /// </summary>
        private Session m_session;
        private Thread syncThread;
        /// <summary>
        /// Set true by the sync thread when it starts and false in its finally block;
        /// SyncWithDevice returns without doing anything while it is true.
        /// </summary>
        private bool busy = false;

        /// <summary>
        /// Results of the last run, reset by SyncWithDevice: counts of Pimero items deleted because
        /// the device no longer listed them. They are final only once the completion progress event
        /// has been raised.
        /// </summary>
        public int deletedApptsCount = 0;
        public int deletedTasksCount = 0;
        public int deletedContactsCount = 0;

        /// <summary>
        /// One entry per Pimero item created, updated or deleted during the last run, holding data
        /// type, change type and subject or full name; a new list is made on each call.
        /// </summary>
        public List<BLL.PimeroMobile.SyncInfo> pimeroChanges;

        /// <summary>
        /// Starts a run and returns at once; the outcome arrives through SyncProgressChanged with
        /// completed set. A call made while busy is true is ignored.
        /// </summary>
        public void SyncWithDevice(Session session)
        {
            if (busy)
                return;

            // A thread left from an earlier run is aborted before a new one starts; if Abort
            // throws, the reference is just dropped.
            if (syncThread != null)
            {
                try { syncThread.Abort();  }
                catch(Exception)
                { 
                    syncThread = null;
                }
            }

            // Stored before the thread starts, because DoSyncWithDevice reads m_session as its
            // first step.
            m_session = session;

            // Reset on the calling thread, so a caller never sees the previous run's numbers once
            // a new run has been started.
            deletedApptsCount = 0;
            deletedTasksCount = 0;
            deletedContactsCount = 0;
            pimeroChanges = new List<BLL.PimeroMobile.SyncInfo>();

            // The thread runs DoSyncWithDevice, which does all device and database work for this
            // run.
            syncThread = new Thread(new ThreadStart(DoSyncWithDevice));
            syncThread.Name = "Mobile sync thread";
            // A background thread, so an unfinished sync does not keep the process alive when the
            // application exits.
            syncThread.IsBackground = true;
            syncThread.Start();
        }

        /// <summary>
        /// Body of the sync thread. The folder lists and date scope must be set before the sync
        /// methods read them, and the device record must exist before items get device IDs.
        /// Appointments are handled before contacts, and contacts before tasks. Any exception ends
        /// the run, is reported with success false and is traced, and the finally block disconnects
        /// and clears busy.
        /// </summary>
        private void DoSyncWithDevice()
        {
            // Set here rather than in SyncWithDevice, so busy only becomes true once the thread is
            // actually running.
            busy = true;

            // Progress values 1, 3 and 5 mark setup, connecting and device identification, before
            // any data type is processed.
            FireProgressChanged(1, Strings.MOBMSG_1);
            SfhSync.SfhSync mobileSyncer = null;

            try
            {
                // Get acting user in current thread's session
                actingUser = BLL.App.Instance.GetActingUser(m_session);
                
                // Create list of valid folders for appointments
                List<string> tempList = new List<string>();
                // Every ApptFolder in the session is scanned, and only folders whose Owner is the
                // acting user are kept; contacts and tasks below follow the same rule.
                foreach (BLL.ApptFolder folder in new XPCollection<BLL.ApptFolder>(m_session))
                    if (folder.Owner == actingUser) tempList.Add(folder.OID.ToString());
                apptFolderIds = new ReadOnlyCollection<string>(tempList);

                // Create list of valid folders for contacts
                tempList = new List<string>();
                foreach (BLL.ContactFolder folder in new XPCollection<BLL.ContactFolder>(m_session))
                    if (folder.Owner == actingUser) tempList.Add(folder.OID.ToString());
                contactFolderIds = new ReadOnlyCollection<string>(tempList);

                // Create list of valid folders for tasks
                tempList = new List<string>();
                foreach (BLL.TaskFolder folder in new XPCollection<BLL.TaskFolder>(m_session))
                    if (folder.Owner == actingUser) tempList.Add(folder.OID.ToString());
                taskFolderIds = new ReadOnlyCollection<string>(tempList);

                // New syncer object
                mobileSyncer = new SfhSync.SfhSync();
                mobileSyncer.applic = Application.StartupPath;

                // Per-user storage folder of the form DataDir\MobileData\<user OID>, created if
                // missing; the syncer files and log.txt live here, so each user keeps separate
                // mobile data.
                string regPath = string.Format("{0}\\MobileData\\{1}", BLL.App.DataDir, actingUser.OID);
                if (!System.IO.Directory.Exists(regPath))
                    System.IO.Directory.CreateDirectory(regPath);
                mobileSyncer.localStorage = regPath;
                mobileSyncer.bdebug = false;

                // Get time scope
                BLL.Config.UserLocalConfig lcl = BLL.App.Instance.GetUserLocalConfig(m_session);
                // Values below 54 count weeks back from today; 54 or more removes the lower bound.
                // Example: 2 gives today at midnight minus 14 days.
                if (lcl.MobileSyncScopeWeeksStart < 54)
                {
                    apptScopeStart = DateTime.Today.AddDays(-7 * lcl.MobileSyncScopeWeeksStart);
                    mobileSyncer.startAppointmentsInterval = apptScopeStart;
                }
                else
                {
                    apptScopeStart = DateTime.MinValue;
                    mobileSyncer.startAppointmentsInterval = apptScopeStart;
                }

                if (lcl.MobileSyncScopeWeeksEnd < 54)
                {
                    // The extra day makes the window end at the midnight after the last covered
                    // day. Example: 4 gives today plus 29 days, so all of day 28 is inside.
                    apptScopeEnd = DateTime.Today.AddDays(1 + 7 * lcl.MobileSyncScopeWeeksEnd);
                    mobileSyncer.endAppointmentsInterval = apptScopeEnd;
                }
                else
                {
                    apptScopeEnd = DateTime.MaxValue;
                    mobileSyncer.endAppointmentsInterval = apptScopeEnd;
                }

                FireProgressChanged(3, Strings.MOBMSG_2);
                mobileSyncer.newUpdate = true;
                // LogStart runs before Connect, so old xml files are cleared and the run header is
                // written before the syncer talks to the device.
                LogStart(mobileSyncer);
                mobileSyncer.Connect();

                FireProgressChanged(5, Strings.MOBMSG_3);

                // Get the mobile device ID, create a pimero device if new.
                bool newDevice = false;
                // The device ID is also the key used to look up the MobileDevice record below.
                string mobileDeviceID = mobileSyncer.GetDeviceID();
                LogAppend(mobileSyncer);

                // A record that comes back with IsDeleted set is revived in the else branch below
                // rather than created again under the same key.
                MobileDevice device = m_session.GetObjectByKey<MobileDevice>(mobileDeviceID);
                if (device == null || device.IsDeleted)
                {
                    newDevice = true;
                    if (device == null)
                    {
                        device = new MobileDevice(m_session);
                        device.MobileDeviceId = mobileDeviceID;
                        // A new record is bound to the acting user; a later run by a different
                        // user with the same device fails with MOBMSG_4.
                        device.DeviceOwner = actingUser.OID;
                    }
                    else   // Device has been deleted, reset all flags.
                    {
                        // Clearing GCRecord undoes XPO's deferred deletion. Every EverSynced flag
                        // is reset, so each data type takes the first-sync path again.
                        device.SetMemberValue("GCRecord", null);   // "UnDelete" the device
                        device.MobileDeviceId = mobileDeviceID;
                        device.DeviceOwner = actingUser.OID;
                        device.EverSyncedAppts = false;
                        device.EverSyncedContacts = false;
                        device.EverSyncedTasks = false;
                        device.LastSync = DateTime.MinValue;
                        // DeleteObjectOnRemove is switched on while the old MobileItems mappings
                        // are deleted. The loop runs backwards because deleting an item can drop
                        // it from the collection and shift the indexes above it. The flag is
                        // switched off again afterwards.
                        device.MobileItems.DeleteObjectOnRemove = true;

                        for (int i = device.MobileItems.Count - 1; i >= 0; i--)
                            device.MobileItems[i].Delete();

                        device.MobileItems.DeleteObjectOnRemove = false;
                    }
                }
                else if (device.DeviceOwner != actingUser.OID)
                    throw new Exception(Strings.MOBMSG_4);


                // At this time, it's safe to ask the user if he wants to continue with the sync and wether to delete stuff or not.
                if (newDevice)
                {
                    // The handler runs synchronously on this thread; if it clears m_bContinue, the
                    // run fails with MOBMSG_5 before any data is exchanged.
                    if (NewDeviceHandler != null)
                    {
                        BLL.PimeroMobile.NewDeviceEventArgs e = new BLL.PimeroMobile.NewDeviceEventArgs();
                        NewDeviceHandler(this, e);
                        if (!e.m_bContinue)
                            throw new Exception(Strings.MOBMSG_5);
                    }

                    // A device unknown to this database that already carries Pimero IDs is
                    // rejected: a progress message at 0 is raised, then the exception ends the run
                    // through the catch block.
                    bool hasPIDs = SyncHelper.HasPimeroIds(mobileSyncer);
                    if (hasPIDs)
                    {
                        FireProgressChanged(0, "Found unknow device with existing partnership...");
                        throw new Exception("Found unknow device with existing partnership...");
                    } 
                }

                // A data type is synced only if enabled in the user's local config. On the first
                // sync of a type, everything is downloaded from the device and SyncNewDevice runs.
                // The EverSynced flag is set only after SyncNewDevice returns, so a failure leaves
                // that type on the first-sync path for the next run.
                if (BLL.App.Instance.UserLocalConfig.MobileSyncAppts == true)
                {
                    if (device.EverSyncedAppts == false)
                    {
                        // Recurrence exceptions are downloaded as well, because SyncNewDevice
                        // starts from the syncer's RecurrenceAppointments collection as well as
                        // from Appointments.
                        mobileSyncer.DownloadAllAppointments();
                        LogAppend(mobileSyncer);
                        mobileSyncer.DownloadAllRecurrenceExceptions();
                        LogAppend(mobileSyncer);

                        SyncNewDevice(mobileSyncer, m_session, device, "appts");
                        device.EverSyncedAppts = true;
                    }
                    else
                        SyncKnownDevice(mobileSyncer, m_session, device, "appts");
                }

                if (BLL.App.Instance.UserLocalConfig.MobileSyncContacts == true)
                {
                    if (device.EverSyncedContacts == false)
                    {
                        mobileSyncer.DownloadAllContacts();
                        LogAppend(mobileSyncer);

                        SyncNewDevice(mobileSyncer, m_session, device, "contacts");
                        device.EverSyncedContacts = true;
                    }
                    else
                        SyncKnownDevice(mobileSyncer, m_session, device, "contacts");
                }

                if (BLL.App.Instance.UserLocalConfig.MobileSyncTasks == true)
                {
                    if (device.EverSyncedTasks == false)
                    {
                        mobileSyncer.DownloadAllTasks();
                        LogAppend(mobileSyncer);

                        SyncNewDevice(mobileSyncer, m_session, device, "tasks");
                        device.EverSyncedTasks = true;
                    }
                    else
                        SyncKnownDevice(mobileSyncer, m_session, device, "tasks");
                }

                // Stored in UTC, and only after every enabled type has finished without an
                // exception.
                device.LastSync = DateTime.Now.ToUniversalTime();
                // Completion event with success true. It fires before the finally block clears
                // busy, so a SyncWithDevice call made from inside this handler is ignored.
                FireProgressChanged(100, string.Format(Strings.MOBMSG_7, DateTime.Now.ToString()), true, true);
            }
            catch (Exception ex)
            {
                // On failure, the completion event carries the exception message and the full
                // exception is traced. If the syncer exists, the last command, response and
                // exception text also go to log.txt.
                FireProgressChanged(100, string.Format(Strings.MOBMSG_8, ex.Message), true, false);
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
                if (mobileSyncer != null)
                    LogAppend(mobileSyncer, ex);
            }
            finally
            {
                if (mobileSyncer != null)
                {
                    // LogEnd and Disconnect run whether the run succeeded or not; an error here is
                    // only traced, so busy is still cleared afterwards.
                    try { LogEnd(mobileSyncer); mobileSyncer.Disconnect(); mobileSyncer = null; }
                    catch (Exception ex)
                    {
                        BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
                    }
                }

                busy = false;
            }
        }

        /// <summary>
        /// Appends a closing marker to log.txt; it is called from the finally block after the
        /// success or failure message.
        /// </summary>
        private void LogEnd(SfhSync.SfhSync mobileSyncer)
        {
            try
            {
                string log = Path.Combine(mobileSyncer.localStorage, "log.txt");
                string toadd = "DONE.\n";
                // As in the other log methods, a file error is shown in a message box and does not
                // stop the sync.
                File.AppendAllText(log, toadd, Encoding.Default);
            }
            catch(Exception ex2)
            {
                MessageBox.Show(ex2.ToString());
            }
        }

        /// <summary>
        /// Prepares the storage folder for a new run and appends a header with the syncer's
        /// settings to log.txt.
        /// </summary>
        private void LogStart(SfhSync.SfhSync mobileSyncer)
        {
            try
            {
                // command.xml and response.xml left from an earlier run are removed, so the first
                // LogAppend of this run does not copy their old contents.
                if (File.Exists(Path.Combine(mobileSyncer.localStorage, "command.xml")))
                    File.Delete(Path.Combine(mobileSyncer.localStorage, "command.xml"));

                if (File.Exists(Path.Combine(mobileSyncer.localStorage, "response.xml")))
                    File.Delete(Path.Combine(mobileSyncer.localStorage, "response.xml"));

                if (File.Exists(Path.Combine(mobileSyncer.localStorage, "log.txt")))
                {
                    FileInfo fi = new FileInfo(Path.Combine(mobileSyncer.localStorage, "log.txt"));
                    // Once log.txt exceeds 1048576 bytes (1 MiB), it is deleted and restarted with
                    // this run's header, which bounds its size across runs.
                    if (fi.Length > 1048576) 
                        File.Delete(Path.Combine(mobileSyncer.localStorage, "log.txt"));
                }

                string log = Path.Combine(mobileSyncer.localStorage, "log.txt");
                string toadd = "\n\n\n\n---------------------------------------------------\n"+
                    "---- Start Mobile Syncing\n" +
                    "---- " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "\n" + 
                    "---------------------------------------------------\n\n" +
                    "newUpdate: " + mobileSyncer.newUpdate + "\n" +
                    "Pimero version: " + BLL.Constants.IdentificationString + "\n" + 
                    "SfhSync version: " + mobileSyncer.version + "\n" + 
                    "startAppointmentsInterval: " + mobileSyncer.startAppointmentsInterval + "\n" + 
                    "endAppointmentsInterval: " + mobileSyncer.endAppointmentsInterval + "\n" + 
                    "applic: " + mobileSyncer.applic + "\n" + 
                    "localStorage: " + mobileSyncer.localStorage + 
                    "\n\n";
                // Written with the system default encoding, the same as every other write to
                // log.txt in this class.
                File.AppendAllText(log, toadd, Encoding.Default);
            }
            catch(Exception ex2)
            {
                MessageBox.Show(ex2.ToString());
            }
        }

        /// <summary>
        /// Called after each syncer step that talks to the device, so the log shows that step's
        /// request and response.
        /// </summary>
        private void LogAppend(SfhSync.SfhSync mobileSyncer)
        {
            LogAppend(mobileSyncer, null);
        }
        /// <summary>
        /// Copies the current command.xml and response.xml into log.txt, writing marker text for a
        /// missing file, then appends the exception text when ex is not null.
        /// </summary>
        private void LogAppend(SfhSync.SfhSync mobileSyncer, Exception ex)
        {
            try
            {
                string log = Path.Combine(mobileSyncer.localStorage, "log.txt");
                
                string toadd2;
                string cmd = "<NO COMMAND.XML>";
                if (File.Exists(Path.Combine(mobileSyncer.localStorage, "command.xml")))
                    cmd = File.ReadAllText(Path.Combine(mobileSyncer.localStorage, "command.xml"));
                string resp = "<NO RESPONSE.XML>";
                if (File.Exists(Path.Combine(mobileSyncer.localStorage, "response.xml")))
                    resp = File.ReadAllText(Path.Combine(mobileSyncer.localStorage, "response.xml"));

                toadd2 = "command.xml:\n" + cmd + "\n\nresponse.xml:\n" + resp + "\n\n\n\n";
                File.AppendAllText(log, toadd2, Encoding.Default);
                if (ex != null)
                    File.AppendAllText(log, ex.ToString() + "\n\n\n\n", Encoding.Default);
            }
            catch(Exception ex2)
            {
                MessageBox.Show(ex2.ToString());
            }
        }

        /// <summary>
        /// Reports progress in the fixed range 0 to 100 without marking the run complete; it does
        /// nothing when nobody is subscribed.
        /// </summary>
        private void FireProgressChanged(int value, string msg)
        {
            if (SyncProgressHandler != null)
                SyncProgressHandler(this, new BLL.ProgressEventArgs(0, 100, value, msg));
        }

        /// <summary>
        /// Used only for the final report of a run: completed is true, and success tells whether
        /// the run ended normally.
        /// </summary>
        private void FireProgressChanged(int value, string msg, bool completed, bool success)
        {
            if (SyncProgressHandler != null)
                SyncProgressHandler(this, new BLL.ProgressEventArgs(0,100, value, msg, completed, success));
        }

        /// <summary>
        /// First sync of one data type, chosen by "appts", "contacts" or "tasks"; any other value
        /// does nothing. For the chosen type, it merges the device's items, just downloaded into
        /// the syncer, with the Pimero items in scope. It then creates Pimero items for device
        /// entries that have no PimeroId, sends the merged list to the device, and stores the
        /// device's ItemId for each Pimero item still marked "000". Nothing is deleted on this
        /// path.
        /// </summary>
        private void SyncNewDevice(SfhSync.SfhSync mobileSyncer, Session session, MobileDevice device, string type)
        {
            if (type == "appts")
            {
                FireProgressChanged(20, Strings.MOBMSG_9);

                // --------- Appointments ---------
                // Create MobileAppts from FolderAppts, copy mobile appts to list
                List<SfhSync.SfhSync.Appointment> MobileAppts = SyncHelper.GetVBApptCollectionCopy(mobileSyncer.Appointments);
                // The syncer's collection is cleared after the copy, so it can be refilled with
                // the merged list further down.
                mobileSyncer.Appointments.Clear();
                XPCollection<BLL.FolderApptItem> pimeroAppointments = (XPCollection<BLL.FolderApptItem>)BLL.App.Instance.GetAppointments(session, apptScopeStart, apptScopeEnd, apptFolderIds);
                foreach (BLL.FolderApptItem appt in pimeroAppointments)
                {
                    // Types 0 and 1 go into the Appointments list here; types 3 and 4 are handled
                    // in the recurrence section below.
                    if ((appt.AppointmentType == 0) || (appt.AppointmentType == 1))   // skip recurring exceptions
                    {
                        // Pimero items go out with device ID "000", which is the value the
                        // device-ID loop after the upload looks for.
                        SfhSync.SfhSync.Appointment mobileAppt = SyncHelper.CreateMobileAppt(appt, "000", device, null);
                        MobileAppts.Add(mobileAppt);
                    }
                }

                // Create PimeroAppts from MobileAppts (with device ID = "000")
                for (int i=0; i<MobileAppts.Count; i++)
                {
                    SfhSync.SfhSync.Appointment au = MobileAppts[i];
                    // An entry with no PimeroId gets a new Pimero appointment, of type 1 when
                    // au.IsRecurring is true and type 0 otherwise.
                    if (string.IsNullOrEmpty(au.PimeroId))
                    {
                        BLL.FolderApptItem newpmoappt = SyncHelper.CreatePimeroAppt(session, au, Guid.NewGuid(), au.ItemId, device, au.IsRecurring ? 1 : 0, MobileAppts);
                        // New items go into the acting user's first appointment folder and are
                        // linked both ways, then added to pimeroAppointments so the loops below
                        // see them too.
                        BLL.ApptFolder folder = (BLL.ApptFolder)(BLL.ObjectBase)actingUser.GetFirstFolderOfType(BLL.FolderTypes.AppointmentFolder);  // There will always be at least the Inbox
                        folder.Items.Add(newpmoappt);
                        newpmoappt.Folders.Add(folder);
                        pimeroAppointments.Add(newpmoappt);
                        // Writing au back into the list keeps the new PimeroId in the entry that
                        // is copied to the device next.
                        au.PimeroId = newpmoappt.OID.ToString();
                        MobileAppts[i] = au;

                        pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_APPT, Strings.CHANGETYPE_NEW, newpmoappt.Subject));
                    }
                }

                // Copy new MobileAppts to syncer.Appointments and download to device.
                FireProgressChanged(30, Strings.MOBMSG_9);
                SyncHelper.CopyListToVBApptCollection(MobileAppts, mobileSyncer.Appointments);
                // After this upload, the syncer's Appointments collection is the source of the
                // device IDs read in the loop below.
                mobileSyncer.UpdateAllAppointments();
                LogAppend(mobileSyncer);

                // Assign device IDs in forloop
                foreach (BLL.FolderApptItem appt in pimeroAppointments)
                {
                    // Items still marked "000" after the upload take, as their device ID, the
                    // ItemId of the uploaded entry with the same PimeroId, and are saved at once.
                    if ((appt.AppointmentType == 1) || (!appt.IsRecurrening))
                    {
                        if (SyncHelper.GetDeviceId(device, appt) == "000")
                        {
                            SfhSync.SfhSync.Appointment au = SyncHelper.GetMobileApptByPimeroId(mobileSyncer.Appointments, appt.OID);
                            SyncHelper.SetDeviceId(device, au.ItemId, appt);
                            appt.Save();
                        }
                    }
                }

                // --------- Recurrence Appointments ---------
                // Create MobileAppts from FolderAppts, copy mobile appts to list
                List<SfhSync.SfhSync.Appointment> MobileRecAppts = SyncHelper.GetVBApptCollectionCopy(mobileSyncer.RecurrenceAppointments);
                // This section runs after the series items received device IDs above, because each
                // occurrence or exception is sent with its series' device ID as eventId.
                mobileSyncer.RecurrenceAppointments.Clear();
                foreach (BLL.FolderApptItem appt in pimeroAppointments)
                {
                    if (appt.AppointmentType == 3 || appt.AppointmentType == 4)  // Start of recurring or exception
                    {
                        // The series is the first type 1 item whose RecurPattern text contains the
                        // recurrence ID read from this item's pattern; if none matches,
                        // recurringAppter stays null.
                        string id = SyncHelper.GetRecurrenceIdFromXml(appt.RecurPattern);
                        BLL.FolderApptItem recurringAppter = null;
                        foreach(BLL.FolderApptItem checkedAppt in pimeroAppointments)
                            if (checkedAppt.AppointmentType == 1)
                                if (checkedAppt.RecurPattern.Contains(id))
                                {
                                    recurringAppter = checkedAppt;
                                    break;
                                }

                        // Get ID of event summary
                        string eventId = SyncHelper.GetDeviceId(device, recurringAppter);
                       
                        // Create mobile appointment
                        SfhSync.SfhSync.Appointment mobileRec = SyncHelper.CreateMobileAppt(appt, eventId, device, recurringAppter);
                        MobileRecAppts.Add(mobileRec);
                    }
                }

                // Create PimeroAppts from MobileAppts (with device ID = "000")
                for (int i=0; i<MobileRecAppts.Count; i++)
                {
                    SfhSync.SfhSync.Appointment au = MobileRecAppts[i];
                    if (string.IsNullOrEmpty(au.PimeroId))
                    {
                        // Device-only recurrence entries become Pimero items of the RecurringStart
                        // type. CreatePimeroAppt may return null; such entries are skipped and
                        // keep no PimeroId.
                        BLL.FolderApptItem newpmoappt = SyncHelper.CreatePimeroAppt(session, au, Guid.NewGuid(), au.ItemId, device, (int)BLL.PimeroMobile.AppointmentTypeDef.RecurringStart, MobileAppts);
                        if (newpmoappt != null)
                        {
                            BLL.ApptFolder folder = (BLL.ApptFolder)(BLL.ObjectBase)actingUser.GetFirstFolderOfType(BLL.FolderTypes.AppointmentFolder);  // There will always be at least the Inbox
                            folder.Items.Add(newpmoappt);
                            newpmoappt.Folders.Add(folder);
                            pimeroAppointments.Add(newpmoappt);
                            au.PimeroId = newpmoappt.OID.ToString();
                            MobileRecAppts[i] = au;

                            pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_APPT, Strings.CHANGETYPE_NEW, newpmoappt.Subject));
                        }
                    }
                }

                // Copy new MobileAppts to syncer.Appointments and download to device.
                SyncHelper.CopyListToVBApptCollection(MobileRecAppts, mobileSyncer.RecurrenceAppointments);
                // Uploads the merged recurrence list; the loop below reads device IDs from
                // RecurrenceAppointments, the same way the first loop read them from Appointments.
                mobileSyncer.UpdateAllRecAppointments();
                LogAppend(mobileSyncer);

                // Assign device IDs in forloop
                foreach (BLL.FolderApptItem appt in pimeroAppointments)
                {
                    if (appt.AppointmentType == 3 || appt.AppointmentType == 4)
                        if (SyncHelper.GetDeviceId(device, appt) == "000")
                        {
                            SfhSync.SfhSync.Appointment au = SyncHelper.GetMobileApptByPimeroId(mobileSyncer.RecurrenceAppointments, appt.OID);
                            SyncHelper.SetDeviceId(device, au.ItemId, appt);
                            appt.Save();
                        }
                }
            }
            else if (type == "contacts")
            {
                // First-sync progress values are fixed per type: 20 and 30 for appointments, 50
                // and 60 for contacts, 80 and 90 for tasks.
                FireProgressChanged(50, Strings.MOBMSG_10);

                // --------- Contacts ---------
                // Create MobileContacts from FolderContacts, copy mobile contacts to list
                List<SfhSync.SfhSync.Contact> MobileContacts = SyncHelper.GetVBContactCollectionCopy(mobileSyncer.Contacts);
                mobileSyncer.Contacts.Clear();
                XPCollection<BLL.FolderContactItem> pimeroContacts = BLL.App.Instance.GetContacts(session, contactFolderIds);
                // The limit is checked on Pimero contacts before anything is sent: 299 proceeds,
                // while 300 or more ends the run with an exception and leaves EverSyncedContacts
                // false.
                if (pimeroContacts.Count >= 300)
                    throw new Exception("Maximum of 300 contacts exceeded.");

                foreach (BLL.FolderContactItem cnt in pimeroContacts)
                {
                    // Every Pimero contact in the owned folders goes out with device ID "000";
                    // unlike appointments, contacts have no date scope.
                    SfhSync.SfhSync.Contact mobilecnt = SyncHelper.CreateMobileContact(cnt, "000", device);
                    MobileContacts.Add(mobilecnt);
                }

                // Create PimeroContacts from MobileContacts (with device ID = "000")
                for (int i=0; i<MobileContacts.Count; i++)
                {
                    SfhSync.SfhSync.Contact au = MobileContacts[i];
                    if (string.IsNullOrEmpty(au.PimeroId))
                    {
                        BLL.FolderContactItem newpmoContact = SyncHelper.CreatePimeroContact(session, au, Guid.NewGuid(), au.ItemId, device);
                        BLL.ContactFolder folder = (BLL.ContactFolder)(BLL.ObjectBase)actingUser.GetFirstFolderOfType(BLL.FolderTypes.ContactFolder);
                        folder.Items.Add(newpmoContact);
                        newpmoContact.Folders.Add(folder);
                        // Added to pimeroContacts so that the device-ID loop below covers it as
                        // well.
                        pimeroContacts.Add(newpmoContact);
                        au.PimeroId = newpmoContact.OID.ToString();
                        MobileContacts[i] = au;

                        pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_CONTACT, Strings.CHANGETYPE_NEW, newpmoContact.Fullname));
                    }
                }

                // Copy new MobileContacts to syncer.Contacts and download to device.
                FireProgressChanged(60, Strings.MOBMSG_10);
                SyncHelper.CopyListToVBContactCollection(MobileContacts, mobileSyncer.Contacts);
                mobileSyncer.UpdateAllContacts();
                LogAppend(mobileSyncer);

                // Assign device IDs in forloop
                foreach (BLL.FolderContactItem cnt in pimeroContacts)
                {
                    // Same assignment as for appointments: the uploaded entry is found by the
                    // contact's OID, and its ItemId is stored and saved.
                    if (SyncHelper.GetDeviceId(device, cnt) == "000")
                    {
                        SfhSync.SfhSync.Contact au = SyncHelper.GetMobileContactByPimeroId(mobileSyncer.Contacts, cnt.OID);
                        SyncHelper.SetDeviceId(device, au.ItemId, cnt);
                        cnt.Save();
                    }
                }
            }
            else if (type == "tasks")
            {
                FireProgressChanged(80, Strings.MOBMSG_11);

                // --------- Tasks ---------
                // Create MobileTasks from FolderTaskItems, copy mobile tasks to list
                List<SfhSync.SfhSync.Task> MobileTasks = SyncHelper.GetVBTaskCollectionCopy(mobileSyncer.Tasks);
                mobileSyncer.Tasks.Clear();
                // Tasks follow the contact flow without any count limit.
                XPCollection<BLL.FolderTaskItem> pimeroTasks = BLL.App.Instance.GetTasks(session, taskFolderIds, true, true);

                foreach (BLL.FolderTaskItem ske in pimeroTasks)
                {
                    SfhSync.SfhSync.Task mobileskd = SyncHelper.CreateMobileTask(ske, "000", device);
                    MobileTasks.Add(mobileskd);
                }

                // Create PimeroTasks from MobileTasks (with device ID = "000")
                for (int i=0; i<MobileTasks.Count; i++)
                {
                    SfhSync.SfhSync.Task au = MobileTasks[i];
                    if (string.IsNullOrEmpty(au.PimeroId))
                    {
                        BLL.FolderTaskItem newpmoTask = SyncHelper.CreatePimeroTask(session, au, Guid.NewGuid(), au.ItemId, device);
                        BLL.TaskFolder folder = (BLL.TaskFolder)(BLL.ObjectBase)actingUser.GetFirstFolderOfType(BLL.FolderTypes.TaskFolder);
                        folder.Items.Add(newpmoTask);
                        newpmoTask.Folders.Add(folder);
                        pimeroTasks.Add(newpmoTask);
                        au.PimeroId = newpmoTask.OID.ToString();
                        MobileTasks[i] = au;

                        pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_TASK, Strings.CHANGETYPE_NEW, newpmoTask.Subject));
                    }
                }

                // Copy new MobileTasks to syncer.Tasks and download to device.
                FireProgressChanged(90, Strings.MOBMSG_11);
                SyncHelper.CopyListToVBTaskCollection(MobileTasks, mobileSyncer.Tasks);
                mobileSyncer.UpdateAllTasks();
                LogAppend(mobileSyncer);

                // Assign device IDs in forloop
                foreach (BLL.FolderTaskItem ske in pimeroTasks)
                {
                    if (SyncHelper.GetDeviceId(device, ske) == "000")
                    {
                        SfhSync.SfhSync.Task au = SyncHelper.GetMobileTaskByPimeroId(mobileSyncer.Tasks, ske.OID);
                        SyncHelper.SetDeviceId(device, au.ItemId, ske);
                        ske.Save();
                    }
                }
            }       
        }

        /// <summary>
        /// Later syncs of one data type. The syncer's collection must be empty on entry, because
        /// here the Pimero items are sent first with their stored device IDs and the device answers
        /// with its current list. Entries without a PimeroId become new Pimero items, and entries
        /// with one update the matching writable Pimero item. Pimero items the device no longer
        /// lists are deleted in Pimero, unless the item is out of scope or the user may not remove
        /// it.
        /// </summary>
        private void SyncKnownDevice(SfhSync.SfhSync mobileSyncer, Session session, MobileDevice device, string type)
        {
            if (type == "appts")
            {
                FireProgressChanged(20, Strings.MOBMSG_9);

                // --------- Appointments ---------
                // Create MobileAppts from FolderAppts, copy mobile appts to list
                if (mobileSyncer.Appointments.Count > 0 || mobileSyncer.RecurrenceAppointments.Count > 0)
                    throw new Exception("Appointments collection not empty.");

                // Uses the same date window and folders as the first sync, so the deletion loops
                // below only consider items inside this window.
                XPCollection<BLL.FolderApptItem> pimeroAppointments = (XPCollection<BLL.FolderApptItem>)BLL.App.Instance.GetAppointments(session, apptScopeStart, apptScopeEnd, apptFolderIds);
                foreach (BLL.FolderApptItem appt in pimeroAppointments)
                {
                    if ((appt.AppointmentType == 0) || (appt.AppointmentType == 1))   // skip recurring exceptions
                    {
                        // An item never sent to this device has no device ID and goes out as
                        // "000", as on the first sync.
                        string deviceAppointmentId = SyncHelper.GetDeviceId(device, appt);
                        if (deviceAppointmentId == null)
                            deviceAppointmentId = "000";

                        SfhSync.SfhSync.Appointment mobileAppt = SyncHelper.CreateMobileAppt(appt, deviceAppointmentId, device, null);
                        mobileSyncer.Appointments.Add(mobileAppt);
                    }
                }

                // Fewer deviceIDs than MobileIDs indicates that many deletes have been done to plist on device.
                mobileSyncer.UpdateAllAppointments();
                LogAppend(mobileSyncer);
                // The syncer's collection after UpdateAllAppointments is copied and then cleared;
                // the copy serves as the device's view for the rest of this section.
                List<SfhSync.SfhSync.Appointment> MobileAppts = SyncHelper.GetVBApptCollectionCopy(mobileSyncer.Appointments);
                mobileSyncer.Appointments.Clear();

                // Create PimeroAppts from MobileAppts (with device ID = "000")
                bool pimeroupdates = false;
                for (int i=0; i<MobileAppts.Count; i++)
                {
                    SfhSync.SfhSync.Appointment au = MobileAppts[i];
                    // Each device entry without a PimeroId becomes a Pimero appointment that is
                    // saved at once. pimeroupdates makes the list go back to the device later, so
                    // the device receives the new PimeroIds.
                    if (string.IsNullOrEmpty(au.PimeroId))
                    {
                        BLL.FolderApptItem newpmoappt = SyncHelper.CreatePimeroAppt(session, au, Guid.NewGuid(), au.ItemId, device, au.IsRecurring ? 1 : 0, MobileAppts);
                        BLL.ApptFolder folder = (BLL.ApptFolder)(BLL.ObjectBase)actingUser.GetFirstFolderOfType(BLL.FolderTypes.AppointmentFolder);  // There will always be at least the Inbox
                        folder.Items.Add(newpmoappt);
                        newpmoappt.Folders.Add(folder);
                        pimeroAppointments.Add(newpmoappt);
                        au.PimeroId = newpmoappt.OID.ToString();
                        MobileAppts[i] = au;
                        pimeroupdates = true;
                        
                        newpmoappt.Save();
                        
                        pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_APPT, Strings.CHANGETYPE_NEW, newpmoappt.Subject));
                    }
                    else
                    {
                        // new Guid throws for a PimeroId that is not a GUID string, which ends the
                        // run. Lookup searches only the items loaded in scope; a null result, or
                        // an item the user can't write, leaves the entry untouched.
                        BLL.FolderApptItem pmoappt = pimeroAppointments.Lookup(new Guid(au.PimeroId));
                        if (pmoappt != null && pmoappt.CanWriteContent)
                        {
                             // UpdatePimeroAppt reports whether anything changed; the item is
                             // saved either way, but only an actual change is recorded in
                             // pimeroChanges.
                             bool updHappened = SyncHelper.UpdatePimeroAppt(session, pmoappt, au, device, pmoappt.AppointmentType, MobileAppts);
                            pmoappt.Save();

                            if (updHappened)
                                pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_APPT, Strings.CHANGETYPE_UPDATE, pmoappt.Subject));
                        }
                    }
                }

                // The merged list is uploaded a second time only when new Pimero items were
                // created, so the device entries receive their PimeroIds.
                if (pimeroupdates == true)
                {
                    SyncHelper.CopyListToVBApptCollection(MobileAppts, mobileSyncer.Appointments);
                    mobileSyncer.UpdateAllAppointments();
                    LogAppend(mobileSyncer);
                }

                // AppointmentsOutOfScope is read right after this step by both deletion loops
                // below.
                mobileSyncer.DownloadAllAppointmentsOutOfScope();
                LogAppend(mobileSyncer);

                // --------- Remove deleted appointments in pimero from device ---------
                int pmocount = pimeroAppointments.Count;
                // Runs backwards because Delete can drop the item from pimeroAppointments and
                // shift later indexes. Example: a type 0 item whose OID matches no entry in
                // MobileAppts, and whose device ID is not among the out-of-scope IDs, is deleted
                // in Pimero and counted in deletedApptsCount.
                for(int i=pmocount-1; i>=0; i--)
                {
                    BLL.FolderApptItem pmoappt = pimeroAppointments[i];
                    if (pmoappt.AppointmentType == 0 || pmoappt.AppointmentType == 1)  // skip recurring exceptions
                    {
                        SfhSync.SfhSync.Appointment au = SyncHelper.GetMobileApptByPimeroId(MobileAppts, pmoappt.OID);
                        // An entry returned with a null PimeroId is the not-found result: the
                        // device did not list this item.
                        if(au.PimeroId == null)
                        {
                            bool outOfScope = false;
                            string itemId = SyncHelper.GetDeviceId(device, pmoappt);
                            // Out-of-scope IDs are compared as text with this item's stored device
                            // ID.
                            foreach(object outappt in mobileSyncer.AppointmentsOutOfScope)
                                if(itemId == outappt.ToString())
                                {
                                    outOfScope=true;
                                    break;
                                }
                            // CanRemoveContent guards the delete; an item the user may not remove
                            // stays in Pimero even though the device no longer lists it.
                            if(!outOfScope && pmoappt.CanRemoveContent)
                            {
                                pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_APPT, Strings.CHANGETYPE_DELETE, pmoappt.Subject));
                                pmoappt.Delete();
                                deletedApptsCount++;
                            }
                        }
                    }
                }

                // --------- Recurrence Appointments ---------
                FireProgressChanged(30, Strings.MOBMSG_9);

                // 2.a), recurring events and exceptions without device IDs has been added above when downloading all appointments to device.
                //       recurring events and exceptions only gets a device ID if an old appointment needs to removed from PDA...
                //       Check versionHandlingSpec.txt for details about algorithm
                foreach (BLL.FolderApptItem pmorec in pimeroAppointments)
                {
                    // Types 3 and 4 are sent only when their series is found. Type 3 goes up as a
                    // recurrence entry carrying the series' device ID; type 4 is queued for
                    // removal on the device using its own device ID and start time.
                    if (pmorec.AppointmentType == 3 || pmorec.AppointmentType == 4)  // start of recurring appointment or exception
                    {
                        string deviceAppointmentId = SyncHelper.GetDeviceId(device, pmorec);
                        if (deviceAppointmentId == null)
                            deviceAppointmentId = "000";

                        string id = SyncHelper.GetRecurrenceIdFromXml(pmorec.RecurPattern);
                        BLL.FolderApptItem recurringAppter = null;
                        foreach(BLL.FolderApptItem checkedAppt in pimeroAppointments)
                            if (checkedAppt.AppointmentType == 1)
                                if (checkedAppt.RecurPattern.Contains(id))
                                {
                                    recurringAppter = checkedAppt;
                                    break;
                                }
                        if (recurringAppter != null)
                        {
                            string recDeviceAppointmentId = SyncHelper.GetDeviceId(device, recurringAppter);
                            if (pmorec.AppointmentType == 3) // recurring appointment
                            {
                                SfhSync.SfhSync.Appointment mobileRec = SyncHelper.CreateMobileAppt(pmorec, recDeviceAppointmentId, device, recurringAppter);
                                mobileSyncer.RecurrenceAppointments.Add(mobileRec);
                            }
                            else
                            {
                                string deviceExceptionId = SyncHelper.GetDeviceId(device, pmorec);
                                mobileSyncer.addExceptionToBeRemoved(deviceExceptionId, pmorec.Start);
                            }
                        }
                    }
                }

                // Process the rest of the below
                mobileSyncer.UpdateAllRecAppointments();
                LogAppend(mobileSyncer);
                // Runs after UpdateAllRecAppointments and after every addExceptionToBeRemoved call
                // in the loop above.
                mobileSyncer.RemoveRecAppointmentsExceptions();
                LogAppend(mobileSyncer);
                // As with Appointments, the syncer's RecurrenceAppointments after the upload is
                // copied and cleared, and then serves as the device's view.
                List<SfhSync.SfhSync.Appointment> MobileRecAppts = SyncHelper.GetVBApptCollectionCopy(mobileSyncer.RecurrenceAppointments);
                mobileSyncer.RecurrenceAppointments.Clear();

                // 2.b)
                bool pimeroupdates2 = false;
                for (int i=0; i<MobileRecAppts.Count; i++)
                {
                    SfhSync.SfhSync.Appointment au = MobileRecAppts[i];
                    if (string.IsNullOrEmpty(au.PimeroId))
                    {
                        // Same handling as on the first sync: new items get the RecurringStart
                        // type, and a null result is skipped.
                        BLL.FolderApptItem newpmoappt = SyncHelper.CreatePimeroAppt(session, au, Guid.NewGuid(), au.ItemId, device, (int)BLL.PimeroMobile.AppointmentTypeDef.RecurringStart, MobileRecAppts);
                        if (newpmoappt != null)
                        {
                            BLL.ApptFolder folder = (BLL.ApptFolder)(BLL.ObjectBase)actingUser.GetFirstFolderOfType(BLL.FolderTypes.AppointmentFolder);  // There will always be at least the Inbox
                            folder.Items.Add(newpmoappt);
                            newpmoappt.Folders.Add(folder);
                            pimeroAppointments.Add(newpmoappt);
                            au.PimeroId = newpmoappt.OID.ToString();
                            MobileRecAppts[i] = au;
                            pimeroupdates2 = true;

                            pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_APPT, Strings.CHANGETYPE_NEW, newpmoappt.Subject));
                        }
                    }
                    else
                    {
                        BLL.FolderApptItem pmoappt = pimeroAppointments.Lookup(new Guid(au.PimeroId));
                        if (pmoappt != null && pmoappt.CanWriteContent)
                        {
                            bool updHappened = SyncHelper.UpdatePimeroAppt(session, pmoappt, au, device, 3, MobileAppts);
                            pmoappt.Save();

                            if (updHappened)
                                pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_APPT, Strings.CHANGETYPE_UPDATE, pmoappt.Subject));
                        }
                    }
                }

                // The recurrence list is sent back only when new Pimero items were created in the
                // loop above.
                if (pimeroupdates2 == true)
                {
                    SyncHelper.CopyListToVBApptCollection(MobileRecAppts, mobileSyncer.RecurrenceAppointments);
                    mobileSyncer.UpdateAllRecAppointments();
                    LogAppend(mobileSyncer);
                }

                // --------- Remove deleted appointments in pimero from device ---------
                pmocount = pimeroAppointments.Count;
                for(int i=pmocount-1; i>=0; i--)
                {
                    BLL.FolderApptItem pmoappt = pimeroAppointments[i];
                    // Only type 3 items are deleted here; exceptions are handled through
                    // DeletedExceptions below.
                    if (pmoappt.AppointmentType == 3)
                    {
                        SfhSync.SfhSync.Appointment au = SyncHelper.GetMobileApptByPimeroId(MobileRecAppts, pmoappt.OID);
                        if(au.PimeroId == null)
                        {
                            bool outOfScope = false;
                            // string.Concat turns each out-of-scope object into its text, or an
                            // empty string for null, before the lookup of the matching type 3
                            // device item.
                            foreach(object outappt in mobileSyncer.AppointmentsOutOfScope)
                            {
                                // Out of scope when an out-of-scope id maps to this item's type 3 device item.
                                MobileItem appt = SyncHelper.GetDeviceItem(device, string.Concat(outappt), 3);
                                if (appt != null && appt.PimeroId == pmoappt.OID)
                                {
                                    outOfScope=true;
                                    break;
                                }
                            }
                            // Same removal rule as for single appointments: the item must be in
                            // scope and removable by the user.
                            if(!outOfScope && pmoappt.CanRemoveContent)
                            {
                                pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_APPT, Strings.CHANGETYPE_DELETE, pmoappt.Subject));
                                pmoappt.Delete();
                                deletedApptsCount++;
                            }
                        }
                    }
                }

                // 2.c)
                foreach (SfhSync.SfhSync.DelAppointment deletedException in mobileSyncer.DeletedExceptions)
                {
                    // Each exception the syncer reports as deleted on the device is looked up by
                    // its ItemId as a type 3 device item.
                    MobileItem deviceItem = SyncHelper.GetDeviceItem(device, deletedException.ItemId, 3);
                    if (deviceItem != null)   // Exception exist in Pimero
                    {
                        // Known item: the Pimero object with that key is turned into an exception
                        // by setting its type to 4.
                        BLL.FolderApptItem changedException = session.GetObjectByKey<BLL.FolderApptItem>(deviceItem.PimeroId);
                        if (changedException != null)
                            changedException.AppointmentType = 4;
                    }
                    else              // Exception deleted in Pimero
                    {
                        // Unknown item: a new Pimero exception is built under the series master
                        // named by the entry's PimeroId.
                        BLL.FolderApptItem seriesMaster = session.GetObjectByKey<BLL.FolderApptItem>(new Guid(deletedException.PimeroId));
                        if (seriesMaster != null)
                        {
                            // The DevExpress RecurrenceInfo is rebuilt from the master's XML
                            // pattern, together with a pattern appointment that has the master's
                            // start and end, so OccurrenceCalculator can find which occurrence was
                            // changed.
                            DevExpress.XtraScheduler.RecurrenceInfo ri  = DevExpress.XtraScheduler.Xml.RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(seriesMaster.RecurPattern, DevExpress.XtraScheduler.DateSavingType.System);
                            DevExpress.XtraScheduler.Appointment patt = new DevExpress.XtraScheduler.Appointment(DevExpress.XtraScheduler.AppointmentType.Pattern);
                            patt.Start = seriesMaster.Start;
                            patt.End = seriesMaster.End;
                            DevExpress.XtraScheduler.OccurrenceCalculator oc = DevExpress.XtraScheduler.OccurrenceCalculator.CreateInstance(ri);
                            // The occurrence searched for is the original date at the master's
                            // start time. Example: with a master running 09:00 to 10:00, the
                            // search uses 09:00 on the original day, and the new exception runs
                            // 09:00 to 10:00 on that day.
                            int rid = oc.FindOccurrenceIndex(SyncHelper.ToDateTime(deletedException.originalDate).Date + patt.Start.TimeOfDay, patt);

                            
                            BLL.FolderApptItem newException = new BLL.FolderApptItem(session);
                            newException.AppointmentType = 4;
                            newException.Start = SyncHelper.ToDateTime(deletedException.originalDate).Date + patt.Start.TimeOfDay;
                            newException.End = SyncHelper.ToDateTime(deletedException.originalDate).Date + patt.End.TimeOfDay;
                            // The pattern ties the exception to the master by OID and occurrence
                            // index. The exception joins every folder of the master, and the
                            // device's ItemId becomes its device ID.
                            newException.RecurPattern = SyncHelper.CreateDevExpressPatternException(seriesMaster.OID, rid);
                            foreach (BLL.ApptFolder folder in seriesMaster.Folders)
                                folder.Items.Add(newException);
                            SyncHelper.SetDeviceId(device, deletedException.ItemId, newException);
                        }
                    }
                }
            }   // End type == "appts"
            else if (type == "contacts")
            {
                // On a known device, progress starts at 20 for every data type. Contacts and tasks
                // go through the same steps as appointments, without date scope or recurrence
                // handling.
                FireProgressChanged(20, Strings.MOBMSG_10);

                // --------- Contacts ---------
                // Create MobileContacts from FolderContacts, copy mobile contacts to list
                if (mobileSyncer.Contacts.Count > 0)
                    throw new Exception("Contacts collection not empty.");

                XPCollection<BLL.FolderContactItem> pimeroContacts = BLL.App.Instance.GetContacts(session, contactFolderIds);
                // Same 300 limit as on the first sync, checked before any upload.
                if (pimeroContacts.Count >= 300)
                    throw new Exception("Maximum of 300 contacts exceeded.");

                foreach (BLL.FolderContactItem cnt in pimeroContacts)
                {
                    // If contact isn't a snyced contact, create mobile contact
                    string deviceContactID = SyncHelper.GetDeviceId(device, cnt);
                    if (deviceContactID == null)
                        deviceContactID = "000";
                    
                    SfhSync.SfhSync.Contact mobilecnt = SyncHelper.CreateMobileContact(cnt, deviceContactID, device);
                    mobileSyncer.Contacts.Add(mobilecnt);
                }

                // Fewer deviceIDs than MobileIDs indicates that many deletes have been done to plist on device.
                mobileSyncer.UpdateAllContacts();
                LogAppend(mobileSyncer);
                List<SfhSync.SfhSync.Contact> MobileContacts = SyncHelper.GetVBContactCollectionCopy(mobileSyncer.Contacts);
                mobileSyncer.Contacts.Clear();

                // Create PimeroContacts from MobileContacts (with device ID = "000")
                bool pimeroupdates = false;
                for (int i=0; i<MobileContacts.Count; i++)
                {
                    SfhSync.SfhSync.Contact au = MobileContacts[i];
                    if (string.IsNullOrEmpty(au.PimeroId))
                    {
                        BLL.FolderContactItem newpmoContact = SyncHelper.CreatePimeroContact(session, au, Guid.NewGuid(), au.ItemId, device);
                        BLL.ContactFolder folder = (BLL.ContactFolder)(BLL.ObjectBase)actingUser.GetFirstFolderOfType(BLL.FolderTypes.ContactFolder);  // There will always be at least the Inbox
                        folder.Items.Add(newpmoContact);
                        newpmoContact.Folders.Add(folder);
                        pimeroContacts.Add(newpmoContact);
                        au.PimeroId = newpmoContact.OID.ToString();
                        MobileContacts[i] = au;
                        pimeroupdates = true;

                        pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_CONTACT, Strings.CHANGETYPE_NEW, newpmoContact.Fullname));
                    }
                    else
                    {
                        // The contact is looked up by GUID among the loaded contacts; a missing or
                        // non-writable contact is left as it is.
                        BLL.FolderContactItem pmoContact = pimeroContacts.Lookup(new Guid(au.PimeroId));
                        if (pmoContact != null && pmoContact.CanWriteContent)
                        {
                            bool updHappened = SyncHelper.UpdatePimeroContact(pmoContact, au, device);
                            pmoContact.Save();

                            if (updHappened)
                                pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_CONTACT, Strings.CHANGETYPE_UPDATE, pmoContact.Fullname));
                        }            
                    }
                }
               
                if (pimeroupdates == true)
                {
                    SyncHelper.CopyListToVBContactCollection(MobileContacts, mobileSyncer.Contacts);
                    mobileSyncer.UpdateAllContacts();
                    LogAppend(mobileSyncer);
                }

                // --------- Remove deleted contacts in pimero from device ---------
                int pmocount = pimeroContacts.Count;
                // Runs backwards for the same reason as with appointments. Contacts have no
                // out-of-scope check, so any contact the device no longer lists is deleted if the
                // user may remove it.
                for(int i=pmocount-1; i>=0; i--)
                {
                    BLL.FolderContactItem pmoContact = pimeroContacts[i];
                    SfhSync.SfhSync.Contact au = SyncHelper.GetMobileContactByPimeroId(MobileContacts, pmoContact.OID);
                    if(au.PimeroId == null && pmoContact.CanRemoveContent)
                    {
                        pmoContact.Delete();
                        deletedContactsCount++;

                        pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_CONTACT, Strings.CHANGETYPE_DELETE, pmoContact.Fullname));
                    }
                }
            }   // End type == "contacts"
            else if (type == "tasks")
            {
                FireProgressChanged(20, Strings.MOBMSG_11);

                // --------- Tasks ---------
                // Create MobileTasks from FolderTaskItems, copy mobile tasks to list
                if (mobileSyncer.Tasks.Count > 0)
                    throw new Exception("Tasks collection not empty.");

                // Same flow as contacts, but with no count limit.
                XPCollection<BLL.FolderTaskItem> pimeroTasks = BLL.App.Instance.GetTasks(session, taskFolderIds, true, true);

                foreach (BLL.FolderTaskItem skelett in pimeroTasks)
                {
                    string deviceContactID = SyncHelper.GetDeviceId(device, skelett);
                    if (deviceContactID == null)
                        deviceContactID = "000";

                    SfhSync.SfhSync.Task mobileskd = SyncHelper.CreateMobileTask(skelett, deviceContactID, device);
                    mobileSyncer.Tasks.Add(mobileskd);
                }

                // Fewer deviceIDs than MobileIDs indicates that many deletes have been done to plist on device.
                mobileSyncer.UpdateAllTasks();
                LogAppend(mobileSyncer);
                List<SfhSync.SfhSync.Task> MobileTasks = SyncHelper.GetVBTaskCollectionCopy(mobileSyncer.Tasks);
                mobileSyncer.Tasks.Clear();

                // Create PimeroTasks from MobileTasks (with device ID = "000")
                bool pimeroupdates = false;
                for (int i=0; i<MobileTasks.Count; i++)
                {
                    SfhSync.SfhSync.Task au = MobileTasks[i];
                    if (string.IsNullOrEmpty(au.PimeroId))
                    {
                        BLL.FolderTaskItem newpmoTask = SyncHelper.CreatePimeroTask(session, au, Guid.NewGuid(), au.ItemId, device);
                        BLL.TaskFolder folder = (BLL.TaskFolder)(BLL.ObjectBase)actingUser.GetFirstFolderOfType(BLL.FolderTypes.TaskFolder);  // There will always be at least the Inbox
                        folder.Items.Add(newpmoTask);
                        newpmoTask.Folders.Add(folder);
                        pimeroTasks.Add(newpmoTask);
                        au.PimeroId = newpmoTask.OID.ToString();
                        MobileTasks[i] = au;
                        pimeroupdates = true;

                        pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_TASK, Strings.CHANGETYPE_NEW, newpmoTask.Subject));
                    }
                    else
                    {
                        BLL.FolderTaskItem pmoTask = pimeroTasks.Lookup(new Guid(au.PimeroId));
                        if (pmoTask != null && pmoTask.CanWriteContent)
                        {
                            bool updHappened = SyncHelper.UpdatePimeroTask(pmoTask, au, device);
                            pmoTask.Save();

                            if (updHappened)
                                pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_TASK, Strings.CHANGETYPE_UPDATE, pmoTask.Subject));
                        }
                    }
                }
                
                if (pimeroupdates == true)
                {
                    SyncHelper.CopyListToVBTaskCollection(MobileTasks, mobileSyncer.Tasks);
                    mobileSyncer.UpdateAllTasks();
                    LogAppend(mobileSyncer);
                }

                // --------- Remove deleted tasks in pimero from device ---------
                int pmocount = pimeroTasks.Count;
                // Any task the device no longer lists is deleted in Pimero if the user may remove
                // it, and counted in deletedTasksCount.
                for(int i=pmocount-1; i>=0; i--)
                {
                    BLL.FolderTaskItem pmoTask = pimeroTasks[i];
                    SfhSync.SfhSync.Task au = SyncHelper.GetMobileTaskByPimeroId(MobileTasks, pmoTask.OID);
                    if(au.PimeroId == null && pmoTask.CanRemoveContent)
                    {
                        pmoTask.Delete();
                        deletedTasksCount++;

                        pimeroChanges.Add(new BLL.PimeroMobile.SyncInfo(Strings.DATATYPE_TASK, Strings.CHANGETYPE_DELETE, pmoTask.Subject));
                    }
                }
            }   // End type == "tasks"

        } //End method 


    } // End class
} // End namespace
