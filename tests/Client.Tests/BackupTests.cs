using System;
using System.IO;
using System.Linq;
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
            string dir = Path.Combine(Path.GetTempPath(), "clientbackup_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            System.Diagnostics.Process.Start("chmod", "777 " + dir).WaitForExit();
            config.BackupDir = dir;
            config.BackupInterval = 1;
            config.BackupGenerations = 2;
            config.BackupCount = 3;
            try
            {
                using (MainWindow window = new MainWindow())
                {
                    window.Show();
                    string backup = Path.Combine(dir, "Backup_1");
                    DateTime end = DateTime.Now.AddSeconds(90);
                    while (DateTime.Now < end && !(Directory.Exists(backup) && Directory.GetFiles(backup, "*.fdb").Concat(Directory.GetFiles(backup, "*.FDB")).Any(f => new FileInfo(f).Length > 0)))
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }
                    window.Close();
                    Assert.True(File.Exists(Path.Combine(backup, "session")), "the data dir's files are in the backup");
                    Assert.Contains(Path.GetFileName(App.LoginSession.DbName), Directory.GetFiles(backup).Select(Path.GetFileName), StringComparer.OrdinalIgnoreCase);
                }
                Assert.Equal(4, LocalConfig.Load(Path.Combine(App.Instance.GetLocalSettingsPath(), "localConfig")).BackupCount);
            }
            finally
            {
                config.DoBackups = false;
                Directory.Delete(dir, true);
            }
        }
    }
}
