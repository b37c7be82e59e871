/*
 * Holds per-machine client settings and stores them as a binary-serialized file. These settings
 * cover the server address and ports, sync and backup options, and feature switches. Each setter
 * ignores a value equal to the current one and raises PropertyChanged otherwise, so listeners only
 * see real changes. Save detaches those listeners while writing and then reattaches them. Load
 * always returns an instance, falling back to defaults when the file is missing or unreadable. It
 * always passes that instance through CheckUpdateConfig, which upgrades older settings by
 * comparing configFileVersion against flattened version numbers.
 */
using System;
using System.Linq;
using BLL.Config;
using BLL;
using BLL.Trace;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;


namespace BLL.Config
{
    /// <summary>
    /// BinaryFormatter requires this attribute, and it writes every instance field, including the
    /// delegate behind PropertyChanged.
    /// </summary>
    [Serializable]
    public class LocalConfig : INotifyPropertyChanged
    {

        public LocalConfig()
        {
            // Removing the dot from "5.5" gives "55", which parses to 55. A new instance therefore
            // already carries the current version, and CheckUpdateConfig applies no migration to
            // it. BinaryFormatter does not run this constructor when deserializing, so a loaded
            // object keeps the version stored in its file.
            configFileVersion = int.Parse("5.5".Replace(".", ""));
        }

        private string serverAddress;
        private int serverPort = 8081;
        private int serverChatPort = 8083;
        private int serverSyncServicePort = 8084;
        private bool enableSyncService;
        private int serverGoogleSyncServicePort = 8085;
        private bool enableGoogleSyncService;
        private bool syncWithServer;

        private int syncIntervall = 2;
        private bool doBackups = true;
        /// <summary>
        /// The default path is built from App.DataDir; the BackupDir getter falls back to this same
        /// path.
        /// </summary>
        private string backupDir = App.DataDir + "\\Backup";
        private int backupInterval = 60; //minutes
        private int backupGenerations = 24;
        private int backupCount;
        /// <summary>
        /// CheckUpdateConfig compares this flattened version against thresholds; for example, 53
        /// means the "5.3" upgrade has already been applied.
        /// </summary>
        public int configFileVersion;
        private bool allowRssRead = true;
        private bool allowSocial;
        private bool allowEmail =true;

        public string ServerAddress
        {
            get { return serverAddress; }
            set { 
                // This equality guard appears in every setter: assigning the current value returns
                // early and raises no event.
                if(serverAddress==value) return;
                serverAddress = value;
                FirePropertyChanged("ServerAddress");
            }
        }

        public int ServerPort
        {
            get { return serverPort; }
            set {
                if(serverPort==value)return;
                serverPort = value; 
                FirePropertyChanged("ServerPort");
            }
        }

        public int ServerChatPort {
            get { return serverChatPort; }
            set {
                if (serverChatPort == value) return;
                serverChatPort = value;
                FirePropertyChanged("ServerChatPort");
            }
        }

        public int ServerSyncServicePort {
            get { return serverSyncServicePort; }
            set {
                if (serverSyncServicePort == value) return;
                serverSyncServicePort = value;
                FirePropertyChanged("ServerSyncServicePort");
            }
        }

        public bool EnableSyncService {
            get { return enableSyncService; }
            set {
                if (enableSyncService == value)
                    return;
                enableSyncService = value;
                FirePropertyChanged("EnableSyncService");
            }
        }

        public int ServerGoogleSyncServicePort {
            get { return serverGoogleSyncServicePort; }
            set {
                if (serverGoogleSyncServicePort == value) return;
                serverGoogleSyncServicePort = value;
                FirePropertyChanged("ServerGoogleSyncServicePort");
            }
        }

        public bool EnableGoogleSyncService {
            get { return enableGoogleSyncService; }
            set {
                if (enableGoogleSyncService == value)
                    return;
                enableGoogleSyncService = value;
                FirePropertyChanged("EnableGoogleSyncService");
            }
        }


        public bool SyncWithServer
        {
            get { return syncWithServer; }
            set {
                if (syncWithServer == value) 
                    return;
                syncWithServer = value;
                FirePropertyChanged("SyncWithServer");
            }
        }

        /// <summary>
        /// Minutes
        /// </summary>
        public int SyncIntervall
        {
            get { return syncIntervall; }
            set {
                if(syncIntervall==value)return;
                syncIntervall = value;
                FirePropertyChanged("SyncIntervall");
            }
        }

        public bool DoBackups
        {
            get { return doBackups; }
            set {
                if(doBackups==value)return;
                doBackups = value;
                FirePropertyChanged("DoBackups");
            }
        }

        public string BackupDir
        {
            get { 
                // The getter replaces any stored path containing "_tmp_" with the default backup
                // path. The field is updated without raising PropertyChanged, so the replacement
                // is only written to disk on the next Save.
                if(backupDir.Contains("_tmp_"))  backupDir = App.DataDir + "\\Backup";
                return backupDir; 
            }
            set {
                if(backupDir==value)return;
                backupDir = value;
                FirePropertyChanged("BackupDir");
            }
        }

        public int BackupInterval
        {
            get { return backupInterval; }
            set {
                if(backupInterval==value)return;
                backupInterval = value;
                FirePropertyChanged("BackupInterval");
            }
        }

        public int BackupGenerations
        {
            get { return backupGenerations; }
            set {
                if(backupGenerations==value)return;
                backupGenerations = value;
                FirePropertyChanged("BackupGenerations");
            }
        }

        public int BackupCount
        {
            get { return backupCount; }
            set {
                if(backupCount==value)return;
                backupCount = value;
                FirePropertyChanged("BackupCount");
            }
        }

        private void FirePropertyChanged(string property)
        {
            // When nobody is subscribed the event is null, and the call does nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public bool AllowRssRead {
            get { return allowRssRead; }
            set {
                if(allowRssRead==value)return;
                allowRssRead = value;
                FirePropertyChanged("AllowRssRead");
            }
        }

        public bool AllowSocial
        {
            get { return allowSocial; }
            set {
                if(allowSocial==value)return;
                allowSocial = value;
                FirePropertyChanged("AllowSocial");
            }
        }

        public bool AllowEmail {
            get { return allowEmail; }
            set {
                if(allowEmail==value)return;
                allowEmail=value;
                FirePropertyChanged("AllowEmail");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        public void Save(string path)
        {
            // The handler is kept here so it can be restored after writing.
            PropertyChangedEventHandler saveHandler = this.PropertyChanged;
            // BinaryFormatter would otherwise serialize the event's delegate along with every
            // subscriber it references. A non-serializable subscriber would make Serialize throw,
            // and serializable ones would end up in the file.
            this.PropertyChanged = null; //unhook for serialisation
            try
            {
                IFormatter formatter = new BinaryFormatter();
                // FileMode.Create truncates an existing file, and FileShare.None blocks other
                // handles while the file is being written.
                using (Stream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    formatter.Serialize(stream, this);
                }
            }
            finally
            {
                // This runs even when serialization throws, so subscribers are never left
                // detached.
                this.PropertyChanged = saveHandler; //rehook
            }
        }

        public static LocalConfig Load(string path)
        {
            LocalConfig myConfig = null;
            try{
                // A missing file is not treated as an error: defaults are returned and nothing is
                // logged.
                if (!File.Exists(path))
                {
                    myConfig = new LocalConfig();
                    CheckUpdateConfig(myConfig);
                    return myConfig;
                }

                IFormatter formatter = new BinaryFormatter();
                using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // If the stream holds some other type, the cast throws, and the catch below
                    // handles it.
                    myConfig = (LocalConfig)formatter.Deserialize(stream);
                }
                CheckUpdateConfig(myConfig);
                return myConfig;
            }
            catch(Exception ex)
            {
                // Any failure here is logged as a failure audit and replaced by defaults. That
                // includes an inaccessible path, corrupt data and a wrong type, so callers never
                // receive null from Load.
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.FailureAudit, "Unable to load local configuration.");
                myConfig = new LocalConfig();
                CheckUpdateConfig(myConfig);
                return myConfig;
            }
        }
        /// <summary>
        /// The migrations run in ascending order, and each block applies when the stored version is
        /// below its threshold. A file at 54 skips the first two blocks, turns on Google sync with
        /// port 8085 and is then stamped 55. A file at 52 runs all three blocks.
        /// </summary>
        private static void CheckUpdateConfig(LocalConfig loadedConfig)
        {
            // A chat port of zero is treated as unset and restored to 8083. This goes through the
            // property, so PropertyChanged would fire, though a freshly loaded or created instance
            // has no subscribers yet.
            if (loadedConfig.ServerChatPort == 0)
                loadedConfig.ServerChatPort = 8083;

            #region config file
            if (loadedConfig.configFileVersion < int.Parse("5.3".Replace(".", "")))
            {
                // The intermediate stamp of 53 is overwritten at the end, so it does not affect
                // which of the later blocks run.
                loadedConfig.configFileVersion = int.Parse("5.3".Replace(".", ""));
                // These fields are written directly rather than through the setters, so the
                // migration raises no events.
                loadedConfig.allowEmail = true;
                loadedConfig.allowRssRead = true;
                loadedConfig.allowSocial = false;
            }
            if (loadedConfig.configFileVersion < 54) {
                // Older files get the sync service switched on and its port reset, even if the
                // user had set something else.
                loadedConfig.enableSyncService = true;
                loadedConfig.serverSyncServicePort = 8084;
            }
            if (loadedConfig.configFileVersion < 55) {
                loadedConfig.enableGoogleSyncService = true;
                loadedConfig.serverGoogleSyncServicePort = 8085;
            }
            // The current version is stamped unconditionally, so the next Save records that these
            // migrations are done and they are not repeated.
            loadedConfig.configFileVersion = int.Parse("5.5".Replace(".", ""));
            #endregion
        }
    }
}
