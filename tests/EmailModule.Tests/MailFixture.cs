/*
 * Sets up, once for all tests of the mail collection, a standalone database in a new folder under
 * /tmp with a user logged into it, and removes everything afterwards. The constructor copies the
 * test output's assemblies and helper program into the application's startup folder, runs the
 * installer, then creates and logs in the user. Dispose empties the IMAP test inbox, drops the
 * database, removes its alias line and the copied files, and deletes the folder. A constructor
 * failure runs Dispose itself before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BLL;
using BLL.Utilities;
using DAL;

namespace EmailModule.Tests
{
    /// <summary>
    /// A logged-in client on a new standalone database (made by the setup's own
    /// Install.CreateNewData under /tmp, dropped at the end), so that the module's data goes under
    /// that folder; the mail accounts point at the servers of scripts/mailservers.sh.
    /// </summary>
    public class MailFixture : IDisposable
    {
        /// <summary>
        /// A new GUID per run keeps concurrent or leftover runs from sharing a folder.
        /// </summary>
        public readonly string DataDir = Path.Combine("/tmp", "mailtest_" + Guid.NewGuid().ToString("N"));
        readonly List<string> placed = new List<string>();

        public MailFixture()
        {
            Directory.CreateDirectory(DataDir);
            // Opens the folder to every user, so processes under other accounts can create files
            // in it.
            Process.Start("chmod", "777 " + DataDir).WaitForExit();
            // Install starts AliasHelper.exe from the program's folder, here the runner's.
            string bin = Path.GetDirectoryName(typeof(MailFixture).Assembly.Location);
            string startup = System.Windows.Forms.Application.StartupPath;
            // Every .dll of the test output goes along with the helper program; xUnit's assemblies
            // are left out.
            foreach (string file in Directory.GetFiles(bin, "*.dll").Concat(new[] { Path.Combine(bin, "AliasHelper.exe") }))
            {
                string target = Path.Combine(startup, Path.GetFileName(file));
                if (Path.GetFileName(file).StartsWith("xunit"))
                    continue;
                // Only files that were not there before are recorded, so Dispose deletes these and
                // leaves pre-existing ones in place, though those are overwritten here.
                if (!File.Exists(target))
                    placed.Add(target);
                File.Copy(file, target, true);
            }
            try
            {
                if (!Install.CreateNewData(Install.GartarelInstallationTypes.Standalone, DataDir, "admin-secret", false,
                        8081, 8083, "127.0.0.1", 8084, false, 8085, false))
                    throw new Exception("Install.CreateNewData failed");
                // the client's user, logged in as the client does before it loads the module
                DevExpress.Xpo.Session session = App.Instance.GetAppSession();
                User user = new User(session);
                user.Login = "mailer";
                user.Password = "mail-secret";
                user.FirstName = "Mail";
                user.LastName = "User";
                user.Save();
                App.Instance.Login("mailer", "mail-secret");
            }
            catch
            {
                // An object whose constructor throws is never handed out, so nothing else could
                // dispose it.
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            // Read before disconnecting; null when no login happened, and then the database steps
            // are skipped.
            string alias = App.LoginSession != null ? App.LoginSession.DbName : null;
            try
            {
                // Inside the try, so a failure here still lets the finally clean up.
                EmptyInbox("test2");
                if (alias != null)
                {
                    App.DisconnectDatabase();
                    string db = Path.Combine(DataDir, alias);
                    if (File.Exists(db))
                    {
                        // Pooled connections would keep the database file open, and the drop needs
                        // it unused.
                        FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
                        FirebirdSql.Data.FirebirdClient.FbConnection.DropDatabase(
                            "User=SYSDBA;Password=masterkey;DataSource=127.0.0.1;Database=" + db);
                    }
                }
            }
            finally
            {
                if (alias != null)
                {
                    string conf = FirebirdServerDataLayer.AliasesPath;
                    // Keeps every line of the aliases file except those naming this alias under
                    // this run's folder.
                    File.WriteAllLines(conf, File.ReadAllLines(conf).Where(l => !l.StartsWith(alias + " = " + DataDir)).ToArray());
                }
                foreach (string file in placed)
                    File.Delete(file);
                Directory.Delete(DataDir, true);
            }
        }

        /// <summary>The IMAP user's mails go again (the POP3 user's went when they were fetched).</summary>
        static void EmptyInbox(string user)
        {
            using (Rebex.Net.Imap imap = new Rebex.Net.Imap())
            {
                imap.Connect("127.0.0.1", 143);
                imap.Login(user, user);
                imap.SelectFolder("INBOX");
                Rebex.Net.ImapMessageSet set = new Rebex.Net.ImapMessageSet();
                foreach (Rebex.Net.ImapMessageInfo m in imap.GetMessageList(Rebex.Net.ImapListFields.UniqueId))
                    set.Add(m.UniqueId);
                // Nothing is deleted for an empty inbox; otherwise Purge expunges the messages
                // just flagged.
                if (set.Count > 0)
                {
                    imap.DeleteMessage(set);
                    imap.Purge();
                }
                imap.Disconnect();
            }
        }
    }
}
