/*
 * Holds backup settings whose setters raise PropertyChanged only when a value actually changes,
 * and stores the whole object in a file with BinaryFormatter. Save detaches event subscribers
 * before serializing and reattaches them afterwards, so listeners are not written into the file.
 * Load restricts deserialization to ServerConfig through a private binder and, on any failure,
 * logs the error and returns an instance with default values.
 */
using System;
namespace BLL.Config
{
    #region ServerConfig

    [Serializable()]
    public class ServerConfig : System.ComponentModel.INotifyPropertyChanged
    {
        private bool doBackups = true;
        public bool DoBackups
        {
            get
            {
                return doBackups;
            }
            set
            {
                // Assigning the current value returns early, so no change event fires for a no-op
                // assignment; the other setters follow the same pattern.
                if (doBackups == value)
                {
                    return;
                }
                doBackups = value;
                FirePropertyChanged("DoBackups");
            }
        }

        /// <summary>
        /// Default path is App.DataDir followed by a Backup subfolder, joined with a literal
        /// backslash.
        /// </summary>
        private string backupDir = App.DataDir + "\\Backup";
        public string BackupDir
        {
            get
            {
                return backupDir;
            }
            set
            {
                if (backupDir == value)
                {
                    return;
                }
                backupDir = value;
                FirePropertyChanged("BackupDir");
            }
        }

        private int backupInterval = 120;
        public int BackupInterval
        {
            get
            {
                return backupInterval;
            }
            set
            {
                if (backupInterval == value)
                {
                    return;
                }
                backupInterval = value;
                FirePropertyChanged("BackupInterval");
            }
        }

        private int backupGenerations = 50;
        public int BackupGenerations
        {
            get
            {
                return backupGenerations;
            }
            set
            {
                if (backupGenerations == value)
                {
                    return;
                }
                backupGenerations = value;
                FirePropertyChanged("BackupGenerations");
            }
        }

        /// <summary>
        /// Starts at zero; unlike the other settings it has no explicit default.
        /// </summary>
        private int backupCount;
        public int BackupCount
        {
            get
            {
                return backupCount;
            }
            set
            {
                if (backupCount == value)
                {
                    return;
                }
                backupCount = value;
                FirePropertyChanged("BackupCount");
            }
        }


        #region persistence

        public void Save(string path)
        {
            try
            {
                // Subscribers are held aside and the event cleared so BinaryFormatter does not try
                // to serialize the listening objects along with the settings.
                System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
                PropertyChanged = null;
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // FileMode.Create overwrites an existing file, and FileShare.None keeps other
                // handles off it while writing.
                System.IO.Stream stream = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                formatter.Serialize(stream, this);
                stream.Close();
                PropertyChanged = handler;
            }
            catch (System.Exception e)
            {
                // Failures are only traced; the caller receives no indication that the file was
                // not written.
                Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error);
            }
        }

        public static ServerConfig Load(string path)
        {
            ServerConfig result = null;

            try
            {
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The binder rejects every type name except ServerConfig.
                formatter.Binder = new ServerConfigBinder();
                System.IO.Stream stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                result = (ServerConfig)formatter.Deserialize(stream);
                stream.Close();
                return result;
            }
            catch (System.Exception e)
            {
                Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.FailureAudit, "Unable to load local configuration.");
                // Any exception yields a fresh instance with default values, so callers never
                // receive null.
                return new ServerConfig();
            }
        }

        private sealed class ServerConfigBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the full type name is compared; assemblyName is ignored.
                if (typeName == typeof(ServerConfig).FullName)
                {
                    return typeof(ServerConfig);
                }
                // This aborts deserialization, which Load catches and turns into default settings.
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in configuration file.");
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        private void FirePropertyChanged(string property)
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot cause a null reference.
            System.ComponentModel.PropertyChangedEventHandler q = PropertyChanged;

            if (q != null)
            {
                q(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion
}
