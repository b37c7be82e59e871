/*
 * Reconciles appointments posted by a mobile client as form fields with the appointments of one
 * local folder, and answers with XML. The constructor checks the request, works out the date scope
 * and fills the shared static column maps once. Sync builds a compare table that merges stored ID
 * mappings (dtSyncRes), decoded remote appointments matched by RID and local rows matched by LID.
 * BuildRemoteActions then writes the client actions, and MakeLocalActions applies remote changes
 * to the local tables, adds server entries to the same reply and saves. Each action comes from
 * comparing the remote hash and the local hash with the last agreed HASHVAL. SyncOk runs in a
 * later request and stores the RIDs the client assigned to appointments it was sent as new.
 */
using System;
using System.IO;
using System.Web;
using System.Data;
using System.Xml;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace SyncService.Classes
{
    public class SyncAppts
    {
	/// <summary>
	/// Column-name maps shared by all instances and filled by the first constructor call. Sync
	/// names start with R for remote values and L for local values.
	/// </summary>
	private  static Dictionary<string, string> colNamesSync2Remote = null;
	private  static Dictionary<string, string> colNamesRemote2Sync = null;
	private  static Dictionary<string, string> colNamesSync2Local = null;
	private  static Dictionary<string, string> colNamesLocal2Sync = null;
	/// <summary>
	/// Maps a remote or local column name to the conversion kind passed to ValueConverter; a column
	/// not listed is copied unchanged.
	/// </summary>
	private  static Dictionary<string, string> convertibleColTypesRemote = null;
	private  static Dictionary<string, string> convertibleColTypesLocal = null;
	/// <summary>
	/// Guards the one-time filling of the static maps when requests run at the same time.
	/// </summary>
	private  static readonly object colNamesLock = new object();

	private LocalDB localDB;
	private Hash hash;
	private ValueConverter valueConverter;

	/// <summary>
	/// DataTable for mapped IDs
	/// Primary LID
	/// LID, RID, PHID, HASHVAL, LHASH(Nicht mit der Datenbank synchronisieren), CONFIRMED, RHOST, FOLDEROID
	/// </summary>
	private DataTable dtSyncRes;
	
    /// <summary>
    /// Local date window; it is set only for the SYNC_APPTS command, so for other commands it keeps
    /// the DateTime default.
    /// </summary>
    private DateTime apptScopeStart;
    private DateTime apptScopeEnd;

    /// <summary>
    /// Folder OID from the request. It filters the stored mappings and local appointments and is
    /// written into new mapping rows and folder-link rows.
    /// </summary>
    private string syncFolder;
    private DataTable dtObjectTypes;

    /// <summary>
    /// Separators of the request encoding: splitterValue separates the properties of one
    /// appointment, splitterProperty separates a name from its value, and splitterIds separates LID
    /// from RID in mapping_N fields. For example "id{__}ABC{--}ttl{__}Lunch" yields id=ABC and
    /// ttl=Lunch.
    /// </summary>
    private static string[] splitterValue = new string[] { "{--}" } ;
    private static string[] splitterProperty = new string[] { "{__}" } ;
    private static string[] splitterInnerItem = new string[] { "{<-->}" } ;
    private static string[] splitterInnerProperty = new string[] { "{<&&>}" } ;
    private static string[] splitterInnerValue = new string[] { "{<==>}" } ;
    private static string[] splitterIds = new string[] { "{==}" } ;

    private HttpRequest Request;
	private string userId;

	/// <summary>
	/// Throws ArgumentException when apptCount, folderId or version is missing, or when version is
	/// not "3". These checks run before any database access.
	/// </summary>
	public SyncAppts(LocalDB p_localDB, HttpRequest p_request, string p_userId)
	{
	    this.localDB = p_localDB;
	    this.Request = p_request;
		this.userId = p_userId;

	    if (String.IsNullOrEmpty(Request["apptCount"]))
	    {
		throw new ArgumentException("No 'apptCount'");
	    }

	    if (String.IsNullOrEmpty(Request["folderId"]))
	    {
		throw new ArgumentException("No 'folderId' specified");
	    }

	    if (String.IsNullOrEmpty(Request["version"]))
	    {
		throw new ArgumentException("No 'version' specified");
	    }
	    if (Request["version"] != "3")
	    {
		throw new ArgumentException("Sync protocol version mismatch. iPimero is " + Request["version"] + ", Pimero is 3");
	    }
             
	    string rCommand = Request["command"];
	    syncFolder = Request["folderId"];
	    
	    // A missing SCOPEFROM or SCOPETO (null ToString) or a non-numeric one is reported as a
	    // single ArgumentException.
	    try
	    {
		if (rCommand == "SYNC_APPTS")
		{
		    string SCOPEFROM = Request["SCOPEFROM"].ToString();
		    string SCOPETO = Request["SCOPETO"].ToString();
		    int scopeFrom = Int32.Parse(SCOPEFROM);
		    int scopeTo = Int32.Parse(SCOPETO);
		    // The scope values are day offsets from today at midnight: SCOPEFROM=-30 and
		    // SCOPETO=90 give a window from 30 days ago to 90 days ahead.
		    apptScopeStart = DateTime.Today.AddDays(scopeFrom);
		    apptScopeEnd = DateTime.Today.AddDays(scopeTo);
		}
	    }
	    catch (Exception)
	    {
		throw new ArgumentException("Error while reading appointment scope (SCOPEFROM/SCOPETO).");
	    }

		// Only the first instance fills the maps; checking colNamesSync2Remote is enough because
		// all the maps are assigned inside this one block.
		lock (colNamesLock)
		{
		if (colNamesSync2Remote == null)
		{
		colNamesSync2Remote = new Dictionary<string, string>();
		colNamesSync2Remote.Add("RID", "id");
		colNamesSync2Remote.Add("RSTART", "sd");
		colNamesSync2Remote.Add("REND", "ed");
		colNamesSync2Remote.Add("RSUBJECT", "ttl");
		colNamesSync2Remote.Add("RDESC", "nts");
		colNamesSync2Remote.Add("RALLDAY", "ad");
		colNamesSync2Remote.Add("RLOCATION", "loc");
		colNamesSync2Remote.Add("RALARM", "alrms");
		colNamesSync2Remote.Add("RAVAIL", "av");
		colNamesSync2Remote.Add("RISDETACHED", "isDet");
		// Turns decoded remote property names into compare columns, so an unknown property name
		// throws KeyNotFoundException in BuildCompareTableAppts.
		colNamesRemote2Sync = new Dictionary<string, string>();
		colNamesRemote2Sync.Add("id", "RID");
		colNamesRemote2Sync.Add("sd", "RSTART");
		colNamesRemote2Sync.Add("ed", "REND");
		colNamesRemote2Sync.Add("ttl", "RSUBJECT");
		colNamesRemote2Sync.Add("nts", "RDESC");
		colNamesRemote2Sync.Add("ad", "RALLDAY");
		colNamesRemote2Sync.Add("loc", "RLOCATION");
		colNamesRemote2Sync.Add("alrms", "RALARM");
		colNamesRemote2Sync.Add("av", "RAVAIL");
		colNamesRemote2Sync.Add("isDet", "RISDETACHED");
		// Remote fields that need conversion: sd and ed timestamps, av availability and nts
		// newlines.
		convertibleColTypesRemote = new Dictionary<string, string>();
		convertibleColTypesRemote.Add("sd", "UNIX_TIMESTAMP");
		convertibleColTypesRemote.Add("ed", "UNIX_TIMESTAMP");
		convertibleColTypesRemote.Add("av", "IOS_AVAILABILITIES");
		convertibleColTypesRemote.Add("nts", "UNIX_NEWLINE");

		colNamesSync2Local = new Dictionary<string, string>();
		colNamesSync2Local.Add("LID", "OID");
		colNamesSync2Local.Add("LSTART", "Start");
		colNamesSync2Local.Add("LEND", "End");
		colNamesSync2Local.Add("LSUBJECT", "Subject");
		colNamesSync2Local.Add("LDESC", "Description");
		colNamesSync2Local.Add("LALLDAY", "AllDay");
		colNamesSync2Local.Add("LLOCATION", "Location");
		colNamesSync2Local.Add("LSTATUS", "Status");
		colNamesSync2Local.Add("LGCRECORD", "GCRecord");
		// Every column of the local folder table must have an entry here, because
		// BuildCompareTableAppts indexes this map for each column. Its values also become the
		// local compare columns.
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
		// Only Start and End are converted from local DateTime into the sync format; the other
		// local values are copied as they are.
		convertibleColTypesLocal = new Dictionary<string, string>();
		convertibleColTypesLocal.Add("Start", "DateTime");
		convertibleColTypesLocal.Add("End", "DateTime");
		}
		}
		hash = new Hash();
		valueConverter = new ValueConverter();
		// Loaded once per instance; MakeLocalActions reads the FolderApptItem type OID from it.
		dtObjectTypes = localDB.GetObjectTypesTable();
	}

	/// <summary>
	/// Applies remote changes locally. For each compare row it picks new, update or delete, edits
	/// the five local tables and dtSyncRes in memory, and adds an APPT_SERVER entry to the reply.
	/// At the end it saves everything. It must run after BuildRemoteActions, because the dtSyncRes
	/// edits made there are saved here.
	/// </summary>
	private void MakeLocalActions(DataTable dtCompare, DataTable dtlSynchronizable, DataTable dtlFolderItem, DataTable dtlFolderRecurItem, DataTable dtlFolderApptItem, DataTable dtlAppt2Folder, XmlNode replyRoot)
	{
		// Throws IndexOutOfRangeException if the type table has no BLL.FolderApptItem row.
		int objectTypeFolderApptItem = (int)(dtObjectTypes.Select("TypeName='BLL.FolderApptItem'")[0]["OID"]);

		foreach (DataRow dtRow in dtCompare.Rows)
		{
			string strRID = "" + dtRow["RID"];
			string strLID = "" + dtRow["LID"];
			string strAction = "";

			// A row that came only from the remote list and has no agreed hash. Local-only rows
			// (no RID) are left to BuildRemoteActions.
			if (strRID != "" && strLID == "" && dtRow["HASHVAL"] == DBNull.Value)
			{
		    	    strAction = "new";
			}
			else if (strRID != "" && strLID != "")
			{
				// RHASH is set only for rows listed in this request, so a mapped row that matched
				// only a local appointment ends up here.
				if (dtRow["RHASH"] == DBNull.Value)
				{
					// Row in remote was deleted
					strAction = "delete";
				}
				else if (
					("" + dtRow["RHASH"] != "" + dtRow["HASHVAL"]) // isModified Remote
					&& ("" + dtRow["LHASH"] == "" + dtRow["HASHVAL"]) // NOT: isModified Local
				)
				{
					// When both sides changed since the last sync, nothing is applied locally,
					// while BuildRemoteActions sends an update because LHASH differs. The local
					// version therefore wins.
					strAction = "update";
				}
			}
			if (strAction != "")
			{
				// --- add server task
		    		XmlElement serverItem = replyRoot.OwnerDocument.CreateElement("APPT_SERVER");
				// Server entries go under the same root as the client APPT entries, so one reply
				// carries both.
				replyRoot.AppendChild(serverItem);
				// A new local appointment spans five tables that share one fresh GUID as OID; the
				// folder-link row gets its own GUID and points at syncFolder.
				if (strAction == "new")
				{
					// append row in dtLocal
					strLID = System.Guid.NewGuid().ToString();
					DateTime now = DateTime.Now;

					DataRow row_Synchronizable = dtlSynchronizable.NewRow();
					row_Synchronizable["OID"] = strLID;
					row_Synchronizable["Created"] = now;
					row_Synchronizable["LastModified"] = now;
					row_Synchronizable["ObjectType"] = objectTypeFolderApptItem;
					// New rows start with lock version 0; the update branch increments it.
					row_Synchronizable["OptimisticLockField"] = 0;
					row_Synchronizable["UPDATE_ORIGINATOR_ID"] = 0;
					dtlSynchronizable.Rows.Add(row_Synchronizable);

					DataRow row_FolderItem = dtlFolderItem.NewRow();
					row_FolderItem["OID"] = strLID;
					row_FolderItem["Subject"] = dtRow["RSUBJECT"];
		    			row_FolderItem["Description"] = dtRow["RDESC"];
					row_FolderItem["Label"] = 0;
					row_FolderItem["IsPrivate"] = 0;
					row_FolderItem["UPDATE_ORIGINATOR_ID"] = 0;
					dtlFolderItem.Rows.Add(row_FolderItem);

					DataRow row_FolderRecurItem = dtlFolderRecurItem.NewRow();
					row_FolderRecurItem["OID"] = strLID;
					row_FolderRecurItem["AllDay"] = dtRow["RALLDAY"];
					// Remote start and end are held in sync format in the compare table and
					// converted back to DateTime here.
					row_FolderRecurItem["Start"] = valueConverter.ConvertToLocalFormat(dtRow["RSTART"], "DateTime");
					row_FolderRecurItem["End"] = valueConverter.ConvertToLocalFormat(dtRow["REND"], "DateTime");
					row_FolderRecurItem["RecurPattern"] = null;
					row_FolderRecurItem["IsRecurrening"] = 0;
					row_FolderRecurItem["Location"] = dtRow["RLOCATION"];
					row_FolderRecurItem["Status"] = 2; // = Available
					row_FolderRecurItem["AppointmentType"] = 0;
					row_FolderRecurItem["UPDATE_ORIGINATOR_ID"] = 0;
					dtlFolderRecurItem.Rows.Add(row_FolderRecurItem);

					DataRow row_FolderApptItem = dtlFolderApptItem.NewRow();
					row_FolderApptItem["OID"] = strLID;
					row_FolderApptItem["UPDATE_ORIGINATOR_ID"] = 0;
					dtlFolderApptItem.Rows.Add(row_FolderApptItem);

					DataRow row_Appt2Folder = dtlAppt2Folder.NewRow();
					row_Appt2Folder["OID"] = System.Guid.NewGuid();
					row_Appt2Folder["Folders"] = syncFolder;
					row_Appt2Folder["Items"] = strLID;
					row_Appt2Folder["OptimisticLockField"] = 0;
					row_Appt2Folder["UPDATE_ORIGINATOR_ID"] = 0;
					dtlAppt2Folder.Rows.Add(row_Appt2Folder);

					// append row in dtSyncRes
					DataRow dtRowSyncRes = null;
					// The LID is a fresh GUID, so a match is not expected; the lookup still reuses
					// an existing mapping row rather than adding a second one.
					DataRow[] rowsSyncRes = dtSyncRes.Select("LID='" + EscapeFilterValue(strLID) + "'");
					if (rowsSyncRes.Length == 0)
					{
						dtRowSyncRes = dtSyncRes.NewRow();
						dtRowSyncRes["RTYPE"] = "IOS";
					}
					else {
						dtRowSyncRes = rowsSyncRes[0];
					}
					dtRowSyncRes["LID"] = strLID;
					dtRowSyncRes["RID"] = strRID;
					// Storing the remote hash as the agreed hash makes the next sync see RHASH
					// equal to HASHVAL, so an unchanged appointment gets no action. CONFIRMED is 1
					// at once because the client already owns the RID.
					dtRowSyncRes["HASHVAL"] = dtRow["RHASH"];
					dtRowSyncRes["CONFIRMED"] = 1;
					dtRowSyncRes["RHOST"] = (string) Request["remoteHost"];
					dtRowSyncRes["FOLDEROID"] = syncFolder;
					// Only a freshly created row is still detached and needs adding; a reused row
					// is already in the table.
					if (dtRowSyncRes.RowState == DataRowState.Detached)
					{
						dtSyncRes.Rows.Add(dtRowSyncRes);
					}

					// New and update entries carry only the action and the RID. The other values
					// are null, so AppendActionNodes leaves them out.
					AppendActionNodes(replyRoot.OwnerDocument, serverItem, strAction, strRID, null, null, null, null);
				}
				else if (strAction == "update")
				{
					// Each local table is changed only if it holds the OID; a missing row is
					// skipped silently. Status and Label keep their local values.
					DateTime now = DateTime.Now;

					// cahnge row(s) in dtlSynchronizable
					// search & update strLID
					DataRow[] rowsSynchronizable = dtlSynchronizable.Select("OID='" + EscapeFilterValue(strLID) + "'");
					if (rowsSynchronizable.Length > 0)
					{
						rowsSynchronizable[0]["LastModified"] = now;
						rowsSynchronizable[0]["ObjectType"] = objectTypeFolderApptItem;
						if (rowsSynchronizable[0]["OptimisticLockField"] != DBNull.Value)
						{
							// Increments the lock counter, for example from 4 to 5; a null counter
							// stays null.
							rowsSynchronizable[0]["OptimisticLockField"] = Convert.ToInt32(rowsSynchronizable[0]["OptimisticLockField"]) + 1;
						}
					}
					DataRow[] rowsFolderItem = dtlFolderItem.Select("OID='" + EscapeFilterValue(strLID) + "'");
					if (rowsFolderItem.Length > 0)
					{
						rowsFolderItem[0]["Subject"] = dtRow["RSUBJECT"];
						rowsFolderItem[0]["Description"] = dtRow["RDESC"];
					}
					DataRow[] rowsFolderRecurItem = dtlFolderRecurItem.Select("OID='" + EscapeFilterValue(strLID) + "'");
					if (rowsFolderRecurItem.Length > 0)
					{
						rowsFolderRecurItem[0]["Start"] = valueConverter.ConvertToLocalFormat(dtRow["RSTART"], "DateTime");
						rowsFolderRecurItem[0]["End"] = valueConverter.ConvertToLocalFormat(dtRow["REND"], "DateTime");
						rowsFolderRecurItem[0]["RecurPattern"] = null;
						rowsFolderRecurItem[0]["IsRecurrening"] = 0;
						rowsFolderRecurItem[0]["AllDay"] = dtRow["RALLDAY"];
						rowsFolderRecurItem[0]["Location"] = dtRow["RLOCATION"];
						rowsFolderRecurItem[0]["AppointmentType"] = 0;
					}
		
					// cahnge row(s) in dtSyncRes
					// search & update strLID
					DataRow[] rowsSyncRes = dtSyncRes.Select("LID='" + EscapeFilterValue(strLID) + "'");
					if (rowsSyncRes.Length > 0)
					{
						// Recording the remote hash as agreed keeps the same change from being
						// applied again next time.
						rowsSyncRes[0]["HASHVAL"] = dtRow["RHASH"];
						rowsSyncRes[0]["CONFIRMED"] = 1;
					}

					AppendActionNodes(replyRoot.OwnerDocument, serverItem, strAction, strRID, null, null, null, null);
				}
				else if (strAction == "delete")
				{
					// Delete in projekt
					DataRow[] rowsCalendarItems = dtlSynchronizable.Select("OID='" + EscapeFilterValue(strLID) + "' AND GCRecord IS NULL");
					// The delete is soft and applies only to the base synchronizable row: its
					// GCRecord is set to a non-null marker, and only if it is not already marked.
					if (rowsCalendarItems.Length > 0)
					{
						DataRow calItem = rowsCalendarItems[0];
						calItem["GCRecord"] = "333";
					}
					// Delete in dtSyncRes as well
					DataRow[] rowsSyncRes = dtSyncRes.Select("LID='" + EscapeFilterValue(strLID) + "'");
					if (rowsSyncRes.Length > 0)
					{
						// Delete marks the mapping as removed, so GetChanges below includes the
						// removal and the pairing ends.
						rowsSyncRes[0].Delete();
					}
					// The delete entry also reports the local title, notes, and start and end as
					// Unix timestamps; empty values are left out.
					AppendActionNodes(replyRoot.OwnerDocument, serverItem, strAction, strRID, dtRow["LSUBJECT"].ToString(), dtRow["LDESC"].ToString(), valueConverter.ConvertToIOSFormat(dtRow["LSTART"], "UNIX_TIMESTAMP"), valueConverter.ConvertToIOSFormat(dtRow["LEND"], "UNIX_TIMESTAMP"));
				}
			}
		}

		// Saves the local tables through their DataSets, then only the changed dtSyncRes rows,
		// including rows added or deleted in BuildRemoteActions.
		localDB.SaveNonRecurringTables(dtlSynchronizable.DataSet, dtlFolderItem.DataSet, dtlFolderRecurItem.DataSet, dtlFolderApptItem.DataSet, dtlAppt2Folder.DataSet);
		localDB.SaveSyncRes(dtSyncRes.DataSet.GetChanges(), "APPT");
	}

	
	/// <summary>
	/// Always writes ACTION_SERVER and EVENT_IDENTIFIER_SERVER. It then writes title, notes, start
	/// and end in that fixed order, but only for values that are not null or empty.
	/// </summary>
	private void AppendActionNodes(XmlDocument doc, XmlElement serverItem, string p_strAction, string p_strRID, string p_strSubj, string p_strDesc, string p_strStart, string p_strEnd)
	{
		XmlElement item = doc.CreateElement("ACTION_SERVER");
		item.InnerText = p_strAction;
		serverItem.AppendChild(item);
	
		item = doc.CreateElement("EVENT_IDENTIFIER_SERVER");
		item.InnerText = p_strRID;
		serverItem.AppendChild(item);
		
		if (!String.IsNullOrEmpty(p_strSubj))
		{
			item = doc.CreateElement("TITLE_SERVER");
			item.InnerText = p_strSubj;
			serverItem.AppendChild(item);
		}
		
		if (!String.IsNullOrEmpty(p_strDesc))
		{
			item = doc.CreateElement("NOTES_SERVER");
			item.InnerText = p_strDesc;
			serverItem.AppendChild(item);
		}
		
		if (!String.IsNullOrEmpty(p_strStart))
		{
			item = doc.CreateElement("START_DATE_SERVER");
			item.InnerText = p_strStart;
			serverItem.AppendChild(item);
		}

		if (!String.IsNullOrEmpty(p_strEnd))
		{
			item = doc.CreateElement("END_DATE_SERVER");
			item.InnerText = p_strEnd;
			serverItem.AppendChild(item);
		}
	}

	/// <summary>
	/// Builds the client actions as an XML string rooted at IPHONEAPPTSYNC, with one APPT per
	/// compare row that needs an action. Only LHASH is compared with HASHVAL: a local-only row is
	/// new, a mapped row without LHASH is a remote delete, and a changed LHASH is an update. If no
	/// row qualifies, one APPT with ACTION "empty" is written, so the root always has a child.
	/// </summary>
	private string BuildRemoteActions(DataTable dtCompare)
	{
		StringWriter sw = new StringWriter();
		XmlTextWriter xml = new XmlTextWriter(sw);
		// Writes an XML declaration with standalone="no"; Sync reparses the resulting string.
		xml.WriteStartDocument(false);
		xml.WriteStartElement("IPHONEAPPTSYNC");

		bool noActions = true;

		foreach (DataRow dtRow in dtCompare.Rows)
		{
			string strRID = "" + dtRow["RID"];
			string strLID = "" + dtRow["LID"];
			string strAction = "";

			if (strLID != "" && strRID == "" && dtRow["HASHVAL"] == DBNull.Value)
			{
		    	    strAction = "new";
			}
			else if (strRID != "" && strLID != "")
			{
				// LHASH is set only for mapped rows that matched a local row with a null GCRecord,
				// so an appointment soft-deleted locally or not returned by the local query lands
				// here.
				if (dtRow["LHASH"] == DBNull.Value)
				{
					strAction = "delete";
				}
				else if (
					("" + dtRow["LHASH"] != "" + dtRow["HASHVAL"]) // isModified Local
				)
				{
					// Remote changes play no part in this decision; even when both sides changed,
					// the local version is sent.
					strAction = "update";
				}
			}
			if (strAction != "")
			{
				BuildRemoteNodeAppt(xml, strAction, dtRow);
				noActions = false;
			}
		}
		if (noActions == true)
		{
			xml.WriteStartElement("APPT");
			xml.WriteStartElement("ACTION");
			xml.WriteValue("empty");
			xml.WriteEndElement();
			xml.WriteEndElement();
		}

		xml.WriteEndElement();
		xml.WriteEndDocument();
		xml.Close();
		return sw.ToString();
	}

	/// <summary>
	/// Writes one complete APPT element and updates dtSyncRes to match. A delete removes the
	/// mapping found by RID, a new action adds an unconfirmed mapping without a RID, and an update
	/// stores the new local hash.
	/// </summary>
	private void BuildRemoteNodeAppt(XmlTextWriter xml, string action, DataRow row)
	{
		xml.WriteStartElement("APPT");
		xml.WriteStartElement("ACTION");
		xml.WriteValue(action);
		xml.WriteEndElement();

		// A delete echoes the remote values, so the client gets back what it sent for this RID.
		if (action == "delete")
		{
			// EVENT_IDENTIFIER, TITLE, NOTES, START_DATE, END_DATE
			// <APPT>
			xml.WriteStartElement("EVENT_IDENTIFIER");
			xml.WriteValue(row["RID"]);
			xml.WriteEndElement();
			xml.WriteStartElement("TITLE");
			xml.WriteValue(valueConverter.ConvertToIOSFormat(row["RSUBJECT"], "NOTNNULL_STRING"));
			xml.WriteEndElement();
			xml.WriteStartElement("NOTES");
			xml.WriteValue(valueConverter.ConvertToIOSFormat(row["RDESC"], "NOTNULL_UNIXNEWLINE"));
			xml.WriteEndElement();
			xml.WriteStartElement("START_DATE");
			xml.WriteValue(valueConverter.ConvertToIOSFormat(row["RSTART"], "UNIX_TIMESTAMP"));
			xml.WriteEndElement();
			xml.WriteStartElement("END_DATE");
			xml.WriteValue(valueConverter.ConvertToIOSFormat(row["REND"], "UNIX_TIMESTAMP"));
			xml.WriteEndElement();
			//</APPT>
			DataRow[] rowsDelete = dtSyncRes.Select("RID='" + EscapeFilterValue("" + row["RID"]) + "'");
			if (rowsDelete.Length > 0)
			{
				rowsDelete[0].Delete();
			}
		}
		else if (action == "new" || action == "update")
		{
			// ALL_DAY, START_DATE, END_DATE, TITLE, NOTES, AVAILABILITY, LOCATION

			if (action == "new")
			{
				// PIMERO_ID
				xml.WriteStartElement("PIMERO_ID");
				xml.WriteValue(row["LID"]);
				xml.WriteEndElement();
				
				// The mapping has CONFIRMED 0 and no RID until SyncOk finds it by LID and stores
				// the RID the client reports.
				DataRow rowSyncRes = dtSyncRes.NewRow();
				rowSyncRes["RTYPE"] = "IOS";
				rowSyncRes["LID"] = row["LID"];
				rowSyncRes["RHOST"] = (string) Request["remoteHost"];
				rowSyncRes["FOLDEROID"] = syncFolder;
				rowSyncRes["CONFIRMED"] = 0;
				// The agreed hash becomes the current local hash, so an unchanged local row
				// compares equal in the next round.
				rowSyncRes["HASHVAL"] = row["LHASH"];
				dtSyncRes.Rows.Add(rowSyncRes);
			}
			else if (action == "update")
			{
				// EVENT_IDENTIFIER
				xml.WriteStartElement("EVENT_IDENTIFIER");
				xml.WriteValue(row["RID"]);
				xml.WriteEndElement();
				
				DataRow[] rowsSyncRes = dtSyncRes.Select("RID='" + EscapeFilterValue("" + row["RID"]) + "'");
				if (rowsSyncRes.Length > 0)
				{
					// Storing the new local hash as agreed keeps the same update from being sent
					// again.
					rowsSyncRes[0]["HASHVAL"] = row["LHASH"];
				}
			}

			xml.WriteStartElement("ALL_DAY");
			xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LALLDAY"], "NOTNNULL_STRING"));
			xml.WriteEndElement();
			xml.WriteStartElement("START_DATE");
			xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LSTART"], "UNIX_TIMESTAMP"));
			xml.WriteEndElement();
			
			// Only a value whose string form is exactly "1" selects the all-day end conversion;
			// any other value uses the plain timestamp.
			if ("" + row["LALLDAY"] == "1")
    		    {
  		    	xml.WriteStartElement("END_DATE");
  		    	xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LEND"], "UNIX_TIMESTAMP_ALLDAYEND"));
  		    	xml.WriteEndElement();
			}
    		    else
    		    {
			xml.WriteStartElement("END_DATE");
			xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LEND"], "UNIX_TIMESTAMP"));
			xml.WriteEndElement();
			}			
			xml.WriteStartElement("TITLE");
			xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LSUBJECT"], "NOTNNULL_STRING"));
			xml.WriteEndElement();
			xml.WriteStartElement("NOTES");
			xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LDESC"], "NOTNNULL_STRING"));
			xml.WriteEndElement();
			xml.WriteStartElement("AVAILABILITY");
			xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LSTATUS"], "IOS_AVAILABILITIES"));
			xml.WriteEndElement();
			xml.WriteStartElement("LOCATION");
			xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LLOCATION"], "NOTNNULL_STRING"));
			xml.WriteEndElement();
		}
		xml.WriteEndElement();
	}

	/// <summary>
	/// rView: Remote View
	/// Columns: RPid, RID, RSTART, REND, RSUBJECT, RDESC, RHASH, LID, LGCRECORD, LHASH,
	/// HASHVAL
	/// </summary>
	/// <returns></returns>
	private DataTable BuildCompareTableAppts(out DataTable dtlSynchronizable, out DataTable dtlFolderItem, out DataTable dtlFolderRecurItem, out DataTable dtlFolderApptItem, out DataTable dtlAppt2Folder)
	{
		// Builds one row per appointment identity by merging three sources. Stored mappings supply
		// RID, LID and HASHVAL. Remote appointments from appt_0 to appt_(apptCount-1) are matched
		// by RID and get RHASH. Local folder rows are matched by LID and get LHASH. Mapped rows
		// matched by neither pass are dropped. The five local tables are returned through the out
		// parameters for MakeLocalActions to edit.
		DataTable dtCompare = new DataTable("COMPARE_APPT");
		dtCompare.Columns.Add("RID", typeof(string));
		dtCompare.Columns.Add("LID", typeof(string));
		dtCompare.Columns.Add("RHOST", typeof(string));
		dtCompare.Columns.Add("RHASH", typeof(string));
		dtCompare.Columns.Add("LHASH", typeof(string));
		dtCompare.Columns.Add("HASHVAL", typeof(string));
		
		// Mapping rows not yet matched by a remote or local appointment; those still listed at the
		// end are removed from dtCompare.
		List<DataRow> syncResWithoutRemote = new List<DataRow>();

		// Add already mapped IDs
		dtSyncRes = localDB.GetSyncRes((string) Request["remoteHost"], "APPT", syncFolder).Tables[0];
		foreach (DataRow row in dtSyncRes.Rows)
		{
			DataRow _row = dtCompare.NewRow();
			_row["RHOST"] = row["RHOST"];
			_row["RID"] = row["RID"];
			_row["LID"] = row["LID"];
			_row["HASHVAL"] = row["HASHVAL"];
			dtCompare.Rows.Add(_row);
			syncResWithoutRemote.Add(_row);
		}

		string[] apptProps;
		// The constructor ensures apptCount is not empty; a non-numeric value throws
		// FormatException.
		int cAppts = Convert.ToInt32(Request["apptCount"]);
		
		// The remote columns are added after the mapping rows exist, so they stay null in those
		// rows until filled.
		AppendRemoteColumns(dtCompare);
		
		for (int i = 0; i < cAppts; i++)
		{
			string rawApptProps = Request["appt_" + i];
			// A missing appt_N field is null and throws here. Empty segments are dropped, so a
			// doubled separator creates no empty property.
			apptProps = rawApptProps.Split(splitterValue, StringSplitOptions.RemoveEmptyEntries);
			
			string remoteId = GetRemoteId(apptProps);
			DataRow currentRow = null;
			bool isInTable = false;
			// GetRemoteId reads the raw id before URL decoding, while the loop below stores the
			// decoded value in RID.
			DataRow[] rSelected = dtCompare.Select("RID='" + EscapeFilterValue(remoteId) + "'");
			if (rSelected.Length > 0 ) {
				// With more than one matching row, currentRow stays null and the assignments below
				// throw.
				if (rSelected.Length == 1)
				{
					currentRow = rSelected[0];
					isInTable = true;
					// A matched mapping is kept, so it is taken off the removal list.
					syncResWithoutRemote.Remove(rSelected[0]);
				}
			}
			else {
				currentRow = dtCompare.NewRow();
			}

			foreach (string apptProp in apptProps)
			{
				// A literal plus becomes %2b before UrlDecode, so it stays a plus instead of
				// turning into a space: "a+b%20c" becomes "a%2bb%20c" and then "a+b c".
				string apptPropDecoded = apptProp.Replace("+", "%2b");
				apptPropDecoded = HttpUtility.UrlDecode(apptPropDecoded);
				
				// A property without a name/value separator has no second element and throws
				// IndexOutOfRangeException.
				string[] apptPropAll = apptPropDecoded.Split(splitterProperty, StringSplitOptions.None);
				if (convertibleColTypesRemote.ContainsKey(apptPropAll[0]))
				{
					currentRow[colNamesRemote2Sync[apptPropAll[0]]] = valueConverter.ConvertToSyncFormat(apptPropAll[1], convertibleColTypesRemote[apptPropAll[0]]);
				}
				else
				{
					currentRow[colNamesRemote2Sync[apptPropAll[0]]] = apptPropAll[1];
				}
			}
			
			// Appts that are AllDay must end at 00:00 the next day
			if ("" + currentRow["RALLDAY"] == "1")
			{
				// REND is parsed as a long and increased by 10000000, so 5000 becomes 10005000; a
				// missing or non-numeric REND throws FormatException.
				currentRow["REND"] = long.Parse("" + currentRow["REND"]) + 10000000;
			}
			
			currentRow["RHOST"] = Request["remoteHost"];
			// The hash is taken after all remote values and the all-day adjustment are in place,
			// so it reflects the adjusted end.
			currentRow["RHASH"] = hash.GetIphoneRowHash(currentRow);
			// Rows reused from the mappings are already attached; only new rows are added.
			if (!isInTable) {
				dtCompare.Rows.Add(currentRow);
			}
		}

		// Process local data
		DataTable dtlFolder = localDB.GetNonRecurringTable_ByFolder(syncFolder, apptScopeStart, apptScopeEnd, out dtlSynchronizable, out dtlFolderItem, out dtlFolderRecurItem, out dtlFolderApptItem, out dtlAppt2Folder);
		
		// Local columns are added only after the remote pass. The local query takes the scope
		// window and hands out the five backing tables.
		AppendLocalColumns(dtCompare);
		
		foreach (DataRow sqlRow in dtlFolder.Rows)
		{
			// Rows with a GCRecord are skipped, so a mapped appointment deleted locally keeps a
			// null LHASH and BuildRemoteActions sends a delete to the client.
			if (sqlRow["GCRecord"] == DBNull.Value)
			{
				string localId = GetLocalId(sqlRow);
				DataRow currentRow = null;

				bool isInTable = false;
				// A paired appointment is found through the LID from its mapping row. A
				// remote-only row has no LID, so it never matches here.
				DataRow[] rSelected = dtCompare.Select("LID='" + EscapeFilterValue(localId) + "'");
				if (rSelected.Length > 0 ) {
					if (rSelected.Length == 1)
					{
						currentRow = rSelected[0];
						isInTable = true;
						syncResWithoutRemote.Remove(rSelected[0]);
					}
				}
				else {
					currentRow = dtCompare.NewRow();
				}

			    // Every local column is copied under its sync name; Start and End are converted
			    // first, so for example Start fills LSTART in sync format.
			    foreach (DataColumn apptProp in sqlRow.Table.Columns)
			    {
				string apptPropName = apptProp.ColumnName;
				object apptPropValue = sqlRow[apptProp];

				if (convertibleColTypesLocal.ContainsKey(apptPropName))
				{
	    			    currentRow[colNamesLocal2Sync[apptPropName]] = valueConverter.ConvertToSyncFormat(apptPropValue, convertibleColTypesLocal[apptPropName]);
				}
				else
				{
	    			    currentRow[colNamesLocal2Sync[apptPropName]] = apptPropValue;
				}
			    }
			
			    currentRow["RHOST"] = Request["remoteHost"];
			    currentRow["LHASH"] = hash.GetLocalRowHash(currentRow);
				if (!isInTable) {
					dtCompare.Rows.Add(currentRow);
				}
			}
		}

		// Mappings with neither a remote nor a local partner produce no action; their dtSyncRes
		// rows are left unchanged.
		foreach (DataRow toRemove in syncResWithoutRemote)
		{
			dtCompare.Rows.Remove(toRemove);
		}

		// Writes the compare table with its schema to a numbered file in the log directory; any
		// failure is ignored and the sync continues.
		try
		{
	    		int logNum;
	    		string logDir = Service.GetLogDirAndNum(out logNum);
	    		string filename = Path.Combine(logDir, logNum.ToString("D2") + "_SyncCompare.xml");
	    		dtCompare.WriteXml(filename, XmlWriteMode.WriteSchema);
		}
		catch (Exception)
		{
		}
		return dtCompare;
	}

    	/// <summary>
    	/// Decodes only the listed lower-case percent escapes, in the order shown; upper-case forms
    	/// such as %2B and any other escape are left as they are.
    	/// </summary>
    	private string SaverUrlDecode(string apptProp)
    	{
		string str = apptProp;
		str = str.Replace("%20", " ");
		str = str.Replace("%22", "\"");
		str = str.Replace("%23", "#");
		str = str.Replace("%24", "$");
		str = str.Replace("%25", "%");
		str = str.Replace("%26", "&");
		str = str.Replace("%2b", "+");
		str = str.Replace("%2c", ",");
		str = str.Replace("%2f", "/");
		str = str.Replace("%3a", ":");
		str = str.Replace("%3b", ";");
		str = str.Replace("%3c", "<");
		str = str.Replace("%3d", "=");
		str = str.Replace("%3e", ">");
		str = str.Replace("%3f", "?");
		str = str.Replace("%40", "@");
		str = str.Replace("%5b", "[");
		str = str.Replace("%5c", "\\");
		str = str.Replace("%5d", "]");
		str = str.Replace("%5e", "^");
		str = str.Replace("%60", "`");
		str = str.Replace("%7b", "{");
		str = str.Replace("%7c", "|");
		str = str.Replace("%7d", "}");
		str = str.Replace("%7e", "~");
		return str;
    	}

	/// <summary>
	/// Adds a string column for each remote sync name not yet present; RID already exists and is
	/// skipped.
	/// </summary>
	private static void AppendRemoteColumns(DataTable dtCompare)
	{
		foreach (string colName in colNamesRemote2Sync.Values)
		{
			if (!dtCompare.Columns.Contains(colName))
			{
				dtCompare.Columns.Add(colName, typeof(string));
			}
		}
	}

	/// <summary>
	/// Returns the raw, undecoded value of the first id property, or null when there is none.
	/// </summary>
	private static string GetRemoteId(string[] apptProps)
	{
		foreach (string apptProp in apptProps)
		{
			string[] apptPropAll = apptProp.Split(splitterProperty, StringSplitOptions.None);
			if (apptPropAll[0] == "id")
			{
				return apptPropAll[1];
			}
		}
		return null;
	}

	/// <summary>
	/// Adds a string column for each local sync name not yet present; LID already exists and is
	/// skipped.
	/// </summary>
	private void AppendLocalColumns(DataTable dtCompare)
	{
		foreach (string colName in colNamesLocal2Sync.Values)
		{
			if (!dtCompare.Columns.Contains(colName))
			{
				dtCompare.Columns.Add(colName, typeof(string));
			}
		}
	}

	private string GetLocalId(DataRow apptRow)
	{
		return "" + apptRow["OID"];
	}

	/// <summary>
	/// Doubles single quotes for DataTable.Select literals, so O'Neil becomes O''Neil; null is
	/// returned as null.
	/// </summary>
	private static string EscapeFilterValue(string value)
	{
		return value == null ? null : value.Replace("'", "''");
	}

	/// <summary>
	/// Handles the client's confirmation. Each mapping_N field holds LID and RID joined by {==};
	/// the mapping row with that LID gets the RID and CONFIRMED 1, and the whole DataSet is saved.
	/// Unknown LIDs are ignored, a missing field throws NullReferenceException, and a field with
	/// fewer than two parts throws IndexOutOfRangeException.
	/// </summary>
	public void SyncOk()
	{
		dtSyncRes = localDB.GetSyncRes((string) Request["remoteHost"], "APPT", syncFolder).Tables[0];
		int cAppts = Convert.ToInt32(Request["apptCount"]);
		for (int i = 0; i < cAppts; i++)
		{
			string IDs = Request["mapping_" + i];
			string[] arrIDs = IDs.Split(splitterIds, StringSplitOptions.RemoveEmptyEntries);
			string strLID = arrIDs[0];
			string strRID = arrIDs[1];
			DataRow[] rows = dtSyncRes.Select("LID = '" + EscapeFilterValue(strLID) + "'");
			if (rows.Length > 0)
			{
				rows[0]["RID"] = strRID;
				rows[0]["CONFIRMED"] = 1;
			}
		}
		localDB.SaveSyncRes(dtSyncRes.DataSet, "APPT");
	}

	/// <summary>
	/// Runs one round in a fixed order: compare table, then client actions, then local changes and
	/// saving. It returns one XML reply with APPT entries for the client and APPT_SERVER entries
	/// for what was changed locally.
	/// </summary>
	public string Sync()
	{
	    // 1. Make a comparetable
		DataTable dtlSynchronizable;
		DataTable dtlFolderItem;
		DataTable dtlFolderRecurItem;
		DataTable dtlFolderApptItem;
		DataTable dtlAppt2Folder;
	    DataTable dtCompare = BuildCompareTableAppts(out dtlSynchronizable, out dtlFolderItem, out dtlFolderRecurItem, out dtlFolderApptItem, out dtlAppt2Folder);

	    // 2. Make remote actions
	    string remoteActionsXML = BuildRemoteActions(dtCompare);

		XmlDocument replyDoc = new XmlDocument();
		// The client-action string is parsed back into a document so MakeLocalActions can add
		// APPT_SERVER nodes under the same root.
		replyDoc.LoadXml(remoteActionsXML);
		XmlNode root = replyDoc.SelectSingleNode("/IPHONEAPPTSYNC");
		
		// 4. Make local changes
		MakeLocalActions(dtCompare, dtlSynchronizable, dtlFolderItem, dtlFolderRecurItem, dtlFolderApptItem, dtlAppt2Folder, root);

		// 5. Return changes to do remotely
		return replyDoc.OuterXml;
	}
    }
}
