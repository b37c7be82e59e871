/*
 * Builds a sync test bed. A server side and a client side each run as a MarshalByRefObject in
 * their own AppDomain, each with data made by Install.CreateNewData in a fresh folder, and the
 * server hosts Service1 over net.tcp. SyncFixture copies the runner's assemblies and the helper
 * executable into the startup folder, creates the server and then the client on one port base, and
 * runs the client's first sync. Dispose closes the client, then the server, then removes the
 * copied files; each step runs even if an earlier one throws. Sync outcomes cross the domain
 * boundary as the serializable SyncResult, and Db runs single statements and drops a database
 * along with its alias line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using BLL;
using BLL.Utilities;
using DAL;
using FirebirdSql.Data.FirebirdClient;
using SFService;

namespace Sync.Tests
{
    /// <summary>
    /// One side of the sync in an AppDomain of its own (App holds one database per domain), with
    /// its data made by the setup's own Install.CreateNewData in a folder under /tmp that Firebird
    /// (user firebird) can write.
    /// </summary>
    public abstract class Side : MarshalByRefObject
    {
        /// <summary>
        /// Set by CreateData; Close deletes the folder only when this is set.
        /// </summary>
        public string DataDir;

        public string Database { get { return App.LoginSession.DbName; } }

        /// <summary>The database file (the alias is the file's name).</summary>
        public string DatabasePath { get { return Path.Combine(DataDir, Database); } }

        /// <summary>
        /// Each call opens and closes its own connection through Db.
        /// </summary>
        public object Scalar(string sql) { return Db.Scalar(DatabasePath, sql); }

        public int Exec(string sql) { return Db.Exec(DatabasePath, sql); }

        /// <summary>
        /// Makes a unique folder per side and run, opens it to every account with chmod 777 so the
        /// database server can write there, and passes the port and the next three ports to
        /// CreateNewData. For example, port 18000 also uses 18001, 18002 and 18003.
        /// </summary>
        protected bool CreateData(Install.GartarelInstallationTypes type, int port)
        {
            DataDir = Path.Combine("/tmp", "synctest_" + type + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            Process.Start("chmod", "777 " + DataDir).WaitForExit();
            return Install.CreateNewData(type, DataDir, "admin-secret", false, port, port + 1, "localhost", port + 2, false, port + 3, false);
        }

        /// <summary>
        /// Disconnects and drops the database only when a login session with a database name
        /// exists. The path is read before disconnecting, and the folder is deleted in finally even
        /// when the drop throws.
        /// </summary>
        public virtual void Close()
        {
            try
            {
                if (App.LoginSession != null && App.LoginSession.DbName != null)
                {
                    string path = DatabasePath;
                    App.DisconnectDatabase();
                    Db.DropWithAlias(path);
                }
            }
            finally
            {
                if (DataDir != null)
                    Directory.Delete(DataDir, true);
            }
        }

        /// <summary>
        /// A null lease gives the remote object an unlimited lifetime, so proxies held by the
        /// fixture don't expire during long tests.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }

        public static T Start<T>(string name) where T : Side
        {
            // The new domain reuses the current domain's setup, so it probes the same folders for
            // assemblies. T is built inside it with its parameterless constructor, and a proxy is
            // returned.
            AppDomain domain = AppDomain.CreateDomain(name, null, AppDomain.CurrentDomain.SetupInformation);
            return (T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
        }
    }

    /// <summary>The server: a server database, with 007's Service1 hosted on net.tcp on loopback.</summary>
    public class ServerSide : Side
    {
        ServiceHost host;

        /// <summary>
        /// Returns false without opening a host when the data could not be created.
        /// </summary>
        public bool Create(int port)
        {
            if (!CreateData(Install.GartarelInstallationTypes.Server, port))
                return false;
            // No transport security, and the largest allowed message, array and string sizes, so
            // large sync batches are not rejected by quota limits.
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            host = new ServiceHost(typeof(Service1));
            host.AddServiceEndpoint(typeof(IService1), binding, "net.tcp://localhost:" + port + "/");
            host.Open();
            System.Transactions.Transaction.Current = null;
            return true;
        }

        public string[] Partnerships()
        {
            // Each partnership is written as the server id followed directly by the client id,
            // with no separator.
            return Service1.GetPartnershipInfos().Select(p => p.ServerId.ToString() + p.ClientId).ToArray();
        }

        public void DeletePartnership(string value) { Service1.DeletePartnership(value); }

        public override void Close()
        {
            if (host != null)
                host.Close();
            base.Close();
        }
    }

    [Serializable]
    public class SyncResult
    {
        public bool Ok;
        public EvvaBex.Client.ClientStates State;
        public string Text;
        public int Downloaded, DownloadFailed, Uploaded, UploadApplied, UploadFailed;
        public bool HasSummary;
    }

    /// <summary>The client: a client database of the server at localhost:port, synced by 018's Client.</summary>
    public partial class ClientSide : Side
    {
        int port;
        /// <summary>
        /// Kept in a field, so the background client stays referenced after BackgroundSync returns.
        /// </summary>
        EvvaBex.Client background;

        public bool Create(int port)
        {
            this.port = port;
            return CreateData(Install.GartarelInstallationTypes.Client, port);
        }

        public string NetworkPassword
        {
            get { return App.LoginSession.NetworkPassword; }
            set { App.LoginSession.NetworkPassword = value; }
        }

        public string ClientId { get { return App.Instance.DataLayer.GetClientId(); } }

        EvvaBex.Client NewClient()
        {
            // A new sync client each time, built from the current local config's server address
            // and port and the connection string, with "admin" as its last argument.
            return new EvvaBex.Client(App.Instance.CurrentLocalConfig.ServerAddress, App.Instance.CurrentLocalConfig.ServerPort, App.GetSfConnectionString(), "admin");
        }

        public SyncResult Sync()
        {
            EvvaBex.Client client = NewClient();
            bool ok = client.Sync();
            return Result(client, ok);
        }

        static SyncResult Result(EvvaBex.Client client, bool ok)
        {
            // HasSummary records whether singleStats was set; the change counts stay zero when
            // SyncStats is null.
            SyncResult r = new SyncResult { Ok = ok, State = client.ClientState, Text = client.LocalizedReadableState, HasSummary = client.singleStats != null };
            if (client.SyncStats != null)
            {
                r.Downloaded = client.SyncStats.TotalChangesDownloaded;
                r.DownloadFailed = client.SyncStats.DownloadChangesFailed;
                r.Uploaded = client.SyncStats.TotalChangesUploaded;
                r.UploadApplied = client.SyncStats.UploadChangesApplied;
                r.UploadFailed = client.SyncStats.UploadChangesFailed;
            }
            return r;
        }

        /// <summary>
        /// The error of 018's client provider when it applies a batch whose received anchor it can't store (the group
        /// names a table with no anchor row), or what it gave instead.
        /// </summary>
        public string ApplyError(string table)
        {
            // A group with a new one-byte anchor and a single bidirectional table named by the
            // caller, applied with an empty DataSet.
            var group = new Microsoft.Synchronization.Data.SyncGroupMetadata { NewAnchor = new Microsoft.Synchronization.Data.SyncAnchor(new byte[] { 1 }) };
            group.TablesMetadata.Add(new Microsoft.Synchronization.Data.SyncTableMetadata(table, Microsoft.Synchronization.Data.SyncDirection.Bidirectional));
            try
            {
                // The provider type is loaded by name from the client's assembly and constructed
                // with the connection string.
                var provider = (Microsoft.Synchronization.Data.ClientSyncProvider)Activator.CreateInstance(
                    typeof(EvvaBex.Client).Assembly.GetType("EvvaBex.FirebirdClientSyncProvider"), App.GetSfConnectionString());
                provider.BeginTransaction(null); // as the agent applies a batch
                try
                {
                    // A null result is reported as its own text, and any exception while applying
                    // becomes the returned message through the catch.
                    return provider.ApplyChanges(group, new System.Data.DataSet(), new Microsoft.Synchronization.Data.SyncSession()) == null ? "no error, and no context" : "applied";
                }
                finally
                {
                    // EndTransaction(false, ...) does not commit, so the attempt leaves the client
                    // database unchanged.
                    provider.EndTransaction(false, null);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>Shows the setup wizard's sync page, which runs a sync as it is shown.</summary>
        public bool SetupWizardSync()
        {
            using (ConfigWizard.SetupWizard wizard = new ConfigWizard.SetupWizard())
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer())
            {
                // the page reports a failed sync in a message box: closed here, so the test ends
                closer.Interval = 500;
                // Every 500 ms closes all open forms except the wizard; ToArray copies the list
                // first, so forms can be closed while it is walked.
                closer.Tick += (s, e) =>
                {
                    foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray())
                        if (form != wizard)
                            form.Close();
                };
                closer.Start();
                wizard.Show();
                DateTime until = DateTime.Now.AddSeconds(120);
                // Pumps messages while polling, so the page's sync and the closing timer run on
                // this thread; after 120 seconds it stops and reports HasSynced as it stands.
                while (!wizard.HasSynced && DateTime.Now < until)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                return wizard.HasSynced;
            }
        }

        /// <summary>Starts the background sync and waits for its first complete sync.</summary>
        public SyncResult BackgroundSync(int seconds, int timeoutSeconds)
        {
            background = NewClient();
            DateTime start = DateTime.Now;
            background.StartBackgroundSync(seconds);
            // Polls every 200 ms until the state is CompleteSuccess or timeoutSeconds have passed;
            // seconds is only the background interval passed to the client.
            while (background.ClientState != EvvaBex.Client.ClientStates.CompleteSuccess && DateTime.Now - start < TimeSpan.FromSeconds(timeoutSeconds))
                System.Threading.Thread.Sleep(200);
            // Suspended before the result is read, so a later background round can't change the
            // state being reported.
            background.SuspendBackgroundSync();
            return Result(background, background.ClientState == EvvaBex.Client.ClientStates.CompleteSuccess);
        }
    }

    /// <summary>A server and one of its clients, with the client's first sync done, so every test starts behind it.</summary>
    public class SyncFixture : IDisposable
    {
        /// <summary>
        /// 18000 plus a multiple of four below 4000, so each fixture owns four consecutive ports,
        /// from Port to Port + 3, as CreateData uses them. For example, Next returning 5 gives
        /// ports 18020 to 18023.
        /// </summary>
        public readonly int Port = 18000 + new Random().Next(0, 1000) * 4;
        public readonly ServerSide Server;
        public readonly ClientSide Client;
        public readonly bool Created;
        public readonly SyncResult FirstSync;
        /// <summary>
        /// The files this fixture copied into the startup folder; only these are deleted on
        /// Dispose.
        /// </summary>
        readonly System.Collections.Generic.List<string> placed = new System.Collections.Generic.List<string>();

        public SyncFixture() : this(() => Side.Start<ServerSide>("server"), () => Side.Start<ClientSide>("client")) { }

        /// <summary>With the sides that the calls start (subclasses, for the tests of other parts).</summary>
        protected SyncFixture(Func<ServerSide> server, Func<ClientSide> client)
        {
            // Install starts AliasHelper.exe from the program's folder, here the test runner's: the
            // helper and the assemblies it needs are put there for the run.
            string bin = Path.GetDirectoryName(typeof(SyncFixture).Assembly.Location);
            string startup = System.Windows.Forms.Application.StartupPath;
            // Every DLL beside the test assembly, plus the helper. Files starting with "xunit" and
            // files already in the startup folder are skipped, so nothing already there is
            // overwritten or later deleted.
            foreach (string file in Directory.GetFiles(bin, "*.dll").Concat(new[] { Path.Combine(bin, "AliasHelper.exe") }))
            {
                string target = Path.Combine(startup, Path.GetFileName(file));
                if (Path.GetFileName(file).StartsWith("xunit") || File.Exists(target))
                    continue;
                File.Copy(file, target);
                placed.Add(target);
            }
            Server = server();
            Client = client();
            try
            {
                // The && short-circuits, so the client is created only after the server was, and
                // the first sync runs only when both were.
                Created = Server.Create(Port) && Client.Create(Port);
                if (Created)
                    FirstSync = Client.Sync();
            }
            catch
            {
                // Cleans up the sides and copied files before rethrowing, because a fixture whose
                // constructor throws is never handed out to be disposed.
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            try
            {
                // Nested finally blocks make the server close and the file removal run even when
                // closing the client throws.
                Client.Close();
            }
            finally
            {
                try
                {
                    Server.Close();
                }
                finally
                {
                    foreach (string file in placed)
                        File.Delete(file);
                }
            }
        }
    }

    static class Db
    {
        static string Cs(string database)
        {
            // Connects to the local Firebird server with pooling off, so each Scalar or Exec opens
            // and closes a real connection.
            return "User=SYSDBA;Password=masterkey;DataSource=127.0.0.1;Charset=UTF8;Pooling=false;Database=" + database;
        }

        public static object Scalar(string database, string sql)
        {
            using (FbConnection c = new FbConnection(Cs(database)))
            {
                c.Open();
                return new FbCommand(sql, c).ExecuteScalar();
            }
        }

        public static int Exec(string database, string sql)
        {
            using (FbConnection c = new FbConnection(Cs(database)))
            {
                c.Open();
                return new FbCommand(sql, c).ExecuteNonQuery();
            }
        }

        public static void DropWithAlias(string path)
        {
            // Pooled connections are cleared first, because an open pooled connection would keep
            // the database in use.
            FbConnection.ClearAllPools();
            try
            {
                // the service's providers keep their connections open: force them off first
                new FirebirdSql.Data.Services.FbConfiguration(Cs(path)).DatabaseShutdown2(
                    FirebirdSql.Data.Services.FbShutdownOnlineMode.Single, FirebirdSql.Data.Services.FbShutdownType.ForceShutdown, 0);
                FbConnection.DropDatabase(Cs(path));
            }
            finally
            {
                // Always rewrites the aliases file without the lines ending in " = " plus the
                // path, even when the shutdown or drop throws.
                string conf = FirebirdServerDataLayer.AliasesPath;
                File.WriteAllLines(conf, File.ReadAllLines(conf).Where(l => !l.EndsWith(" = " + path)).ToArray());
            }
        }
    }
}
