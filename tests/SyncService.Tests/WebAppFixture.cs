using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using BLL;
using BLL.Utilities;
using DAL;
using DevExpress.Xpo;
using FirebirdSql.Data.FirebirdClient;

namespace WebApps.Tests
{
    /// <summary>
    /// A server database made by the setup's own Install.CreateNewData (PIMEROSERVER_55.FDB, the
    /// name the web apps open) in a folder under /tmp that Firebird can write, with one user who
    /// owns an appointment and a contact folder; the web apps are served from copies of the folders
    /// their builds lay out beside 011's exe, through 011's WebServer.Server on loopback.
    /// </summary>
    public class WebAppFixture : IDisposable
    {
        public const string Password = "pw";
        public readonly string DataDir, Login;
        public readonly bool Created;
        public Guid UserId, ApptFolder, ContactFolder;
        readonly List<string> placed = new List<string>();
        readonly List<WebServer.Server> servers = new List<WebServer.Server>();

        public WebAppFixture()
        {
            DataDir = Path.Combine("/tmp", "webtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            Process.Start("chmod", "777 " + DataDir).WaitForExit();
            // Install starts AliasHelper.exe from the program's folder, here the test runner's
            string bin = Path.GetDirectoryName(typeof(WebAppFixture).Assembly.Location);
            string startup = System.Windows.Forms.Application.StartupPath;
            foreach (string file in Directory.GetFiles(bin, "*.dll").Concat(new[] { Path.Combine(bin, "AliasHelper.exe") }))
            {
                string target = Path.Combine(startup, Path.GetFileName(file));
                if (Path.GetFileName(file).StartsWith("xunit"))
                    continue;
                if (!File.Exists(target))
                    placed.Add(target);
                File.Copy(file, target, true);
            }
            try
            {
                Created = Install.CreateNewData(Install.GartarelInstallationTypes.Server, DataDir, "admin-secret", false,
                    8081, 8083, "127.0.0.1", 8084, true, 8085, true);
                Login = "web" + Guid.NewGuid().ToString("N").Substring(0, 8);
                Session session = App.Instance.GetAppSession();
                User user = new User(session);
                user.Login = Login;
                user.Password = Password;
                user.LastName = Login;
                user.Save();
                ApptFolder appts = new ApptFolder(session, "Appts");
                ContactFolder contacts = new ContactFolder(session, "Contacts");
                foreach (Folder folder in new Folder[] { appts, contacts })
                {
                    folder.Owner = user;
                    folder.IsDefaultFolder = true;
                    folder.Save();
                }
                UserId = user.OID;
                ApptFolder = appts.OID;
                ContactFolder = contacts.OID;
            }
            catch
            {
                try { Dispose(); } catch { }
                throw;
            }
        }

        /// <summary>
        /// Serves a copy of the web app laid out in 011's output folder (SyncService or
        /// GoogleSyncService), after prepare has seen the copy's folder.
        /// </summary>
        public string Serve(string app, string virtualDir, int port, Action<string> prepare)
        {
            string bin = Path.GetDirectoryName(typeof(WebAppFixture).Assembly.Location); // tests/X/bin[.slot]/Debug
            string root = Path.GetFullPath(Path.Combine(bin, "..", "..", "..", ".."));
            string built = Path.Combine(root, "011_PimeroService", Path.GetFileName(Path.GetDirectoryName(bin)), Path.GetFileName(bin), app);
            string dir = Path.Combine(DataDir, app + "_" + port); // one copy a server, so that one's web.config leaves the other's alone
            Copy(built, dir);
            if (prepare != null)
                prepare(dir);
            WebServer.Server server = new WebServer.Server(port, virtualDir, dir);
            string error = null;
            server.OnServerError += (s, e) => error = e.m_Message + " " + e.m_Exception;
            server.Start();
            if (error != null)
                throw new Exception(error);
            servers.Add(server);
            return server.RootUrl;
        }

        /// <summary>Serves a copy of the app whose web.config holds a Firebird admin password that the server refuses.</summary>
        public string ServeWithRefusedRootPassword(string app, string virtualDir, int port)
        {
            return Serve(app, virtualDir, port, dir =>
            {
                string config = Path.Combine(dir, "web.config");
                File.WriteAllText(config, File.ReadAllText(config).Replace("key=\"RootPassword\" value=\"masterkey\"", "key=\"RootPassword\" value=\"other\""));
            });
        }

        internal static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string sub in Directory.GetDirectories(from))
                Copy(sub, Path.Combine(to, Path.GetFileName(sub)));
        }

        /// <summary>Posts the fields to the page and reads its answer (UTF-16, as the apps write).</summary>
        public static string Post(string url, NameValueCollection fields)
        {
            using (WebClient wc = new WebClient())
            {
                return Encoding.Unicode.GetString(wc.UploadValues(url, fields));
            }
        }

        public static string Get(string url)
        {
            using (WebClient wc = new WebClient())
            {
                return Encoding.Unicode.GetString(wc.DownloadData(url));
            }
        }

        public object Scalar(string sql, params object[] values)
        {
            using (FbConnection con = new FbConnection("User=SYSDBA;Password=masterkey;DataSource=127.0.0.1;Charset=UTF8;Database=" + Path.Combine(DataDir, App.LoginSession.DbName)))
            {
                con.Open();
                using (FbCommand cmd = new FbCommand(sql, con))
                {
                    for (int i = 0; i < values.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i, values[i]);
                    return cmd.ExecuteScalar();
                }
            }
        }

        public void Dispose()
        {
            foreach (WebServer.Server server in servers)
                server.Stop();
            try
            {
                string alias = App.LoginSession != null ? App.LoginSession.DbName : null;
                if (alias == null)
                    return;
                string conf = FirebirdServerDataLayer.AliasesPath;
                File.WriteAllLines(conf, File.ReadAllLines(conf).Where(l => l != alias + " = " + Path.Combine(DataDir, alias)).ToArray());
                App.DisconnectDatabase();
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase("User=SYSDBA;Password=masterkey;DataSource=127.0.0.1;Database=" + Path.Combine(DataDir, alias));
            }
            finally
            {
                foreach (string file in placed)
                    File.Delete(file);
                Directory.Delete(DataDir, true);
            }
        }
    }
}
