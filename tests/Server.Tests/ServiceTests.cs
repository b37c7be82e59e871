/*
 * Builds one server data folder and database for every test in the "server" collection with the
 * setup code's CreateNewData, then runs the service's OnStart in this process. Dispose calls
 * OnStop, drops the database, removes its alias line and deletes copied files and any folders it
 * created. Tests reach the running service's private members by reflection. The push test seeds a
 * due reminder and fires the notifier's timer handler directly, and the port test only connects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using BLL;
using BLL.Config;
using BLL.Shared;
using BLL.PimeroMobile;
using BLL.Utilities;
using DevExpress.Xpo;
using DAL;
using Xunit;

namespace Server.Tests
{
    /// <summary>
    /// The server's data made by the setup's own Install.CreateNewData (in the service's data folder), and
    /// the service 011 started in this process as the service control would start it (OnStart), stopped at the end.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        /// <summary>
        /// Fixed ports passed to CreateNewData and then connected to by the tests.
        /// </summary>
        public const int SyncPort = 18081, ChatPort = 18083;
        public readonly string DataDir;
        public readonly PimeroService.PimeroService Service;
        /// <summary>
        /// True when a session already existed, in which case Dispose leaves the data folder in
        /// place.
        /// </summary>
        readonly bool dataDirExisted;
        /// <summary>
        /// Only files this fixture copied, so Dispose deletes nothing it did not place.
        /// </summary>
        readonly List<string> placed = new List<string>();

        public ServiceFixture()
        {
            // Set before reading DataDir, whose location follows this mode.
            App.DataDirMode = App.DataDirModes.CommonUser;
            DataDir = App.DataDir;
            dataDirExisted = File.Exists(Path.Combine(DataDir, "session"));
            // Opened to every user so the database server can create the database there;
            // backslashes are turned into slashes for chmod.
            Process.Start("chmod", "777 \"" + DataDir.Replace('\\', '/') + "\"").WaitForExit();
            // Install starts AliasHelper.exe from the program's folder, here the test runner's
            string bin = Path.GetDirectoryName(typeof(ServiceFixture).Assembly.Location);
            string startup = System.Windows.Forms.Application.StartupPath;
            // Copies the DLLs and the two executables into the startup folder, skipping xunit's
            // assemblies and anything already present.
            foreach (string file in Directory.GetFiles(bin, "*.dll").Concat(new[] { Path.Combine(bin, "AliasHelper.exe"), Path.Combine(bin, "PimeroService.exe") }))
            {
                string target = Path.Combine(startup, Path.GetFileName(file));
                if (Path.GetFileName(file).StartsWith("xunit") || File.Exists(target))
                    continue;
                placed.Add(target);
                File.Copy(file, target);
            }
            try
            {
                Assert.True(Install.CreateNewData(Install.GartarelInstallationTypes.Server, DataDir, "admin-secret", false,
                    SyncPort, ChatPort, "127.0.0.1", 18084, false, 18085, false), "Install.CreateNewData failed");
                App.DisconnectDatabase();
                Service = new PimeroService.PimeroService();
                // OnStart is reached by reflection with an empty argument array, the same
                // arguments a service start without parameters passes.
                Call("OnStart", new object[] { new string[0] });
                System.Transactions.Transaction.Current = null; // Mono's host open leaves an ambient transaction on this thread
            }
            catch
            {
                // An exception thrown from the constructor leaves no object for xUnit to dispose,
                // so clean-up runs here before rethrowing.
                Dispose();
                throw;
            }
        }

        public object Call(string method, params object[] args)
        {
            // Public and non-public instance methods are both found; exceptions thrown by the
            // invoked method arrive wrapped in TargetInvocationException.
            return typeof(PimeroService.PimeroService).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(Service, args);
        }

        public void Dispose()
        {
            try
            {
                // Service is null when the constructor failed before creating it.
                if (Service != null)
                    Call("OnStop");
                // The alias is the file name of the session's database and is read before the
                // disconnect.
                string alias = Path.GetFileName(App.LoginSession.DbName);
                App.DisconnectDatabase();
                FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbConnection.DropDatabase("User=SYSDBA;Password=masterkey;DataSource=127.0.0.1;Database=" + Path.Combine(DataDir, alias));
                }
                catch (NullReferenceException)
                {
                    // the client library fails in its detach after the drop
                }
                string conf = FirebirdServerDataLayer.AliasesPath;
                // Drops the "alias = ..." line, so the next run's CreateNewData can register the
                // alias again.
                File.WriteAllLines(conf, File.ReadAllLines(conf).Where(l => !l.StartsWith(alias + " = ")).ToArray());
            }
            finally
            {
                // In finally, so copied files are removed even if stopping or dropping throws.
                foreach (string file in placed)
                    File.Delete(file);
                if (!dataDirExisted)
                {
                    // the data folder and the parents App.DataDir made for it
                    Directory.Delete(DataDir, true);
                    // Walks up deleting empty parents, stopping at a folder named "share" or at
                    // one that still has content.
                    for (DirectoryInfo d = Directory.GetParent(DataDir); d.Name != "share" && d.GetFileSystemInfos().Length == 0; d = d.Parent)
                        d.Delete();
                }
            }
        }
    }

    /// <summary>
    /// One ServiceFixture is shared by every class in the collection, and those classes run one
    /// after another.
    /// </summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServiceFixture> { }

    [Collection("server")]
    public class ServiceTests
    {
        readonly ServiceFixture fx;

        public ServiceTests(ServiceFixture fx)
        {
            this.fx = fx;
        }

        [Fact]
        public void ADueAppointmentReminderIsPushedToTheGateway()
        {
            string log = Path.Combine("/tmp", "push_" + Guid.NewGuid().ToString("N") + ".log");
            string gateway = Path.Combine(Path.GetDirectoryName(typeof(ServiceTests).Assembly.Location), "ApplePushGateway.exe");
            // The gateway is given its listen URL and log path; its output is redirected so the
            // test can wait for its first line.
            var gw = Process.Start(new ProcessStartInfo("mono", "\"" + gateway + "\" http://127.0.0.1:18090/push/ " + log) { UseShellExecute = false, RedirectStandardOutput = true });
            PushNotifier.GatewayAddress = "http://127.0.0.1:18090/push/";
            try
            {
                // Blocks until the gateway prints its first line, after which it accepts requests.
                gw.StandardOutput.ReadLine(); // listening
                using (UnitOfWork uow = new UnitOfWork())
                {
                    User user = new User(uow);
                    user.Login = "pushuser";
                    user.MobileToken = "token-1";
                    user.PushMethod = "apple_push";
                    FolderApptItem appt = new FolderApptItem(uow);
                    appt.Subject = "Dentist";
                    // 23:00 today; its short time string is part of the expected push text.
                    appt.Start = DateTime.Today.AddHours(23);
                    appt.End = appt.Start.AddHours(1);
                    UserApptReminder reminder = new UserApptReminder(uow);
                    reminder.Appt = appt;
                    reminder.UserId = user.OID;
                    reminder.PushReminder = true;
                    // An alert time one minute in the past, in invariant MM/dd/yyyy format, so the
                    // reminder is already due.
                    reminder.Reminder = "<Reminders><Reminder AlertTime=\"" + DateTime.Now.AddMinutes(-1).ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "\" /></Reminders>";
                    uow.CommitChanges();
                }
                object notifier = typeof(PimeroService.PimeroService).GetField("notifier", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fx.Service);
                // The private timer handler is invoked with null sender and args instead of
                // waiting for the notifier's own timer.
                notifier.GetType().GetMethod("timer_Elapsed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(notifier, new object[] { null, null });
                // Waits up to 10 seconds for the gateway to write the log.
                for (int i = 0; i < 100 && !File.Exists(log); i++) System.Threading.Thread.Sleep(100);
                // Expected line: the token, a tab, the start's short time, " - " and the subject.
                Assert.Equal("token-1\t" + DateTime.Today.AddHours(23).ToShortTimeString() + " - Dentist", File.ReadAllText(log).Trim());
            }
            finally
            {
                // In finally, so the gateway process is ended even when an assertion fails.
                gw.Kill();
                File.Delete(log);
            }
        }

        [Fact]
        public void TheStartedServiceListensForSyncAndChat()
        {
            // The TcpClient constructor connects and throws if nothing listens on the port;
            // Dispose closes the connection.
            using (var tcp = new TcpClient("127.0.0.1", ServiceFixture.SyncPort)) { }
            using (var tcp = new TcpClient("127.0.0.1", ServiceFixture.ChatPort)) { }
        }
    }
}
