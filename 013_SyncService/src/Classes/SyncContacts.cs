/*
 * Synchronises the contacts of one folder between the local database and a remote client, using
 * values carried in an HTTP request. The constructor validates the request and builds static name
 * maps between the compare table's R and L columns, the client's short property tags and the local
 * database columns. Sync calls BuildCompareTable, which merges stored sync results, decoded client
 * contacts and local contacts into one row per contact, each with a remote hash, a local hash and
 * a last-sync hash. BuildRemoteActions then turns that table into XML actions for the client, and
 * MakeLocalActions applies the client's changes to the local tables and appends server-side
 * results to the same XML. The instance field dtSyncRes is shared by these three steps and is
 * saved at the end, so they must run in that order, while SyncOk records the remote ids the client
 * reports afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using System.Xml;
using SyncService.Classes;


namespace SyncService.Classes
{
   /// <summary>
   /// Each instance is built from one request and keeps that request, the folder id and the loaded
   /// sync-result table across a call of Sync or SyncOk, while the column maps are static and
   /// shared by all instances.
   /// </summary>
   public class SyncContacts
    {
        // ----------------------------------------------------------------------------------------------- 
        // CLASS FIELDS
        // ----------------------------------------------------------------------------------------------- 

        /// <summary>
        /// name of the first-order comparison table
        /// </summary>
        private const string COMPARE_TABLE_NAME = "COMPARE_CONTACT";

        // Contact mapping: compare table columns <----------------------> remote (iPhone) property names
        private static Dictionary<string, string> colNamesSync2Remote = null;
        private static Dictionary<string, string> colNamesRemote2Sync = null;

        // Contact mapping: compare table columns <----------------------> local database columns
        private static Dictionary<string, string> colNamesSync2Local = null;
        private static Dictionary<string, string> colNamesLocal2Sync = null;

        // If colName is a key of this Dictionary, the value contains the conversion type; values of that column must be converted before insertion into the compare table.
        // Name of entry is name of column in remote data.
        private static Dictionary<string, string> convertibleColTypesRemote = null;

        // If colName is a key of this Dictionary, the value contains the conversion type; values of that column must be converted before insertion into the compare table.
        // Name of entry is name of column in the local database.
        private static Dictionary<string, string> convertibleColTypesLocal = null;

        // Guards the one-time build of the static column mappings above.
        private static readonly object mappingLock = new object();

        // Data Splitting Helpers
        private static string[] splitterValue = { "{--}" };
        /// <summary>
        /// Separators of the client's contact string, from outer to inner: a contact splits into
        /// properties on splitterValue, a property into tag and value on splitterProperty, an
        /// address list into addresses on splitterInnerItem, an address into blocks on
        /// splitterInnerProperty and a block into name and value on splitterInnerValue. For example
        /// a property reading fn{__}Anna gives tag fn and value Anna.
        /// </summary>
        private static string[] splitterProperty = { "{__}" };
        private static string[] splitterInnerItem = { "{<-->}" };
        private static string[] splitterInnerProperty = { "{&&}" };
        private static string[] splitterInnerValue = { "{==}" };
        /// <summary>
        /// Splits a SyncOk mapping value into its local id and its remote id; it is the same token
        /// as splitterInnerValue.
        /// </summary>
        private static string[] splitterIds = { "{==}" };

        // ----------------------------------------------------------------------------------------------- 
        // START OF CODE 
        // ------------------------------------------------------------------------------------------------
        private LocalDB localDB;
        private Classes.Hash hash;
        private Classes.ValueConverter valueConverter;
        /// <summary>
        /// Sync-result rows for this remote host, the CONTACT kind and this folder.
        /// BuildCompareTable loads it, BuildRemoteNodeContact and MakeLocalActions edit it, and
        /// MakeLocalActions saves only its changes, so it must be loaded before either of them
        /// runs.
        /// </summary>
        private DataTable dtSyncRes;
        /// <summary>
        /// Folder id from the request; it selects the sync results and the local contacts, and is
        /// written into new sync-result rows and contact-to-folder rows.
        /// </summary>
        private string syncFolder;
        private DataTable dtObjectTypes;
        private HttpRequest Request;
        private string userId;
        /// <summary>
        /// First character of the last name, passed on to the local contact query; null when the
        /// client sends the noLastName marker or when the command is not SYNC_CONTACTS.
        /// </summary>
        private string fCharLastName;

        /// <summary>
        /// SyncContacts Constructor. Checks the request arguments and initialises the column mappings.
        /// </summary>
        /// <param name="p_request">The HttpRequest form the client ipimero</param>
        public SyncContacts(LocalDB p_localDB, HttpRequest p_request, string p_userId )
        {

            // The collaborators are stored before validation. The request is then rejected if
            // contactCount, folderId or version is missing, or if version is anything other than
            // 3. Each failure throws ArgumentException before any mapping or database work starts.
            localDB = p_localDB;
            Request = p_request;
            userId = p_userId;

            // Check arguments:
            if (String.IsNullOrEmpty(Request["contactCount"]))
                throw new ArgumentException("No 'contactCount'");
            if (String.IsNullOrEmpty(Request["folderId"]))
                throw new ArgumentException("No 'folderId' specified");
            if (String.IsNullOrEmpty(Request["version"]))
                throw new ArgumentException("No 'version' specified");
            else if (Request["version"] != "3")
                throw new ArgumentException("Sync protocol version mismatch. iPimero is " + Request["version"] + ", Pimero is 3");
            // The command only decides whether the last-name filter is read; any other command
            // leaves fCharLastName null.
            string command = Request["command"];

            syncFolder = Request["folderId"];
            
            if (command == "SYNC_CONTACTS" )
            {
                fCharLastName = Request["firstCharOfLastname"];
                if (fCharLastName == "noLastName") fCharLastName = null;
            }

            // The maps are static, so concurrent constructors share them, and the lock together
            // with the null test builds them only once. convertibleColTypesLocal is assigned last,
            // so a non-null value means every other map has already been assigned.
            lock (mappingLock)
            {
            if (convertibleColTypesLocal == null)
            {
            // Maps compare-table remote columns to the client's property tags. colNamesRemote2Sync
            // below is its exact inverse, and the two must be kept in step whenever a field is
            // added.
            colNamesSync2Remote = new Dictionary<string, string>();
            colNamesSync2Remote.Add("RID", "id");
            colNamesSync2Remote.Add("RFIRSTN", "fn");
            colNamesSync2Remote.Add("RLASTN", "ln");
            colNamesSync2Remote.Add("RBIRTH", "birth");
            colNamesSync2Remote.Add("RCOMPANY", "comp");
            colNamesSync2Remote.Add("RDEPART", "dep");
            colNamesSync2Remote.Add("RJOB", "job");
            colNamesSync2Remote.Add("RP_MOB", "p_mob");
            colNamesSync2Remote.Add("RP_WORK", "p_wor");
            colNamesSync2Remote.Add("RP_HOME", "p_hom");
            colNamesSync2Remote.Add("RP_MAIN", "p_mai");
            colNamesSync2Remote.Add("RF_HOME", "f_hom");
            colNamesSync2Remote.Add("RF_WORK", "f_wor");
            colNamesSync2Remote.Add("RP_PAGER", "p_pag");
            colNamesSync2Remote.Add("RP_OTHER", "p_oth");
            colNamesSync2Remote.Add("RAP_STREET", "ap_strt");
            colNamesSync2Remote.Add("RAP_ZIP", "ap_zip");
            colNamesSync2Remote.Add("RAP_CITY", "ap_city");
            colNamesSync2Remote.Add("RAP_COUNTRY", "ap_cntr");
            colNamesSync2Remote.Add("RAB_STREET", "ab_strt");
            colNamesSync2Remote.Add("RAB_ZIP", "ab_zip");
            colNamesSync2Remote.Add("RAB_CITY", "ab_city");
            colNamesSync2Remote.Add("RAB_COUNTRY", "ab_cntr");
            colNamesSync2Remote.Add("REMAIL1", "e_wor");
            colNamesSync2Remote.Add("REMAIL2", "e_hom");
            colNamesSync2Remote.Add("REMAIL3", "e_oth");
            colNamesSync2Remote.Add("RDESC", "note");
            colNamesSync2Remote.Add("RWWW", "www");

            colNamesRemote2Sync = new Dictionary<string, string>();
            colNamesRemote2Sync.Add("id", "RID");
            colNamesRemote2Sync.Add("fn", "RFIRSTN");
            colNamesRemote2Sync.Add("ln", "RLASTN");
            colNamesRemote2Sync.Add("birth", "RBIRTH");
            colNamesRemote2Sync.Add("comp", "RCOMPANY");
            colNamesRemote2Sync.Add("dep", "RDEPART");
            colNamesRemote2Sync.Add("job", "RJOB");
            colNamesRemote2Sync.Add("p_mob", "RP_MOB");
            colNamesRemote2Sync.Add("p_wor", "RP_WORK");
            colNamesRemote2Sync.Add("p_hom", "RP_HOME");
            colNamesRemote2Sync.Add("p_mai", "RP_MAIN");
            colNamesRemote2Sync.Add("f_hom", "RF_HOME");
            colNamesRemote2Sync.Add("f_wor", "RF_WORK");
            colNamesRemote2Sync.Add("p_pag", "RP_PAGER");
            colNamesRemote2Sync.Add("p_oth", "RP_OTHER");
            colNamesRemote2Sync.Add("ap_strt", "RAP_STREET");
            colNamesRemote2Sync.Add("ap_zip", "RAP_ZIP");
            colNamesRemote2Sync.Add("ap_city", "RAP_CITY");
            colNamesRemote2Sync.Add("ap_cntr", "RAP_COUNTRY");
            colNamesRemote2Sync.Add("ab_strt", "RAB_STREET");
            colNamesRemote2Sync.Add("ab_zip", "RAB_ZIP");
            colNamesRemote2Sync.Add("ab_city", "RAB_CITY");
            colNamesRemote2Sync.Add("ab_cntr", "RAB_COUNTRY");
            colNamesRemote2Sync.Add("e_wor", "REMAIL1");
            colNamesRemote2Sync.Add("e_hom", "REMAIL2");
            colNamesRemote2Sync.Add("e_oth", "REMAIL3");
            colNamesRemote2Sync.Add("note", "RDESC");
            colNamesRemote2Sync.Add("www", "RWWW");

            // Client tags whose values pass through ValueConverter.ConvertToSyncFormat with the
            // given type before they are stored; every other tag is copied as plain text.
            convertibleColTypesRemote = new Dictionary<string, string>();
            convertibleColTypesRemote.Add("birth", "UNIX_TIMESTAMP");
            convertibleColTypesRemote.Add("note", "UNIX_NEWLINE");

            // Maps compare-table local columns to local database columns, again paired with an
            // inverse map. GCRecord is mapped as well, so the local deletion flag lands in
            // LGCRECORD.
            colNamesSync2Local = new Dictionary<string, string>();
            colNamesSync2Local.Add("LID", "OID");
            colNamesSync2Local.Add("LFIRSTN", "Firstname");
            colNamesSync2Local.Add("LLASTN", "Lastname");
            colNamesSync2Local.Add("LBIRTH", "Birthday");
            colNamesSync2Local.Add("LCOMPANY", "CompanyName");
            colNamesSync2Local.Add("LDEPART", "Department");
            colNamesSync2Local.Add("LJOB", "JobTitle");
            colNamesSync2Local.Add("LP_MOB", "P_MOB");
            colNamesSync2Local.Add("LP_WORK", "P_WORK");
            colNamesSync2Local.Add("LP_HOME", "P_HOME");
            colNamesSync2Local.Add("LP_MAIN", "P_MAIN");
            colNamesSync2Local.Add("LF_HOME", "F_HOME");
            colNamesSync2Local.Add("LF_WORK", "F_WORK");
            colNamesSync2Local.Add("LP_PAGER", "P_PAGER");
            colNamesSync2Local.Add("LP_OTHER", "P_OTHER");
            colNamesSync2Local.Add("LAP_STREET", "HomeAddressStreet");
            colNamesSync2Local.Add("LAP_ZIP", "HomeAddressPostalCode");
            colNamesSync2Local.Add("LAP_CITY", "HomeAddressCity");
            colNamesSync2Local.Add("LAP_COUNTRY", "HomeAddressCountry");
            colNamesSync2Local.Add("LAB_STREET", "BusinessAddressStreet");
            colNamesSync2Local.Add("LAB_ZIP", "BusinessAddressPostalCode");
            colNamesSync2Local.Add("LAB_CITY", "BusinessAddressCity");
            colNamesSync2Local.Add("LAB_COUNTRY", "BusinessAddressCountry");
            colNamesSync2Local.Add("LEMAIL1", "Email1Address");
            colNamesSync2Local.Add("LEMAIL2", "Email2Address");
            colNamesSync2Local.Add("LEMAIL3", "Email3Address");
            colNamesSync2Local.Add("LDESC", "Description");
            colNamesSync2Local.Add("LWWW", "WebPage");
            colNamesSync2Local.Add("LGCRECORD", "GCRecord");

            colNamesLocal2Sync = new Dictionary<string, string>();
            colNamesLocal2Sync.Add("OID", "LID");
            colNamesLocal2Sync.Add("Firstname", "LFIRSTN");
            colNamesLocal2Sync.Add("Lastname", "LLASTN");
            colNamesLocal2Sync.Add("Birthday", "LBIRTH");
            colNamesLocal2Sync.Add("CompanyName", "LCOMPANY");
            colNamesLocal2Sync.Add("Department", "LDEPART");
            colNamesLocal2Sync.Add("JobTitle", "LJOB");
            colNamesLocal2Sync.Add("P_MOB", "LP_MOB");
            colNamesLocal2Sync.Add("P_WORK", "LP_WORK");
            colNamesLocal2Sync.Add("P_HOME", "LP_HOME");
            colNamesLocal2Sync.Add("P_MAIN", "LP_MAIN");
            colNamesLocal2Sync.Add("F_HOME", "LF_HOME");
            colNamesLocal2Sync.Add("F_WORK", "LF_WORK");
            colNamesLocal2Sync.Add("P_PAGER", "LP_PAGER");
            colNamesLocal2Sync.Add("P_OTHER", "LP_OTHER");
            colNamesLocal2Sync.Add("HomeAddressStreet", "LAP_STREET");
            colNamesLocal2Sync.Add("HomeAddressPostalCode", "LAP_ZIP");
            colNamesLocal2Sync.Add("HomeAddressCity", "LAP_CITY");
            colNamesLocal2Sync.Add("HomeAddressCountry", "LAP_COUNTRY");
            colNamesLocal2Sync.Add("BusinessAddressStreet", "LAB_STREET");
            colNamesLocal2Sync.Add("BusinessAddressPostalCode", "LAB_ZIP");
            colNamesLocal2Sync.Add("BusinessAddressCity", "LAB_CITY");
            colNamesLocal2Sync.Add("BusinessAddressCountry", "LAB_COUNTRY");
            colNamesLocal2Sync.Add("Email1Address", "LEMAIL1");
            colNamesLocal2Sync.Add("Email2Address", "LEMAIL2");
            colNamesLocal2Sync.Add("Email3Address", "LEMAIL3");
            colNamesLocal2Sync.Add("Description", "LDESC");
            colNamesLocal2Sync.Add("WebPage", "LWWW");
            colNamesLocal2Sync.Add("GCRecord", "LGCRECORD");


            // Only the local Birthday column is converted when it is copied into the compare
            // table.
            convertibleColTypesLocal = new Dictionary<string, string>();
            convertibleColTypesLocal.Add("Birthday", "DateTime");
            }
            }

            // Created per instance after the maps are built. dtObjectTypes is read now and is used
            // later by MakeLocalActions to find the object type ids of contacts and phone numbers.
            hash = new Hash();
            valueConverter = new ValueConverter();
            dtObjectTypes = localDB.GetObjectTypesTable();
        }

        /// <summary>
        /// Starts the first synchronisation phase to exchange the new contacts.
        /// </summary>
        public string Sync()
        {
            // BuildCompareTable fills these five local tables through the local contact query, and
            // MakeLocalActions later edits and saves them, so the same instances must be passed
            // through.
            DataTable dtlSynchronizable;
            DataTable dtlFolderItem;
            DataTable dtlFolderContactItem;
            DataTable dtlContact2Folder;
            DataTable dtlPhoneNumber;

            DataTable dtCompare = BuildCompareTable(out dtlSynchronizable, out dtlFolderItem, out dtlFolderContactItem, out dtlContact2Folder, out dtlPhoneNumber);
            // Runs before MakeLocalActions because it adds, updates and deletes rows in dtSyncRes,
            // and MakeLocalActions saves those changes together with its own.
            string remoteActions = BuildRemoteActions(dtCompare);

            // The client actions are parsed back into a document so that MakeLocalActions can
            // append CONTACT_SERVER elements under the same root element.
            XmlDocument replyDoc = new System.Xml.XmlDocument();
            replyDoc.LoadXml(remoteActions);
            XmlNode replyRoot = replyDoc.SelectSingleNode("/IPHONECONTACTSYNC");

            MakeLocalActions( dtCompare, dtlSynchronizable, dtlFolderItem, dtlFolderContactItem, dtlContact2Folder, dtlPhoneNumber, replyRoot);

            // The reply holds the client actions as CONTACT elements, followed by the server-side
            // results as CONTACT_SERVER elements. When no local change is found, the CONTACT part
            // is a single element whose action is empty.
            return replyDoc.OuterXml;
        }

        /// <summary>
        /// For each mapping value, reads a local id and the remote id the client reports, writes
        /// the remote id into the sync-result row with that local id and marks the row CONFIRMED.
        /// Local ids with no sync-result row are skipped. The whole result set is then saved.
        /// </summary>
        public void SyncOk()
        {

            // Loaded here because nothing else in this call path fills dtSyncRes.
            dtSyncRes = localDB.GetSyncRes( Request["remoteHost"], "CONTACT", syncFolder).Tables[0];

            // The same contactCount request value gives the number of mapping_i values read, from
            // 0 to contactCount - 1, and each of them must be present.
            int contactCount = Convert.ToInt32(Request["contactCount"]);
            for (int i = 0; i < contactCount; i++)
            {
                string mapping = Request["mapping_" + i];
                // RemoveEmptyEntries drops empty parts, so the value needs at least two non-empty
                // parts; for example L1{==}R9 gives local id L1 and remote id R9.
                string[] mappingItems = mapping.Split(splitterIds, StringSplitOptions.RemoveEmptyEntries);

                // iPhone mappings have 2 items
                string lid = mappingItems[0];
                string rid = mappingItems[1];

                // FilterLiteral doubles single quotes so the id can sit inside the Select string
                // literal.
                DataRow[] res = dtSyncRes.Select("LID = '" + FilterLiteral(lid) + "'");
                if (res.Length > 0)
                {
                    res[0]["RID"] = rid;
                    res[0]["CONFIRMED"] = 1;
                }
            }

            localDB.SaveSyncRes(dtSyncRes.DataSet, "CONTACT");

        }

        /// <summary>
        /// Applies the client's side of each compare row to the local tables. A row counts as new
        /// when it has a remote id, no local id and no last-sync hash. It counts as delete when
        /// both ids exist but the client did not send the contact, so RHASH is null. It counts as
        /// update when the remote hash differs from the last-sync hash while the local hash still
        /// matches it. If both sides changed, no local action is taken. Each action adds a
        /// CONTACT_SERVER element to replyRoot, and all tables are saved at the end.
        /// </summary>
        private void MakeLocalActions(System.Data.DataTable dtCompare, DataTable dtlSynchronizable, DataTable dtlFolderItem, DataTable dtlFolderContactItem, DataTable dtlContact2Folder, DataTable  dtlPhoneNumber, System.Xml.XmlNode replyRoot)
        {
            // Both type names must exist in dtObjectTypes; otherwise Select returns an empty array
            // and indexing it throws.
            int contactType = (int)dtObjectTypes.Select("TypeName='BLL.FolderContactItem'")[0]["OID"];
            int phoneNumberType = (int)dtObjectTypes.Select("TypeName='BLL.PhoneNumber'")[0]["OID"];


            // Rows are handled one by one in table order, and every table edit is saved only after
            // the loop.
            foreach (DataRow row in dtCompare.Rows)
            {
                string rid = string.Format("{0}", row["RID"]);
                string lid = string.Format("{0}", row["LID"]);

                // Example: with HASHVAL H1, RHASH H2 and LHASH H1 the action is update. With LHASH
                // H3 instead, the action stays empty here, while BuildRemoteActions sees LHASH
                // differ and sends the local version to the client. String.Format turns DBNull
                // into an empty string for these comparisons.
                string action = "";
                // if LID = "" -> new contact was created on iphone
                if (rid != "" && lid == "" && row["HASHVAL"] == System.DBNull.Value)
                    action = "new";
                else if ((rid != "" && lid != ""))
                {
                    // exists at Destination (RHASH is null) -> there was a delete (iphone)
                    if (row["RHASH"] == System.DBNull.Value)
                        action = "delete";
                    else if (!(String.Format("{0}", row["RHASH"]) == String.Format("{0}", row["HASHVAL"])) && (String.Format("{0}", row["LHASH"]) == String.Format("{0}", row["HASHVAL"])))
                        action = "update";
                }

                // ignore unchanged row
                if (action != "")
                {
                    // write a container element for each item
                    System.Xml.XmlElement serverItem = replyRoot.OwnerDocument.CreateElement("CONTACT_SERVER");
                    // The element is appended before the action branches, so every row with an
                    // action gets one, even when a branch finds no local row to change.
                    replyRoot.AppendChild(serverItem);




                    // New remote contact: one fresh Guid becomes the OID of the Synchronizable,
                    // FolderItem and FolderContactItem rows, which share it as their key, and the
                    // contact's phone numbers refer to it as Contact.
                    if (action == "new")
                    {
                        // create OID
                        lid = Guid.NewGuid().ToString();
                        // One timestamp is used for both Created and LastModified, so the new row
                        // starts with equal values.
                        DateTime dateNow = DateTime.Now;

                        // SYNCHRONIZABLE
                        DataRow dataRowSyn = dtlSynchronizable.NewRow();
                        // fill new row
                        dataRowSyn["OID"] = lid;
                        dataRowSyn["Created"] = dateNow;
                        dataRowSyn["LastModified"] = dateNow;
                        dataRowSyn["ObjectType"] = contactType;
                        dataRowSyn["OptimisticLockField"] = 0;
                        dataRowSyn["UPDATE_ORIGINATOR_ID"] = 0;
                        // add new row
                        dtlSynchronizable.Rows.Add(dataRowSyn);



                        // FOLDER ITEM
                        DataRow dataRowFolIt = dtlFolderItem.NewRow();
                        // The note goes into the FolderItem Description, not into the contact row.
                        dataRowFolIt["OID"] = lid;
                        dataRowFolIt["Description"] = row["RDESC"];
                        dataRowFolIt["Label"] = 0;
                        dataRowFolIt["UPDATE_ORIGINATOR_ID"] = 0;
                        // add new row
                        dtlFolderItem.Rows.Add(dataRowFolIt);



                        // FOLDER CONTACT ITEM
                        DataRow dataRowFolConIt = dtlFolderContactItem.NewRow();

                        dataRowFolConIt["OID"] = lid;
                        dataRowFolConIt["Firstname"] = row["RFIRSTN"];
                        dataRowFolConIt["Lastname"] = row["RLASTN"];
                        // RBIRTH was already converted with UNIX_TIMESTAMP when it was read, and
                        // here it is converted once more with the DateTime type for the local
                        // column.
                        dataRowFolConIt["Birthday"] = valueConverter.ConvertToLocalFormat(row["RBIRTH"], "DateTime");
                        dataRowFolConIt["CompanyName"] = row["RCOMPANY"];
                        dataRowFolConIt["Department"] = row["RDEPART"];
                        dataRowFolConIt["JobTitle"] = row["RJOB"];
                        dataRowFolConIt["WebPage"] = row["RWWW"];
                        dataRowFolConIt["HomeAddressStreet"] = row["RAP_STREET"];
                        dataRowFolConIt["HomeAddressPostalCode"] = row["RAP_ZIP"];
                        dataRowFolConIt["HomeAddressCity"] = row["RAP_CITY"];
                        dataRowFolConIt["HomeAddressCountry"] = row["RAP_COUNTRY"];
                        dataRowFolConIt["BusinessAddressStreet"] = row["RAB_STREET"];
                        dataRowFolConIt["BusinessAddressPostalCode"] = row["RAB_ZIP"];
                        dataRowFolConIt["BusinessAddressCity"] = row["RAB_CITY"];
                        dataRowFolConIt["BusinessAddressCountry"] = row["RAB_COUNTRY"];
                        dataRowFolConIt["Email1Address"] = row["REMAIL1"];
                        dataRowFolConIt["Email2Address"] = row["REMAIL2"];
                        dataRowFolConIt["Email3Address"] = row["REMAIL3"];
                        dataRowFolConIt["UPDATE_ORIGINATOR_ID"] = 0;
                        
                        // add new row
                        dtlFolderContactItem.Rows.Add(dataRowFolConIt);


                        // CONTACT TO FOLDER
                        DataRow dRow = dtlContact2Folder.NewRow();

                        // The link row gets its own Guid and ties the new contact (Items) to the
                        // synced folder (Folders).
                        dRow["OID"] = Guid.NewGuid();
                        dRow["Folders"] = syncFolder;
                        dRow["Items"] = lid;
                        dRow["OptimisticLockField"] = 0;
                        dRow["UPDATE_ORIGINATOR_ID"] = 0;
                        dtlContact2Folder.Rows.Add(dRow);


                        // PHONE NUMBER
                        bool changed = false;
                        // Each call handles one of the eight phone fields with the type code
                        // written in the call. An empty value creates nothing, and changed is
                        // carried by ref through all eight calls.
                        CheckPhoneNumber(ref changed, row["RP_MOB"], dtlSynchronizable, dtlPhoneNumber, lid, "7", phoneNumberType); // MobileTelephoneNumber
                        CheckPhoneNumber(ref changed, row["RP_WORK"], dtlSynchronizable, dtlPhoneNumber, lid, "1", phoneNumberType); // BusinessTelephoneNumber
                        CheckPhoneNumber(ref changed, row["RP_HOME"], dtlSynchronizable, dtlPhoneNumber, lid, "5", phoneNumberType); // HomeTelephoneNumber
                        CheckPhoneNumber(ref changed, row["RP_MAIN"], dtlSynchronizable, dtlPhoneNumber, lid, "3", phoneNumberType); // PrimaryTelephoneNumber
                        CheckPhoneNumber(ref changed, row["RF_HOME"], dtlSynchronizable, dtlPhoneNumber, lid, "8", phoneNumberType); // HomeFaxNumber
                        CheckPhoneNumber(ref changed, row["RF_WORK"], dtlSynchronizable, dtlPhoneNumber, lid, "4", phoneNumberType); // BusinessFaxNumber
                        CheckPhoneNumber(ref changed, row["RP_PAGER"], dtlSynchronizable, dtlPhoneNumber, lid, "10", phoneNumberType);// PagerNumber
                        CheckPhoneNumber(ref changed, row["RP_OTHER"], dtlSynchronizable, dtlPhoneNumber, lid, "11", phoneNumberType); //OtherTelephoneNumber


                        // SYNC RES
                        DataRow newrowSync = null;
                        // Reuses a sync-result row for this local id if one exists; RTYPE is set
                        // only on rows created here.
                        System.Data.DataRow[] resultSync = dtSyncRes.Select("LID='" + lid + "'");
                        if (resultSync.Length == 0)
                        {
                            newrowSync = dtSyncRes.NewRow();
                            newrowSync["RTYPE"] = "IOS";
                        }
                        else
                        {
                            newrowSync = resultSync[0];
                        }

                        newrowSync["LID"] = lid;
                        newrowSync["RID"] = rid;
                        // Storing the remote hash as HASHVAL means the next sync sees RHASH equal
                        // to HASHVAL and treats the client copy as unchanged. CONFIRMED is 1 at
                        // once because the remote id is already known.
                        newrowSync["HASHVAL"] = row["RHASH"];
                        newrowSync["CONFIRMED"] = 1;
                        newrowSync["RHOST"] = Request["remoteHost"];
                        newrowSync["FOLDEROID"] = syncFolder;

                        // A row from NewRow stays Detached until it is added, so only the row
                        // created above is added, never a row that was found.
                        if (newrowSync.RowState == DataRowState.Detached)
                            dtSyncRes.Rows.Add(newrowSync);


                        // SERVER
                        AppendActionNodes(replyRoot.OwnerDocument, serverItem, action, rid, null, null, null);


                    }
                    else if (action == "update")
                    {
                        // Update: the contact is looked up by local id in each loaded table, and
                        // any table without a match is left unchanged.
                        DateTime now = DateTime.Now;

                        // SYNCHRONIZABLE
                        System.Data.DataRow[] resultSyn = dtlSynchronizable.Select("OID='" + lid + "'");
                        // Touches LastModified and sets ObjectType again; the lock field is
                        // incremented only when it already holds a value, and a null stays null.
                        if (resultSyn.Length > 0)
                        {
                            resultSyn[0]["LastModified"] = now;
                            resultSyn[0]["ObjectType"] = contactType;
                            if (resultSyn[0]["OptimisticLockField"] != System.DBNull.Value)
                                resultSyn[0]["OptimisticLockField"] = Convert.ToInt32(resultSyn[0]["OptimisticLockField"]) + 1;
                        }



                        // FOLDER ITEM
                        System.Data.DataRow[] resultFolIt = dtlFolderItem.Select("OID='" + lid + "'");
                        // Only the note is written to the FolderItem row; Label and the other
                        // columns keep their values.
                        if (resultFolIt.Length > 0)
                        {
                            resultFolIt[0]["Description"] = row["RDESC"];
                        }



                        // FOLDER CONTACT ITEM
                        System.Data.DataRow[] resultFolConIt = dtlFolderContactItem.Select("OID='" + lid + "'");
                        if (resultFolConIt.Length > 0)
                        {
                            resultFolConIt[0]["Firstname"] = row["RFIRSTN"];
                            resultFolConIt[0]["Lastname"] = row["RLASTN"];
                            resultFolConIt[0]["Birthday"] = valueConverter.ConvertToLocalFormat(row["RBIRTH"], "DateTime");
                            resultFolConIt[0]["CompanyName"] = row["RCOMPANY"];
                            resultFolConIt[0]["Department"] = row["RDEPART"];
                            resultFolConIt[0]["JobTitle"] = row["RJOB"];
                            resultFolConIt[0]["WebPage"] = row["RWWW"];
                            resultFolConIt[0]["HomeAddressStreet"] = row["RAP_STREET"];
                            resultFolConIt[0]["HomeAddressPostalCode"] = row["RAP_ZIP"];
                            resultFolConIt[0]["HomeAddressCity"] = row["RAP_CITY"];
                            resultFolConIt[0]["HomeAddressCountry"] = row["RAP_COUNTRY"];
                            resultFolConIt[0]["BusinessAddressStreet"] = row["RAB_STREET"];
                            resultFolConIt[0]["BusinessAddressPostalCode"] = row["RAB_ZIP"];
                            resultFolConIt[0]["BusinessAddressCity"] = row["RAB_CITY"];
                            resultFolConIt[0]["BusinessAddressCountry"] = row["RAB_COUNTRY"];
                            resultFolConIt[0]["Email1Address"] = row["REMAIL1"];
                            resultFolConIt[0]["Email2Address"] = row["REMAIL2"];
                            resultFolConIt[0]["Email3Address"] = row["REMAIL3"];

                        }



                        // PHONE NUMBER
                        bool changed = false;
                        // The same eight calls as for a new contact, so a number the client now
                        // leaves empty is flagged as deleted if it exists locally.
                        CheckPhoneNumber(ref changed, row["RP_MOB"], dtlSynchronizable, dtlPhoneNumber, lid, "7", phoneNumberType); // MobileTelephoneNumber
                        CheckPhoneNumber(ref changed, row["RP_WORK"], dtlSynchronizable, dtlPhoneNumber, lid, "1", phoneNumberType); // BusinessTelephoneNumber
                        CheckPhoneNumber(ref changed, row["RP_HOME"], dtlSynchronizable, dtlPhoneNumber, lid, "5", phoneNumberType); // HomeTelephoneNumber
                        CheckPhoneNumber(ref changed, row["RP_MAIN"], dtlSynchronizable, dtlPhoneNumber, lid, "3", phoneNumberType); // PrimaryTelephoneNumber
                        CheckPhoneNumber(ref changed, row["RF_HOME"], dtlSynchronizable, dtlPhoneNumber, lid, "8", phoneNumberType); // HomeFaxNumber
                        CheckPhoneNumber(ref changed, row["RF_WORK"], dtlSynchronizable, dtlPhoneNumber, lid, "4", phoneNumberType); // BusinessFaxNumber
                        CheckPhoneNumber(ref changed, row["RP_PAGER"], dtlSynchronizable, dtlPhoneNumber, lid, "10", phoneNumberType);// PagerNumber
                        CheckPhoneNumber(ref changed, row["RP_OTHER"], dtlSynchronizable, dtlPhoneNumber, lid, "11", phoneNumberType); //OtherTelephoneNumber


                        // SYNC RES
                        System.Data.DataRow[] resultSync = dtSyncRes.Select("LID='" + lid + "'");
                        // HASHVAL takes the new remote hash so the same remote change is not
                        // applied again on the next sync.
                        if (resultSync.Length > 0)
                        {
                            resultSync[0]["HASHVAL"] = row["RHASH"];
                            resultSync[0]["CONFIRMED"] = 1;
                        }



                        // SERVER
                        AppendActionNodes(replyRoot.OwnerDocument, serverItem, action, rid, null, null, null);
                    }
                    else if (action == "delete")
                    {
                        // SYNCHRONIZABLE: flag as deleted
                        System.Data.DataRow[] resultSyn = dtlSynchronizable.Select("OID='" + lid + "' AND GCRecord IS NULL");
                        // Delete: the contact is soft-deleted by setting GCRecord on its
                        // Synchronizable row. The GCRecord IS NULL filter skips rows already
                        // flagged, and the contact's other tables are left untouched.
                        if (resultSyn.Length > 0)
                        {
                            DataRow row_ = resultSyn[0];
                            row_["GCRecord"] = "333";

                        }



                        // SYNC RES
                        System.Data.DataRow[] resultSync = dtSyncRes.Select("LID='" + lid + "'");
                        if (resultSync.Length > 0)
                        {
                            // Removing the sync-result row ends the pairing of these ids, so the
                            // pair is not compared again.
                            resultSync[0].Delete();
                        }



                        // SERVER
                        AppendActionNodes(replyRoot.OwnerDocument, serverItem, action, rid, row["LFIRSTN"].ToString(), row["LLASTN"].ToString(), row["LCOMPANY"].ToString());
                    }
                }
            }

            // save sync tables
            localDB.SaveContactTables(dtlSynchronizable.DataSet, dtlFolderItem.DataSet, dtlFolderContactItem.DataSet, dtlContact2Folder.DataSet, dtlPhoneNumber.DataSet);
            // Only changed sync-result rows are saved, which covers the edits
            // BuildRemoteNodeContact made earlier in this Sync as well as the ones above.
            localDB.SaveSyncRes(dtSyncRes.DataSet.GetChanges(), "CONTACT");
        }

        /// <summary>
        /// appends append action nodes.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="serverItem">The iPhone item.</param>
        /// <param name="p_strAction">The p_str action.</param>
        /// <param name="p_strRID">The p_str RID.</param>
        /// <param name="p_strFirst">The p_str first.</param>
        /// <param name="p_strLast">The p_str last.</param>
        /// <param name="p_strCompany">The p_str company.</param>
        private void AppendActionNodes(System.Xml.XmlDocument doc, System.Xml.XmlElement serverItem, string p_strAction, string p_strRID, string p_strFirst, string p_strLast, string p_strCompany)
        {
            // The action and the remote id are always written. First name, last name and company
            // each get an element only when non-empty, so the new and update calls, which pass
            // null, produce just the two elements.
            System.Xml.XmlElement newElement;

            // contact action
            newElement = doc.CreateElement("CONTACT_ACTION_SERVER");
            newElement.InnerText = p_strAction;
            serverItem.AppendChild(newElement);

            newElement = doc.CreateElement("CONTACT_ID_SERVER");
            newElement.InnerText = p_strRID;
            serverItem.AppendChild(newElement);

            if (!String.IsNullOrEmpty(p_strFirst))
            {
                newElement = doc.CreateElement("FIRSTNAME_SERVER");
                newElement.InnerText = p_strFirst;
                serverItem.AppendChild(newElement);
            }

            if (!String.IsNullOrEmpty(p_strLast))
            {
                newElement = doc.CreateElement("LASTNAME_SERVER");
                newElement.InnerText = p_strLast;
                serverItem.AppendChild(newElement);
            }

            if (!String.IsNullOrEmpty(p_strCompany))
            {
                newElement = doc.CreateElement("COMPANY_SERVER");
                newElement.InnerText = p_strCompany;
                serverItem.AppendChild(newElement);
            }
        }

        /// <summary>
        /// Brings one phone number of a contact in line with the client value. A number is stored
        /// in two tables: a PhoneNumber row keyed by contact id and type code, and a Synchronizable
        /// row with the same OID that holds the timestamps, the lock field and the GCRecord
        /// deletion flag. A non-empty value creates or updates both rows and clears a deletion
        /// flag, while an empty value flags an existing number as deleted. changed is passed by ref
        /// and is only ever set to true here, never cleared.
        /// </summary>
        void CheckPhoneNumber(ref bool changed, object number, DataTable dtlSynchronizable, DataTable dtlPhoneNumber, string contactId, string numberType, int phoneNumberObjectType)
        {
            // String.Format turns null and DBNull into an empty string, so both count as no
            // number.
            string numberData = String.Format("{0}", number);


            if (String.Format("{0}", number) != "") // Telephone number is set
            {
                string oid;
                // does phone number exist in table?
                System.Data.DataRow[] phoneNumbers = dtlPhoneNumber.Select("PhoneNumberType='" + numberType + "' AND Contact='" + contactId + "'");
                // If more than one row has this type for the contact, only the first match is
                // used.
                if (phoneNumbers.Length > 0) // Yes
                {
                    oid = String.Format("{0}", phoneNumbers[0]["OID"]);
                    // changed number?
                    if (String.Format("{0}", phoneNumbers[0]["Number"]) != numberData)
                    {
                        // Yes
                        phoneNumbers[0]["Number"] = numberData;
                        changed = true;
                    }
                }
                else // No, insert into new
                {
                    // A missing number gets a new Guid OID, shared by its PhoneNumber row and by
                    // the Synchronizable row created below.
                    oid = Guid.NewGuid().ToString();

                    DataRow newRow = dtlPhoneNumber.NewRow();

                    newRow["OID"] = oid;
                    newRow["Number"] = numberData;
                    newRow["PhoneNumberType"] = numberType;
                    newRow["Contact"] = contactId;
                    newRow["UPDATE_ORIGINATOR_ID"] = 0;

                    dtlPhoneNumber.Rows.Add(newRow);
                    changed = true;
                }

                // The Synchronizable row is looked up for both existing and new numbers, because a
                // PhoneNumber row can exist without one.
                System.Data.DataRow[] synRows = dtlSynchronizable.Select("OID='" + oid + "'");
                if (synRows.Length > 0) // Entry found
                {
                    // There are three cases. A live row is touched only when changed is true, a
                    // flagged row is re-activated whatever changed holds, and a live row with
                    // changed false is left alone.
                    if (changed && synRows[0]["GCRecord"] == System.DBNull.Value) // changed but not flagged for delete
                    {
                        synRows[0]["LastModified"] = DateTime.Now;
                        if (synRows[0]["OptimisticLockField"] != System.DBNull.Value)
                            synRows[0]["OptimisticLockField"] = Convert.ToInt32(synRows[0]["OptimisticLockField"]) + 1;
                    }
                    else if (synRows[0]["GCRecord"] != System.DBNull.Value) // Record flagged for deletion
                    {
                        synRows[0]["LastModified"] = DateTime.Now;
                        synRows[0]["GCRecord"] = System.DBNull.Value; // re-activate
                        if (synRows[0]["OptimisticLockField"] != System.DBNull.Value)
                            synRows[0]["OptimisticLockField"] = Convert.ToInt32(synRows[0]["OptimisticLockField"]) + 1;
                        changed = true;
                    }
                }
                else // not found, create
                {
                    // No Synchronizable row exists yet, so one is created with the phone number
                    // object type and lock field 0.
                    DateTime now = DateTime.Now;

                    DataRow synchRow = dtlSynchronizable.NewRow();

                    synchRow["OID"] = oid;
                    synchRow["Created"] = now;
                    synchRow["LastModified"] = now;
                    synchRow["ObjectType"] = phoneNumberObjectType;
                    synchRow["OptimisticLockField"] = 0;
                    synchRow["UPDATE_ORIGINATOR_ID"] = 0;

                    dtlSynchronizable.Rows.Add(synchRow);
                    changed = true;
                }

            }
            else
            {
                // set deleted flag if there is a phone number entry
                string oid = null;

                // search in phonenumbers table
                System.Data.DataRow[] rows = dtlPhoneNumber.Select("PhoneNumberType='" + numberType + "' AND Contact='" + contactId + "'");
                // Empty value: only the first matching number is flagged. The PhoneNumber row
                // itself stays and keeps its old number, and changed is set even if no
                // Synchronizable row is found.
                if (rows.Length > 0)
                {
                    oid = String.Format("{0}", rows[0]["OID"]);
                    changed = true;
                }

                // do we have an OID for the synchronisable table?
                if (oid != null)
                {
                    // set gcrecord
                    DataRow[] sRows = dtlSynchronizable.Select("OID='" + oid + "'");
                    if (sRows.Length > 0)
                    {
                        sRows[0]["GCRecord"] = "333";
                        changed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Decides the client's side of each compare row and writes it as XML. A row is new when it
        /// has a local id, no remote id and no last-sync hash. It is delete when both ids exist but
        /// no local data arrived, so LHASH is null. It is update when the local hash differs from
        /// the last-sync hash. Each action becomes a CONTACT element through
        /// BuildRemoteNodeContact, which also edits dtSyncRes.
        /// </summary>
        private String BuildRemoteActions(DataTable dtCompare)
        {
            StringWriter strWriter = new StringWriter();
            XmlTextWriter xml = new XmlTextWriter(strWriter);
            // The XML is written to a StringWriter and returned as a string for Sync to parse;
            // passing false writes standalone="no" in the declaration.
            xml.WriteStartDocument(false);

            xml.WriteStartElement("IPHONECONTACTSYNC");

            // Stays true unless some row produces an action. In that case a single placeholder
            // CONTACT with action empty is written, so the client always receives at least one
            // CONTACT element.
            bool noChange = true;

            foreach (DataRow row in dtCompare.Rows)
            {
                string rid = String.Format("{0}", row["RID"]);
                string lid = String.Format("{0}", row["LID"]);

                // Example: HASHVAL H1 with LHASH H3 gives update whatever RHASH holds, so when a
                // contact changed on both sides the client receives the local version.
                string action = "";
                // if RID = "" -> new contact was created locally
                if (lid != "" && rid == "" && row["HASHVAL"] == System.DBNull.Value)
                    action = "new";
                else if ((rid != "" && lid != ""))
                {
                    // no local data (LHASH is null) -> there was a local delete
                    if (row["LHASH"] == System.DBNull.Value)
                        action = "delete";
                    else
                        // LHASH has changed -> update
                        if (!(String.Format("{0}", row["LHASH"]) == String.Format("{0}", row["HASHVAL"])))
                        action = "update";
                }

                if (action != "")
                {
                    BuildRemoteNodeContact(xml, action, row);
                    noChange = false;
                }
            }
            if (noChange)
            {
                // no change -> send empty element
                xml.WriteStartElement("CONTACT");
                xml.WriteStartElement("CONTACT_ACTION");
                xml.WriteValue("empty");
                xml.WriteEndElement(); // end "CONTACT_ACTION"
                xml.WriteEndElement(); // end "CONTACT"
            }

            xml.WriteEndElement(); // end "IPHONECONTACTSYNC"

            xml.WriteEndDocument();
            xml.Close();

            return strWriter.ToString();
        }
        /// <summary>
        /// Writes one CONTACT element for the client and records the matching sync-result change.
        /// For delete it sends the remote id and the client's own names and removes the sync-result
        /// row. For new it sends the local id and adds an unconfirmed sync-result row, and for
        /// update it sends the remote id and stores the new local hash. New and update then write
        /// every contact field from the L columns, with both addresses as ADDRESS elements.
        /// </summary>
        private void BuildRemoteNodeContact(XmlTextWriter xml, string action, DataRow row)
        {
            //<CONTACT>
            xml.WriteStartElement("CONTACT");

            //<CONTACT_ACTION>new/update/delete</CONTACT_ACTION >
            xml.WriteStartElement("CONTACT_ACTION");
            xml.WriteValue(action);
            xml.WriteEndElement(); // end "CONTACT_ACTION"

            if (action == "delete")
            {
                //<CONTACT_ID></CONTACT_ID>
                xml.WriteStartElement("CONTACT_ID");
                xml.WriteValue(row["RID"]);
                xml.WriteEndElement(); // end "CONTACT_ID"

                // FirstName
                xml.WriteStartElement("FIRSTNAME");
                // For a delete, the names come from the R columns, the values the client sent,
                // because LHASH is null only when no local data was loaded for the contact.
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["RFIRSTN"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "FIRSTNAME"

                // LastName
                xml.WriteStartElement("LASTNAME");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["RLASTN"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "LASTNAME"

                // delete from sync table
                System.Data.DataRow[] rowsDate = dtSyncRes.Select("RID='" + FilterLiteral(row["RID"]) + "'");
                // The deletion is saved later by MakeLocalActions through GetChanges.
                if (rowsDate.Length > 0)
                    rowsDate[0].Delete();

            }
            else if (action == "new" || action == "update")
            {
                if (action == "new")
                {
                    //<CONTACT_PIMERO_ID>12nafg3244ds5244</CONTACT_PIMERO_ID>
                    xml.WriteStartElement("CONTACT_PIMERO_ID");
                    xml.WriteValue(row["LID"]);
                    xml.WriteEndElement(); // end "CONTACT_PIMERO_ID"

                    // The new row has no RID and has CONFIRMED 0. SyncOk fills in the remote id
                    // and confirms the row once the client reports the id it assigned. HASHVAL is
                    // set to LHASH so the next sync sees this local version as already sent.
                    DataRow newRow = dtSyncRes.NewRow();
                    newRow["RTYPE"] = "IOS";
                    newRow["LID"] = row["LID"];
                    newRow["RHOST"] = Request["remoteHost"];
                    newRow["FOLDEROID"] = syncFolder;
                    newRow["CONFIRMED"] = 0;
                    newRow["HASHVAL"] = row["LHASH"];

                    dtSyncRes.Rows.Add(newRow);
                }
                else if (action == "update")
                {
                    //<CONTACT_ID></CONTACT_ID>
                    xml.WriteStartElement("CONTACT_ID");
                    xml.WriteValue(row["RID"]);
                    xml.WriteEndElement(); // end "CONTACT_ID"

                    // hash value row
                    System.Data.DataRow[] rowsDate = dtSyncRes.Select("RID='" + FilterLiteral(row["RID"]) + "'");
                    // Storing LHASH as HASHVAL before the client confirms marks this local version
                    // as synced, so it is not sent again on the next sync.
                    if (rowsDate.Length > 0)
                        rowsDate[0]["HASHVAL"] = row["LHASH"];
                }

                // FirstName
                xml.WriteStartElement("FIRSTNAME");
                // Every field below comes from an L column and is passed through
                // ValueConverter.ConvertToIOSFormat with the type named in the call, and the
                // elements are written in this fixed order.
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LFIRSTN"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "FIRSTNAME"

                // LastName
                xml.WriteStartElement("LASTNAME");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LLASTN"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "LASTNAME"

                // Birthday
                xml.WriteStartElement("BIRTHDAY");
                // Birthday uses UNIX_TIMESTAMP, the same type the client's birth value is read
                // with in BuildCompareTable.
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LBIRTH"], "UNIX_TIMESTAMP"));
                xml.WriteEndElement(); // end "BIRTHDAY"

                // Company
                xml.WriteStartElement("COMPANY");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LCOMPANY"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "COMPANY"

                // Department
                xml.WriteStartElement("DEPARTMENT");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LDEPART"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "DEPARTMENT"

                // JobTitle
                xml.WriteStartElement("JOBTITLE");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LJOB"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "JOBTITLE"

                // HomePage
                xml.WriteStartElement("HOMEPAGE");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LWWW"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "HOMEPAGE"

                // P_MOBILE
                xml.WriteStartElement("P_MOBILE");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LP_MOB"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "P_MOBILE"

                // P_WORK
                xml.WriteStartElement("P_WORK");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LP_WORK"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "P_WORK"

                // P_HOME
                xml.WriteStartElement("P_HOME");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LP_HOME"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "P_HOME"

                // P_MAIN
                xml.WriteStartElement("P_MAIN");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LP_MAIN"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "P_MAIN"

                // P_OTHER
                xml.WriteStartElement("P_OTHER");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LP_OTHER"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "P_OTHER"

                // PAGER
                xml.WriteStartElement("PAGER");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LP_PAGER"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "PAGER"

                // F_WORK
                xml.WriteStartElement("F_WORK");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LF_WORK"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "F_WORK"

                // F_HOME
                xml.WriteStartElement("F_HOME");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LF_HOME"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "F_HOME"

                // E_WORK
                xml.WriteStartElement("E_WORK");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LEMAIL1"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "E_WORK"

                // E_HOME
                xml.WriteStartElement("E_HOME");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LEMAIL2"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "E_HOME"

                // E_OTHER
                xml.WriteStartElement("E_OTHER");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LEMAIL3"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "E_OTHER"

                // CONTACT_NOTES
                xml.WriteStartElement("CONTACT_NOTES");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LDESC"], "NOTNULL_UNIXNEWLINE"));
                xml.WriteEndElement(); // end "CONTACT_NOTES"

                //<ADDRESSES>
                xml.WriteStartElement("ADDRESSES");
                //<ADDRESS> PRIVATE ADDRESS
                xml.WriteStartElement("ADDRESS");

                // The ADR_TYPE values priv and bus match what BuildCompareTable looks for when it
                // reads addresses: a type block containing bus selects the business columns, and
                // anything else selects the private ones.
                xml.WriteStartElement("ADR_TYPE");
                xml.WriteValue("priv");
                xml.WriteEndElement(); // end "ADR_TYPE"

                xml.WriteStartElement("STREET");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LAP_STREET"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "STREET"

                xml.WriteStartElement("ZIP");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LAP_ZIP"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "ZIP"

                xml.WriteStartElement("CITY");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LAP_CITY"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "CITY"

                xml.WriteStartElement("COUNTRY");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LAP_COUNTRY"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "COUNTRY"

                xml.WriteEndElement(); // end "ADDRESS"
                //<ADDRESS> BUSINESS ADDRESS
                xml.WriteStartElement("ADDRESS");

                xml.WriteStartElement("ADR_TYPE");
                xml.WriteValue("bus");
                xml.WriteEndElement(); // end "ADR_TYPE"

                xml.WriteStartElement("STREET");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LAB_STREET"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "STREET"

                xml.WriteStartElement("ZIP");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LAB_ZIP"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "ZIP"

                xml.WriteStartElement("CITY");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LAB_CITY"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "CITY"

                xml.WriteStartElement("COUNTRY");
                xml.WriteValue(valueConverter.ConvertToIOSFormat(row["LAB_COUNTRY"], "NOTNNULL_STRING"));
                xml.WriteEndElement(); // end "COUNTRY"

                xml.WriteEndElement(); // end "ADDRESS"

                xml.WriteEndElement(); // end "ADDRESSES"
            }
            xml.WriteEndElement(); // end "CONTACT"
        }

        /// <summary>
        /// Builds the compare table from the sync results, the remote contacts and the local contacts.
        /// </summary>
        /// <param name="dtlSynchronizable">The DataTable to store the SYNCHRONIZABLE elements in.</param>
        /// <param name="dtlFolderItem">The DataTable to store the FOLDER_ITEM elements in.</param>
        /// <param name="dtlFolderContactItem">The DataTable to store the FOLDER_CONTACT_ITEM elements in.</param>
        /// <param name="dtlContact2Folder">The DataTable to store the contact to folder elements in.</param>
        /// <param name="dtlPhoneNumbers">The DataTable to store the phone number elements in.</param>
        private DataTable BuildCompareTable(out DataTable dtlSynchronizable, out DataTable dtlFolderItem, out DataTable dtlFolderContactItem, out DataTable dtlContact2Folder, out DataTable dtlPhoneNumbers)
        {
            //*********************************************
            // BUILD COMPARE TABLE
            //*********************************************

            // first create dataTable 
            DataTable tableCompare = new DataTable(COMPARE_TABLE_NAME);
            // The fixed columns hold the ids and the three hashes that the action rules compare,
            // while the R and L data columns are appended later. A column added without a type is
            // a string column.
            tableCompare.Columns.Add("RID");            // RemoteID
            tableCompare.Columns.Add("LID");            // LocalID
            tableCompare.Columns.Add("RHOST");          // RemoteHost
            tableCompare.Columns.Add("RHASH");          // Hash of remote data (because there is no lastModified in CardDataItem (iPhone)
            tableCompare.Columns.Add("LHASH");          // Hash of local data
            tableCompare.Columns.Add("HASHVAL");        // Inter-sync hash of sync tables i.e. the state of data when a sync last took place

            // Tracks the rows seeded from sync results that neither side has matched yet; any row
            // still listed at the end is removed from the table.
            List<System.Data.DataRow> newRows = new List<System.Data.DataRow>();

            // Sets the shared dtSyncRes field that BuildRemoteNodeContact and MakeLocalActions
            // later edit. Each stored pair seeds one compare row carrying its ids and its
            // last-sync hash.
            dtSyncRes = localDB.GetSyncRes(Request["remoteHost"], "CONTACT", syncFolder).Tables[0];
            foreach (System.Data.DataRow row in dtSyncRes.Rows)
            {
                System.Data.DataRow newrow = tableCompare.NewRow();

                newrow["RHOST"] = row["RHOST"];
                newrow["RID"] = row["RID"];
                newrow["LID"] = row["LID"];
                newrow["HASHVAL"] = row["HASHVAL"];

                tableCompare.Rows.Add(newrow);
                newRows.Add(newrow);
            }


            // Convert.ToInt32 throws on a count that is not numeric; contact_i is read for every
            // index from 0 to contactCount - 1.
            int contactCount = Convert.ToInt32(Request["contactCount"]);

            //Insert remote contacts
            // append new columns of RemoteRow to DataTable dtCompare (with column name of local items)
            AppendRemoteColumns(tableCompare);


            // AppendRemoteColumns has just added the R columns, which must exist before any value
            // is written into them.
            for (int i = 0; i < contactCount; i++)
            {
                // Each contact_i must be present; the split that follows drops empty parts between
                // separators.
                string remoteAppt = Request["contact_" + i];

                // 1) split contact data into properties
                string[] apptProps = remoteAppt.Split(splitterValue, StringSplitOptions.RemoveEmptyEntries);

                // get remote ID of this contact
                string rid = GetRemoteId(apptProps);
                // The remote id is taken from the raw id property before URL decoding. A contact
                // without an id gives null, which FilterLiteral turns into an empty literal.
                System.Data.DataRow compareRow = null;

                bool exists = false;
                // check if a dataRow with the remote id exists and get reference to it
                System.Data.DataRow[] apointmentRows = tableCompare.Select("RID='" + FilterLiteral(rid) + "'");
                // A stored pair with this remote id is reused and dropped from newRows, which
                // marks it as still present on the client. Otherwise a detached row is filled and
                // added after its properties are written.
                if (apointmentRows.Length == 0) // no (remote) row in Compare Table with given RID, create new one
                    compareRow = tableCompare.NewRow();
                else if (apointmentRows.Length == 1) // exists, use found row
                {
                    compareRow = apointmentRows[0];
                    // Keine neue, sondern zu ändernde Zeile
                    exists = true;
                    newRows.Remove(apointmentRows[0]);
                }


                // write remote contact properties to compare table
                foreach (string propRow in apptProps)
                {
                    // seperate tag from value and convert value if needed
                    // Transform + into %2b
                    String data = propRow.Replace("+", "%2b");
                    // HttpUtility.UrlDecode would turn a literal + into a space, so + is first
                    // rewritten as its escape and decodes back to +. For example fn{__}Anna+Maria
                    // decodes to Anna+Maria, not Anna Maria.
                    data = HttpUtility.UrlDecode(data);

                    // Splitting keeps empty parts, so a tag with an empty value still gives two
                    // parts and writes an empty string.
                    string[] attr = data.Split(splitterProperty, StringSplitOptions.None);

                    // 2) Dispatch into datatable depending of tags
                    if (attr[0] == "adr") // update address data
                    {
                        // adr is the only nested tag: its value is a list of addresses, and each
                        // address is a list of name and value blocks.
                        string addrData = attr[1];

                        // 4) Split into value list
                        string[] addresses = addrData.Split(splitterInnerItem, StringSplitOptions.None);

                        for (int j = 0; j < addresses.Length; j++)
                        {
                            // The prefix starts as private for every address and switches to
                            // business only when a type block marks it. The test reads the
                            // address's first block, so the type block has to come first to affect
                            // the fields after it.
                            string addressTypePrefix = "ap_"; // private - type is set to home

                            string singleAddr = addresses[j];
                            string[] addrBlocks = singleAddr.Split(splitterInnerProperty, StringSplitOptions.RemoveEmptyEntries);
                            for (int k = 0; k < addrBlocks.Length; k++)
                            {
                                // 5) Split into single field values

                                string[] addrValues = addrBlocks[k].Split(splitterInnerValue, StringSplitOptions.None);

                                if (addrValues[0].StartsWith("adrTyp"))
                                {
                                    // check if it's a business address
                                    if (addrBlocks[0].Contains("bus"))
                                        addressTypePrefix = "ab_"; // business - type is set to work

                                }
                                else
                                {
                                    // Field names are joined to the prefix, so ab_ and city give
                                    // ab_city, which maps to RAB_CITY. A name missing from
                                    // colNamesRemote2Sync throws KeyNotFoundException.
                                    string columnName = addressTypePrefix + addrValues[0];
                                    if (convertibleColTypesRemote.ContainsKey(columnName))
                                        compareRow[colNamesRemote2Sync[columnName]] = valueConverter.ConvertToSyncFormat(addrValues[1], convertibleColTypesRemote[columnName]);
                                    else
                                        compareRow[colNamesRemote2Sync[columnName]] = addrValues[1];
                                }
                            }
                        }
                    }
                    else // update other data but address
                    {

                        // Plain tags map straight through colNamesRemote2Sync. birth and note are
                        // converted first, and an unknown tag throws KeyNotFoundException.
                        if (convertibleColTypesRemote.ContainsKey(attr[0]))
                            compareRow[colNamesRemote2Sync[attr[0]]] = valueConverter.ConvertToSyncFormat(attr[1], convertibleColTypesRemote[attr[0]]);
                        else
                            compareRow[colNamesRemote2Sync[attr[0]]] = attr[1];
                    }
                }


                // remote host
                compareRow["RHOST"] = Request["remoteHost"];
                // calculate hash value of contact data
                compareRow["RHASH"] = hash.GetIphoneContactRowHash(compareRow);


                // RHASH was computed after every property was written, so it covers the full
                // client contact. A reused row is already in the table and is not added again.
                if (!exists)
                    // add row to compare table
                    tableCompare.Rows.Add(compareRow);


            }// End of Insert remote contacts




            // get local data
            DataTable localContacts = localDB.GetContactTable_ByFolder(syncFolder, fCharLastName, out dtlSynchronizable, out dtlFolderItem, out dtlFolderContactItem, out dtlContact2Folder, out dtlPhoneNumbers);

            // append new columns of local row to DataTable tblCompare ( with column name of remote items)
            AppendLocalColumns(tableCompare);

            // Add local contacts
            foreach (DataRow row in localContacts.Rows)
            {
                // only handle local contacts which are not flagged for deletion
                if(row["GCRecord"] == System.DBNull.Value)
                {
                    // get local id of current record (contact)
                    string lid = GetLocalId(row);
                    // Local contacts are loaded only after the remote pass, and the L columns are
                    // appended at that point, so rows that only the client has keep null L columns
                    // and a null LHASH. The same query fills the five out tables that
                    // MakeLocalActions edits. Rows with GCRecord set are skipped, so a flagged
                    // local contact also leaves LHASH null.
                    System.Data.DataRow compareRow = null;

                    bool exists = false;
                    // check if a dataRow with the local id exists and get reference to it
                    System.Data.DataRow[] apointmentRows = tableCompare.Select("LID='" + lid + "'");
                    // Matching by local id pairs the contact with its stored sync row, and a
                    // matched row is removed from newRows as in the remote pass.
                    if (apointmentRows.Length == 0) // no (remote) row in Compare Table with given LID, create new one
                        compareRow = tableCompare.NewRow();
                    else if (apointmentRows.Length == 1) // exists, use found row
                    {
                        compareRow = apointmentRows[0];
                        // do not append a new row for compare table, because we found an existing one.
                        exists = true;
                        newRows.Remove(apointmentRows[0]);
                    }


                    // Transfer tables from local schema to remote schema using a dictionary:
                    foreach (DataColumn localColumn in row.Table.Columns)
                    {
                        string colLocal = localColumn.ColumnName;

                        object value = row[localColumn];

                        // Only columns in colNamesLocal2Sync are copied, so other local columns
                        // are ignored; Birthday is converted with the DateTime type.
                        if (colNamesLocal2Sync.ContainsKey(colLocal))
                            if (convertibleColTypesLocal.ContainsKey(colLocal))
                                compareRow[colNamesLocal2Sync[colLocal]] = valueConverter.ConvertToSyncFormat(value, convertibleColTypesLocal[colLocal]);
                            else
                                compareRow[colNamesLocal2Sync[colLocal]] = value;
                    }

                    // remote host
                    compareRow["RHOST"] = Request["remoteHost"];

                    // local hash of data for compare
                    compareRow["LHASH"] = hash.GetLocalContactRowHash(compareRow);

                    // LHASH was computed after all mapped columns were copied. Rows that only the
                    // local side has keep null R columns and a null RHASH.
                    if (!exists)
                        // add row to compare table
                        tableCompare.Rows.Add(compareRow);
                }
            }// end of AddLocalContacts


            // Sync pairs matched by neither side, such as a contact deleted on both, are dropped
            // so they produce no action, and their sync-result rows stay as they are.
            foreach (DataRow row in newRows)
                tableCompare.Rows.Remove(row);

            // Writes the finished compare table with its schema to the log directory, named from
            // the two-digit number, for example 07_SyncCompare.xml. Any exception is swallowed, so
            // the dump never stops the sync.
            try
            {
                int part2;
                string log_dir = Service.GetLogDirAndNum(out part2);
                string file1 = Path.Combine(log_dir, part2.ToString("D2") + "_SyncCompare.xml");
                tableCompare.WriteXml(file1, System.Data.XmlWriteMode.WriteSchema);
            }
            catch (Exception) { }


            // return compare table
            return tableCompare;
        }

        /// <summary>Appends the new contact columns from the client to the dtCompare.</summary>
        /// <param name="dtCompare">The DataTable containing the comparison table.</param>
        private static void AppendRemoteColumns(System.Data.DataTable dtCompare)
        {
            // Adds one string column for each mapped remote name not yet present; RID already
            // exists and is skipped.
            foreach (string colNameFrom in colNamesRemote2Sync.Values)
                if (!dtCompare.Columns.Contains(colNameFrom))
                    dtCompare.Columns.Add(colNameFrom, typeof(string));
        }
        /// <summary>
        /// Looks for the id property among the raw property strings and returns the first id value
        /// found, or null when there is none.
        /// </summary>
        private static string GetRemoteId(string[] apptProps)
        {
            foreach (string propRow in apptProps)
            {
                string[] attr = propRow.Split(splitterProperty, StringSplitOptions.None);
                if (attr[0] == "id")
                    return attr[1];
            }

            return null;
        }
        /// <summary>
        /// appends to dtCompare the new contact columns from the PIM resource.
        /// </summary>
        /// <param name="dtCompare">The DataTable containing the comparison table.</param>
        /// <comment>
        /// The same as appendRemoteColumns</comment>
        private void AppendLocalColumns(System.Data.DataTable dtCompare)
        {
            // Does the same as AppendRemoteColumns for the L names; LID already exists. Rows added
            // before this call get DBNull in the new columns.
            foreach (string colNameFrom in colNamesLocal2Sync.Values)
                if (!dtCompare.Columns.Contains(colNameFrom))
                    dtCompare.Columns.Add(colNameFrom, typeof(string));
        }
        /// <summary>
        /// Returns the OID as text; a DBNull OID gives an empty string.
        /// </summary>
        private string GetLocalId(System.Data.DataRow apptRow)
        {
            return apptRow["OID"].ToString();
        }

        /// <summary>
        /// Turns any value into text for a DataTable.Select string literal by doubling single
        /// quotes: O'Neil becomes O''Neil, and null becomes an empty string.
        /// </summary>
        private static string FilterLiteral(object value)
        {
            return String.Format("{0}", value).Replace("'", "''");
        }
    }
}
