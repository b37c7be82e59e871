using System;
using System.IO;
using System.Timers;
using BLL;
using BLL.Config;

namespace Client
{
    /// <summary>
    /// The client's timed backups of its data and database, from its local config, as the
    /// server's service makes its own: checked every 30 s, a backup when the interval has passed.
    /// </summary>
    public class Backups
    {
        readonly Timer timer = new Timer(30 * 1000);
        DateTime lastBackup;
        // held while a backup runs, so a tick that comes before it ends starts no second one
        readonly object backupRunning = new object();

        public Backups()
        {
            timer.Elapsed += delegate { BackupWhenDue(); };
        }

        public void Start() { timer.Start(); }

        public void Stop() { timer.Stop(); }

        public void BackupWhenDue()
        {
            if (!System.Threading.Monitor.TryEnter(backupRunning))
                return;
            try
            {
                LocalConfig config = App.Instance.CurrentLocalConfig;
                if (lastBackup + TimeSpan.FromMinutes(config.BackupInterval) <= DateTime.Now && config.DoBackups)
                {
                    config.BackupCount = App.Instance.CreateFullBackup(config.BackupDir, config.BackupCount, config.BackupGenerations);
                    lastBackup = DateTime.Now;
                    config.Save(Path.Combine(App.Instance.GetLocalSettingsPath(), "localConfig")); // the increased backup count
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(backupRunning);
            }
        }
    }
}
