using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.Xpo;

namespace BLL.Config
{
    /// <summary>
    /// The session file in the data dir: which database the programs open, with which users, and
    /// the network password that the sync service and the server admin check. Written with
    /// BinaryFormatter like LocalConfig.
    /// </summary>
    [Serializable]
    public class LoginSession
    {
        public App.DatabaseModes DbMode = App.DatabaseModes.FirebirdServerDB;
        public string DbName;
        public string DbUserLogin;
        public string DbUserPassword;
        public string NetworkPassword;
        public string Sf_DbName;
        public string Sf_User;
        public string Sf_Password;
        public string DbConnectionString;
        public string SfConnectionString;
        public bool AutoNetworkLogin;
        public bool AutoUserLogin;
        /// <summary>
        /// OID of the user logged in automatically, with UserPassword.
        /// </summary>
        public string UserId;
        public string UserPassword;

        /// <summary>
        /// Writes this session to path, creating its folder.
        /// </summary>
        public void WriteSessionNew(string path)
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            using (FileStream fs = new FileStream(path, FileMode.Create))
                new BinaryFormatter().Serialize(fs, this);
        }

        /// <summary>
        /// Writes the session with networkPassword as its network password (setup).
        /// </summary>
        public void WriteSessionFile(Session session, string path, string networkPassword)
        {
            NetworkPassword = networkPassword;
            WriteSessionNew(path);
        }

        /// <summary>
        /// Reads a session file; null when there is none or it can't be read.
        /// </summary>
        public static LoginSession ReadSessionFromFile(string path)
        {
            try
            {
                if (!File.Exists(path))
                    return null;
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    return (LoginSession)new BinaryFormatter().Deserialize(fs);
            }
            catch (Exception e)
            {
                Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Can't read session file " + path);
                return null;
            }
        }
    }
}
