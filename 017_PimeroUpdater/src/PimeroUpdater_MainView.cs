/*
 * Migrates the data of an earlier installed version into the 5.5 folder layout as soon as the form
 * appears, then closes the form. MainView_Shown calls excecute_user_update, which uses
 * FindLatestUserData to pick the newest version folder that holds a session file. Versions below
 * 4.6 are refused with a message, 5.5 counts as already done, and anything in between is migrated
 * for every user profile by the two-argument overload, after which the license key registry value
 * is carried over. excecute_server_update applies the same version rules to the machine-wide
 * server data and then calls InstallService to register the service and start the server admin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PimeroUpdater.Properties;
using BLL;
using BLL.Config;
using BLL.Utilities;
using System.Threading;
using System.IO;
using System.Diagnostics;
using BLL.Trace;
using System.Globalization;

namespace PimeroUpdater
{
   public partial class PimeroUpdater_MainView : Form
   {
      public PimeroUpdater_MainView()
      {
         InitializeComponent();
      }

      private void labelControl1_DoubleClick(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// Runs the user migration on the UI thread, with the label showing the save message. Any
      /// exception is traced and shown in a message box. The form is closed on both success and
      /// failure, and closing the main form ends Application.Run in Program.Main.
      /// </summary>
      private void MainView_Shown(object sender, EventArgs e)
      {
         try
         {
            DateTime next = DateTime.Now + new TimeSpan(0, 0, 1);
            next = DateTime.Now + new TimeSpan(0, 0, 1);
            labelControl1.Text = Strings.SAVE_USER_DATA_MSG;

            excecute_user_update();

            // Keeps pumping window messages until at least one second has passed since the start,
            // so a quick migration still leaves the message visible briefly.
            while (DateTime.Now < next)
            {
               Application.DoEvents();
            }
         }
         catch (Exception ex)
         {
            Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);

            MessageBox.Show(this, ex.Message, "Pimero Update Error");
         }
         this.Close();
      }

      /// <summary>
      /// Migrates the machine-wide server data under CommonApplicationData. Returns false only when
      /// the found version is too old to import, and true otherwise, including when no earlier data
      /// exists.
      /// </summary>
      bool excecute_server_update()
      {
         decimal previousVersion;
         string prevDir = FindLatestServerData(out previousVersion);
         if (prevDir != null)
         {
            // Versions are parsed with en-US, so "4.6" reads as four point six whatever the system
            // locale is; for example 4.5 lands here and is refused, while 4.6 passes on.
            if (previousVersion < Decimal.Parse("4.6", new CultureInfo("en-US")))
            {
               // A culture name containing "de", such as "de-DE" or "de-AT", gets a Yes/No dialog
               // that can open a help page chosen by version (versions below 3.1 get a different
               // page); every other culture sees only the plain message.
               string culture = System.Threading.Thread.CurrentThread.CurrentCulture.ToString().Contains("de") ? "DE" : "EN";
               if (culture == "DE")
               {
                  string url = "von2009R3bis2009R5.html";
                  if (previousVersion < Decimal.Parse("3.1", new CultureInfo("en-US")))
                  {
                     url = "2007R6.html";
                  }

                  DialogResult result = MessageBox.Show(this, Strings.NO_IMPORT, "Pimero",
                     MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                  if (result == System.Windows.Forms.DialogResult.Yes)
                  {
                     Process.Start("http://www.product-help.example/knowledgebase/files/" + url);
                  }
               }
               else
               {
                  MessageBox.Show(this, Strings.NO_IMPORT, "Pimero");
               }

               return false;
            }
            else if (previousVersion == Decimal.Parse("5.5", new CultureInfo("en-US")))
            {
               // Data already at 5.5 needs no import, only the service install and the admin
               // start.
               InstallService();

               return true;
            }
            else
            {
               Tracer.WriteLine("Update Server Data from version " + previousVersion, Tracer.MessageTypes.Trace);

               // The old session, server config and local config are all read before anything is
               // written, because the new data is built from their password, ports and backup
               // settings.
               LoginSession prevSession = LoginSession.ReadSessionFromFile(Path.Combine(prevDir, "session"));
               ServerConfig oldServerConfig = ServerConfig.Load(Path.Combine(prevDir, "Server settings\\serverConfig"));
               LocalConfig oldLocalConfig = LocalConfig.Load(Path.Combine(prevDir, "Local settings\\localConfig"));

               string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "talbelio\\Pimero");
               string targetPath = Path.Combine(appData, "5.5");

               // Creates fresh server data in the 5.5 folder using the old network password and
               // the old server and chat ports; 8084 and 8085 are the same values that the sync
               // ports below default to.
               Install.CreateNewData(Install.GartarelInstallationTypes.Server, targetPath, prevSession.NetworkPassword,
                  true, oldLocalConfig.ServerPort, oldLocalConfig.ServerChatPort, null, 8084, true, 8085, true);

               Install.ImportServerDatabase(prevDir, previousVersion);

               App.Instance.RegisterAllXPObjectTypes();

               // The folder is created so that the later Save of serverConfig has somewhere to
               // write.
               if (!Directory.Exists(Path.Combine(targetPath, "Server settings")))
               {
                  Directory.CreateDirectory(Path.Combine(targetPath, "Server settings"));
               }

               ServerConfig newServerConfig = ServerConfig.Load(Path.Combine(targetPath, "Server settings\\serverConfig"));
               // Backup paths follow the version: with previousVersion 5.1, "D:\Backup\5.1"
               // becomes "D:\Backup\5.5", and every occurrence of the version text is replaced.
               newServerConfig.BackupDir = oldServerConfig.BackupDir.Replace(previousVersion.ToString(new CultureInfo("en-US")), "5.5");
               newServerConfig.BackupCount = oldServerConfig.BackupCount;
               newServerConfig.BackupGenerations = oldServerConfig.BackupGenerations;
               newServerConfig.BackupInterval = oldServerConfig.BackupInterval;
               newServerConfig.DoBackups = oldServerConfig.DoBackups;
               newServerConfig.Save(targetPath + "\\Server settings\\serverConfig");

               //Update ServerAdmin Local_Config_File
               LocalConfig newLocalConfig = LocalConfig.Load(Path.Combine(targetPath, "Local settings\\localConfig"));
               newLocalConfig.BackupDir = oldLocalConfig.BackupDir.Replace(previousVersion.ToString(new CultureInfo("en-US")), "5.5");
               newLocalConfig.BackupCount = oldLocalConfig.BackupCount;
               newLocalConfig.BackupGenerations = oldLocalConfig.BackupGenerations;
               newLocalConfig.BackupInterval = oldLocalConfig.BackupInterval;
               // configFileVersion shows which services the old config could hold. Below 54, sync
               // is switched on at 8084; below 55, Google sync is switched on at 8085. Newer files
               // keep their own flag and port, so a version-54 file keeps its sync settings but
               // has Google sync switched on.
               if (oldLocalConfig.configFileVersion < 54)
               {
                  //Server personal edition had no sync service, so activate sync server of PE
                  newLocalConfig.EnableSyncService = true;
                  newLocalConfig.ServerSyncServicePort = 8084;
               }
               else
               {
                  newLocalConfig.EnableSyncService = oldLocalConfig.EnableSyncService;
                  newLocalConfig.ServerSyncServicePort = oldLocalConfig.ServerSyncServicePort;
               }
               if (oldLocalConfig.configFileVersion < 55)
               {
                  //Server professionalledition had no Google-sync service, so activate sync server of PE
                  newLocalConfig.EnableGoogleSyncService = true;
                  newLocalConfig.ServerGoogleSyncServicePort = 8085;
               }
               else
               {
                  newLocalConfig.EnableGoogleSyncService = oldLocalConfig.EnableGoogleSyncService;
                  newLocalConfig.ServerGoogleSyncServicePort = oldLocalConfig.ServerGoogleSyncServicePort;
               }

               newLocalConfig.DoBackups = oldLocalConfig.DoBackups;
               newLocalConfig.Save(targetPath + "\\Local settings\\localConfig");

               InstallService();
            }
         }

         return true;
      }

      /// <summary>
      /// Acts only when Install's registration check returns true. It installs the service from
      /// Program.appDirService, then starts the server admin from Program.appDirServerAdmin, and
      /// for each step it updates the label and pumps events for at least one second. An error
      /// handed back through startServiceError is thrown to the caller after both steps.
      /// </summary>
      void InstallService()
      {
         Exception startServiceError = null;
         if (Install.GartarelServiceRegistered(ref startServiceError))
         {
            labelControl1.Text = Strings.START_SERVICE_MSG;
            DateTime next = DateTime.Now + new TimeSpan(0, 0, 1);

            string serviceExecutable = "";
            Install.InstallService(ref serviceExecutable, Program.appDirService);

            while (DateTime.Now < next)
            {
               Application.DoEvents();
            }

            if (serviceExecutable == null)
            {
               serviceExecutable = "";
            }

            labelControl1.Text = Strings.START_ADMIN_MSG;
            next = DateTime.Now + new TimeSpan(0, 0, 1);

            serviceExecutable = "";
            Install.StartServerAdmin(ref startServiceError, Program.appDirServerAdmin);

            while (DateTime.Now < next)
            {
               Application.DoEvents();
            }

            if (serviceExecutable == null)
            {
               serviceExecutable = "";
            }
         }


         if (startServiceError != null)
         {
            throw startServiceError;
         }
      }

      /// <summary>
      /// Probes 5.5 first, so a machine that is already migrated reports 5.5. Otherwise the first
      /// entry of Constants.PrevShortVersions whose folder has a session file wins, which means the
      /// order of that list decides which old version gets imported. Returns null with version 0
      /// when nothing is found.
      /// </summary>
      private string FindLatestServerData(out decimal prev_version)
      {
         string serverBase = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "talbelio\\Pimero");

         string dir = ServerDataPresent(serverBase, "5.5", out prev_version);
         if (dir != "")
            return dir;

         foreach (string prevVersion in Constants.PrevShortVersions)
         {
            dir = ServerDataPresent(serverBase, prevVersion, out prev_version);
            if (dir != "")
               return dir;
         }

         prev_version = 0;

         return null;
      }

      /// <summary>
      /// A version counts as present only when its folder holds a session file. In that case the
      /// folder path is returned; otherwise the result is an empty string and prev_version stays 0.
      /// </summary>
      private static string ServerDataPresent(string serverBase, string version, out decimal prev_version)
      {
         prev_version = 0;

         string p = Path.Combine(serverBase, version);
         if (Directory.Exists(p))
         {
            string session = Path.Combine(p, "session");
            if (File.Exists(session))
            {
               // The folder name is parsed with en-US, so "5.1" becomes 5.1 regardless of locale.
               prev_version = Decimal.Parse(version, new CultureInfo("en-US"));

               return p;
            }
         }

         return "";
      }

      /// <summary>
      /// Follows the same version rules as the server path: versions below 4.6 are refused with a
      /// return of false, and 5.5 is skipped. For any other version, every profile's copy of that
      /// version is migrated.
      /// </summary>
      bool excecute_user_update()
      {
         decimal previousVersion;
         string prevDir = FindLatestUserData(out previousVersion);

         if (prevDir != null)
         {
            if (previousVersion < Decimal.Parse("4.6", new CultureInfo("en-US")))
            {
               string culture = System.Threading.Thread.CurrentThread.CurrentCulture.ToString().Contains("de") ? "DE" : "EN";
               if (culture == "DE")
               {
                  string url = "von2009R3bis2009R5.html";
                  if (previousVersion < Decimal.Parse("3.1", new CultureInfo("en-US")))
                  {
                     url = "2007R6.html";
                  }

                  DialogResult result = MessageBox.Show(this, Strings.NO_IMPORT, "Pimero",
                     MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                  if (result == System.Windows.Forms.DialogResult.Yes)
                  {
                     Process.Start("http://www.product-help.example/knowledgebase/files/" + url);
                  }
               }
               else
               {
                  MessageBox.Show(this, Strings.NO_IMPORT, "Pimero");
               }

               return false;
            }
            else if (previousVersion == Decimal.Parse("5.5", new CultureInfo("en-US")))
            {
               //Already updated
               return true;
            }
            else
            {
               Tracer.WriteLine("Update User Data from version " + previousVersion, Tracer.MessageTypes.Trace);

               // en-US formatting turns 5.1 back into "5.1", the form used in both the profile
               // folder names and the registry path.
               string versionShort = previousVersion.ToString(new CultureInfo("en-US"));

               // The version was found in the current user's folder, but this step collects the
               // same version's folder from every profile, so each user who has data gets
               // migrated.
               List<string> prevDirs = GetUserAppDataDirectories(versionShort);
               foreach (var sourceDir in prevDirs)
               {
                  excecute_user_update(sourceDir, previousVersion);
               }

               try
               {
                  // The license key is copied from the old version's registry key to the 5.5 key
                  // only if a value exists. Any exception here is traced and does not stop the
                  // migration.
                  object licenseKey = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Talbelio\Pimero\" + versionShort + @"\Pimero"
                      , "Key", null);
                  if (licenseKey != null)
                  {
                     Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\talbelio\Pimero\5.5\Pimero", "Key",
                         licenseKey);
                  }
               }
               catch (Exception ex5)
               {
                  Tracer.WriteLine(ex5.ToString(), Tracer.MessageTypes.Error);
               }
            }
         }

         return true;
      }

      /// <summary>
      /// Migrates one profile folder. It copies the folder to the 5.5 path, creates new data there
      /// (Client when the old config synced with a server, Standalone otherwise), imports the old
      /// database, applies version-specific fixes, and finally writes the session and local config
      /// from the old values.
      /// </summary>
      void excecute_user_update(string sourceDir, decimal oldVersion)
      {
         string versionOriginal = oldVersion.ToString(new CultureInfo("en-US"));
         // Derives the target by text replacement, for example "...\5.1" becomes "...\5.5".
         string targetDir = sourceDir.Replace(versionOriginal, "5.5");

         Tracer.WriteLine("Update User Data from " + sourceDir + " to " + targetDir, Tracer.MessageTypes.Trace);

         LoginSession oldLoginSession = LoginSession.ReadSessionFromFile(sourceDir + "\\session");
         LocalConfig oldLocalConfig = LocalConfig.Load(sourceDir + "\\Local settings\\localConfig");

         // The old session and config were read before this copy and before the new data is
         // created, so their values come from the source folder rather than the rewritten target.
         Install.copyDirectory(sourceDir, targetDir, false);

         //Update Local_Config_File
         Install.CreateNewData(oldLocalConfig.SyncWithServer ?
            Install.GartarelInstallationTypes.Client :
            Install.GartarelInstallationTypes.Standalone, targetDir, oldLoginSession.NetworkPassword,
            true, oldLocalConfig.ServerPort, oldLocalConfig.ServerChatPort, oldLocalConfig.ServerAddress,
            8084, false, 8085, false);

         Install.ImportClientDatabase(sourceDir, oldVersion);

         App.Instance.RegisterAllXPObjectTypes();

         // Callers pass only 4.6 or newer, so this branch runs for exactly 4.6. Version 5.1 has
         // its own step, and other versions get no step here.
         if (oldVersion <= Decimal.Parse("4.6", new CultureInfo("en-US")))
         {
            update_user_files_from_46(targetDir, oldLoginSession, oldLocalConfig);
         }
         else if (oldVersion == Decimal.Parse("5.1", new CultureInfo("en-US")))
         {
            update_user_files_from_51(targetDir, oldLoginSession, oldLocalConfig);
         }

         // Versions 4.6 and 5.1 also get the layout cleanup when the running build is 5.3 or
         // later; versions 5.3 and above skip it.
         if (oldVersion < Decimal.Parse("5.3", new CultureInfo("en-US")) && Constants.ShortVersionDecimal >= Decimal.Parse("5.3", new CultureInfo("en-US")))
         {
            update_user_files_older_53(targetDir, oldLoginSession, oldLocalConfig);
         }

         //update session
         {
            // These values go through the shared BLL.App session and App.Instance config after any
            // version-specific step, so they become the final contents of the session and
            // localConfig files in targetDir.
            BLL.App.LoginSession.AutoUserLogin = oldLoginSession.AutoUserLogin;
            BLL.App.LoginSession.UserId = oldLoginSession.UserId;
            BLL.App.LoginSession.UserPassword = oldLoginSession.UserPassword;
            BLL.App.LoginSession.WriteSessionNew(Path.Combine(targetDir, "session"));
         }
         {
            App.Instance.CurrentLocalConfig.AllowEmail = oldLocalConfig.AllowEmail;
            App.Instance.CurrentLocalConfig.AllowRssRead = oldLocalConfig.AllowRssRead;
            App.Instance.CurrentLocalConfig.AllowSocial = oldLocalConfig.AllowSocial;
            App.Instance.CurrentLocalConfig.BackupCount = oldLocalConfig.BackupCount;
            // The backup path is remapped the same way as the target folder, with every occurrence
            // of the old version text replaced by "5.5".
            App.Instance.CurrentLocalConfig.BackupDir = oldLocalConfig.BackupDir.Replace(versionOriginal, "5.5");
            App.Instance.CurrentLocalConfig.BackupGenerations = oldLocalConfig.BackupGenerations;
            App.Instance.CurrentLocalConfig.BackupInterval = oldLocalConfig.BackupInterval;
            App.Instance.CurrentLocalConfig.DoBackups = oldLocalConfig.DoBackups;
            App.Instance.CurrentLocalConfig.SyncIntervall = oldLocalConfig.SyncIntervall;
            App.Instance.CurrentLocalConfig.Save(Path.Combine(targetDir, "Local settings\\localConfig"));
         }
      }

      /// <summary>
      /// Deletes list.pim and listup.pim at any depth under targetDir. It then carries the login
      /// flags, user credentials, backup settings and sync settings into the session and config
      /// files now in targetDir. The backup path replacement here is fixed to the text "4.6".
      /// </summary>
      private void update_user_files_from_46(string targetDir, LoginSession oldLoginSession, LocalConfig oldLocalConfig)
      {
         //no automatic sync files exist
         string[] files = Directory.GetFiles(targetDir, "list.pim", SearchOption.AllDirectories);
         foreach (var file in files)
         {
            File.Delete(file);
         }

         files = Directory.GetFiles(targetDir, "listup.pim", SearchOption.AllDirectories);
         foreach (var file in files)
         {
            File.Delete(file);
         }

         //update session
         {
            LoginSession newLoginSession = LoginSession.ReadSessionFromFile(targetDir + "\\session");
            newLoginSession.AutoNetworkLogin = oldLoginSession.AutoNetworkLogin;
            newLoginSession.AutoUserLogin = oldLoginSession.AutoUserLogin;
            newLoginSession.UserId = oldLoginSession.UserId;
            newLoginSession.UserPassword = oldLoginSession.UserPassword;
            newLoginSession.WriteSessionNew(Path.Combine(targetDir, "session"));
         }
         {
            LocalConfig newLocalConfig = LocalConfig.Load(targetDir + "\\Local settings\\localConfig");
            newLocalConfig.BackupCount = oldLocalConfig.BackupCount;
            newLocalConfig.BackupDir = oldLocalConfig.BackupDir.Replace("4.6", "5.5");
            newLocalConfig.BackupGenerations = oldLocalConfig.BackupGenerations;
            newLocalConfig.BackupInterval = oldLocalConfig.BackupInterval;
            newLocalConfig.DoBackups = oldLocalConfig.DoBackups;
            newLocalConfig.SyncIntervall = oldLocalConfig.SyncIntervall;
            newLocalConfig.SyncWithServer = oldLocalConfig.SyncWithServer;
            newLocalConfig.Save(targetDir + "\\Local settings\\localConfig");
         }
      }

      /// <summary>
      /// Does the same session and config carry-over as the 4.6 step, but deletes no files and
      /// replaces "5.1" in the backup path.
      /// </summary>
      void update_user_files_from_51(string targetDir, LoginSession oldLoginSession, LocalConfig oldLocalConfig)
      {
         //update session
         {
            LoginSession newLoginSession = LoginSession.ReadSessionFromFile(targetDir + "\\session");
            newLoginSession.AutoNetworkLogin = oldLoginSession.AutoNetworkLogin;
            newLoginSession.AutoUserLogin = oldLoginSession.AutoUserLogin;
            newLoginSession.UserId = oldLoginSession.UserId;
            newLoginSession.UserPassword = oldLoginSession.UserPassword;
            newLoginSession.WriteSessionNew(Path.Combine(targetDir, "session"));
         }
         {
            LocalConfig newLocalConfig = LocalConfig.Load(targetDir + "\\Local settings\\localConfig");
            newLocalConfig.BackupCount = oldLocalConfig.BackupCount;
            newLocalConfig.BackupDir = oldLocalConfig.BackupDir.Replace("5.1", "5.5");
            newLocalConfig.BackupGenerations = oldLocalConfig.BackupGenerations;
            newLocalConfig.BackupInterval = oldLocalConfig.BackupInterval;
            newLocalConfig.DoBackups = oldLocalConfig.DoBackups;
            newLocalConfig.SyncIntervall = oldLocalConfig.SyncIntervall;
            newLocalConfig.SyncWithServer = oldLocalConfig.SyncWithServer;
            newLocalConfig.Save(targetDir + "\\Local settings\\localConfig");
         }
      }

      /// <summary>
      /// Deletes six dockManager layout files from each direct subfolder of "Local user settings".
      /// A missing folder or a failed delete is traced and ends the cleanup without failing the
      /// migration.
      /// </summary>
      void update_user_files_older_53(string targetDir, LoginSession oldLoginSession, LocalConfig oldLocalConfig)
      {
         //5.3 Bug where sidebar control was not displayed because the setup is based on 5.3 bugged control
         try
         {
            string localUserSettingsFolder = Path.Combine(targetDir, "Local user settings");
            string[] dirs = Directory.GetDirectories(localUserSettingsFolder, "*", SearchOption.TopDirectoryOnly);
            foreach (var dir in dirs)
            {
               if (File.Exists(Path.Combine(dir, "dockManager_ModuleContacts.xml")))
               {
                  File.Delete(Path.Combine(dir, "dockManager_ModuleContacts.xml"));
               }

               if (File.Exists(Path.Combine(dir, "dockManager_ModuleTasks.xml")))
               {
                  File.Delete(Path.Combine(dir, "dockManager_ModuleTasks.xml"));
               }

               if (File.Exists(Path.Combine(dir, "dockManager_ModuleToday.xml")))
               {
                  File.Delete(Path.Combine(dir, "dockManager_ModuleToday.xml"));
               }

               if (File.Exists(Path.Combine(dir, "dockManager_xtraTabPageCalendar.xml")))
               {
                  File.Delete(Path.Combine(dir, "dockManager_xtraTabPageCalendar.xml"));
               }

               if (File.Exists(Path.Combine(dir, "dockManager_ModuleEmail.xml")))
               {
                  File.Delete(Path.Combine(dir, "dockManager_ModuleEmail.xml"));
               }

               if (File.Exists(Path.Combine(dir, "dockManager_ModuleNotes.xml")))
               {
                  File.Delete(Path.Combine(dir, "dockManager_ModuleNotes.xml"));
               }
            }
         }
         catch (Exception ex)
         {
            Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
         }
      }

      static List<string> GetUserAppDataDirectories(string version)
      {
         List<string> result = new List<string>();

         string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "talbelio\\Pimero\\" + version);
         string currentUserName = Environment.UserName;
         // IndexOf finds the first occurrence of the user name. If the name does not occur in the
         // path, IndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
         string appDataParent = appData.Substring(0, appData.IndexOf(currentUserName));
         // The +1 skips the backslash that follows the user name.
         string appDataRest = appData.Substring(appData.IndexOf(currentUserName) + currentUserName.Length + 1);
         string appDataCommon = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "talbelio\\Pimero\\" + version);

         string[] userDirs = Directory.GetDirectories(appDataParent, "*");

         foreach (var userDir in userDirs)
         {
            var dir = Path.Combine(userDir, appDataRest);
            if (Directory.Exists(dir) && dir != appDataCommon)
            {
               string session = Path.Combine(dir, "session");
               if (File.Exists(session))
               {
                  result.Add(dir);
               }
            }
         }

         return result;
      }

      /// <summary>
      /// Works like FindLatestServerData, but searches under the current user's ApplicationData
      /// folder.
      /// </summary>
      private string FindLatestUserData(out decimal prev_version)
      {
         string userBase = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "talbelio\\Pimero");

         string dir = UserDataPresent(userBase, "5.5", out prev_version);
         if (dir != "")
            return dir;

         foreach (string prevVersion in Constants.PrevShortVersions)
         {
            dir = UserDataPresent(userBase, prevVersion, out prev_version);
            if (dir != "")
               return dir;
         }

         prev_version = 0;

         return null;
      }

      /// <summary>
      /// Applies the same session-file rule as ServerDataPresent.
      /// </summary>
      static private string UserDataPresent(string userBase, string version, out decimal prev_version)
      {
         prev_version = 0;

         string p = Path.Combine(userBase, version);
         if (Directory.Exists(p))
         {
            string session = Path.Combine(p, "session");
            if (File.Exists(session))
            {
               prev_version = Decimal.Parse(version, new CultureInfo("en-US"));

               return p;
            }
         }

         return "";
      }
   }
}
