/*
 * Serves one HTTP sync request per page call. It checks that command, remoteHost, user and pass
 * are present, opens the local database and authenticates the user. When folderId is given it also
 * checks that folder, stopping with an error at the first failure. It then writes a numbered
 * request log and dispatches on the command to a login reply, a folder list, or the appointment or
 * contact sync classes, writing output through OutputHelper. The connection string is built once
 * and cached in Application state for later requests.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Collections.Specialized;
using System.Data.OleDb;
using FirebirdSql.Data.FirebirdClient;
using SyncService.Classes;

namespace SyncService {
    public partial class Service : System.Web.UI.Page {

        public const bool debug = true;

        /// <summary>
        /// Created per request in Page_Load before any command runs. The sync classes receive it
        /// together with the Request and the authenticated user id.
        /// </summary>
        LocalDB localDB;

        protected void Page_Load(object sender, EventArgs e) {
            try {

                // Parameters are checked in this order, so a request missing several of them
                // reports only the first.
                if (String.IsNullOrEmpty(Request["command"])) {
                    throw new ArgumentException("No 'command'");
                }

                if (String.IsNullOrEmpty(Request["remoteHost"])) {
                    throw new ArgumentException("No 'remoteHost' (device token)");
                }

                if (String.IsNullOrEmpty(Request["user"])) {
                    throw new ArgumentException("No 'user' specified");
                }

                if (String.IsNullOrEmpty(Request["pass"])) {
                    throw new ArgumentException("No 'pass' specified");
                }

                localDB = new LocalDB(GetConnectionString());

                string userId = localDB.GetUserId(Request["user"].ToString(), Request["pass"].ToString());

                // An empty id from GetUserId means the user and pass did not match.
                if (String.IsNullOrEmpty(userId)) {
                    throw new Exception("Invalid user or password (user = '" + Request["user"] + "')");
                }

                #region [ test folder id (if specified) ]

                bool folderIdOk;

                if (String.IsNullOrEmpty(Request["folderId"]) == false) {
                    folderIdOk = localDB.CheckFolderId(Request["folderId"]);
                    if (folderIdOk == false) {
                        throw new Exception("Pimero folder does not exist. Id: '" + Request["folderId"] + "'");
                    }
                }
                #endregion

                int logNum;
                string logDir, requestPath;
                // Logging failures are swallowed, so a full or unwritable log directory never
                // stops the sync. A logNum of 7 gives "07_Request.txt".
                try {
                    logDir = Service.GetLogDirAndNum(out logNum);
                    requestPath = Path.Combine(logDir, logNum.ToString("D2") + "_Request.txt");
                    SaveRequestLog(requestPath);
                }
                catch (Exception) {
                }

                string cmdType = Request["command"];
                string responseText = "";

                // Each early branch ends the response itself. Response.End raises
                // ThreadAbortException, which the catch below ignores.
                if (cmdType == "LOGIN_CHECK") {
                    OutputHelper.WriteMessage(Response, "Login successful!");
                    Response.End();
                    return;
                }

                if (cmdType == "GET_PIMERO_APPT_FOLDERS") {
                    DataTable folders = localDB.GetApptFoldersForUser(userId);
                    OutputHelper.WriteFolderList(Response, folders);
                    Response.End();
                    return;
                }

                if (cmdType == "GET_PIMERO_CONTACT_FOLDERS") {
                    DataTable folders = localDB.GetContactFoldersForUser(userId);
                    OutputHelper.WriteFolderList(Response, folders);
                    Response.End();
                    return;
                }

                if (cmdType == "SYNC_APPTS") {
                    var syncAppts = new SyncAppts(localDB, Request, userId);
                    responseText = syncAppts.Sync();
                }
                else if (cmdType == "SYNC_APPTS_OK") {
                    var syncAppts = new SyncAppts(localDB, Request, userId);
                    syncAppts.SyncOk();
                }

                else if (cmdType == "SYNC_CONTACTS") {
                    var syncContacts = new SyncContacts(localDB, Request, userId);
                    responseText = syncContacts.Sync();
                }
                else if (cmdType == "SYNC_CONTACTS_OK") {
                    var syncContacts = new SyncContacts(localDB, Request, userId);
                    syncContacts.SyncOk();
                }

                OutputHelper.WriteResponse(Response, responseText);
                Response.End();
            }
            catch (System.Threading.ThreadAbortException) {
                //do not care
            }
            catch (Exception ex) {
                // Any other failure, including the parameter and login checks above, is reported
                // to the client through OutputHelper rather than rethrown.
                OutputHelper.WriteException(Response, ex);
            }
        }

        private void SaveRequestLog(string path) {
            // Overwrites any existing file at path. It writes a request line, the headers, a blank
            // line, then the query-string and form values.
            using (StreamWriter writer = new StreamWriter(path, false, System.Text.Encoding.UTF8)) {
                writer.WriteLine(Request.HttpMethod + " " + Request.Path + " " + Request.ServerVariables["SERVER_PROTOCOL"]);
                foreach (string key in Request.Headers.AllKeys) {
                    writer.WriteLine(key + ": " + Request.Headers[key]);
                }
                writer.WriteLine();
                WriteLogValues(writer, Request.QueryString);
                WriteLogValues(writer, Request.Form);
            }
        }

        private static void WriteLogValues(StreamWriter writer, NameValueCollection values) {
            foreach (string key in values.AllKeys) {
                // The pass value is masked whatever its letter case. Keys and values are
                // URL-encoded so each pair stays on one line, and null keys or values become
                // empty.
                string value = String.Equals(key, "pass", StringComparison.OrdinalIgnoreCase) ? "*****" : values[key];
                writer.WriteLine(HttpUtility.UrlEncode(key ?? "") + "=" + HttpUtility.UrlEncode(value ?? ""));
            }
        }

        private String GetConnectionString() {

            // Built on the first request and then reused from Application state, so changes to the
            // RootLogin or RootPassword settings take effect only when the application restarts.
            if (Application["ConnectionString"] == null) {
                const string ver = "5.5";

                // "5.5" becomes "55", and with an empty path the database name is the relative
                // "PIMEROSERVER_55.FDB".
                string v = ver.Replace(".", "");

                string path = "";

                string dbName = String.Format("{0}PIMEROSERVER_{1}.FDB", path, v);

                string cs = String.Format("XpoProvider=Firebird;User={0};Password={1};Database={2};DataSource=127.0.0.1;Role=PIMEROROLE;ServerType=0;Charset=UTF8",
                    /*0*/ System.Configuration.ConfigurationManager.AppSettings["RootLogin"],
                    /*1*/ System.Configuration.ConfigurationManager.AppSettings["RootPassword"],
                    /*2*/ dbName);

                Application["ConnectionString"] = cs;
                return cs;
            }
            else {
                return Application["ConnectionString"].ToString();
            }
        }

        internal static string GetLogDirAndNum(out int logNum) {
            // Creates the log directory under common application data when it is missing. The
            // current number of files there becomes the next log number.
            string comDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string pimDir = Path.Combine(comDir, @"talbelio\Pimero\5.5");
            string logDir = Path.Combine(pimDir, "SyncServiceLogs");
            if (Directory.Exists(logDir) == false) {
                Directory.CreateDirectory(logDir);
            }

            string[] logFiles = Directory.GetFiles(logDir, "*", SearchOption.TopDirectoryOnly);

            int index = logFiles.Length;
            // At 100 or more files the directory is emptied and numbering restarts at 0. If a
            // delete fails, index keeps the old count, so the number can exceed two digits, as in
            // "100_Request.txt".
            if (index > 99) {
                try {
                    foreach (string logFile in logFiles) {
                        File.Delete(logFile);
                    }
                    index = 0;
                }
                catch (Exception) {
                    // too bad...
                }
            }

            logNum = index;
            return logDir;
        }
    }
}
