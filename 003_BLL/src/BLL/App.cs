/*
 * Holds the process-wide application state: where data lives, which login session and database are
 * in use, the shared XPO session and the user who is logged in. The static `Instance` getter
 * builds everything on first use, in this order: it checks the session and server, repairs
 * database users and paths, creates the data layer and XPO session, then fills the suggestion
 * lists. Most other members take a Session and build XPO criteria over folders and their items.
 * The rights-based variants read the per-right folder lists that `Login` loads into
 * `folderAccessMatrix`, so they return null until someone has logged in. Seeding methods add
 * default categories, folders and phone number types only when missing. `DisconnectDatabase` tears
 * the state down so that the next `Instance` access rebuilds it, and `CreateFullBackup` copies the
 * data folder and database into rotating slots.
 */
namespace BLL {
	using DevExpress.Data.Filtering;
	using System;
	using System.Resources;
	using System.Collections.ObjectModel;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Diagnostics;
	using DevExpress.XtraEditors;
	using System.IO;
	using SFConvert;
	using System.Drawing;
	using System.ComponentModel;
	using DevExpress.Xpo;
	using BLL.Config;

	/// <summary>
	/// The constructor is private, so the only way to obtain an App is the static `Instance`
	/// getter; all the static members work without one.
	/// </summary>
	public class App {
		/// <summary>
		/// Chooses the base folder that the `DataDir` getter derives the data directory from;
		/// changing it through `DataDirMode` clears the cached directory.
		/// </summary>
		public enum DataDirModes { StartupPath, WindowsUser, CommonUser, WebRoot }
		public enum DatabaseModes { AccessFileDB, FirebirdServerDB }
		/// <summary>
		/// The integer values 0 to 3 of these members are the keys of `folderAccessMatrix`; the
		/// rights queries below cast a member with (int) to pick the matching folder id list.
		/// </summary>
		public enum AccessRightTypes { Read, Create, Write, Delete }
		/// <summary>
		/// A member's position plus one is the OID that `CreatePhoneNumberTypes` gives the matching
		/// row. Its name with underscores turned into spaces is that row's TypeName_EN. For
		/// example, Home_Fax has value 7, so its row has OID 8 and the name "Home Fax".
		/// </summary>
		public enum PhoneNumerTypes {
			Business_Phone,
			Business_Phone_2,
			Business_Mobile_Phone,
			Business_Fax,
			Home_Phone,
			Home_Phone_2,
			Home_Mobile_Phone,
			Home_Fax,
			Car_Phone,
			Pager,
			Skype,
		}

		/// <summary>
		/// Maps (int)AccessRightTypes to the OID strings of the folders the acting user holds that
		/// right on. It is filled by `LoadFolderAccessMatrix` during `Login` and stays null before
		/// the first `Login`.
		/// </summary>
		private Dictionary<int, List<string>> folderAccessMatrix;
		private static string webRoot;
		private static string encryptedNetPwd;
		/// <summary>
		/// Set once per App by `CreateDataLayer` inside `Instance`. `DataInfo`,
		/// `LoadFolderAccessMatrix` and the backup code all read it.
		/// </summary>
		private global::DAL.DataLayer dataLayer;
		/// <summary>
		/// Starts as the Access file mode. `Instance` overwrites it with the login session's
		/// DbMode, writing the field directly rather than through the guarded setter.
		/// </summary>
		private static DatabaseModes databaseMode = DatabaseModes.AccessFileDB;
		private static DataDirModes dataDirMode = DataDirModes.WindowsUser;
		/// <summary>
		/// Stamped right after the object is created, before any checks run, so a failed
		/// initialisation discards its time together with the object.
		/// </summary>
		public DateTime InitializationTime;

		/// <summary>
		/// Cache behind the `DataDir` getter, where null means recompute. The `DataDirMode` setter
		/// and `DisconnectDatabase` clear it. `SetDataDirManually` and `set_dataDir` overwrite it,
		/// and that value stays until one of those clears it.
		/// </summary>
		private static string dataDir = null;
		public static string WebRoot { get { return webRoot; } set { webRoot = value; } }
		public global::DAL.DataLayer DataLayer { get { return dataLayer; } }
		public static App.DatabaseModes DatabaseMode {
			get { return databaseMode; }
			// Setting the current value is always accepted, even after initialisation. A different
			// value throws once an App exists, because the data layer and XPO session were already
			// built for the old mode.
			set {
				if (value == databaseMode) {
					return;
				}

				if (app != null) {
					throw (new Exception("Can't switch database mode while app is initialized."));
				}

				databaseMode = value;
			}
		}

		public static DataDirModes DataDirMode {
			get { return dataDirMode; }
			// The cache is cleared even when the same mode is assigned again, so this also
			// discards any directory set by `SetDataDirManually`.
			set {
				// recalculate DataDir
				dataDir = null;
				dataDirMode = value;
			}
		}

		public static string DataDir {
			// Computes the directory once and caches it in `dataDir`. The directory is created
			// when missing. On any exception the error is traced and whatever value `dataDir` held
			// at that moment is returned.
			get {
				try {
					if (dataDir == null) {
						switch (DataDirMode) {
							case DataDirModes.StartupPath:
								// In StartupPath mode the versioned subfolder of the executable's
								// folder is used as is; the later climb-and-append step skips this
								// mode.
								dataDir = Path.Combine(Application.StartupPath, "5.5");
								break;
							case DataDirModes.WindowsUser:
								dataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
								dataDir = Path.Combine(dataDir, "talbelio\\Pimero\\5.5");
								break;
							case DataDirModes.CommonUser:
								dataDir = Application.CommonAppDataPath;
								break;
							case DataDirModes.WebRoot:
								dataDir = webRoot;
								break;
							default:
								dataDir = Application.StartupPath;
								break;
						}

						// WebRoot mode appends a "data" subfolder. If webRoot is null,
						// Path.Combine throws, the catch traces it, and null is returned; nothing
						// is cached, so the next read tries again.
						if (dataDirMode == DataDirModes.WebRoot) {
							dataDir = Path.Combine(dataDir, "data");
						}
						else if (DataDirMode != DataDirModes.StartupPath) {
							// WindowsUser and CommonUser climb three levels up from the computed
							// folder and then append the same three-part subpath. For a base of
							// A\B\C\D the climb ends at A and the result is A plus the subpath. In
							// WindowsUser mode that returns to the same folder the switch
							// produced.
							dataDir = Directory.GetParent(dataDir).Parent.Parent.FullName;
							dataDir = Path.Combine(dataDir, "talbelio\\Pimero\\5.5");
						}

						if (!Directory.Exists(dataDir)) {
							Directory.CreateDirectory(dataDir);
						}
					}
				} catch (Exception e) {
					// The message includes the partly computed `dataDir`, which can be null or an
					// intermediate path depending on which step threw.
					Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Can't locate data directory: " + dataDir);
				}
				return dataDir;
			}
		}
		public static void SetDataDirManually(string p_dataDir) {
			dataDir = p_dataDir;
		}
		public static string DataFileName { get { if (DataDirMode == App.DataDirModes.WebRoot) { return "PimeroData"; } else { return "PimeroData"; } } }
		public static string DataFileExtension { get { return "mdb"; } }
		/// <summary>
		/// For example, with a data directory of D the result is D\ plus the data file name plus
		/// ".mdb". `CreateDataLayer` passes this path to the Access data layer.
		/// </summary>
		public static string DataPath { get { return DataDir + "\\" + DataFileName + "." + DataFileExtension; } }
		public static string OpenExtFilePath { get { return DataDir + "\\ExtFile"; } }
		public static string LicenseDir { get { return DataDir + "\\Licenses"; } }
		public static string MessageDir { get { return DataDir + "\\Messages"; } }
		public static string SyncMLServerDir { get { return DataDir + "\\SyncMLServer"; } }
		public static string SyncMLPDAServerDir { get { return DataDir + "\\SyncMLPDAServer"; } }

		/// <summary>
		/// Despite its name, this returns the path of an XML file inside the data directory, not a
		/// folder.
		/// </summary>
		public static string HolidaysLocalFileDir { get { return DataDir + "\\holidays2009.xml"; } }
		public static string HolidaysRemoteHost { get { return "http://www.pim-product.example"; } }
		/// <summary>
		/// Reads `dataLayer`, so it only works after `Instance` has built the data layer; on an App
		/// without one the connection string call fails.
		/// </summary>
		public string DataInfo {
			get {
				string msg = "";
				msg += "DatabaseMode:" + DatabaseMode
					+ " \n- Credetials from directory '" + DataDir + "'"
					+ "\n- ConnStr (user): '" + dataLayer.GetUserConnectionString_UTF8() + "'";
				return msg;
			}
		}
		public static string HolidaysRemoteFile { get { return "download/holidays2009_free.xml"; } }
		public static Uri SplashScreenURI_DE { get { return new Uri("http://www.pim-product.example/splashScreen/splash_image_free.jpg"); } }
		public static Uri SplashScreenURI_EN { get { return new Uri("http://www.pim-product.example/en/splashScreen/splash_image_free.jpg"); } }
		public static string SplashScreenLocalFile { get { return DataDir + "\\splash_image.jpg"; } }

		public static void set_dataDir(string s) {
			dataDir = s;
		}

		/// <summary>
		/// The language parameter is the first two characters of the current thread culture's name;
		/// for example, "de-DE" adds "&amp;language=de".
		/// </summary>
		public static String ClickURL {
			get {
				String pars = "http://www.pim-product.example/fromProgram.php?version=5.5";
				pars += "&type=free";
				
				String language = System.Threading.Thread.CurrentThread.CurrentCulture.ToString().Substring(0, 2);
				pars += "&language=" + language;
					
				return pars;
			}
		}

		/// <summary>
		/// Built the same way as `ClickURL`: version, type and the two-letter culture prefix
		/// appended to a different page.
		/// </summary>
		public static String StartURL {
			get {
				String pars = "http://www.pim-product.example/checkForUpdate.php?version=5.5";
				pars += "&type=free";
				
				String language = System.Threading.Thread.CurrentThread.CurrentCulture.ToString().Substring(0, 2);
				pars += "&language=" + language;
						
				return pars;
			}
		}

		/// <summary>
		/// Both helpers go through the `LoginSession` getter, so the first call may read the
		/// session file from the data directory.
		/// </summary>
		public static string GetDefaultConnectionString() {
			return LoginSession.DbConnectionString;
		}
		public static string GetSfConnectionString() {
			return LoginSession.SfConnectionString;
		}

		/// <summary>
		/// Chooses the data layer class by DbMode. The Access variant is given `DataPath`, an empty
		/// user and the network password. The Firebird variant is given the session's database
		/// name, login and password. A DbMode outside these two leaves the result null.
		/// </summary>
		private static global::DAL.DataLayer CreateDataLayer(BLL.Config.LoginSession loginSession) {
			global::DAL.DataLayer dl = null;
			if (loginSession.DbMode == DatabaseModes.AccessFileDB) {
				dl = new BLL.DAL.AccessFileDataLayer();
				dl.SetUserCredentials(DataPath, "", loginSession.NetworkPassword);
			} else if (loginSession.DbMode == DatabaseModes.FirebirdServerDB) {
				dl = new global::DAL.FirebirdServerDataLayer();
				dl.SetUserCredentials(loginSession.DbName, loginSession.DbUserLogin, loginSession.DbUserPassword);
			}
			return dl;
		}

		/// <summary>
		/// Returns DataDir\Local user settings\&lt;user OID&gt;, or the "Default" folder when user
		/// is null, creating both levels when missing. Any IO failure is traced and null is
		/// returned, so callers must handle null.
		/// </summary>
		public string GetLocalUserSettingsPath(User user) {
			try {
				string path = Path.Combine(DataDir, "Local user settings");
				if (!Directory.Exists(path)) {
					Directory.CreateDirectory(path);
				}

				string dirName = "Default";
				if (user != null) {
					dirName = user.OID.ToString();
				}

				string localUserSettingsPath = Path.Combine(path, dirName);
				if (!Directory.Exists(localUserSettingsPath)) {
					Directory.CreateDirectory(localUserSettingsPath);
				}

				return localUserSettingsPath;

			} catch (Exception e) {
				Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Unable to find or create path for local user settings in " + DataDir);
			}
			return null;
		}

		/// <summary>
		/// Same pattern as the per-user path without the user level: DataDir\Local settings,
		/// created on demand, or null after a traced failure.
		/// </summary>
		public string GetLocalSettingsPath() {
			try {
				string path = Path.Combine(DataDir, "Local settings");
				if (!Directory.Exists(path)) {
					Directory.CreateDirectory(path);
				}

				return path;
			} catch (Exception e) {
				Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Unable to find or create path for local setting in " + DataDir);
			}
			return null;
		}

		/// <summary>
		/// The single instance. It is null before the first successful `Instance` call, after a
		/// failed one, and after `DisconnectDatabase`.
		/// </summary>
		private static App app;

		private App() {
		}

		/// <summary>
		/// Builds the App lazily. Every failure path sets `app` back to null and returns null, so
		/// callers must check the result, and each later access repeats the whole sequence. The
		/// login session must already hold a network password, and in WebRoot mode `WebRoot` must
		/// be set beforehand.
		/// </summary>
		public static App Instance {
			get {
				if (app == null) {
					try {
						// Assigned before initialisation so that re-entrant calls made during it,
						// such as `LoadMruDictionary` calling App.Instance, receive this object
						// instead of starting a second build.
						app = new App();
						app.InitializationTime = DateTime.Now;

						if (LoginSession == null || string.IsNullOrEmpty(LoginSession.NetworkPassword)) {
							throw (new Exception("No login session or empty network password in login session."));
						}
						if (dataDirMode == DataDirModes.WebRoot && string.IsNullOrEmpty(webRoot)) {
							throw (new Exception("webroot not defined"));
						}

						// The server wait runs in every database mode, including the Access file
						// mode, so an unreachable server blocks initialisation either way.
						bool success = global::DAL.FirebirdServerDataLayer.WaitForDatabaseServer();
						if (!success) {
							Trace.Tracer.WriteLine("App::Instance -> Firebird Server not ready. No App Init.", Trace.Tracer.MessageTypes.Error);
							// Only WindowsUser mode shows a dialog; the other modes, such as a web
							// root host, only trace the failure.
							if (dataDirMode == DataDirModes.WindowsUser) {
								XtraMessageBox.Show("Could not connect to Firebird database server. Please make sure that the server is installed and running.");
							}
							app = null;
							return null;
						}

						// Must run before `CreateDataLayer`, because it may rewrite DbName in the
						// login session, and that name feeds the data layer's credentials and the
						// connection strings.
						CheckDatabaseUserAndPath(loginSession);

						app.dataLayer = CreateDataLayer(loginSession);
						databaseMode = LoginSession.DbMode;
						string defaultConnectionString = GetDefaultConnectionString();

						// The connection string is cleared and a data layer is installed as the
						// XPO default. AutoCreateOption.DatabaseAndSchema lets XPO create a
						// missing database and missing tables on first access.
						XpoDefault.ConnectionString = null;
						XpoDefault.DataLayer = XpoDefault.GetDataLayer(defaultConnectionString, DevExpress.Xpo.DB.AutoCreateOption.DatabaseAndSchema);
						app.appSession = new PimeroSession();
						// With ReloadObject, a version conflict on read reloads the object from
						// the database, and no optimistic locking check is applied on save.
						app.appSession.OptimisticLockingReadBehavior = OptimisticLockingReadBehavior.ReloadObject;
						app.appSession.LockingOption = LockingOption.None;
						app.LoadMruDictionary();
					} catch (Exception e) {
						Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Cannot initialize application.");
						// a half-built App is not handed out; the next call tries again
						app = null;
					}
				}
				return app;
			}
		}

		/// <summary>
		/// Only acts in Firebird mode. It resolves the database file, adopts the only .fdb file in
		/// the data directory when the named file is missing, and creates database users that
		/// cannot connect. All failures are traced and swallowed, so `Instance` continues either
		/// way.
		/// </summary>
		private static void CheckDatabaseUserAndPath(BLL.Config.LoginSession loginSession) {
			try {
				if (loginSession.DbMode != DatabaseModes.FirebirdServerDB) {
					return;
				}

				string dbname = loginSession.DbName;
				// A relative name is resolved against DataDir; for example, "x.fdb" becomes
				// DataDir\x.fdb before the existence check.
				if (!Path.IsPathRooted(dbname)) {
					string fulldbname = Path.Combine(DataDir, loginSession.DbName);
					dbname = fulldbname;
				}
                if (!System.IO.File.Exists(dbname)) {
                    string[] filenames = Directory.GetFiles(DataDir, "*.fdb");
					// Only an unambiguous match is adopted. With no .fdb file, or with two or
					// more, the session stays unchanged and the connection check below runs with
					// the original name.
					if (filenames.Length == 1) {
						// So, wir haben sehr wahrschenlich eine Dateiname-Uneinstimmung vor uns
						string newFirebirdDatabaseName = Path.GetFileName(filenames[0]);
						string newdbpath = Path.Combine(DataDir, newFirebirdDatabaseName);
						loginSession.DbName = newdbpath;
						loginSession.Sf_DbName = newdbpath;
						string pth = System.IO.Path.Combine(DataDir, "session");
						// The corrected names are written back to the session file so that later
						// starts use them without repeating the search.
						loginSession.WriteSessionNew(pth);
					}
				}

				// und jetzt die Datenbank-Prüfen
				global::DAL.FirebirdServerDataLayer fbdl = new global::DAL.FirebirdServerDataLayer();
				fbdl.SetUserCredentials(loginSession.DbName, loginSession.DbUserLogin, loginSession.DbUserPassword);
				string cnstring = fbdl.GetUserConnectionString_UTF8();
				// A failed connection is taken to mean the user is missing: it is created and
				// added to the role, on the session's main database.
				if (!global::DAL.FirebirdServerDataLayer.TryConnect(cnstring)) {
					fbdl.CreateDatabaseUser(loginSession.DbName, loginSession.DbUserLogin, loginSession.DbUserPassword);
					fbdl.AddUserToPimeroRole(loginSession.DbName, loginSession.DbUserLogin);
				}
				cnstring = GetSfConnectionString();
				// The same check for the second credential set, using the Sf_ user and password
				// against Sf_DbName.
				if (!global::DAL.FirebirdServerDataLayer.TryConnect(cnstring)) {
					fbdl.CreateDatabaseUser(loginSession.Sf_DbName, loginSession.Sf_User, loginSession.Sf_Password);
					fbdl.AddUserToPimeroRole(loginSession.Sf_DbName, loginSession.Sf_User);
				}

			} catch (Exception e) {
				Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error);
			}
		}

		/// <summary>
		/// Uses the static `app`, so `Instance` must have succeeded first. Each step returns early
		/// when its records already exist, so calling it again adds nothing. The categories take
		/// their language from the acting user's local config, or the guest config when nobody is
		/// logged in.
		/// </summary>
		public void CreateDefaultEntries() {
			// create phone number types in database if they dont't exist yet
			app.CreatePhoneNumberTypes();
			// create categories in database if they dont't exist yet
			app.CreateDefaultCategories();
			// erstellt defaultfolder sowie publicroot - sofern noch nicht vorhanden
			app.CreatePublicFolders();
		}

		/// <summary>
		/// Passes each persistent type name with its assembly name to the data layer. Everything
		/// runs in one try block, so the first failure leaves the remaining types unregistered and
		/// only traces the error.
		/// </summary>
		public void RegisterAllXPObjectTypes() {
			try {
				dataLayer.RegisterXPObjectType("BLL.Category", "BLL");
				dataLayer.RegisterXPObjectType("BLL.Folder", "BLL");
				dataLayer.RegisterXPObjectType("BLL.ApptFolder", "BLL");
				dataLayer.RegisterXPObjectType("BLL.TaskFolder", "BLL");
				dataLayer.RegisterXPObjectType("BLL.NoteFolder", "BLL");
				dataLayer.RegisterXPObjectType("BLL.ContactFolder", "BLL");
				dataLayer.RegisterXPObjectType("BLL.PhoneNumberType", "BLL");
				dataLayer.RegisterXPObjectType("BLL.User", "BLL");
				dataLayer.RegisterXPObjectType("BLL.Group", "BLL");
				// Names with a null assembly are the link tables of many-to-many associations,
				// which have no class of their own.
				dataLayer.RegisterXPObjectType("UserUsers_GroupGroups", null);
				dataLayer.RegisterXPObjectType("BLL.UserRight", "BLL");
				dataLayer.RegisterXPObjectType("BLL.GroupRight", "BLL");
				dataLayer.RegisterXPObjectType("BLL.FolderApptItem", "BLL");
				dataLayer.RegisterXPObjectType("FolderItemFolderItems_CategoryCategories", null);
				dataLayer.RegisterXPObjectType("BLL.UserApptReminder", "BLL");
				dataLayer.RegisterXPObjectType("FolderApptItemItems_ApptFolderFolders", null);
				dataLayer.RegisterXPObjectType("BLL.FolderTaskItem", "BLL");
				dataLayer.RegisterXPObjectType("BLL.UserTaskReminder", "BLL");
				dataLayer.RegisterXPObjectType("TaskFolderFolders_FolderTaskItemItems", null);
				dataLayer.RegisterXPObjectType("BLL.FolderNoteItem", "BLL");
				dataLayer.RegisterXPObjectType("NoteFolderFolders_FolderNoteItemItems", null);
				dataLayer.RegisterXPObjectType("BLL.FolderContactItem", "BLL");
				dataLayer.RegisterXPObjectType("BLL.PhoneNumber", "BLL");
				dataLayer.RegisterXPObjectType("FolderContactItemItems_ContactFolderFolders", null);
				dataLayer.RegisterXPObjectType("BLL.CustomField", "BLL");
				dataLayer.RegisterXPObjectType("BLL.CustomValue", "BLL");
				dataLayer.RegisterXPObjectType("FolderContactItemContacts_FolderApptItemAppointments", null);
				dataLayer.RegisterXPObjectType("BLL.SyncronizableItem", "BLL");
				dataLayer.RegisterXPObjectType("BLL.FolderRight", "BLL");
				dataLayer.RegisterXPObjectType("BLL.FolderItem", "BLL");
				dataLayer.RegisterXPObjectType("BLL.FolderRecurItem", "BLL");
				dataLayer.RegisterXPObjectType("BLL.UserReminder", "BLL");
				dataLayer.RegisterXPObjectType("BLL.ContactFilter", "BLL");
				
				dataLayer.RegisterXPObjectType("PimeroWeb.ConfigItem", "PimeroWeb");
				
				dataLayer.RegisterXPObjectType("PimeroMobile.MobileDevice", "BLL");
				dataLayer.RegisterXPObjectType("PimeroMobile.MobileItem", "BLL");

			} catch (Exception e) {
				Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error);
			}
		}

		private SkypeWrapper skypeWrapper;

		/// <summary>
		/// Creates the wrapper on first access. If the constructor throws, the error is traced, a
		/// dialog is shown unless `IsWindowsService` is set, and null is returned; the next access
		/// tries again.
		/// </summary>
		public SkypeWrapper SkypeWrapper {
			get {
				try {
					if (skypeWrapper == null) {
						skypeWrapper = new SkypeWrapper();
					}
				} catch (Exception e) {
					Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.FailureAudit, "Skype Manager not found.");
					if (!IsWindowsService) {
						XtraMessageBox.Show(Resources.Strings.ERROR_SKYPE_NOT_INSTALLED, "Pimero - Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				return skypeWrapper;
			}
		}

		// optimizer of data entry fields
		public Dictionary<string, List<string>> mruDict = new Dictionary<string, List<string>>();
		/// <summary>
		/// Called once from `Instance`. It fills `mruDict` with the distinct non-empty values of
		/// contact fields and of task and appointment locations, keyed by editor name. It reads
		/// through App.Instance, which at that point returns the App still being built.
		/// </summary>
		private void LoadMruDictionary() {
			// adresses
			try {
				List<string> mruCompany = new List<string>();
				List<string> mruLanguage = new List<string>();
				List<string> mruDepartment = new List<string>();
				List<string> mruJobTitle = new List<string>();
				List<string> mruCityBusi = new List<string>();
				List<string> mruStateBusy = new List<string>();
				List<string> mruCountryBusi = new List<string>();
				List<string> mruCityPriv = new List<string>();
				List<string> mruStatePriv = new List<string>();
				List<string> mruCountryPriv = new List<string>();
				XPCollection<FolderContactItem> contacts = App.Instance.GetContacts(App.Instance.AppSession);
				foreach (FolderContactItem item in contacts) {
					// The duplicate test is case-sensitive: "Berlin" and "berlin" both end up in
					// the list.
					if (!String.IsNullOrEmpty(item.CompanyName) && !mruCompany.Contains(item.CompanyName)) {
						mruCompany.Add(item.CompanyName);
					}
					if (!String.IsNullOrEmpty(item.Language) && !mruLanguage.Contains(item.Language)) {
						mruLanguage.Add(item.Language);
					}
					if (!String.IsNullOrEmpty(item.Department) && !mruDepartment.Contains(item.Department)) {
						mruDepartment.Add(item.Department);
					}
					if (!String.IsNullOrEmpty(item.JobTitle) && !mruJobTitle.Contains(item.JobTitle)) {
						mruJobTitle.Add(item.JobTitle);
					}
					if (!String.IsNullOrEmpty(item.BusinessAddressCity) && !mruCityBusi.Contains(item.BusinessAddressCity)) {
						mruCityBusi.Add(item.BusinessAddressCity);
					}
					if (!String.IsNullOrEmpty(item.BusinessAddressState) && !mruStateBusy.Contains(item.BusinessAddressState)) {
						mruStateBusy.Add(item.BusinessAddressState);
					}
					if (!String.IsNullOrEmpty(item.BusinessAddressCountry) && !mruCountryBusi.Contains(item.BusinessAddressCountry)) {
						mruCountryBusi.Add(item.BusinessAddressCountry);
					}
					if (!String.IsNullOrEmpty(item.HomeAddressCity) && !mruCityPriv.Contains(item.HomeAddressCity)) {
						mruCityPriv.Add(item.HomeAddressCity);
					}
					if (!String.IsNullOrEmpty(item.HomeAddressState) && !mruStatePriv.Contains(item.HomeAddressState)) {
						mruStatePriv.Add(item.HomeAddressState);
					}
					if (!String.IsNullOrEmpty(item.HomeAddressCountry) && !mruCountryPriv.Contains(item.HomeAddressCountry)) {
						mruCountryPriv.Add(item.HomeAddressCountry);
					}
				}
				// Dictionary.Add throws on an existing key. A second call would fail here; the
				// catch traces it and leaves the already present lists unchanged.
				mruDict.Add("ContactView.mruEditCompany", mruCompany);
				mruDict.Add("ContactView.mruEditLanguage", mruLanguage);
				mruDict.Add("ContactView.mruEditDepartment", mruDepartment);
				mruDict.Add("ContactView.mruEditJobTitle", mruJobTitle);
				mruDict.Add("ContactView.mruEditCityBusi", mruCityBusi);
				mruDict.Add("ContactView.mruEditStateBusy", mruStateBusy);
				mruDict.Add("ContactView.mruEditCountryBusi", mruCountryBusi);
				mruDict.Add("ContactView.mruEditCityPriv", mruCityPriv);
				mruDict.Add("ContactView.mruEditStatePriv", mruStatePriv);
				mruDict.Add("ContactView.mruEditCountryPriv", mruCountryPriv);
			} catch (Exception e) {
				Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Error while loading mru dict.");
			}


			// A separate try block, so a failure while reading contacts does not prevent the task
			// and appointment location lists from loading.
			try {
				// tasks
				List<string> mruTaskLocation = new List<string>();
				XPCollection<FolderTaskItem> tasks = App.Instance.GetTasks(App.Instance.appSession);
				foreach (FolderTaskItem item in tasks) {
					if (!string.IsNullOrEmpty(item.Location) && !mruTaskLocation.Contains(item.Location)) {
						mruTaskLocation.Add(item.Location);
					}
				}
				mruDict.Add("TaskView4.mruEditLocation", mruTaskLocation);
				// appointments
				List<string> mruApptLocation = new List<string>();
				XPCollection<FolderApptItem> appts = App.Instance.GetAppointments(App.Instance.appSession);
				foreach (FolderApptItem item in appts) {
					if (!string.IsNullOrEmpty(item.Location) && !mruApptLocation.Contains(item.Location)) {
						mruApptLocation.Add(item.Location);
					}
				}
				mruDict.Add("ApptView.mruEditLocation", mruApptLocation);
			} catch (Exception e) {
				Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Error while loading mru dict.");
			}
		}

		/// <summary>
		/// Sorts the stored list in place, ignoring case and culture, and returns that same list
		/// object, so changes made by the caller change `mruDict`. An unknown editor name gets a
		/// new empty list that is not stored.
		/// </summary>
		public List<string> GetMruValues(string mruEditorName) {
			if (mruDict.ContainsKey(mruEditorName)) {
				List<string> mruValues = mruDict[mruEditorName];
				mruValues.Sort(StringComparer.InvariantCultureIgnoreCase);
				return mruValues;
			}
			return new List<string>();
		}

		/// <summary>
		/// Stores the caller's list object itself, replacing any earlier list for that editor name.
		/// </summary>
		public void SaveMruValues(string mruEditorName, List<string> values) {
			if (mruDict.ContainsKey(mruEditorName)) {
				mruDict[mruEditorName] = values;
			} else {
				mruDict.Add(mruEditorName, values);
			}

		}

		/// <summary>
		/// The XPO session built in `Instance`. `DisconnectDatabase` disposes it and sets it back
		/// to null.
		/// </summary>
		private PimeroSession appSession;
		public PimeroSession GetAppSession() {
			return appSession;
		}
		private PimeroSession AppSession {
			get {
				return appSession;
			}
		}

		private DevExpress.Xpo.UnitOfWork clientSyncSession;
		public UnitOfWork ClientSyncSession { get { return clientSyncSession; } set { clientSyncSession = value; } }
		private Dictionary<int, Session> serverSyncSessions;
		/// <summary>
		/// A client sync session, when set, always wins. Otherwise the current thread's name is
		/// parsed as a session id: a thread named "42" gets the server session registered under 42.
		/// A thread whose name is not a number gets null.
		/// </summary>
		public Session CurrentSyncSession { get {
			if (clientSyncSession != null) {
				return clientSyncSession;
			} else {
				int sessionId = 0;
				if (int.TryParse(System.Threading.Thread.CurrentThread.Name, out sessionId)) {
					return GetServerSyncSession(sessionId);
				}
				return null;
			}
		} }

		/// <summary>
		/// The map is created on first use. A null session, id 0, or an id already present is
		/// ignored, so the first session registered for an id stays. Because 0 is never stored, a
		/// thread named "0" always resolves to null.
		/// </summary>
		public void AddServerSyncSession(int sessionId, Session session) {
			if (serverSyncSessions == null) {
				serverSyncSessions = new Dictionary<int, Session>();
			}
			if (session == null || sessionId == 0 || serverSyncSessions.ContainsKey(sessionId)) {
				return;
			}
			serverSyncSessions.Add(sessionId, session);
		}

		/// <summary>
		/// Returns null for an unknown id instead of throwing.
		/// </summary>
		public Session GetServerSyncSession(int sessionId) {
			if (serverSyncSessions == null) {
				serverSyncSessions = new Dictionary<int, Session>();
			}
			return (serverSyncSessions.ContainsKey(sessionId) ? serverSyncSessions[sessionId] : null);
		}

		/// <summary>
		/// A missing map or an unknown id is a no-op.
		/// </summary>
		public void RemoveServerSyncSession(int sessionId) {
			if (serverSyncSessions == null) {
				return;
			}
			if (serverSyncSessions.ContainsKey(sessionId)) {
				serverSyncSessions.Remove(sessionId);
			}
		}

		// Events
		public event EventHandler ActingUserChanged;
		/// <summary>
		/// `Login` and `Logoff` raise the Changing event before the acting user id changes and the
		/// Changed event after it.
		/// </summary>
		public event EventHandler ActingUserChanging;
		public event EventHandler ContactItemSaved;
		/// <summary>
		/// Raised for objects in this assembly; with no subscribers it does nothing.
		/// </summary>
		internal void FireContactItemSaved(object sender, EventArgs e) {
			if (ContactItemSaved != null) {
				ContactItemSaved(sender, e);
			}
		}

		/// <summary>
		/// Caches the acting User per session, keyed by the session's ToString(). A session can
		/// only use User objects loaded in that same session.
		/// </summary>
		private Dictionary<string, User> actingUserCached = new Dictionary<string, User>();
		private Guid actingUserId = Guid.Empty;
		private UserLocalConfig userLocalConfig;
		private LocalConfig currentLocalConfig;

		/// <summary>
		/// The search window and folders stored by `expand_getAppointments` and cleared by
		/// `reduce_getAppointments`. A default DateTime, which equals DateTime.MinValue, means no
		/// search window.
		/// </summary>
		private DateTime searchstart = new DateTime();
		private DateTime searchend = new DateTime();
		private ReadOnlyCollection<string> searchfolderIds = null;

		public XPCollection<PhoneNumberType> GetPhoneNumberTypes(Session session) {
			XPCollection<PhoneNumberType> phoneNumberTypes = new XPCollection<PhoneNumberType>(session);
			return phoneNumberTypes;
		}
		public PhoneNumberType GetPhoneNumberTypeByTypeDef(Session session, PhoneNumerTypes typedef) {
			// Turns the enum member into the English name that `CreatePhoneNumberTypes` stored;
			// for example, Business_Phone_2 becomes "Business Phone 2". Returns null when no row
			// has that name.
			BinaryOperator bo = new BinaryOperator("TypeName_EN", typedef.ToString().Replace("_", " "));
			PhoneNumberType pnt = session.FindObject<PhoneNumberType>(bo);
			return pnt;
		}
		public PhoneNumberType GetPhoneNumberTypeByOID(Session session, int oid) {
			BinaryOperator bo = new BinaryOperator("OID", oid);
			PhoneNumberType pnt = session.GetObjectByKey<PhoneNumberType>(oid);
			return pnt;
		}

		/// <summary>
		/// Returns the cached user when that user's OID still equals `actingUserId`. Otherwise it
		/// returns null if nobody is logged in, or loads the user by key in this session and
		/// refreshes the cache entry.
		/// </summary>
		public User GetActingUser(Session session) {
			string clid = session.ToString();
			if ((actingUserCached.ContainsKey(clid)) && (actingUserCached[clid].OID == actingUserId)) {
				return actingUserCached[clid];
			}
			if (actingUserId == Guid.Empty) {
				return null;
			}
			User user = session.GetObjectByKey<User>(actingUserId);
			if (!actingUserCached.ContainsKey(clid)) {
				actingUserCached.Add(clid, user);
			} else {
				actingUserCached[clid] = user;
			}
			return user;
		}

		public UserLocalConfig UserLocalConfig {
			get { return userLocalConfig; }
		}

		/// <summary>
		/// A logged-in user gets their own stored config. With nobody logged in, the guest config
		/// is loaded from the "Default" local user settings folder, with a null user.
		/// </summary>
		private UserLocalConfig GetCurrentUserLocalConfig(Session session) {
			// User ist eingeloggt
			if (GetActingUser(session) != null) {
				return (GetActingUser(session).GetLocalConfig(session));
			}
			// keinr ist eingeloggt (Gast-User)
			UserLocalConfig result = BLL.Config.UserLocalConfig.Load(Path.Combine(App.Instance.GetLocalUserSettingsPath(null), "userLocalConfig"), session, GetActingUser(session));
			return result;
		}

		/// <summary>
		/// Loaded from the local settings folder on first access and kept for the lifetime of this
		/// App.
		/// </summary>
		public LocalConfig CurrentLocalConfig {
			get {
				if (currentLocalConfig == null) {
					currentLocalConfig = LocalConfig.Load(Path.Combine(App.Instance.GetLocalSettingsPath(), "localConfig"));
				}
				return currentLocalConfig;
			}
		}

		public User GetUserById(Session session, Guid oid) {
			User user = session.GetObjectByKey<User>(oid);
			return user;
		}
		public Group GetGroupById(Session session, Guid oid) {
			Group group = session.GetObjectByKey<Group>(oid);
			return group;
		}

		/// <summary>
		/// Matches login and password exactly as stored, through an XPO criterion; returns null
		/// when no user matches.
		/// </summary>
		public User GetUserByLogin(Session session, string login, string password) {
			User user = session.FindObject<User>((User.Fields.Login == login) & (User.Fields.Password == password));
			return user;
		}

		/// <summary>
		/// inTransaction chooses whether the criteria evaluation also sees changes this session has
		/// not yet committed (InTransaction) or only the committed state (BeforeTransaction).
		/// </summary>
		public XPCollection<User> GetUsers(Session session, bool inTransaction) {
			XPCollection<User> users = new XPCollection<User>(inTransaction ? PersistentCriteriaEvaluationBehavior.InTransaction : PersistentCriteriaEvaluationBehavior.BeforeTransaction, session, null);
			users.Sorting.Add(new SortProperty("FullName", DevExpress.Xpo.DB.SortingDirection.Ascending));
			return users;
		}

		/// <summary>
		/// The first entry is always the public placeholder with a null User, followed by all users
		/// sorted by full name.
		/// </summary>
		public BindingList<UserInfo> GetUsersWithPublicDummy(Session session) {
			BindingList<UserInfo> result = new BindingList<UserInfo>();
			UserInfo userInfo = new UserInfo();
			userInfo.FullName = Resources.Strings.PUBLIC;
			userInfo.User = null;
			result.Add(userInfo);
			XPCollection<User> users = new XPCollection<User>(session);
			users.Sorting.Add(new SortProperty("FullName", DevExpress.Xpo.DB.SortingDirection.Ascending));
			foreach (User user in users) {
				userInfo = new UserInfo();
				userInfo.FullName = user.FullName;
				userInfo.User = user;
				result.Add(userInfo);
			}
			return result; 
		}

		/// <summary>
		/// Like the overload above, but only users whose OID is a key of selectedUsers are kept;
		/// the public placeholder is always included.
		/// </summary>
		public BindingList<UserInfo> GetUsersWithPublicDummy(Session session, Dictionary<Guid, Object> selectedUsers) {
			BindingList<UserInfo> result = new BindingList<UserInfo>();
			UserInfo userInfo = new UserInfo();
			userInfo.FullName = Resources.Strings.PUBLIC;
			userInfo.User = null;
			result.Add(userInfo);
			XPCollection<User> users = new XPCollection<User>(session);
			users.Sorting.Add(new SortProperty("FullName", DevExpress.Xpo.DB.SortingDirection.Ascending));
			foreach (User user in users) {
				if (selectedUsers.ContainsKey(user.OID)) {
					userInfo = new UserInfo();
					userInfo.FullName = user.FullName;
					userInfo.User = user;
					result.Add(userInfo);
				}
			}
			return result; 
		}
		
		public XPCollection<Group> GetGroups(Session session, bool inTransaction) {
			XPCollection<Group> groups = new XPCollection<Group>(inTransaction ? PersistentCriteriaEvaluationBehavior.InTransaction : PersistentCriteriaEvaluationBehavior.BeforeTransaction, session, null);
			groups.Sorting.Add(new SortProperty("Name", DevExpress.Xpo.DB.SortingDirection.Ascending));
			return groups;
		}

		public XPCollection<Folder> GetPublicFolders(Session session) {
			CriteriaOperator filterCriteria = new BinaryOperator("IsPublic", true);
			XPCollection<Folder> folders = new XPCollection<Folder>(session, filterCriteria);
			folders.Sorting.Add(new SortProperty("Name", DevExpress.Xpo.DB.SortingDirection.Ascending));
			return folders;
		}
		/// <summary>
		/// Root folders are sorted by SortName, while `GetPublicFolders` sorts public folders by
		/// Name.
		/// </summary>
		public XPCollection<Folder> GetRootFolders(Session session) {
			CriteriaOperator filterCriteria = new BinaryOperator("IsRoot", true);
			XPCollection<Folder> folders = new XPCollection<Folder>(session, filterCriteria);
			folders.Sorting.Add(new SortProperty("SortName", DevExpress.Xpo.DB.SortingDirection.Ascending));
			return folders;
		}
		public XPCollection<ApptFolder> GetApptFolders(Session session) {
			XPCollection<ApptFolder> folders = new XPCollection<ApptFolder>(session);
			folders.Sorting.Add(new SortProperty("SortName", DevExpress.Xpo.DB.SortingDirection.Ascending));
			return folders;
		}

		public XPCollection<FolderApptItem> GetAppointments(Session session) {
			XPCollection<FolderApptItem> appointments = new XPCollection<FolderApptItem>(session);
			return appointments;
		}
		/// <summary>
		/// The number of folder ids selects the criterion: none matches nothing, one uses a single
		/// Contains test, more use an OR of OID tests. Each id must be a GUID string, otherwise new
		/// Guid throws.
		/// </summary>
		public XPCollection<FolderApptItem> GetAppointments(Session session, ReadOnlyCollection<string> folderIds) {
			// just load nothing...
			if (folderIds.Count == 0) {
				// A freshly generated GUID matches no stored row, so the collection is empty but
				// still bound to the session.
				CriteriaOperator filterCriteria = new BinaryOperator("OID", Guid.NewGuid());
				XPCollection<FolderApptItem> appointments = new XPCollection<FolderApptItem>(session, filterCriteria);
				return appointments;
			}
			// only one folder
			if (folderIds.Count == 1) {
				CriteriaOperator filterCriteria = new BinaryOperator("OID", new Guid(folderIds[0]));
				CriteriaOperator filterCriteria2 = new ContainsOperator("Folders", filterCriteria);
				XPCollection<FolderApptItem> appointments = new XPCollection<FolderApptItem>(session, filterCriteria2);
				return appointments;
			}
			// never mind. load them all...
			GroupOperator group = new GroupOperator();
			group.OperatorType = GroupOperatorType.Or;
			foreach (string folderId in folderIds) {
				CriteriaOperator filterCriteria = new BinaryOperator("OID", new Guid(folderId));
				group.Operands.Add(filterCriteria);
			}
			CriteriaOperator filterCriteria3 = new ContainsOperator("Folders", group);
			XPCollection<FolderApptItem> appointments2 = new XPCollection<FolderApptItem>(session, filterCriteria3);
			return appointments2;
		}

		/// <summary>
		/// expand function for searches
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="folderIds"></param>
		public void expand_getAppointments(DateTime start, DateTime end, ReadOnlyCollection<string> folderIds) {
			searchstart = start;
			searchend = end;
			searchfolderIds = folderIds;
		}

		/// <summary>
		/// reduce function for searches
		/// </summary>
		public void reduce_getAppointments() {
			searchstart = new DateTime();
			searchend = new DateTime();
			searchfolderIds = null;
		}

		/// <summary>
		/// Returns null when there are no folders and no search state. Otherwise it returns a
		/// collection filtered by folder and by date. The range is widened by any stored search
		/// window, and recurring appointments are always included.
		/// </summary>
		public object GetAppointments(Session session, DateTime start, DateTime end, ReadOnlyCollection<string> folderIds) {
			CriteriaOperator c = null;
			if (folderIds.Count == 0 && searchfolderIds == null) {
				return null;
			}
			// The single-folder form is used only without search state. With search state, the
			// folder ids and the stored search ids are ORed together, unless no folders were
			// passed and the search holds exactly one.
			if (folderIds.Count == 1 && searchfolderIds == null) {
				CriteriaOperator x = new BinaryOperator("OID", new Guid(folderIds[0]));
				c = new ContainsOperator("Folders", x);
			} else if (folderIds.Count == 0 && searchfolderIds.Count == 1) {
				// for searches
				CriteriaOperator x = new BinaryOperator("OID", new Guid(searchfolderIds[0]));
				c = new ContainsOperator("Folders", x);
			} else {
				GroupOperator group = new GroupOperator();
				group.OperatorType = GroupOperatorType.Or;
				foreach (string folderId in folderIds) {
					CriteriaOperator filterCriteria = new BinaryOperator("OID", new Guid(folderId));
					group.Operands.Add(filterCriteria);
				}
				if (searchfolderIds != null) {
					foreach (string folderId in searchfolderIds) {
						CriteriaOperator filterCriteria = new BinaryOperator("OID", new Guid(folderId));
						group.Operands.Add(filterCriteria);
					}
				}
				c = new ContainsOperator("Folders", group);
			}
			GroupOperator filterGroup = new GroupOperator();
			filterGroup.OperatorType = GroupOperatorType.Or;
			// added a IsRecurring filter, so that the query is sure to get everything
			if (searchstart != DateTime.MinValue && searchstart < start) {
				start = searchstart;
			}
			if (searchend != DateTime.MinValue && searchend > end) {
				end = searchend;
			}
			// An appointment matches if its Start lies in the range, or its End does, or it starts
			// before and ends after the range. With a range of 10 to 17, an appointment from 8 to
			// 20 matches the third clause, while one from 5 to 9 matches none.
			GroupOperator filterGroup00 = new GroupOperator();
			filterGroup00.OperatorType = GroupOperatorType.And;
			CriteriaOperator filterStart00 = new BinaryOperator("Start", start, BinaryOperatorType.GreaterOrEqual);
			CriteriaOperator filterEnd00 = new BinaryOperator("Start", end, BinaryOperatorType.LessOrEqual);
			filterGroup00.Operands.Add(filterStart00);
			filterGroup00.Operands.Add(filterEnd00);
			GroupOperator filterGroup01 = new GroupOperator();
			filterGroup01.OperatorType = GroupOperatorType.And;
			CriteriaOperator filterStart01 = new BinaryOperator("End", start, BinaryOperatorType.GreaterOrEqual);
			CriteriaOperator filterEnd01 = new BinaryOperator("End", end, BinaryOperatorType.LessOrEqual);
			filterGroup01.Operands.Add(filterStart01);
			filterGroup01.Operands.Add(filterEnd01);
			GroupOperator filterGroup02= new GroupOperator();
			filterGroup02.OperatorType = GroupOperatorType.And;
			CriteriaOperator filterStart02 = new BinaryOperator("Start", start, BinaryOperatorType.Less);
			CriteriaOperator filterEnd02 = new BinaryOperator("End", end, BinaryOperatorType.Greater);
			filterGroup02.Operands.Add(filterStart02);
			filterGroup02.Operands.Add(filterEnd02);
			filterGroup.Operands.Add(filterGroup00);
			filterGroup.Operands.Add(filterGroup01);
			filterGroup.Operands.Add(filterGroup02);
			// Recurring items are added without any date test, because their stored Start and End
			// need not fall inside the range.
			CriteriaOperator filterisRecurring = new BinaryOperator("IsRecurrening", true);
			GroupOperator filterGroup2 = new GroupOperator();
			filterGroup2.OperatorType = GroupOperatorType.Or;
			filterGroup2.Operands.Add(filterGroup);
			filterGroup2.Operands.Add(filterisRecurring);
			GroupOperator filterGroup3 = new GroupOperator();
			filterGroup3.OperatorType = GroupOperatorType.And;
			filterGroup3.Operands.Add(c);
			filterGroup3.Operands.Add(filterGroup2);
			XPCollection<FolderApptItem> appointments = new XPCollection<FolderApptItem>(session, filterGroup3);
			// Removing an appointment from this collection deletes it from the database.
			appointments.DeleteObjectOnRemove = true;
			return appointments;
		}

		/// <summary>
		/// ORs over the appointment folders with read right. Those come from `folderAccessMatrix`,
		/// so a user must have logged in first.
		/// </summary>
		public XPCollection<FolderApptItem> GetAppointmentsReadable(Session session) {
			GroupOperator group = new GroupOperator();
			group.OperatorType = GroupOperatorType.Or;
			foreach (ApptFolder folder in GetApptFoldersWithReadRights(session)) {
				CriteriaOperator filterCriteria = new BinaryOperator("OID", folder.OID);
				group.Operands.Add(filterCriteria);
			}
			CriteriaOperator filterCriteria2 = new ContainsOperator("Folders", group);
			XPCollection<FolderApptItem> appointments = new XPCollection<FolderApptItem>(session, filterCriteria2);
			return appointments;
		}

		/// <summary>
		/// Narrower than the other date overload: only appointments lying entirely inside the
		/// range, plus recurring ones. With a range of 10 to 17, an appointment from 9 to 12 is
		/// excluded here but included by `GetAppointments`.
		/// </summary>
		public object GetAppointmentsReadable(Session session, DateTime start, DateTime end) {
			GroupOperator group = new GroupOperator();
			group.OperatorType = GroupOperatorType.Or;
			foreach (ApptFolder folder in GetApptFoldersWithReadRights(session)) {
				CriteriaOperator filterCriteria = new BinaryOperator("OID", folder.OID);
				group.Operands.Add(filterCriteria);
			}
			CriteriaOperator filterCriteria2 = new ContainsOperator("Folders", group);
			GroupOperator filterGroup2 = new GroupOperator();
			filterGroup2.OperatorType = GroupOperatorType.And;
			CriteriaOperator filterStart = new BinaryOperator("Start", start, BinaryOperatorType.GreaterOrEqual);
			filterGroup2.Operands.Add(filterStart);
			CriteriaOperator filterEnd = new BinaryOperator("End", end, BinaryOperatorType.LessOrEqual);
			filterGroup2.Operands.Add(filterEnd);
			CriteriaOperator filterisRecurring = new BinaryOperator("IsRecurrening", true);
			GroupOperator filterGroup3 = new GroupOperator();
			filterGroup3.OperatorType = GroupOperatorType.Or;
			filterGroup3.Operands.Add(filterGroup2);
			filterGroup3.Operands.Add(filterisRecurring);
			GroupOperator filterGroup = new GroupOperator();
			filterGroup.OperatorType = GroupOperatorType.And;
			filterGroup.Operands.Add(filterCriteria2);
			filterGroup.Operands.Add(filterGroup3);
			XPCollection<FolderApptItem> appointments = new XPCollection<FolderApptItem>(session, filterGroup);
			appointments.DeleteObjectOnRemove = true;
			return appointments;
		}

		public XPCollection<FolderContactItem> GetContacts(Session session) {
			XPCollection<FolderContactItem> contacts = new XPCollection<FolderContactItem>(session);
			return contacts;
		}
		/// <summary>
		/// Same three cases as the folder overload of `GetAppointments`: no ids gives a filter that
		/// matches nothing, one id a single Contains test, several an OR.
		/// </summary>
		public XPCollection<FolderContactItem> GetContacts(Session session, ReadOnlyCollection<string> folderIds) {
			// no folder: a filter that matches nothing
			if (folderIds.Count == 0) {
				return new XPCollection<FolderContactItem>(session, new BinaryOperator("OID", Guid.NewGuid()));
			}
			if (folderIds.Count == 1) {
				CriteriaOperator folderCriteria = new BinaryOperator("OID", new Guid(folderIds[0]));
				return new XPCollection<FolderContactItem>(session, new ContainsOperator("Folders", folderCriteria));
			}
			GroupOperator group = new GroupOperator();
			group.OperatorType = GroupOperatorType.Or;
			foreach (string folderId in folderIds) {
				group.Operands.Add(new BinaryOperator("OID", new Guid(folderId)));
			}
			return new XPCollection<FolderContactItem>(session, new ContainsOperator("Folders", group));
		}

		/// <summary>
		/// Restricted to contacts in at least one contact folder the acting user may read, taken
		/// from the access matrix.
		/// </summary>
		public XPCollection<FolderContactItem> GetContactsReadable(Session session) {
			GroupOperator group = new GroupOperator();
			group.OperatorType = GroupOperatorType.Or;
			foreach (ContactFolder folder in GetContactFoldersWithReadRight(session)) {
				group.Operands.Add(new BinaryOperator("OID", folder.OID));
			}
			return new XPCollection<FolderContactItem>(session, new ContainsOperator("Folders", group));
		}

		/// <summary>
		/// Returns a criterion rather than a collection. The shortcuts for zero or one folder apply
		/// only when finished tasks are wanted. Otherwise the OR of folders is ANDed with Finished
		/// equal to false.
		/// </summary>
		public CriteriaOperator GetTasksFilter(ReadOnlyCollection<string> folderIds, bool loadFinished) {
			if (folderIds.Count == 0 && loadFinished) {
				return new BinaryOperator("OID", Guid.NewGuid());
			}
			if (folderIds.Count == 1 && loadFinished) {
				CriteriaOperator folderCriteria = new BinaryOperator("OID", new Guid(folderIds[0]));
				return new ContainsOperator("Folders", folderCriteria);
			}
			GroupOperator group = new GroupOperator();
			group.OperatorType = GroupOperatorType.Or;
			foreach (string folderId in folderIds) {
				group.Operands.Add(new BinaryOperator("OID", new Guid(folderId)));
			}
			CriteriaOperator folderFilter = new ContainsOperator("Folders", group);
			if (loadFinished) {
				return folderFilter;
			}
			GroupOperator taskFilter = new GroupOperator();
			taskFilter.OperatorType = GroupOperatorType.And;
			taskFilter.Operands.Add(folderFilter);
			taskFilter.Operands.Add(new BinaryOperator("Finished", false));
			return taskFilter;
		}

		/// <summary>
		/// No folders matches nothing. The plain folder filter is used only when both finished and
		/// cancelled tasks are wanted; otherwise the folder filter gets one extra condition for
		/// each kind of task to leave out.
		/// </summary>
		public XPCollection<FolderTaskItem> GetTasks(Session session, ReadOnlyCollection<string> folderIds, bool loadFinished, bool loadCancelled) {
			// no folder: a filter that matches nothing
			if (folderIds.Count == 0) {
				return new XPCollection<FolderTaskItem>(session, new BinaryOperator("OID", Guid.NewGuid()));
			}
			if (folderIds.Count == 1 && loadFinished && loadCancelled) {
				CriteriaOperator folderCriteria = new BinaryOperator("OID", new Guid(folderIds[0]));
				return new XPCollection<FolderTaskItem>(session, new ContainsOperator("Folders", folderCriteria));
			}
			GroupOperator group = new GroupOperator();
			group.OperatorType = GroupOperatorType.Or;
			foreach (string folderId in folderIds) {
				group.Operands.Add(new BinaryOperator("OID", new Guid(folderId)));
			}
			CriteriaOperator folderFilter = new ContainsOperator("Folders", group);
			if (loadFinished && loadCancelled) {
				return new XPCollection<FolderTaskItem>(session, folderFilter);
			}
			GroupOperator taskFilter = new GroupOperator();
			taskFilter.OperatorType = GroupOperatorType.And;
			taskFilter.Operands.Add(folderFilter);
			if (!loadFinished) {
				// Leaves out tasks whose Finished value equals the character '1'; all other values
				// pass.
				taskFilter.Operands.Add(new BinaryOperator("Finished", '1', BinaryOperatorType.NotEqual));
			}
			if (!loadCancelled) {
				// A task counts as not cancelled when Cancelled is false or null, so rows without
				// a stored Cancelled value stay in the result.
				taskFilter.Operands.Add(new GroupOperator(GroupOperatorType.Or, new BinaryOperator("Cancelled", false), CriteriaOperator.Parse("Cancelled is null")));
			}
			return new XPCollection<FolderTaskItem>(session, taskFilter);
		}

		public XPCollection<FolderNoteItem> GetNotes(Session session) {
			XPCollection<FolderNoteItem> notes = new XPCollection<FolderNoteItem>(session);
			return notes;
		}
		public XPCollection<FolderNoteItem> GetNotes(Session session, ReadOnlyCollection<string> folderIds) {
			// no folder: a filter that matches nothing
			if (folderIds.Count == 0) {
				return new XPCollection<FolderNoteItem>(session, new BinaryOperator("OID", Guid.NewGuid()));
			}
			if (folderIds.Count == 1) {
				CriteriaOperator folderCriteria = new BinaryOperator("OID", new Guid(folderIds[0]));
				return new XPCollection<FolderNoteItem>(session, new ContainsOperator("Folders", folderCriteria));
			}
			GroupOperator group = new GroupOperator();
			group.OperatorType = GroupOperatorType.Or;
			foreach (string folderId in folderIds) {
				group.Operands.Add(new BinaryOperator("OID", new Guid(folderId)));
			}
			return new XPCollection<FolderNoteItem>(session, new ContainsOperator("Folders", group));
		}

		/// <summary>
		/// Seeds the default categories with fixed keys: ten appointment categories, three of them
		/// children of Business, and three contact categories. Only the first key is checked, so if
		/// that category exists none of the others are created.
		/// </summary>
		private void CreateDefaultCategories() {
			Category dummy = AppSession.GetObjectByKey<Category>(new Guid("00000000-0000-0000-0000-000000000100"));
			if (dummy != null) { return; }

			Category category;
			category = new Category(Instance.AppSession);
			category.OID = new Guid("00000000-0000-0000-0000-000000000100");
			category.IsDefaultCategory = true;
			category.FolderType = FolderTypes.AppointmentFolder;
			// Names are German or English depending on the acting user's local config at seeding
			// time, or the guest config when nobody is logged in, and they are not translated
			// afterwards.
			category.Name = (GetCurrentUserLocalConfig(appSession).GermanLanguage ? "Standard" : "Default");
			category.Color = Color.FromArgb(189, 224, 103);
			category.Picture = Resources.Images.ATTACH_16;
			category.Created = DateTime.Now.ToUniversalTime();
			// LastModified is DateTime.MinValue and Created is the current UTC time.
			category.LastModified = DateTime.MinValue;
			category.Save();

			Category category1 = new Category(Instance.AppSession);
			category1.OID = new Guid("00000000-0000-0000-0000-000000000101");
			category1.IsDefaultCategory = true;
			category1.FolderType = FolderTypes.AppointmentFolder;
			category1.Name = (GetCurrentUserLocalConfig(appSession).GermanLanguage ? "Geschäftlich" : "Business");
			category1.Color = Color.FromArgb(168, 213, 255);
			category1.Picture = Resources.Images.ADMINISTRATOR_16;
			category1.Created = DateTime.Now.ToUniversalTime();
			category1.LastModified = DateTime.MinValue;
			category1.Save();

			Category category1_1 = new Category(Instance.AppSession);
			category1_1.OID = new Guid("00000000-0000-0000-0000-000000000102");
			category1_1.IsDefaultCategory = true;
			category1_1.FolderType = FolderTypes.AppointmentFolder;
			category1_1.Name = (GetCurrentUserLocalConfig(appSession).GermanLanguage ? "Anruf" : "Phone call");
			category1_1.Color = Color.FromArgb(255, 247, 165);
			category1_1.Picture = Resources.Images.TELEPHONE_16;
			// The child link is set on both sides, Parent on the child and Children on the parent,
			// so the in-memory tree is complete before the session reloads it.
			category1_1.Parent = category1;
			category1_1.Created = DateTime.Now.ToUniversalTime();
			category1_1.LastModified = DateTime.MinValue;
			category1_1.Save();
			category1.Children.Add(category1_1);

			Category category1_2 = new Category(Instance.AppSession);
			category1_2.OID = new Guid("00000000-0000-0000-0000-000000000103");
			category1_2.IsDefaultCategory = true;
			category1_2.FolderType = FolderTypes.AppointmentFolder;
			category1_2.Name = (GetCurrentUserLocalConfig(appSession).GermanLanguage ? "Kundenbesuch" : "Visit");
			category1_2.Color = Color.FromArgb(126, 208, 159);
			category1_2.Picture = Resources.Images.CLIENTS_16;
			category1_2.Parent = category1;
			category1_2.Created = DateTime.Now.ToUniversalTime();
			category1_2.LastModified = DateTime.MinValue;
			category1_2.Save();
			category1.Children.Add(category1_2);

			Category category1_3 = new Category(Instance.AppSession);
			category1_3.OID = new Guid("00000000-0000-0000-0000-000000000104");
			category1_3.IsDefaultCategory = true;
			category1_3.FolderType = FolderTypes.AppointmentFolder;
			category1_3.Name = (GetCurrentUserLocalConfig(appSession).GermanLanguage ? "Konferenz" : "Conference");
			category1_3.Color = Color.FromArgb(251, 210, 102);
			category1_3.Picture = Resources.Images.GROUP_16;
			category1_3.Parent = category1;
			category1_3.Created = DateTime.Now.ToUniversalTime();
			category1_3.LastModified = DateTime.MinValue;
			category1_3.Save();
			category1.Children.Add(category1_3);

			Category category2 = new Category(Instance.AppSession);
			category2.OID = new Guid("00000000-0000-0000-0000-000000000105");
			category2.IsDefaultCategory = true;
			category2.FolderType = FolderTypes.AppointmentFolder;
			category2.Name = (GetCurrentUserLocalConfig(appSession).GermanLanguage ? "Privat" : "Private");
			category2.Color = Color.FromArgb(193, 244, 156);
			category2.Picture = Resources.Images.HOME_16;
			category2.Created = DateTime.Now.ToUniversalTime();
			category2.LastModified = DateTime.MinValue;
			category2.Save();

			Category category3 = new Category(Instance.AppSession);
			category3.OID = new Guid("00000000-0000-0000-0000-000000000106");
			category3.IsDefaultCategory = true;
			category3.FolderType = FolderTypes.AppointmentFolder;
			category3.Name = (GetCurrentUserLocalConfig(appSession).GermanLanguage ? "Wichtig" : "Important");
			category3.Color = Color.FromArgb(255, 194, 190);
			category3.Picture = Resources.Images.exclamation_red;
			category3.Created = DateTime.Now.ToUniversalTime();
			category3.LastModified = DateTime.MinValue;
			category3.Save();

			Category category4 = new Category(Instance.AppSession);
			category4.OID = new Guid("00000000-0000-0000-0000-000000000107");
			category4.IsDefaultCategory = true;
			category4.FolderType = FolderTypes.AppointmentFolder;
			category4.Name = (GetCurrentUserLocalConfig(appSession).GermanLanguage ? "Urlaub" : "Holiday");
			category4.Color = Color.FromArgb(243, 228, 199);
			category4.Picture = Resources.Images.world_16;
			category4.Created = DateTime.Now.ToUniversalTime();
			category4.LastModified = DateTime.MinValue;
			category4.Save();

			Category category5 = new Category(Instance.AppSession);
			category5.OID = new Guid("00000000-0000-0000-0000-000000000108");
			category5.IsDefaultCategory = true;
			category5.FolderType = FolderTypes.AppointmentFolder;
			category5.Name = (GetCurrentUserLocalConfig(appSession).GermanLanguage ? "Geburtstag" : "Birthday");
			category5.Color = Color.FromArgb(224, 207, 233);
			category5.Picture = Resources.Images.STAR_16;
			category5.Created = DateTime.Now.ToUniversalTime();
			category5.LastModified = DateTime.MinValue;
			category5.Save();

			Category category6 = new Category(Instance.AppSession);
			category6.OID = new Guid("00000000-0000-0000-0000-000000000109");
			category6.IsDefaultCategory = true;
			category6.FolderType = FolderTypes.AppointmentFolder;
			category6.Name = (GetCurrentUserLocalConfig(appSession).GermanLanguage ? "Jubiläum" : "Anniversary");
			category6.Color = Color.FromArgb(141, 233, 223);
			category6.Picture = Resources.Images.starclock_16;
			category6.Created = DateTime.Now.ToUniversalTime();
			category6.LastModified = DateTime.MinValue;
			category6.Save();


			// The remaining categories use FolderType ContactFolder and reuse the Default,
			// Business and Private names with their own keys.
			Category category7 = new Category(Instance.AppSession);
			category7.OID = new Guid("00000000-0000-0000-0000-00000000010a");
			category7.IsDefaultCategory = true;
			category7.FolderType = FolderTypes.ContactFolder;
			category7.Name = (GetCurrentUserLocalConfig(appSession).GermanLanguage ? "Standard" : "Default");
			category7.Color = Color.FromArgb(189, 224, 103);
			category7.Picture = Resources.Images.ATTACH_16;
			category7.Created = DateTime.Now.ToUniversalTime();
			category7.LastModified = DateTime.MinValue;
			category7.Save();


			Category category8 = new Category(Instance.AppSession);
			category8.OID = new Guid("00000000-0000-0000-0000-00000000010b");
			category8.IsDefaultCategory = true;
			category8.FolderType = FolderTypes.ContactFolder;
			category8.Name = (GetCurrentUserLocalConfig(appSession).GermanLanguage ? "Geschäftlich" : "Business");
			category8.Color = Color.FromArgb(74, 133, 163);
			category8.Picture = Resources.Images.ADMINISTRATOR_16;
			category8.Created = DateTime.Now.ToUniversalTime();
			category8.LastModified = DateTime.MinValue;
			category8.Save();

			Category category9 = new Category(Instance.AppSession);
			category9.OID = new Guid("00000000-0000-0000-0000-00000000010c");
			category9.IsDefaultCategory = true;
			category9.FolderType = FolderTypes.ContactFolder;
			category9.Name = (GetCurrentUserLocalConfig(appSession).GermanLanguage ? "Privat" : "Private");
			category9.Color = Color.FromArgb(241, 208, 97);
			category9.Picture = Resources.Images.HOME_16;
			category9.Created = DateTime.Now.ToUniversalTime();
			category9.LastModified = DateTime.MinValue;
			category9.Save();
		}

		/// <summary>
		/// Creates the public root and its four default folders, all with fixed keys, unless the
		/// root already exists. Errors are traced, so a failure part-way leaves only the folders
		/// saved so far.
		/// </summary>
		public void CreatePublicFolders() {
			try {
				// The true argument makes XPO query the database rather than its cache, so a root
				// created elsewhere is found.
				Folder root = AppSession.GetObjectByKey<Folder>(new Guid("00000000-0000-0000-0000-000000000001"), true);
				if (root != null) { return; }

				root = new Folder(AppSession);
				root.OID = new Guid("00000000-0000-0000-0000-000000000001");
				root.Name = "Public Root";
				root.Created = DateTime.Now.ToUniversalTime();
				root.LastModified = DateTime.MinValue;
				root.Save();


				ApptFolder folderAppointment = new ApptFolder(AppSession, Resources.Strings.DEF_FODER_CAL);
				folderAppointment.IsDefaultFolder = true;
				folderAppointment.OID = new Guid("00000000-0000-0000-0000-000000000002");
				folderAppointment.Created = DateTime.Now.ToUniversalTime();
				folderAppointment.LastModified = DateTime.MinValue;
				// Each default folder is attached to the root before it is saved.
				root.Children.Add(folderAppointment);
				folderAppointment.Save();

				TaskFolder folderTask = new TaskFolder(AppSession, Resources.Strings.DEF_FODER_TASKS);
				folderTask.IsDefaultFolder = true;
				folderTask.OID = new Guid("00000000-0000-0000-0000-000000000003");
				folderTask.Created = DateTime.Now.ToUniversalTime();
				folderTask.LastModified = DateTime.MinValue;
				root.Children.Add(folderTask);
				folderTask.Save();

				NoteFolder folderNote = new NoteFolder(AppSession, Resources.Strings.DEF_FODER_NOTES);
				folderNote.IsDefaultFolder = true;
				folderNote.OID = new Guid("00000000-0000-0000-0000-000000000004");
				folderNote.Created = DateTime.Now.ToUniversalTime();
				folderNote.LastModified = DateTime.MinValue;
				root.Children.Add(folderNote);
				folderNote.Save();

				ContactFolder folderContact = new ContactFolder(AppSession, Resources.Strings.EF_FODER_CONTACTS);
				folderContact.IsDefaultFolder = true;
				folderContact.OID = new Guid("00000000-0000-0000-0000-000000000005");
				folderContact.Created = DateTime.Now.ToUniversalTime();
				folderContact.LastModified = DateTime.MinValue;
				root.Children.Add(folderContact);
				folderContact.Save();
			} catch (Exception e) {
				Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, null);
			}
		}
		/// <summary>
		/// Makes a user who owns a root folder holding a default appointment, task, note and contact
		/// folder, named as the public ones of CreatePublicFolders; saved in session. The client's
		/// first login and the setup wizard's new user are made here.
		/// </summary>
		public User CreateUser(Session session, string login, string password) {
			// Nothing here checks whether the login is already taken; another user with the same
			// login is simply created. Save stores to the session that was passed in.
			User user = new User(session);
			user.Login = login;
			user.Password = password;
			user.Save();

			Folder root = new Folder(session);
			// The user's root folder gets the localized general folder name and the new user as
			// owner; each default folder is attached to it and owned by the user too.
			root.Name = Resources.Strings.GENERAL_FOLDER;
			root.Owner = user;
			root.Save();
			foreach (Folder folder in new Folder[] { new ApptFolder(session, Resources.Strings.DEF_FODER_CAL),
					new TaskFolder(session, Resources.Strings.DEF_FODER_TASKS), new NoteFolder(session, Resources.Strings.DEF_FODER_NOTES),
					new ContactFolder(session, Resources.Strings.EF_FODER_CONTACTS) }) {
				folder.IsDefaultFolder = true;
				folder.Owner = user;
				root.Children.Add(folder);
				folder.Save();
			}
			return user;
		}
		/// <summary>
		/// Seeds the phone number types only when the table is empty. If even one row exists,
		/// nothing is added.
		/// </summary>
		private void CreatePhoneNumberTypes() {
			XPCollection<PhoneNumberType> pnt = new XPCollection<PhoneNumberType>(Instance.AppSession);
			if (pnt.Count > 0) { return; }

			PhoneNumberType phoneNumberType = new PhoneNumberType(AppSession);
			// Erst müssen die OIDs für die PhoneNumberTypes erstellt werden, da diese bei der Synchronisation beim Kompikationsfall die 
			// Felder so in das Outlook eintragen die in OID mitübergeben wurden. Standardmäßig trägt er die Felder in der reihenfolge
			// der PhoneNumberTypes ein, wenn jedoch ein Feld in Outlook nicht belegt ist verschieben sich die Felder.
			phoneNumberType.OID = 1;
			// TypeName_EN must stay equal to the matching `PhoneNumerTypes` member name with
			// spaces instead of underscores, because `GetPhoneNumberTypeByTypeDef` looks the row
			// up by that text.
			phoneNumberType.TypeName_EN = "Business Phone";
			phoneNumberType.TypeName_DE = "Telefon Geschäftlich";
			phoneNumberType.Save();

			phoneNumberType = new PhoneNumberType(AppSession);
			phoneNumberType.OID = 2;
			phoneNumberType.TypeName_EN = "Business Phone 2";
			phoneNumberType.TypeName_DE = "Telefon Geschäftlich 2";
			phoneNumberType.Save();

			phoneNumberType = new PhoneNumberType(AppSession);
			phoneNumberType.OID = 3;
			phoneNumberType.TypeName_EN = "Business Mobile Phone";
			phoneNumberType.TypeName_DE = "Telefon Geschäftlich Mobil";
			phoneNumberType.Save();

			phoneNumberType = new PhoneNumberType(AppSession);
			phoneNumberType.OID = 4;
			phoneNumberType.TypeName_EN = "Business Fax";
			phoneNumberType.TypeName_DE = "Fax Geschäftlich";
			phoneNumberType.Save();

			phoneNumberType = new PhoneNumberType(AppSession);
			phoneNumberType.OID = 5;
			phoneNumberType.TypeName_EN = "Home Phone";
			phoneNumberType.TypeName_DE = "Telefon Privat";
			phoneNumberType.Save();

			phoneNumberType = new PhoneNumberType(AppSession);
			phoneNumberType.OID = 6;
			phoneNumberType.TypeName_EN = "Home Phone 2";
			phoneNumberType.TypeName_DE = "Telefon Privat 2";
			phoneNumberType.Save();

			phoneNumberType = new PhoneNumberType(AppSession);
			phoneNumberType.OID = 7;
			phoneNumberType.TypeName_EN = "Home Mobile Phone";
			phoneNumberType.TypeName_DE = "Telefon Privat Mobil";
			phoneNumberType.Save();

			phoneNumberType = new PhoneNumberType(AppSession);
			phoneNumberType.OID = 8;
			phoneNumberType.TypeName_EN = "Home Fax";
			phoneNumberType.TypeName_DE = "Fax Privat";
			phoneNumberType.Save();

			phoneNumberType = new PhoneNumberType(AppSession);
			phoneNumberType.OID = 9;
			phoneNumberType.TypeName_EN = "Car Phone";
			phoneNumberType.TypeName_DE = "Autotelefon";
			phoneNumberType.Save();

			phoneNumberType = new PhoneNumberType(AppSession);
			phoneNumberType.OID = 10;
			phoneNumberType.TypeName_EN = "Pager";
			phoneNumberType.TypeName_DE = "Pager";
			phoneNumberType.Save();

			phoneNumberType = new PhoneNumberType(AppSession);
			phoneNumberType.OID = 11;
			phoneNumberType.TypeName_EN = "Skype";
			phoneNumberType.TypeName_DE = "Skype";
			phoneNumberType.Save();
		}

		private static LoginSession loginSession = null;
		/// <summary>
		/// Read from the "session" file in the data directory on first access. If reading yields
		/// null, the next access tries again.
		/// </summary>
		public static LoginSession LoginSession {
			get {
				if (loginSession == null) {
					loginSession = BLL.Config.LoginSession.ReadSessionFromFile(DataDir + "\\session");
				}
				return loginSession;
			}
		}

		/// <summary>
		/// Replaces the cached session with a fresh read from the data directory, for example after
		/// the file was rewritten.
		/// </summary>
		public static void ReloadLoginSession() {
			loginSession = BLL.Config.LoginSession.ReadSessionFromFile(DataDir + "\\session");
		}

		/// <summary>
		/// Reads the "session" file from the given folder instead of the data directory; later
		/// accesses of `LoginSession` return this session.
		/// </summary>
		public static void ReloadLoginSession(string path) {
			loginSession = BLL.Config.LoginSession.ReadSessionFromFile(path + "\\session");
		}

		/// <summary>
		/// Loads every appointment folder and returns the first one whose IsPublic is true in load
		/// order, or null if there is none.
		/// </summary>
		public ApptFolder GetPublicApptFolder(Session session) {
			XPCollection<ApptFolder> folders = new XPCollection<ApptFolder>(session);
			// sollte der Root sein - wahrscheinlich
			foreach (ApptFolder folder in folders) {
				if (folder.IsPublic) {
					return folder;
				}
			}
			return null;
		}
		public TaskFolder GetPublicTaskFolder(Session session) {
			XPCollection<TaskFolder> folders = new XPCollection<TaskFolder>(session);
			// sollte der Root sein - wahrscheinlich
			foreach (TaskFolder folder in folders) {
				if (folder.IsPublic) {
					return folder;
				}
			}
			return null;
		}
		public ContactFolder GetPublicContactFolder(Session session) {
			XPCollection<ContactFolder> folders = new XPCollection<ContactFolder>(session);
			// sollte der Root sein - wahrscheinlich
			foreach (ContactFolder folder in folders) {
				if (folder.IsPublic) {
					return folder;
				}
			}
			return null;
		}
		public NoteFolder GetPublicNoteFolder(Session session) {
			XPCollection<NoteFolder> folders = new XPCollection<NoteFolder>(session);
			// sollte der Root sein - wahrscheinlich
			foreach (NoteFolder folder in folders) {
				if (folder.IsPublic) {
					return folder;
				}
			}
			return null;
		}

		/// <summary>
		/// Needs a logged-in user: with none, `GetActingUser` returns null and this call fails.
		/// `GetCurrentUserLocalConfig` also covers the guest case.
		/// </summary>
		public BLL.Config.UserLocalConfig GetUserLocalConfig(Session session) {
			return (GetActingUser(session).GetLocalConfig(session));
		}

		public FolderApptItem GetAppointmentById(Session session, Guid oid) {
			return session.GetObjectByKey<FolderApptItem>(oid);
		}

		public FolderTaskItem GetTaskById(Session session, Guid oid) {
			return session.GetObjectByKey<FolderTaskItem>(oid);
		}

		public FolderNoteItem GetNoteById(Session session, Guid oid) {
			return session.GetObjectByKey<FolderNoteItem>(oid);
		}

		public FolderContactItem GetContactById(Session session, Guid oid) {
			return session.GetObjectByKey<FolderContactItem>(oid);
		}
		public Category GetCatergoryById(Session session, Guid oid) {
			return session.GetObjectByKey<Category>(oid);
		}

		public CustomField GetCustomFieldById(Session session, Guid guid) {
			return session.GetObjectByKey<CustomField>(guid);
		}

		public CustomValue GetCustomValueById(Session session, Guid guid) {
			return session.GetObjectByKey<CustomValue>(guid);
		}

		public UserRight GetUserRightById(Session session, Guid guid) {
			return session.GetObjectByKey<UserRight>(guid);
		}

		public GroupRight GetGroupRightById(Session session, Guid guid) {
			return session.GetObjectByKey<GroupRight>(guid);
		}

		public XPCollection<Folder> GetFolders(Session session) {
			XPCollection<Folder> folders = new XPCollection<Folder>(session);
			return folders;
		}
		/// <summary>
		/// Removes the folders owned by users who are not keys of selectedUsers; folders without an
		/// owner always stay.
		/// </summary>
		public XPCollection<Folder> GetFolders(Session session, Dictionary<Guid, Object> selectedUsers) {
			XPCollection<Folder> folders = new XPCollection<Folder>(session);
			// With DeleteObjectOnRemove off, the Remove calls below only filter the collection and
			// delete nothing from the database.
			folders.DeleteObjectOnRemove = false;
			// Iterating from the end means removing an item does not shift the positions still to
			// be visited.
			for (int i = folders.Count - 1; i >= 0; i--) {
				if ((folders[i].Owner != null) && !selectedUsers.ContainsKey(folders[i].Owner.OID)) {
					folders.Remove(folders[i]);
				}
			}
			return folders;
		}
		public XPCollection<TaskFolder> GetTaskFolders(Session session) {
			XPCollection<TaskFolder> tfolders = new XPCollection<TaskFolder>(session);
			tfolders.Sorting.Add(new SortProperty("Name", DevExpress.Xpo.DB.SortingDirection.Ascending));
			return tfolders;
		}
		public XPCollection<UserRight> GetUserRights(Session session) {
			XPCollection<UserRight> userRights = new XPCollection<UserRight>(session);
			return userRights;
		}
		public XPCollection<GroupRight> GetGroupRights(Session session) {
			XPCollection<GroupRight> groupRights = new XPCollection<GroupRight>(session);
			return groupRights;

		}

		public XPCollection<Category> GetCategories(Session session) {
			XPCollection<Category> categories = new XPCollection<Category>(session);
			return categories;
		}
		public XPCollection<FolderTaskItem> GetTasks(Session session) {
			XPCollection<FolderTaskItem> tasks = new XPCollection<FolderTaskItem>(session);
			return tasks;
		}
		/// <summary>
		/// Selects contact or appointment categories, evaluated with the session's uncommitted
		/// changes included and sorted by Name.
		/// </summary>
		public XPCollection<Category> GetCategories(Session session, bool getContactCats) {
			XPCollection<Category> categories = null;
			if (getContactCats) {
				categories = new XPCollection<Category>(PersistentCriteriaEvaluationBehavior.InTransaction, session, (
Category.Fields.IsContactCategory == new OperandValue(true)), false);
			} else {
				categories = new XPCollection<Category>(PersistentCriteriaEvaluationBehavior.InTransaction, session, (
Category.Fields.IsAppointmentCategory == new OperandValue(true)), false);
			}
			if (categories != null) {
				categories.Sorting.Add(new SortProperty("Name", DevExpress.Xpo.DB.SortingDirection.Ascending));
				return categories;
			}
			return null;
		}

		/// <summary>
		/// Only categories that have a picture get an image, and the index counter only advances
		/// for those. For categories A (with picture), B (none) and C (with picture): A maps to 0,
		/// C to 1, and B is missing from categoryIndices.
		/// </summary>
		public System.Windows.Forms.ImageList GetCategoryImages(Session session, out Dictionary<string, int> categoryIndices, bool getContactCats) {

			XPCollection<Category> categories = GetCategories(session, getContactCats);
			categoryIndices = new Dictionary<string, int>(categories.Count);

			// create imagelist for listview in category dropdown of calendar
			ImageList imageList = new ImageList();
			imageList.ColorDepth = ColorDepth.Depth32Bit;
			int p = 0;
			foreach (Category cat in categories) {
				if (cat.Picture != null) {
					imageList.Images.Add(cat.OID.ToString(), cat.Picture);
					categoryIndices.Add(cat.OID.ToString(), p);
					p++;
				}
			}

			return imageList;
		}

		/// <summary>
		/// Only the custom fields defined for the given folder item type, sorted by their Sort
		/// value.
		/// </summary>
		public XPCollection<CustomField> GetCustomFields(Session session, FolderTypes folderItemType) {
			XPCollection<CustomField> customFields = new XPCollection<CustomField>(session, CustomField.Fields.FolderItemType == new OperandValue(folderItemType));
			customFields.Sorting.Add(new SortProperty("Sort", DevExpress.Xpo.DB.SortingDirection.Ascending));
			return customFields;
		}

		public XPCollection<CustomField> GetCustomFields(Session session) {
			XPCollection<CustomField> customFields = new XPCollection<CustomField>(session);
			return customFields;
		}
		public XPCollection<CustomValue> GetCustomValues(Session session) {
			XPCollection<CustomValue> customValues = new XPCollection<CustomValue>(session);
			return customValues;
		}

		public Folder GetFolderById(Session session, Guid oid) {
			Folder folder = session.GetObjectByKey<Folder>(oid);
			return folder;
		}


		/// <summary>
		/// Unknown credentials, or logging in as the user who is already acting, change nothing and
		/// raise no events. Otherwise the order is: Changing, then the new id, config and access
		/// matrix, then Changed. Changed handlers therefore see the new user's state.
		/// </summary>
		public void Login(string login, string password) {
			User user = GetUserByLogin(AppSession, login, password);
			if (user != null && user.OID != actingUserId) {
				if (ActingUserChanging != null) {
					ActingUserChanging(this, new EventArgs());
				}
				actingUserId = user.OID;
				userLocalConfig = GetCurrentUserLocalConfig(AppSession);
				LoadFolderAccessMatrix();
				if (ActingUserChanged != null) {
					ActingUserChanged(this, new EventArgs());
				}
			}
		}
		public void LoadFolderAccessMatrix() {
			// Asks the data layer for the acting user's per-right folder lists; the rights queries
			// below read only this snapshot.
			folderAccessMatrix = DataLayer.GetFolderAccessMatrix(actingUserId.ToString());
		}

		/// <summary>
		/// Does nothing when nobody is logged in. Otherwise it clears the acting user id and local
		/// config between the Changing and Changed events.
		/// </summary>
		public void Logoff() {
			if (actingUserId != Guid.Empty) {
				if (ActingUserChanging != null) {
					ActingUserChanging(this, new EventArgs());
				}
				actingUserId = Guid.Empty;
				userLocalConfig = null;
				if (ActingUserChanged != null) {
					ActingUserChanged(this, new EventArgs());
				}
			}
		}

        /// <summary>
        /// Looks up each folder id in the list for the requested right, keeps folders of folderType
        /// or a subtype, and sorts them by SortName. Before the first `Login` the matrix is null,
        /// the lookup throws, and the method returns null after tracing.
        /// </summary>
        public XPCollection<Folder> GetFoldersWithTypeAndRight(Session session, Type folderType, AccessRightTypes right)
        {
            try {
                List<Folder> folders = new List<Folder>(folderAccessMatrix[(int)right].Count);
                foreach (string folderId in folderAccessMatrix[(int)right]) {
                    Folder folder = session.GetObjectByKey<Folder>(new Guid(folderId));
                    // IsAssignableFrom lets typeof(Folder) match every folder kind, which
                    // `GetFoldersWithReadRight` relies on.
                    if (folder != null && folderType.IsAssignableFrom(folder.GetType())) {
                        folders.Add(folder);
                    }
                }

                XPCollection<Folder> result = new XPCollection<Folder>(session, folders);
                result.Sorting.Add(new SortProperty("SortName", DevExpress.Xpo.DB.SortingDirection.Ascending));
                return result;
            } catch (Exception e) {
                BLL.Trace.Tracer.WriteLine(e.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
                return null;
            }
        }

        /// <summary>
        /// Groups the permitted folders by owner OID. Folders without an owner go under Guid.Empty;
        /// for example, two public folders and one of user U give the keys Guid.Empty with 2
        /// folders and U with 1.
        /// </summary>
        public Dictionary<Guid, List<Folder>> GetFoldersWithTypeAndRightByOwner(Session session, Type folderType, AccessRightTypes right)
            // Gives back all Folders of desired Type for visible Users ( User with Right to see the folder )
        {
            try
            {
                Dictionary<Guid, List<Folder>> result = new Dictionary<Guid, List<Folder>>();// key: OID of Owner      vallue: folderslist 
                foreach (string folderId in folderAccessMatrix[(int)right]) {
                    Folder folder = session.GetObjectByKey<Folder>(new Guid(folderId));
                    if (folder != null && folderType.IsAssignableFrom(folder.GetType())) {
                        Guid owner = Guid.Empty;
                        if (folder.Owner != null) {
                            owner = folder.Owner.OID;
                        }
                        if (!result.ContainsKey(owner)) {
                            result.Add(owner, new List<Folder>());
                        }
                        result[owner].Add(folder);
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                BLL.Trace.Tracer.WriteLine(e.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
                return null;
            }
        }

		/// <summary>
		/// Groups all folders of the type by owner, ignoring rights, and sorts each owner's list
		/// with `FolderComparer`.
		/// </summary>
		public Dictionary<Guid, List<Folder>> GetFoldersWithTypeByOwner(Session session, Type folderType) {
		   // Gives all Folders of desired Type independent of users rights
		   try
		   {
				Dictionary<Guid, List<Folder>> result = new Dictionary<Guid, List<Folder>>();// key: OID of Owner      vallue: folderslist 
				foreach (Folder folder in GetFolders(session)) {
					if (folder != null && folderType.IsAssignableFrom(folder.GetType())) {
						Guid owner = Guid.Empty;
						if (folder.Owner != null) {
							owner = folder.Owner.OID;
						}
						if (!result.ContainsKey(owner)) {
							result.Add(owner, new List<Folder>());
						}
						result[owner].Add(folder);
					}
				}
				foreach (KeyValuePair<Guid, List<Folder>> pair in result) {
					pair.Value.Sort(new FolderComparer());
				}
				return result;
			}
			catch (Exception e)
			{
				BLL.Trace.Tracer.WriteLine(e.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
				return null;
			}
		}

		/// <summary>
		/// A folder must appear in both rights lists. Unlike the single-right overload, this one
		/// requires the exact type: a subclass of folderType is dropped here.
		/// </summary>
		public XPCollection<Folder> GetFoldersWithTypeAndRight(Session session, Type folderType, AccessRightTypes right1, AccessRightTypes right2) {
			try {
				List<string> permissionForSecondRight = folderAccessMatrix[(int)right2];
				List<Folder> folders = new List<Folder>();
				foreach (string folderId in folderAccessMatrix[(int)right1]) {
					Folder folder = session.GetObjectByKey<Folder>(new Guid(folderId));
					if ((folder != null) && (folder.GetType() == folderType) && permissionForSecondRight.Contains(folder.OID.ToString())) {
						folders.Add(folder);
					}
				}

				XPCollection<Folder> result = new XPCollection<Folder>(session, folders);
				result.Sorting.Add(new SortProperty("SortName", DevExpress.Xpo.DB.SortingDirection.Ascending));

				return result;
			} catch (Exception e) {
				BLL.Trace.Tracer.WriteLine(e.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
				return null;
			}
		}
		/// <summary>
		/// These wrappers fix the folder class and right. Each returns null when the matrix is not
		/// loaded, so callers must handle null.
		/// </summary>
		public XPCollection<Folder> GetApptFoldersWithCreateRights(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(ApptFolder), AccessRightTypes.Create));
		}
		public XPCollection<Folder> GetApptFoldersWithCreateAndWriteRights(Session session) {
			return GetFoldersWithTypeAndRight(session, typeof(ApptFolder), AccessRightTypes.Create, AccessRightTypes.Write);
		}
		public XPCollection<Folder> GetApptFoldersWithReadRights(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(ApptFolder), AccessRightTypes.Read));
		}

		public XPCollection<Folder> GetContactFoldersWithReadRight(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(ContactFolder), AccessRightTypes.Read));
		}
		public XPCollection<Folder> GetContactFoldersWithCreateRight(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(ContactFolder), AccessRightTypes.Create));
		}
		public XPCollection<Folder> GetContactFoldersWithCreateAndWriteRight(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(ContactFolder), AccessRightTypes.Create, AccessRightTypes.Write));
		}
		public XPCollection<Folder> GetContactFoldersWithRemoveRight(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(ContactFolder), AccessRightTypes.Delete));
		}

		public XPCollection<Folder> GetFoldersWithReadRight(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(Folder), AccessRightTypes.Read));
		}

		public XPCollection<Folder> GetTaskFoldersWithCreateRight(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(TaskFolder), AccessRightTypes.Create));
		}
		public XPCollection<Folder> GetTaskFoldersWithCreateAndWriteRight(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(TaskFolder), AccessRightTypes.Create, AccessRightTypes.Write));
		}
		public XPCollection<Folder> GetTaskFoldersWithRemoveRight(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(TaskFolder), AccessRightTypes.Delete));
		}
		public XPCollection<Folder> GetTaskFoldersWithReadRight(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(TaskFolder), AccessRightTypes.Read));
		}

		public XPCollection<Folder> GetNoteFoldersWithCreateRight(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(NoteFolder), AccessRightTypes.Create));
		}
		public XPCollection<Folder> GetNoteFoldersWithReadRight(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(NoteFolder), AccessRightTypes.Read));
		}
		public XPCollection<Folder> GetNoteFoldersWithCreateAndWriteRight(Session session) {
			return (GetFoldersWithTypeAndRight(session, typeof(NoteFolder), AccessRightTypes.Create, AccessRightTypes.Write));
		}

		private static DevExpress.Xpo.Session defaultDesirializationSession = null;
		/// <summary>
		/// Created on first use as a plain XPO Session with no data layer of its own;
		/// `DisconnectDatabase` disposes it.
		/// </summary>
		public DevExpress.Xpo.Session DefaultDesirializationSession {
			get {
				if (defaultDesirializationSession == null) {
					defaultDesirializationSession = new DevExpress.Xpo.Session();
				}
				return defaultDesirializationSession;
			}
		}

		/// <summary>
		/// Tears the application down in three independent try blocks, so a failure in one still
		/// lets the next run. The App itself, the deserialization session and the XPO default
		/// session are released in that order. Afterwards `Instance` rebuilds from scratch and
		/// `DataDir` is recomputed.
		/// </summary>
		public static void DisconnectDatabase() {
			try {
				if ((app != null) && (app.appSession != null)) {
					// Waits until the session has left its transaction before disconnecting it.
					while (app.appSession.InTransaction) { ;} 
					app.appSession.Disconnect();
					app.appSession.DropCache();
					app.appSession.Dispose();
					app.appSession = null;
				}
				if ((app != null) && (app.clientSyncSession != null)) {
					app.clientSyncSession = null;
				}
				if ((app != null) && (app.serverSyncSessions != null)) {
					app.serverSyncSessions = null;
				}

				if ((app != null) && (app.dataLayer != null)) {
					app.dataLayer.CloseAllConnections();
				}

				// Clearing `dataDir` as well makes the next access recompute it, discarding any
				// manually set directory.
				app = null;
				dataDir = null;
			} catch (Exception e) {
				Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, null);
			}

			try {
				if (defaultDesirializationSession != null) {
					defaultDesirializationSession.Disconnect();
					defaultDesirializationSession.Dispose();
					defaultDesirializationSession = null;
				}
			} catch (Exception e) {
				Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, null);
			}

			try {
				if (DevExpress.Xpo.Session.DefaultSession != null) {
                    DevExpress.Xpo.Session.DefaultSession.Disconnect();
                    DevExpress.Xpo.Session.DefaultSession.Dispose();
					// Errors while releasing the XPO default session are swallowed without a
					// trace.
					DevExpress.Xpo.XpoDefault.Session = null;
				}
			} catch (Exception) {
			}
		}

		/// <summary>
		/// Writes to the rotating slot Backup_(backupCount mod generations). It returns backupCount
		/// plus one on success and the unchanged count on failure, so the caller feeds the result
		/// back in next time. With backupCount 7 and generations 3, slot Backup_1 is rewritten and
		/// 8 is returned.
		/// </summary>
		public int CreateFullBackup(string backupDir, int backupCount, int generations) {
			try {
				int total = backupCount % generations;
				// gbak takes the path as it is: the data dir's backslashes become the system's separator
				string backupPath = Path.Combine(backupDir, "Backup_" + total).Replace('\\', Path.DirectorySeparatorChar);
				// An existing slot is deleted completely first, so each slot holds only its newest
				// backup.
				if (Directory.Exists(backupPath)) {
					Directory.Delete(backupPath, true);
				}
				Directory.CreateDirectory(backupPath);

				// datenordner kopieren
				CopyFolder(DataDir, backupPath);

				// Datenbank sichern:
				if (DataDirMode == DataDirModes.WindowsUser) {
					// WindowsUser mode backs up the data layer's own user database; every other
					// mode backs up the database named in the login session. The file goes into
					// the slot under its original name.
					dataLayer.BackupUserDatabase(Path.Combine(backupPath, Path.GetFileName(dataLayer.UserDatabase)));
				} else {
					dataLayer.BackupNamedDatabase(Path.Combine(backupPath, Path.GetFileName(LoginSession.DbName)), LoginSession.DbName);
				}
				backupCount++;
			} catch (Exception e) {
				Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error);
			}
			return backupCount;
		}

		/// <summary>
		/// Recursively copies StartFolder into ZielFolder, overwriting files. Each level catches
		/// its own errors, so a failure stops only the rest of that folder while the caller's level
		/// carries on.
		/// </summary>
		private void CopyFolder(string StartFolder, string ZielFolder) {
			try {
				//die Ordner kopieren
				string[] Folders = Directory.GetDirectories(StartFolder);
				string newFolder = string.Empty;
				foreach (string Folder in Folders) {
					// The test is on the full path's ending, so any folder whose name ends with
					// these letters, such as "OldBackup", is skipped along with its content.
					if (Folder.EndsWith("Backup") || Folder.EndsWith("email")) {
						continue;
					}
					// The target path is formed by replacing every occurrence of StartFolder's
					// text in the subfolder path with ZielFolder.
					newFolder = Folder.Replace(StartFolder, ZielFolder);
					Directory.CreateDirectory(newFolder);
					CopyFolder(Folder, newFolder);
				}
				//die Dateien kopieren
				string[] Files = Directory.GetFiles(StartFolder);
				string newFilename;
				foreach (string Filename in Files) {
					newFilename = Path.Combine(ZielFolder, Path.GetFileName(Filename));
					File.Copy(Filename, newFilename, true);
				}
			} catch (Exception e) {
				Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error);
			}
		}

		/// <summary>
		/// When set, the wrapper getter skips its error dialog, because there is no user to see it.
		/// </summary>
		public static bool IsWindowsService = false;
	}
}
