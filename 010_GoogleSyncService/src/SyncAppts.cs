/*
 * Synchronizes non-recurring appointments between one Google calendar and one local calendar
 * folder. It relies on a stored pairing table (sync-res) that holds the remote ID, the local ID
 * and the hash agreed at the last sync. sync checks the folder settings, then
 * buildCompareTableAppts merges the sync-res rows, the Google events and the local rows into one
 * compare table with RID and LID columns. makeRemoteActions must run before makeLocalActions,
 * because saveAction writes each remote result to sync-res and accepts it at once, so
 * makeLocalActions later saves only its own sync-res edits. Progress is published to application
 * state under the session ID.
 */
using System;
using System.Collections.Generic;
using Google.GData.Client;
using Google.GData.Extensions;
using Google.GData.Calendar;
using System.Data;
using GoogleSyncWebService;
using System.Web;
using System.Linq;
using System.Text.RegularExpressions;

namespace GoogleSyncService
{
    /// <summary>
    /// Runs one sync pass for a single user and folder pair; the compare table built in one call is
    /// consumed by the two action methods in the same call.
    /// </summary>
    class SyncAppts
    {
        /// <summary>
        /// Source of the local appointment tables, the sync-res table and the object type table,
        /// and the target of all local saves.
        /// </summary>
        private LocalDB localDB;
        private String pUserID;
        private GSyncServiceSettings gsettings;
        private GSyncServiceResult gresult;
        /// <summary>
        /// Collect the titles of new, updated and deleted items per side; sync adds them to gresult
        /// at the end.
        /// </summary>
        private SyncResultList sResultGartarel, sResultGoogle;
        /// <summary>
        /// Shared application state used only by status to publish progress; when it is null, no
        /// progress is reported.
        /// </summary>
        private HttpApplicationState Application;
        private String sessionid;
        /// <summary>
        /// Set from the Google calendar folder ID while the compare table is built, and written
        /// into every compare and sync-res row as RHOST.
        /// </summary>
        private String rHost;
        /// <summary>
        /// Pairing rows loaded in buildCompareTableAppts, then changed by saveAction for remote
        /// actions and by makeLocalActions for local ones.
        /// </summary>
        private DataTable dtSyncRes;
        /// <summary>
        /// Maps each column of the local appointment table to its compare-table column; every local
        /// column must have a key here, or the copy loop throws KeyNotFoundException.
        /// </summary>
        private Dictionary<String, String> colNamesLocal2Sync;
        private DataTable dtObjectTypes;
        private XmlLogger logger;

        /// <summary>
        /// Stores the collaborators and loads the object type table once, because makeLocalActions
        /// needs the appointment type ID when it creates or updates rows.
        /// </summary>
        public SyncAppts(LocalDB localDB, String userID,GSyncServiceSettings gsettings, GSyncServiceResult gresult, XmlLogger logger, HttpApplicationState Application, String sessionid)
        {
            this.localDB = localDB;
            this.pUserID = userID;
            this.gsettings = gsettings;
            this.logger = logger;
            this.Application = Application;
            this.sessionid = sessionid;
            this.gresult = gresult;
            colNamesLocal2Sync = new Dictionary<string, string>();
            colNamesLocal2Sync.Add("OID", "LID");
            colNamesLocal2Sync.Add("Start", "LSTART");
            colNamesLocal2Sync.Add("End", "LEND");
            colNamesLocal2Sync.Add("Subject", "LSUBJECT");
            colNamesLocal2Sync.Add("Description", "LDESC");
            colNamesLocal2Sync.Add("AllDay", "LALLDAY");
            colNamesLocal2Sync.Add("Location", "LLOCATION");
            colNamesLocal2Sync.Add("Status", "LSTATUS");
            colNamesLocal2Sync.Add("GCRecord", "LGCRECORD");
            dtObjectTypes = localDB.GetObjectTypesTable();
        }

        /// <summary>
        /// Throws ArgumentException when either folder setting is null or empty, before any remote
        /// or local work starts.
        /// </summary>
        public GSyncServiceResult sync()
        {

            if (String.IsNullOrEmpty(gsettings.pimeroCalendarFolder))
            {
                throw new ArgumentException(GoogleSyncWebService.Resources.Strings.NO_GARTAREL_CALENDAR_FOLDER_SPECIFIED);
            }

            if (String.IsNullOrEmpty(gsettings.googleCalendarFolder))
            {
                throw new ArgumentException(GoogleSyncWebService.Resources.Strings.NO_GOOGLE_CALENDAR_FOLDER_SPECIFIED);
            }

            // Resolving the Google name also checks that the configured calendar exists, because
            // getGoogleFolderName throws when no owned calendar matches.
            String gartarelFolder = localDB.getGartarelFolderName(gsettings.pimeroCalendarFolder);
            String googleFolder = getGoogleFolderName(gsettings.googleCalendarFolder);
            sResultGartarel = new SyncResultList();
            sResultGartarel.foldername = gartarelFolder;
            sResultGoogle = new SyncResultList();
            sResultGoogle.foldername = googleFolder;

            logger.WriteElementString("GoogleFolder", googleFolder);
            logger.WriteElementString("GartarelFolder", gartarelFolder);

            status(null, GoogleSyncWebService.Resources.Strings.LOADING_CALENDAR + googleFolder + ", " + gartarelFolder, "https://www.google.com/calendar/");

            logger.WriteStartElement("BuildCompareTable");
            DataTable dtlSynchronizable, dtlFolderItem, dtlFolderRecurItem, dtlFolderApptItem, dtlAppt2Folder;
            // The five out tables are the local tables loaded for the folder; they are passed on
            // unchanged so makeLocalActions can edit and save the same DataSets.
            DataTable dtCompare = buildCompareTableAppts(out dtlSynchronizable, out dtlFolderItem, out dtlFolderRecurItem, out dtlFolderApptItem, out dtlAppt2Folder);
            logger.writedtCompare(dtCompare);
            logger.WriteEndElement();

            status(null, GoogleSyncWebService.Resources.Strings.UPDATING_GOOGLE_CALENDAR + googleFolder, null);
            logger.WriteStartElement("makeRemoteActions");
            // Remote actions come first; a WebException or other non-GData exception there is
            // rethrown, so no local action runs in that pass.
            makeRemoteActions(dtCompare);
            logger.WriteEndElement();


            status(null, GoogleSyncWebService.Resources.Strings.UPDATING_GARTAREL_CALENDAR + gartarelFolder, null);
            logger.WriteStartElement("makeLocalActions");
            makeLocalActions(dtCompare,dtlSynchronizable, dtlFolderItem, dtlFolderRecurItem, dtlFolderApptItem, dtlAppt2Folder);
            logger.WriteEndElement();

            gresult.lApptsGoogle.Add(sResultGoogle);
            gresult.lApptsPimero.Add(sResultGartarel);
            return gresult;
        }


        /// <summary>
        /// Lists the user's own calendars and returns the title of the one whose self link, with
        /// the feed prefix removed, equals folderid exactly.
        /// </summary>
        private String getGoogleFolderName(String folderid)
        {
            CalendarService service = new CalendarService("exampleCo-exampleApp-1");
            service.setUserCredentials(gsettings.googleUsername, gsettings.googlePassword);
            CalendarQuery query = new CalendarQuery();

            // Here you provide the basic URI scheme for your feed
            query.Uri = new Uri("https://www.google.com/calendar/feeds/default/owncalendars/full");

            // Send the request and recieve the response:
            CalendarFeed resultFeed = service.Query(query);

            foreach (CalendarEntry ent in resultFeed.Entries)
            {

                // Removing the feed prefix leaves only the calendar ID, which is the same form as
                // the configured googleCalendarFolder.
                String tempFolderId = ent.SelfUri.Content.Replace("https://www.google.com/calendar/feeds/default/owncalendars/full/", "");
                if (tempFolderId.Equals(folderid))
                {
                    return ent.Title.Text;
                }
            }
            // Reached only when no owned calendar matched, so a wrong or removed calendar ID stops
            // the sync here.
            throw new Exception(GoogleSyncWebService.Resources.Strings.GOOGLE_CALENDAR_FOLDER_NOT_EXISTING);
        }

        /// <summary>
        /// Writes up to three values into application state under the session ID plus "prozent",
        /// "text" or "url". A null or empty argument leaves the stored value as it was, so a call
        /// such as status(percent, null, null) changes only the percentage.
        /// </summary>
        private void status(String prozent, String text, String url)
        {
            if (Application != null)
            {
                if (!String.IsNullOrEmpty(prozent))
                {
                    Application[sessionid + "prozent"] = prozent;
                }
                if (!String.IsNullOrEmpty(text))
                {
                    Application[sessionid + "text"] = text;
                }
                if (!String.IsNullOrEmpty(url))
                {
                    Application[sessionid + "url"] = url;
                }

            }
        }

        /// <summary>
        /// Builds one row per appointment pair. The steps run in order: first the sync-res rows,
        /// then remote events matched by RID, then local rows matched by LID, and last it drops
        /// sync-res rows that neither side matched. Afterwards a row with only LID set is a new
        /// local item, a row with only RID set is a new remote item, and a paired row missing RHASH
        /// or LHASH means that side no longer has the item.
        /// </summary>
        private DataTable buildCompareTableAppts(out DataTable dtlSynchronizable, out DataTable dtlFolderItem, out DataTable dtlFolderRecurItem, out DataTable dtlFolderApptItem, out DataTable dtlAppt2Folder)
        {
            Hash hb = new Hash();

            dtlAppt2Folder = new DataTable();
            dtlFolderApptItem = new DataTable();
            dtlFolderItem = new DataTable();
            dtlFolderRecurItem = new DataTable();
            dtlSynchronizable =  new DataTable();
            
            DataTable dtCompare = new DataTable("COMPARE_APPT");
            dtCompare.Columns.Add("RID", typeof(String));
            dtCompare.Columns.Add("RIDNEW", typeof(String));
            dtCompare.Columns.Add("LID", typeof(String));
            dtCompare.Columns.Add("RHOST", typeof(String));
            dtCompare.Columns.Add("RHASH", typeof(String));
            dtCompare.Columns.Add("LHASH", typeof(String));
            dtCompare.Columns.Add("HASHVAL", typeof(String));
            // CONFIRMED is set to "1" only after a successful remote insert or update, and
            // saveAction copies it into sync-res for new pairs.
            dtCompare.Columns.Add("CONFIRMED", typeof(String));
            appendRemoteColumns(dtCompare);
            appendLocalColumns(dtCompare);
            rHost = gsettings.googleCalendarFolder;
            // Every sync-res row starts here and is removed once its remote or local item is
            // found, so at the end only pairs gone from both sides remain.
            List<DataRow> lapptsnotmatched = new List<DataRow>();

            //read from sync res
            logger.WriteStartElement("SyncRes_Appt");
            // Sync-res is filtered by remote host, type "APPT" and local folder, so pairings of
            // other calendars or folders never enter the compare table.
            dtSyncRes = localDB.GetSyncRes(rHost, "APPT", gsettings.pimeroCalendarFolder).Tables[0];
            foreach (DataRow tempRow in dtSyncRes.Rows)
            {
                logger.WriteStartElement("SyncRes_ApptRow");
                logger.WriteElementString("RHOST", (String)tempRow["RHOST"]);
                logger.WriteElementString("RID", (String)tempRow["RID"]);
                logger.WriteElementString("LID", (String)tempRow["LID"]);
                logger.WriteElementString("HASHVAL", (String)tempRow["HASHVAL"]);
                logger.WriteEndElement();
                DataRow newRow = dtCompare.NewRow();
                newRow["RHOST"] = tempRow["RHOST"];
                newRow["RID"] = tempRow["RID"];
                newRow["LID"] = tempRow["LID"];
                newRow["HASHVAL"] = tempRow["HASHVAL"];
                dtCompare.Rows.Add(newRow);
                lapptsnotmatched.Add(newRow);
            }
            logger.WriteEndElement();

            ////read from remote
            logger.WriteStartElement("RemoteInput");
            CalendarService cservice = new CalendarService("GSyncService");
            cservice.setUserCredentials(gsettings.googleUsername, gsettings.googlePassword);
            EventQuery query = new EventQuery();
            // The query targets the configured calendar's private full feed; the scope dates below
            // are set only when the matching no-scope flag is false.
            query.Uri = new Uri("https://www.google.com/calendar/feeds/" + gsettings.googleCalendarFolder + "/private/full");
            query.NumberToRetrieve = 100000;

            if (gsettings.noScopeStart == false)
            {
                query.StartTime = gsettings.scopeStartDate;
            }

            if (gsettings.noScopeEnd == false)
            {
                query.EndTime = gsettings.scopeEndDate;
            }

            EventFeed calfeed = cservice.Query(query);

            //apply datatable
            foreach (EventEntry appt in calfeed.Entries)
            {
                // Only single events are synchronized; any entry with a recurrence is skipped and
                // gets no compare row.
                if (appt.Recurrence == null) //fix for some calendars, gartarel stores some recurrence errors as recurring todos and not as todo
                    //they use it in google differently    
                {
                    logger.WriteStartElement("ApptRemoteInputRow");
                    bool exists = false;
                    // With more than one sync-res match, this fresh row is the one kept, so the
                    // event is added as a new row beside the existing ones.
                    DataRow drow = dtCompare.NewRow();
                    //first search for match
                    String RID = appt.EventId;
                    // Single quotes are doubled for the DataTable filter syntax, so an ID a'b
                    // becomes the filter RID='a''b'.
                    DataRow[] drows = dtCompare.Select("RID='" + ("" + RID).Replace("'", "''") + "'");
                    if (drows.Length == 0)
                    {
                        drow = dtCompare.NewRow();
                        logger.WriteElementString("ExistingID","false");
                    }
                    else if (drows.Length == 1)
                    {
                        drow = drows[0];
                        exists = true;
                        logger.WriteElementString("ExistingID", "true");
                        lapptsnotmatched.Remove(drows[0]);
                    }

                    drow["RID"] = RID;
                    drow["RHOST"] = rHost;
                    drow["RTITLE"] = appt.Title.Text;
                    // Only the first time span and first location of the event are used.
                    drow["RSTART"] = appt.Times.First().StartTime;
                    drow["REND"] = appt.Times.First().EndTime;
                    drow["RALLDAY"] = appt.Times.First().AllDay;
                    drow["RLOCATION"] = appt.Locations.First().ValueString;
                    // Bare line feeds become CRLF while existing CRLF pairs are kept, so
                    // "a\nb\r\nc" becomes "a\r\nb\r\nc"; this gives text the same line endings
                    // before hashing.
                    String content = Regex.Replace(appt.Content.Content, "(?<!\r)\n", "\r\n");
                    drow["RCONTENT"] = content;
                    // The event object itself is kept so makeRemoteActions can update or delete it
                    // without another query.
                    drow["REVENT"] = appt;
                    // RHASH is computed after all remote columns are filled; makeLocalActions
                    // compares it with HASHVAL to detect a remote change.
                    drow["RHASH"] = hb.GetGoogleRowHash(drow);
             
                    logger.WriteElementString("RID", "" + drow["RID"]);
                    logger.WriteElementString("RHOST", "" + drow["RHOST"]);
                    logger.WriteElementString("RTITLE", ""+ drow["RTITLE"]);
                    logger.WriteElementString("RSTART", ""+ drow["RSTART"]);
                    logger.WriteElementString("REND", ""+ drow["REND"]);
                    logger.WriteElementString("RALLDAY", ""+ drow["RALLDAY"]);
                    logger.WriteElementString("RLOCATION", ""+ drow["RLOCATION"]);
                    logger.WriteElementString("RCONTENT", ""+ drow["RCONTENT"]);
                    logger.WriteElementString("RHASH", ""+ drow["RHASH"]);

                    logger.WriteEndElement();

                    if (!exists)
                    {
                        dtCompare.Rows.Add(drow);
                    }
                }
            }
            logger.WriteEndElement();

            ////read from local
            logger.WriteStartElement("LocalInput");
            // Uses the same scope dates and flags as the Google query, and also returns the five
            // local tables that makeLocalActions later edits and saves.
            DataTable dtlnonrecur = localDB.GetNonRecurringTable_ByFolder(gsettings.pimeroCalendarFolder, gsettings.scopeStartDate, gsettings.noScopeStart, gsettings.scopeEndDate, gsettings.noScopeEnd, out dtlSynchronizable,out dtlFolderItem,out dtlFolderRecurItem, out dtlFolderApptItem, out dtlAppt2Folder);

            foreach (DataRow lappt in dtlnonrecur.Rows)
            {
                // Rows with a GCRecord value are marked as deleted and are skipped, so a local
                // delete shows up as a missing LHASH on the paired row.
                if (lappt["GCRecord"] == System.DBNull.Value)
                {
                    logger.WriteStartElement("ApptLocalInputRow");
                    String LID = lappt["OID"].ToString();
                    DataRow drow = null;
                    bool exists = false;
                    //first search for match
                    DataRow[] drows = dtCompare.Select("LID='" + LID + "'");
                    if (drows.Length == 0)
                    {
                        drow = dtCompare.NewRow();
                        logger.WriteElementString("ExistingID", "false");
                    }
                    else if (drows.Length == 1)
                    {
                        drow = drows[0];
                        exists = true;
                        logger.WriteElementString("ExistingID", "true");
                        lapptsnotmatched.Remove(drows[0]);
                    }

                    foreach (DataColumn dc in lappt.Table.Columns)
                    {
                        string colname = dc.ColumnName;
                        object value = lappt[dc];
                        if (dc.ColumnName.Equals("AllDay"))
                        {
                            // The compare table keeps AllDay as bool; it is true only when the
                            // stored value equals the string "1", and "0" gives false.
                            drow[colNamesLocal2Sync[colname]] = value.Equals("1");
                        }
                        else
                        {
                            drow[colNamesLocal2Sync[colname]] = value;
                        }
                        logger.WriteElementString(colNamesLocal2Sync[colname],"" + value);
                    }
                    drow["RHOST"] = rHost;
                    // LHASH is computed only after every local column and RHOST are set, because
                    // it is taken from the whole row.
                    drow["LHASH"] = hb.GetLocalRowHash(drow);
                    if (!exists)
                    {
                        dtCompare.Rows.Add(drow);
                    }
                    logger.WriteEndElement();
                }
            }

            //remove the rows stored from sync res that are not matched in the remote or local list, 
            //because they were deleted in the remote or local calendar
            foreach (DataRow lappt in lapptsnotmatched)
            {
                dtCompare.Rows.Remove(lappt);
            }
            logger.WriteEndElement();

            return dtCompare;
        }

        /// <summary>
        /// Applies local changes to Google row by row and records each success in sync-res through
        /// saveAction. Rows with only RID set need no remote action and are only counted for
        /// progress. If both sides changed a pair, the local version is pushed here, and
        /// makeLocalActions then skips the pair because LHASH differs from HASHVAL. For example,
        /// with HASHVAL h0, LHASH h1 and RHASH h2 the action is update here, and nothing is done
        /// locally.
        /// </summary>
        private void makeRemoteActions(DataTable dtCompare)
        {
           
            //Cred only ones
            CalendarService cservice = new CalendarService("GSyncService");
            cservice.setUserCredentials(gsettings.googleUsername, gsettings.googlePassword);

            // With no rows, one step of a single-entry division is taken so the percentage still
            // moves past this phase; otherwise each row below takes one step.
            if (dtCompare.Rows.Count == 0)
            {
                gsettings.divpercent_entries = 1;
                gsettings.performPercentStep();
                status(gsettings.getCurrentPercent(), null, null);
            }
            else
            {
                gsettings.divpercent_entries = dtCompare.Rows.Count;
            }

            foreach (DataRow row in dtCompare.Rows)
            {
                String action = "";
                try
                {
                    gsettings.performPercentStep();
                    status(gsettings.getCurrentPercent(), null, null);
                    logger.WriteStartElement("ApptRemoteActionRow");
                    String RID = "" + row["RID"];
                    String LID = "" + row["LID"];

                    logger.WriteElementString("RID", RID);
                    logger.WriteElementString("LID", LID);
                    logger.WriteElementString("RHASH", "" + row["RHASH"]);
                    logger.WriteElementString("LHASH", "" + row["LHASH"]);
                    logger.WriteElementString("HASHVAL", "" + row["HASHVAL"]);

                    // A local item without a pairing: no RID and no stored hash, so it has never
                    // been sent to Google.
                    if (LID != "" && RID == "" && row["HASHVAL"] == System.DBNull.Value)//new local item
                    {
                        action = "new";
                        EventEntry entry = new EventEntry("" + row["LSUBJECT"], "" + row["LDESC"], "" + row["LLOCATION"]);
                        //now add the When for the entry
                        When when = new When((DateTime)row["LSTART"], (DateTime)row["LEND"],(bool)row["LALLDAY"]);
                        entry.Times.Add(when);
                        Uri postUri = new Uri("https://www.google.com/calendar/feeds/" + gsettings.googleCalendarFolder + "/private/full");
                        // The title is listed before the request so the error handler can find it
                        // as the last entry and mark it.
                        sResultGoogle.lNew.Add(entry.Title.Text);
                        AtomEntry insertedEntry = cservice.Insert(postUri, entry);
                        // The new event's ID is taken from its ID link by removing the feed
                        // prefix, and stored as RIDNEW for saveAction to pair with the LID.
                        row["RIDNEW"] = ((AtomBaseLink)insertedEntry.Id).Uri.Content.Replace("http://www.google.com/calendar/feeds/" + gsettings.googleCalendarFolder + "/private/full/", "");
                        row["CONFIRMED"] = "1";
                        logger.WriteElementString("RIDNEW", "" + row["RIDNEW"]);
                    }
                    else if (RID != "" && LID != "")
                    {
                        // The pair exists but no local row matched it, so the Google event is
                        // deleted.
                        if (row["LHASH"] == System.DBNull.Value)//deleted
                        {
                            action = "delete";
                            EventEntry e = ((EventEntry)row["REVENT"]);
                            sResultGoogle.lDelete.Add(e.Title.Text);
                            e.Delete();
                        }
                        else if ("" + row["LHASH"] != "" + row["HASHVAL"])//update
                        {
                            action = "update";
                            EventEntry e = ((EventEntry)row["REVENT"]);
                            e.Title.Text = (String)row["LSUBJECT"];
                            e.Locations.First().ValueString = "" + row["LLOCATION"];
                            e.Content.Content = "" + row["LDESC"];
                            e.Times.First().StartTime = (DateTime)row["LSTART"];
                            e.Times.First().EndTime = (DateTime)row["LEND"];
                            e.Times.First().AllDay = (bool)row["LALLDAY"];
                            sResultGoogle.lUpdate.Add(e.Title.Text);
                            e.Update();
                            row["CONFIRMED"] = "1";
                        }
                    }
                    logger.WriteElementString("ACTION", action);
                    if (action != "")
                    {
                        // Each action is saved to sync-res at once, so remote changes done before
                        // a later exception stay recorded.
                        saveAction(action, row);
                    }
                    logger.WriteEndElement();
                }
                catch (System.Net.WebException e)
                {
                    logger.WriteException(e);
                    throw (e);
                }
                catch (Google.GData.Client.GDataRequestException e)//if request was not sucessful 
                {
                    logger.WriteException(e);
                    String teststring;
                    switch (action)
                    {
                        case "new":
                            teststring = sResultGoogle.lNew.Last();
                            sResultGoogle.lNew.RemoveAt(sResultGoogle.lNew.LastIndexOf(teststring));
                            teststring = "Error: " + teststring;
                            sResultGoogle.lNew.Add(teststring);
                            break;
                        case "update":
                            teststring = sResultGoogle.lUpdate.Last();
                            sResultGoogle.lUpdate.RemoveAt(sResultGoogle.lUpdate.LastIndexOf(teststring));
                            teststring = "Error: " + teststring;
                            sResultGoogle.lUpdate.Add(teststring);
                            break;
                        case "delete":
                            teststring = sResultGoogle.lDelete.Last();
                            sResultGoogle.lDelete.RemoveAt(sResultGoogle.lDelete.LastIndexOf(teststring));
                            teststring = "Error: " + teststring;
                            sResultGoogle.lDelete.Add(teststring);
                            break;
                    }
                }
                catch (Exception e)
                {
                    logger.WriteException(e);
                    throw (e);
                }
            }
        }

        /// <summary>
        /// Applies Google changes to the local tables and sync-res, then saves both. A row with
        /// only RID set and no stored hash becomes a new local appointment. A paired row without
        /// RHASH is deleted locally. A paired row whose remote hash changed while the local hash
        /// still equals HASHVAL is updated from Google.
        /// </summary>
        public void makeLocalActions(DataTable dtCompare, DataTable dtlSynchronizable, DataTable dtlFolderItem, DataTable dtlFolderRecurItem, DataTable dtlFolderApptItem, DataTable dtlAppt2Folder)
        {
            // Requires at least one object type row with this type name; its OID is written as
            // ObjectType on created and updated rows.
            int objectType_Appt = (int)dtObjectTypes.Select("TypeName='BLL.FolderApptItem'")[0]["OID"];

            foreach (DataRow row in dtCompare.Rows)
            {
              
                logger.WriteStartElement("ApptLocalActionRow");
                String RID = "" + row["RID"];
                String LID = "" + row["LID"];

                logger.WriteElementString("RID", RID);
                logger.WriteElementString("LID", LID);
                logger.WriteElementString("RHASH", "" + row["RHASH"]);
                logger.WriteElementString("LHASH", "" + row["LHASH"]);
                logger.WriteElementString("HASHVAL", "" + row["HASHVAL"]);

                String action = "";
                if (RID != "" && LID == "" && row["HASHVAL"] == System.DBNull.Value)//new remote item
                {
                    action = "new";
                }
                else if (RID != "" && LID != "")//bereits in datenbank
                {
                    if (row["RHASH"] == System.DBNull.Value)//local deleted
                    {
                        action = "delete";
                    }
                    else if (("" + row["RHASH"] != "" + row["HASHVAL"]) && ("" + row["LHASH"]) == ("" + row["HASHVAL"]))//remote update
                    {
                        action = "update";
                    }
                }

                if (action == "new")
                {
                    // The new local ID is a fresh GUID shared as OID by the rows in the
                    // Synchronizable, FolderItem, FolderRecurItem and FolderApptItem tables.
                    LID = Guid.NewGuid().ToString();
                    DateTime now = DateTime.Now;
                    DataRow dlSynchronizable = dtlSynchronizable.NewRow();
                    dlSynchronizable["OID"] = LID;
                    dlSynchronizable["Created"] = now;
                    dlSynchronizable["LastModified"] = now;
                    dlSynchronizable["ObjectType"] = objectType_Appt;
                    dlSynchronizable["OptimisticLockField"] = 0;
                    dlSynchronizable["UPDATE_ORIGINATOR_ID"] = 0;
                    dtlSynchronizable.Rows.Add(dlSynchronizable);
                    DataRow dlFolderItem = dtlFolderItem.NewRow();
                    dlFolderItem["OID"] = LID;
                    dlFolderItem["Subject"] = row["RTITLE"];
                    dlFolderItem["Description"] = row["RCONTENT"];
                    dlFolderItem["Label"] = 0;
                    dlFolderItem["IsPrivate"] = 0;
                    dlFolderItem["UPDATE_ORIGINATOR_ID"] = 0;
                    dtlFolderItem.Rows.Add(dlFolderItem);
                    DataRow dlFolderRecurItem = dtlFolderRecurItem.NewRow();
                    dlFolderRecurItem["OID"] = LID;
                    String allday= "0";
                    // Local tables store AllDay as the string "1" or "0", the reverse of the
                    // conversion made when the compare table is built.
                    if ((bool)row["RALLDAY"])
                    {
                        allday = "1";
                    }
                    dlFolderRecurItem["AllDay"] = allday;
                    dlFolderRecurItem["Start"] = (DateTime)row["RSTART"];
                    dlFolderRecurItem["End"] = (DateTime)row["REND"];
                    dlFolderRecurItem["RecurPattern"] = null;
                    dlFolderRecurItem["IsRecurrening"] = 0;
                    dlFolderRecurItem["Location"] = row["RLOCATION"];
                    dlFolderRecurItem["Status"] = 2;
                    dlFolderRecurItem["AppointmentType"] = 0;
                    dlFolderRecurItem["UPDATE_ORIGINATOR_ID"] = 0;
                    dtlFolderRecurItem.Rows.Add(dlFolderRecurItem);
                    DataRow dlFolderApptItem = dtlFolderApptItem.NewRow();
                    dlFolderApptItem["OID"] = LID;
                    dlFolderApptItem["UPDATE_ORIGINATOR_ID"] = 0;
                    dtlFolderApptItem.Rows.Add(dlFolderApptItem);
                    // The link row has its own GUID and joins the configured calendar folder
                    // (Folders) to the new item (Items).
                    DataRow dlAppt2Folder = dtlAppt2Folder.NewRow();
                    dlAppt2Folder["OID"] = Guid.NewGuid();
                    dlAppt2Folder["Folders"] = gsettings.pimeroCalendarFolder;
                    dlAppt2Folder["Items"] = LID;
                    dlAppt2Folder["OptimisticLockField"] = 0;
                    dlAppt2Folder["UPDATE_ORIGINATOR_ID"] = 0;
                    dtlAppt2Folder.Rows.Add(dlAppt2Folder);

                    DataRow newRow = null;
                    // The new LID is a fresh GUID, so a matching sync-res row is normally absent
                    // and a new pairing row of type GOOGLE is created.
                    DataRow[] drows = dtSyncRes.Select("LID='" + LID+ "'");
                    if (drows.Length == 0)
                    {
                        newRow = dtSyncRes.NewRow();
                        newRow["RTYPE"] = "GOOGLE";
                    }
                    else
                    {
                        newRow = drows[0];
                    }
                    newRow["LID"] = LID;
                    newRow["RID"] = RID;
                    // The remote hash becomes the agreed value, so the next sync sees both sides
                    // unchanged for this pair.
                    newRow["HASHVAL"] = row["RHASH"];
                    newRow["CONFIRMED"] = 1; 
                    newRow["RHOST"] = rHost;
                    newRow["FOLDEROID"] = gsettings.pimeroCalendarFolder;

                    sResultGartarel.lNew.Add("" + row["RTITLE"]);

                    // Only a row created above is still detached; a reused row already belongs to
                    // the table.
                    if (newRow.RowState == DataRowState.Detached)
                    {
                        dtSyncRes.Rows.Add(newRow);
                    }
                }
                else if (action == "update")
                {
                    DateTime now = DateTime.Now;
                    // Only rows already present in the loaded tables are updated; a missing row in
                    // any table is skipped without error.
                    DataRow[] drowsSynchronizable = dtlSynchronizable.Select("OID='" + LID+ "'");
                    if (drowsSynchronizable.Length > 0)
                    {
                        drowsSynchronizable[0]["LastModified"] = now;
                        drowsSynchronizable[0]["ObjectType"] = objectType_Appt;
                        if (drowsSynchronizable[0]["OptimisticLockField"]!=System.DBNull.Value)
                        {
                            // The optimistic lock counter is raised by one when it has a value,
                            // for example 4 becomes 5; a null counter is left null.
                            drowsSynchronizable[0]["OptimisticLockField"] = Convert.ToInt32(drowsSynchronizable[0]["OptimisticLockField"]) + 1;
                        }
                    }
                    DataRow[] drowsFolderItem = dtlFolderItem.Select("OID='" + LID+ "'");
                    if (drowsFolderItem.Length > 0)
                    {
                        drowsFolderItem[0]["Subject"] = row["RTITLE"];
                        drowsFolderItem[0]["Description"] = row["RCONTENT"];
                    }
                    DataRow[] drowsFolderRecurItem = dtlFolderRecurItem.Select("OID='" + LID+ "'");
                    if (drowsFolderRecurItem.Length > 0)
                    {
                        drowsFolderRecurItem[0]["Start"] = (DateTime)row["RSTART"];
                        drowsFolderRecurItem[0]["End"] = (DateTime)row["REND"];
                        drowsFolderRecurItem[0]["RecurPattern"] = null;
                        drowsFolderRecurItem[0]["IsRecurrening"] = 0;
                        String allday = "0";
                        if ((bool)row["RALLDAY"])
                        {
                            allday = "1";
                        }
                        drowsFolderRecurItem[0]["AllDay"] = allday;
                        drowsFolderRecurItem[0]["Location"] = row["RLOCATION"];
                        drowsFolderRecurItem[0]["AppointmentType"] = 0;
                    }
                    DataRow[] drowsSyncRes = dtSyncRes.Select("LID='" + LID+ "'");
                    if (drowsSyncRes.Length > 0)
                    {
                        // Storing the remote hash as agreed, with CONFIRMED 1, closes the change
                        // so the next sync finds no difference.
                        drowsSyncRes[0]["HASHVAL"] = row["RHASH"];
                        drowsSyncRes[0]["CONFIRMED"] = 1;
                    }
                    sResultGartarel.lUpdate.Add("" + row["RTITLE"]);
                }
                else if (action == "delete")
                {
                    //the appointment gets deleted when the attribute GCRecord is set

                    DataRow[] drowsSynchronizable = dtlSynchronizable.Select("OID='" + LID+ "' AND GCRecord IS NULL");
                    if (drowsSynchronizable.Length > 0)
                    {
                        DataRow rowSynchronizable = drowsSynchronizable[0];
                        // Only rows not yet marked are matched, so a row already marked as deleted
                        // keeps its GCRecord value.
                        rowSynchronizable["GCRecord"] = "333";
                    }
                    sResultGartarel.lDelete.Add("" + row["LSUBJECT"]);
                    DataRow[] drowsSyncRes = dtSyncRes.Select("LID='" + LID+ "'");
                    if (drowsSyncRes.Length > 0)
                    {
                        // Removing the pairing row means the item is treated as unknown on both
                        // sides after this sync.
                        drowsSyncRes[0].Delete();
                    }
                }
                logger.WriteElementString("ACTION", action);
                logger.WriteEndElement();
            }

            // Each table is saved through its DataSet, so all five out tables must belong to a
            // DataSet as loaded by LocalDB.
            localDB.SaveNonRecurringTables(dtlSynchronizable.DataSet, dtlFolderItem.DataSet, dtlFolderRecurItem.DataSet, dtlFolderApptItem.DataSet, dtlAppt2Folder.DataSet);
            // Only changes made since saveAction last accepted the DataSet are sent, so the remote
            // actions already saved are not written again.
            localDB.SaveSyncRes(dtSyncRes.DataSet.GetChanges(), "APPT");
        }

        /// <summary>
        /// Records one successful remote action in sync-res and saves the whole DataSet at once. A
        /// delete removes the pairing found by RID, a new action adds a pairing with the new Google
        /// ID and the local hash, and an update stores the local hash as the agreed value.
        /// AcceptChanges afterwards clears the row states, so each later save, including the one in
        /// makeLocalActions, sees only newer changes.
        /// </summary>
        private void saveAction(String action, DataRow row)
        {
            if (action == "delete")
            {
                DataRow[] drows = dtSyncRes.Select("RID='" + ("" + row["RID"]).Replace("'", "''") + "'");
                if (drows.Length > 0)
                {
                    drows[0].Delete();
                }
            }
            else if (action == "new" || action == "update")
            {
                if (action == "new")
                {
                    DataRow newRow = dtSyncRes.NewRow();
                    newRow["RTYPE"] = "GOOGLE";
                    newRow["RID"] = row["RIDNEW"];
                    newRow["LID"] = row["LID"];
                    newRow["RHOST"] = rHost;
                    newRow["FOLDEROID"] = gsettings.pimeroCalendarFolder;
                    newRow["CONFIRMED"] = row["CONFIRMED"];
                    // The local hash becomes HASHVAL because the Google event was just written
                    // from the local data.
                    newRow["HASHVAL"] = row["LHASH"];
                    dtSyncRes.Rows.Add(newRow);
                }
                else if (action == "update")
                {
                    DataRow[] drows = dtSyncRes.Select("RID='" + ("" + row["RID"]).Replace("'", "''") + "'");
                    if (drows.Length > 0)
                    {
                        drows[0]["HASHVAL"] = row["LHASH"];
                    }
                }
            }
            localDB.SaveSyncRes(dtSyncRes.DataSet, "APPT");
            dtSyncRes.DataSet.AcceptChanges();
        }

        /// <summary>
        /// Adds the Google-side columns; REVENT holds the EventEntry object, not a value, so the
        /// compare table is not meant for storage.
        /// </summary>
        private void appendRemoteColumns(DataTable dtCompare)
        {
            dtCompare.Columns.Add("RTITLE", typeof(String));
            dtCompare.Columns.Add("RSTART", typeof(DateTime));
            dtCompare.Columns.Add("REND", typeof(DateTime));
            dtCompare.Columns.Add("RALLDAY", typeof(bool));
            dtCompare.Columns.Add("RCONTENT", typeof(String));
            dtCompare.Columns.Add("RLOCATION", typeof(String));
            dtCompare.Columns.Add("REVENT", typeof(EventEntry));

        }

        /// <summary>
        /// Adds the local-side columns; their names are the targets in colNamesLocal2Sync, so both
        /// must change together.
        /// </summary>
        private void appendLocalColumns(DataTable dtCompare)
        {
            dtCompare.Columns.Add("LSTART", typeof(DateTime));
            dtCompare.Columns.Add("LEND", typeof(DateTime));
            dtCompare.Columns.Add("LSUBJECT", typeof(String));
            dtCompare.Columns.Add("LDESC", typeof(String));
            dtCompare.Columns.Add("LALLDAY", typeof(bool));
            dtCompare.Columns.Add("LLOCATION", typeof(String));
            dtCompare.Columns.Add("LSTATUS", typeof(String));
            dtCompare.Columns.Add("LGCRECORD", typeof(String));
        }
        /// <summary>
        /// Only clears references to the sync-res table, the object type table and the logger; it
        /// saves or closes nothing.
        /// </summary>
        ~SyncAppts()
        {
            dtSyncRes = null;
            dtObjectTypes = null;
            logger = null;
        }
    }
}
