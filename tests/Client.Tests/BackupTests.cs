/*
 * Drives one scheduled backup through the real main window and checks its results: the config is
 * set so a backup is due, the window is shown and its messages pumped until gbak's log says it has
 * finished, then the copied data folder, the database backup's size and the saved backup count are
 * checked. A second check runs two backup ticks directly to see that the second one returns while
 * the first is still copying.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BLL;
using BLL.Config;
using Xunit;

namespace Client.Tests
{
    [Collection("client")]
    public class BackupTests
    {
        [Fact]
        public void TheWindowBacksUpTheDataAndDatabaseWhenDueAndCountsIt()
        {
            if (App.Instance.GetActingUser(App.Instance.GetAppSession()) == null)
                ClientTests.LogInAs("zoe", "pw");
            LocalConfig config = App.Instance.CurrentLocalConfig;
            // Starting the count at 3 lets the check below see exactly one backup counted: 3
            // becomes 4.
            config.BackupInterval = 1;
            config.BackupGenerations = 2;
            config.BackupCount = 3;
            // the config's own backup dir, in the data dir; the database's backup is gbak's, started
            // and not waited for: its log ends with the bytes written
            string backup = Path.Combine(config.BackupDir, "Backup_1");
            string log = Path.Combine(backup, Path.GetFileNameWithoutExtension(App.LoginSession.DbName) + ".log");
            try
            {
                using (MainWindow window = new MainWindow())
                {
                    window.Show();
                    DateTime end = DateTime.Now.AddSeconds(90);
                    // Pumping messages lets the window's timer fire; the loop stops at gbak's
                    // final line or after 90 seconds.
                    while (DateTime.Now < end && !(File.Exists(log) && File.ReadAllText(log).TrimEnd().EndsWith("bytes written")))
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }
                    window.Close();
                }
                Assert.True(Directory.Exists(Path.Combine(backup, "Local user settings")), "the data dir's folders are in the backup");
                Assert.True(File.Exists(log), "gbak wrote the database's backup");
                // The log's last line must give the .fbk file's size; for example, a 20480-byte
                // file needs " 20480 bytes written".
                Assert.EndsWith(" " + new FileInfo(Path.ChangeExtension(log, ".fbk")).Length + " bytes written", File.ReadAllText(log).TrimEnd());
                // The count is reloaded from the saved file, so this checks what was written to
                // disk and not only the config object in memory.
                Assert.Equal(4, LocalConfig.Load(Path.Combine(App.Instance.GetLocalSettingsPath(), "localConfig")).BackupCount);

                // a tick while a backup still copies the data dir: the tick starts no backup over it
                Assert.True(Server.Tests.BackupTicks.SecondReturnsWhileTheFirstCopies(App.DataDir, new Backups().BackupWhenDue),
                    "the second tick started a backup while the first one still ran");
            }
            finally
            {
                // Backups are turned off in the shared config even when an assertion fails.
                config.DoBackups = false;
            }
        }
    }
}
