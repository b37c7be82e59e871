/*
 * Handles one HTTP request to the sync page, chosen by the command parameter. Every command first
 * requires Pimero credentials, builds a settings object and a result object, hands both to
 * GSyncService along with the application state and session id, and then reads the user's Google
 * sync string from Firebird. That lookup doubles as a login check: it throws when no user matches.
 * Progress is published through Application entries keyed by the session id. Output always goes
 * through OutputHelper as XML, and each branch ends the response.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using GoogleSyncWebService.Resources;
using System.Web.UI;
using System.Web.SessionState;
using Google.GData.Calendar;
using Google.GData.Client;
using System.Threading;
using System.Security.Principal;

namespace GoogleSyncService {
    public class Service : Page {
        
        public const bool debug = true;

        private GSyncServiceSettings gsettings;
        private GSyncServiceResult gresult;
        private GSyncService gss;
        private String sessionid;
        
        /// <summary>
        /// Errors are reported to the caller as an XML message rather than an HTTP error. The
        /// ThreadAbortException raised by Response.End is swallowed on purpose.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            sessionid = Request["sessionid"];
            // These entries are reset on every request, and another request can read them while a
            // long sync runs. A null sessionid makes the keys just "prozent", "text" and "url",
            // which all sessions would share.
            Application[sessionid + "prozent"] = "0";
            Application[sessionid + "text"] = Strings.INITIALIZING;
            Application[sessionid + "url"] = "";
            try {
                if (String.IsNullOrEmpty(Request["command"])) {
                    throw new ArgumentException("No 'command'");
                }
                if (String.IsNullOrEmpty(Request["pimerouser"])) {
                    throw new ArgumentException("No 'pimerouser' specified");
                }
                if (String.IsNullOrEmpty(Request["pimeropass"])) {
                    throw new ArgumentException("No 'pimeropass' specified");
                }
                gsettings = new GSyncServiceSettings();
                gresult = new GSyncServiceResult();
                // gss keeps references to gsettings and gresult. Later assignments to these
                // objects, including the folder fields set inside the sync loops, are the values
                // gss works with.
                gss = new GSyncService(gsettings, gresult, Application, sessionid);
                gsettings.pimeroUsername = Request["pimerouser"];
                gsettings.pimeroPassword = Request["pimeropass"];
                gsettings.googleUsername = Request["googleuser"];
                gsettings.googlePassword = Request["googlepass"];
                gss.connectToFirebird();
                // This runs before the command is inspected, so even LOGIN_CHECK only answers
                // success when the credentials match a user row. A failed match reaches the
                // general catch block.
                string gs = getGoogleSyncString();
                string command = Request["command"];
                if (command == "LOGIN_CHECK") {
                    OutputHelper.WriteMessage(Response, "LOGIN_SUCCESSFUL");
                    // Response.End aborts the thread with a ThreadAbortException, which the first
                    // catch block absorbs.
                    Response.End();
                }else if (command == "GET_GOOGLE_SYNC_STRING") {
                    OutputHelper.WriteMessage(Response, gs);
                    Response.End();
                } else if (command == "GET_PIMERO_APPT_FOLDERS") {
                    DataTable dtFolders = gss.GetApptFoldersForUser(gsettings.pimeroUserId);
                    OutputHelper.WriteFolderList(Response, dtFolders, "PIMERO");
                    Response.End();
                } else if (command == "GET_PIMERO_CONTACT_FOLDERS") {
                    DataTable dtFolders = gss.GetContactFoldersForUser(gsettings.pimeroUserId);
                    OutputHelper.WriteFolderList(Response, dtFolders, "PIMERO");
                    Response.End();
                } else if (command == "GET_GOOGLE_APPT_FOLDERS") {
                    DataTable dtFolders = gss.GetGoogleApptFoldersForUser();
                    OutputHelper.WriteFolderList(Response, dtFolders, "GOOGLE");
                    Response.End();
                } else if (command == "GET_GOOGLE_CONTACT_FOLDERS") {
                    DataTable dtFolders = gss.GetGoogleContactFoldersForUser();
                    OutputHelper.WriteFolderList(Response, dtFolders, "GOOGLE");
                    Response.End();
                } else if (command == "RESULT_TEST") {
                    // Builds a fixed sample result with one folder in each of the four lists. It
                    // only exercises the result XML format and touches no data.
                    GSyncServiceResult gr = new GSyncServiceResult();
                    SyncResultList srl = new SyncResultList();
                    srl.foldername = "System Group: My Contacts";
                    srl.lNew.Add("GN Jonas Beispiel");
                    srl.lNew.Add("GN Lena Muster");
                    srl.lUpdate.Add("GU Tim Muster");
                    srl.lDelete.Add("GD Paul Probe");
                    gr.lContactsGoogle.Add(srl);
                    srl = new SyncResultList();
                    srl.foldername = "Kontakte";
                    srl.lNew.Add("PN Jonas Beispiel");
                    srl.lNew.Add("PN Lena Muster");
                    srl.lUpdate.Add("PU Tim Muster");
                    srl.lDelete.Add("PD Paul Probe");
                    gr.lContactsPimero.Add(srl);
                    srl = new SyncResultList();
                    srl.foldername = "kalender.nutzer@mail.example";
                    srl.lNew.Add("GN Schwimmen");
                    srl.lNew.Add("GN Urlaub");
                    srl.lUpdate.Add("GU Arztbesucht");
                    srl.lDelete.Add("GD Geburtstagsfeier");
                    gr.lApptsGoogle.Add(srl);
                    srl = new SyncResultList();
                    srl.foldername = "PimeroKalender";
                    srl.lNew.Add("PN Schwimmen");
                    srl.lNew.Add("PN Urlaub");
                    srl.lUpdate.Add("PU Arztbesucht");
                    srl.lDelete.Add("PD Geburtstagsfeier");
                    gr.lApptsPimero.Add(srl);
                    OutputHelper.WriteGSyncServiceResult(Response, gr);
                    Response.End();
                } else if (command == "SYNC_ALL") {
                    string[] seps = new string[]{"---"};
                    // The sync string must split into exactly 8 parts on "---". They are Google
                    // user, Google password, appointment flag, weeks back, weeks ahead,
                    // appointment folder pairs, contact flag and contact folder pairs. Any other
                    // count is rejected.
                    string[] combo = gs.Split(seps, StringSplitOptions.None);
                    if (combo.Count() != 8) {
                        throw new Exception(Strings.UNKNOWN_SYNCSTRING);
                    }
                    gsettings.googleUsername = combo[0];
                    gsettings.googlePassword = combo[1];
                    bool s_appts = false;
                    bool s_contacts = false;
                    if (combo[2] == "1") {
                        s_appts = true;
                        // divpercent_appt_contact starts at 0 and counts the enabled types, so
                        // with both flags "1" each type gets half of the progress.
                        gsettings.divpercent_appt_contact += 1;
                    }
                    if (combo[6] == "1") {
                        s_contacts = true;
                        gsettings.divpercent_appt_contact += 1;
                    }
                    Double start = Double.Parse(combo[3]);
                    Double end = Double.Parse(combo[4]);
                    // Values are in weeks. For example, "4" and "2" give a scope from 28 days
                    // before now to 14 days after now. A non-numeric value makes Double.Parse
                    // throw, and the general catch block reports it.
                    gsettings.scopeStartDate = DateTime.Now.AddDays(start * -7);
                    gsettings.scopeEndDate = DateTime.Now.AddDays(end * 7);
                    
                    // A value of 54 or more marks that side of the scope as unbounded. The date
                    // computed above is still set.
                    gsettings.noScopeStart = Double.Parse(combo[3]) >= 54;
                    gsettings.noScopeEnd = Double.Parse(combo[4]) >= 54;
                    gss.startLogger();
                    if (s_appts) {
                        string[] seps_folders = new string[]{"$$$"};
                        // Folder pairs are separated by "$$$", and empty pieces are dropped. The
                        // folder count becomes the progress divisor for this type.
                        string[] folders = combo[5].Split(seps_folders, StringSplitOptions.RemoveEmptyEntries);
                        gsettings.divpercent_folders = folders.Count();
                        // Log elements must be balanced: startLogger opens the log, each type adds
                        // its own element, and endLogger closes the log after both loops.
                        gss.logger.WriteStartElement("SyncAppts");
                        for (int i = 0; i < folders.Count(); i++) {
                            string[] seps_combo = new string[] { "%%%" };
                            // Each pair is "pimeroFolder%%%googleFolder". A pair without "%%%" has
                            // no second element, so combo2[1] throws.
                            string[] combo2 = folders[i].Split(seps_combo, StringSplitOptions.None);
                            gsettings.pimeroCalendarFolder = combo2[0];
                            gsettings.googleCalendarFolder = combo2[1];
                            gss.sync_appts();
                        }
                        gss.logger.WriteEndElement();
                    }
                    if (s_contacts) {
                        string[] seps_folders = new string[]{"$$$"};
                        string[] folders = combo[7].Split(seps_folders, StringSplitOptions.RemoveEmptyEntries);
                        gsettings.divpercent_folders = folders.Count();
                        gss.logger.WriteStartElement("SyncContacts");
                        for (int i = 0; i < folders.Count(); i++) {
                            string[] seps_combo = new string[] { "%%%" };
                            string[] combo2 = folders[i].Split(seps_combo, StringSplitOptions.None);
                            gsettings.pimeroContactFolder = combo2[0];
                            gsettings.googleContactFolder = combo2[1];
                            gss.sync_contacts();
                        }
                        gss.logger.WriteEndElement();
                    }
                    gss.endLogger();
                    // Marks completion for anyone polling the Application entries, then returns
                    // the combined result that the sync calls collected in gresult.
                    Application[sessionid + "prozent"] = "100";
                    Application[sessionid + "text"] = Strings.FINISHED;
                    OutputHelper.WriteGSyncServiceResult(Response, gresult);
                    Response.End();
                } else {
                    OutputHelper.WriteMessage(Response, "UNKNOWN_COMMAND");
                    
                    Response.End();
                }
                
            } catch (System.Threading.ThreadAbortException) {
                //Nothing to do => Response.End
            } catch (Google.GData.Client.GDataRequestException) {
                // Google request failures get a fixed message instead of the exception text, and
                // the logger is closed.
                OutputHelper.WriteMessage(Response, Strings.GOOGLE_ERROR);
                gss.endLogger();
            } catch (Exception ex) {
                OutputHelper.WriteException(Response, ex);
                // gss is null when validation failed before it was created, so the logger is only
                // closed when it exists.
                if (gss != null) { gss.endLogger(); }
            }
        }

        /// <summary>
        /// Shorthand, um Google Sync String ohne Passwort/Username zu bekommen
        /// </summary>
        /// <returns>Google Sync String</returns>
        private String getGoogleSyncString() {
            // Opens its own connection with root credentials taken from the AppSettings keys
            // RootLogin and RootPassword.
            FbConnection FBConnection = null;
            String pimeroVersion = "5.5";
            String connectionString = "XpoProvider=Firebird;User={0};Password={1};Database={2};DataSource=127.0.0.1;Role=PIMEROROLE;ServerType=0;Charset=UTF8";
            string pimeroVersionTrimed = pimeroVersion.Replace(".", "");
            string xpath = "";
            // The version "5.5" loses its dot, giving the file name PIMEROSERVER_55.FDB with no
            // directory prefix.
            string pimeroDBPath = string.Format("{0}PIMEROSERVER_{1}.FDB", xpath, pimeroVersionTrimed);

            string connectionstring = string.Format(connectionString, System.Configuration.ConfigurationManager.AppSettings["RootLogin"], System.Configuration.ConfigurationManager.AppSettings["RootPassword"], pimeroDBPath);

            try {
                FBConnection = new FbConnection(connectionstring);

                FBConnection.Open();


                string sql;
                string login;
                // When a user id is already known, the lookup matches on OID; otherwise it matches
                // on the login name. In both cases the password must match too, and both values go
                // in as parameters.
                if (!String.IsNullOrEmpty(gsettings.pimeroUserId)) {
                    sql = "SELECT * FROM \"User\" WHERE \"OID\" = @login AND \"Password\" = @password";
                    login = gsettings.pimeroUserId;
                }
                else {
                    sql = "SELECT * FROM \"User\" WHERE \"Login\" = @login AND \"Password\" = @password";
                    login = gsettings.pimeroUsername;
                }
                FbDataAdapter da = new FbDataAdapter(sql, FBConnection);
                da.SelectCommand.Parameters.AddWithValue("@login", login);
                da.SelectCommand.Parameters.AddWithValue("@password", gsettings.pimeroPassword);

                try {
                    DataSet result = new DataSet();
                    da.Fill(result);


                    if (result.Tables[0].Rows.Count > 0) {
                        // Only the first matching row is used. Concatenating with the empty string
                        // turns a DBNull XConfigGoogle into an empty string, which SYNC_ALL then
                        // rejects because it does not split into 8 parts.
                        return result.Tables[0].Rows[0]["XConfigGoogle"] + "";
                    } else {
                        throw new Exception(Strings.PIMEROUSER_NOT_EXISTING);
                    }
                } finally {
                    if (da != null)
                        da.Dispose();
                }
            } finally {
                if (FBConnection != null)
                    FBConnection.Close();
            }
        }

    }
}
