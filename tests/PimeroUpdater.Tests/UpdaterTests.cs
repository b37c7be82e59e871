/*
 * Migrates a 5.1 data folder with the updater program and then reads it as the client starting up
 * would. The test builds a standalone database under a temporary profile tree and stores a
 * contact, a local setting and an old dock layout in it. It renames the database alias in the
 * session file to the old version's name, runs PimeroUpdater.exe with XDG_CONFIG_HOME on that
 * tree, and reloads App from the 5.5 folder. The finally block removes the copied program files,
 * the alias lines and both possible database files.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BLL;
using BLL.Config;
using BLL.Utilities;
using DAL;
using DevExpress.Xpo;
using Xunit;

namespace PimeroUpdater.Tests
{
    public class UpdaterTests
    {
        static readonly string bin = Path.GetDirectoryName(typeof(UpdaterTests).Assembly.Location);

        [Fact]
        public void MigratesA51DataFolderThatTheClientThenReads()
        {
            // the user data as in a profile, <users>/<user name>/<roaming>: the updater finds each user's folder so
            string root = Path.Combine("/tmp", "updtest_" + Guid.NewGuid().ToString("N"));
            string config = Path.Combine(root, Environment.UserName, "config");
            string oldDir = Path.Combine(config, "talbelio", "Pimero", "5.1");
            // The old and new folders differ only in their version folder, and both exist before
            // the updater runs.
            string newDir = Path.Combine(config, "talbelio", "Pimero", "5.5");
            Directory.CreateDirectory(oldDir);
            Directory.CreateDirectory(newDir);
            // chmod -R 777 gives every account read, write and execute rights on the whole tree,
            // so processes running as another account can use it.
            Process.Start("chmod", "-R 777 " + root).WaitForExit();
            // Install starts AliasHelper.exe from the program's folder, here the test runner's
            List<string> placed = new List<string>();
            // Every DLL of the test output and AliasHelper.exe are copied beside
            // Application.StartupPath, skipping files whose names begin with xunit. Only targets
            // that did not exist before go into placed, so cleanup deletes just the files this
            // test added.
            foreach (string file in Directory.GetFiles(bin, "*.dll").Concat(new[] { Path.Combine(bin, "AliasHelper.exe") }))
            {
                string target = Path.Combine(System.Windows.Forms.Application.StartupPath, Path.GetFileName(file));
                if (Path.GetFileName(file).StartsWith("xunit"))
                    continue;
                if (!File.Exists(target))
                    placed.Add(target);
                File.Copy(file, target, true);
            }
            // Both aliases stay null until the session has been read; finally uses newAlias to
            // decide whether aliases and databases need cleaning up.
            string oldAlias = null, newAlias = null;
            try
            {
                // the older version's data: the setup's own database with a contact in the public folder
                Assert.True(Install.CreateNewData(Install.GartarelInstallationTypes.Standalone, oldDir, "net-secret", false,
                    8081, 8083, "127.0.0.1", 8084, false, 8085, false));
                Session session = App.Instance.GetAppSession();
                FolderContactItem contact = new FolderContactItem(session) { Firstname = "Olga", Lastname = "Oldversion" };
                contact.Folders.Add(App.Instance.GetPublicContactFolder(session));
                contact.Save();
                // the client keeps its local settings beside
                LocalConfig settings = App.Instance.CurrentLocalConfig;
                settings.SyncIntervall = 7;
                settings.Save(Path.Combine(App.Instance.GetLocalSettingsPath(), "localConfig"));
                // and a dock layout of before 5.3, which the update drops
                File.WriteAllText(Path.Combine(App.Instance.GetLocalUserSettingsPath(null), "dockManager_ModuleContacts.xml"), "<XtraSerializer />");
                // The database is disconnected before its session file and aliases are rewritten,
                // so the updater can open it itself.
                App.DisconnectDatabase();
                // 5.1 named its database after its own version: the old session gets an alias of its own
                LoginSession old = LoginSession.ReadSessionFromFile(Path.Combine(oldDir, "session"));
                newAlias = old.DbName;
                // Example: a database name containing _55. becomes the same name with _51.; the
                // aliases line maps that old name to the file in the 5.1 folder, which still
                // carries the new name.
                oldAlias = newAlias.Replace("_55.", "_51.");
                File.AppendAllText(FirebirdServerDataLayer.AliasesPath, oldAlias + " = " + Path.Combine(oldDir, newAlias) + "\n");
                // Both name fields of the session are set to the old alias before the session is
                // written back in place.
                old.DbName = old.Sf_DbName = oldAlias;
                old.WriteSessionNew(Path.Combine(oldDir, "session"));

                var info = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "PimeroUpdater.exe") + "\" \"" + bin + "\"") { UseShellExecute = false };
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                info.EnvironmentVariables["XDG_CONFIG_HOME"] = config;
                Process updater = Process.Start(info);
                // The updater gets 90 s; if it hangs, it is killed first so the assertion fails
                // without leaving a process behind.
                bool exited = updater.WaitForExit(90000);
                if (!exited)
                    updater.Kill();
                Assert.True(exited);

                // the client's start: App from the new version's session file
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                App.DataDirMode = App.DataDirModes.WindowsUser;
                App.ReloadLoginSession();
                Assert.NotNull(App.Instance);
                session = App.Instance.GetAppSession();
                ContactFolder contacts = App.Instance.GetPublicContactFolder(session);
                var read = App.Instance.GetContacts(session, new ReadOnlyCollection<string>(new List<string> { contacts.OidString }));
                Assert.Equal("Olga", read.Cast<FolderContactItem>().Single(c => c.Lastname == "Oldversion").Firstname);
                Assert.Equal(7, App.Instance.CurrentLocalConfig.SyncIntervall);
                // The pre-5.3 layout must be gone from the new user settings folder but still
                // present under the 5.1 folder's Default settings.
                Assert.False(File.Exists(Path.Combine(App.Instance.GetLocalUserSettingsPath(null), "dockManager_ModuleContacts.xml")));
                Assert.True(File.Exists(Path.Combine(oldDir, "Local user settings", "Default", "dockManager_ModuleContacts.xml")));
            }
            finally
            {
                App.DisconnectDatabase();
                if (newAlias != null)
                {
                    string conf = FirebirdServerDataLayer.AliasesPath;
                    // Only the old alias line and the new alias's lines for either folder are
                    // dropped; all other entries of the aliases file are kept.
                    File.WriteAllLines(conf, File.ReadAllLines(conf).Where(l => !l.StartsWith(oldAlias + " = ") &&
                        l != newAlias + " = " + Path.Combine(oldDir, newAlias) && l != newAlias + " = " + Path.Combine(newDir, newAlias)).ToArray());
                    // Pools are cleared first so that no pooled connection still holds a database
                    // file when it is dropped; only the files that exist are dropped.
                    FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
                    foreach (string db in new[] { Path.Combine(oldDir, newAlias), Path.Combine(newDir, newAlias) })
                        if (File.Exists(db))
                            FirebirdSql.Data.FirebirdClient.FbConnection.DropDatabase("User=SYSDBA;Password=masterkey;DataSource=127.0.0.1;Database=" + db);
                }
                foreach (string file in placed)
                    File.Delete(file);
                Directory.Delete(root, true);
            }
        }
    }
}
