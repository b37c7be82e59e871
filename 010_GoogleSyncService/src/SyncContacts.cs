/*
 * Synchronizes one local contact folder with one Google contact group in both directions. Sync
 * checks the settings, finds the group, then runs three steps in order. buildCompareTable merges
 * the stored mappings, the group's contacts (R columns) and the folder's contacts (L columns) into
 * one row per contact. makeRemoteActions pushes local news, changes and deletes to Google, saving
 * each mapping at once. makeLocalActions writes Google's changes into the database tables loaded
 * during the build and saves them together. Every decision compares RHASH and LHASH with HASHVAL,
 * the hash of the last agreed state; progress goes into the application state under the session
 * id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Google.Contacts;
using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;
using GoogleSyncWebService.Resources;

namespace GoogleSyncService
{
    /// <summary>
    /// Syncs one Pimero contact folder with one Google contact group, both ways, in the way
    /// SyncAppts syncs a calendar: a compare table of the stored mappings (SYNCRES_CONTACT, RTYPE
    /// GOOGLE, RHOST = the group), the group's contacts (R columns) and the folder's contacts
    /// (L columns); local changes go to Google first, then Google's changes into the database.
    /// </summary>
    class SyncContacts
    {
        // Google's phone, e-mail and address kinds (rel) for the compare table's columns
        private const string Rel = "http://schemas.google.com/g/2005#";
        /// <summary>
        /// The keys are the column suffixes of the compare table. The build reads only the first
        /// Google number of each rel into R+key. WriteContact rebuilds Google's list from L+key
        /// with at most one number per rel, so numbers of other kinds are not kept on an update.
        /// </summary>
        private static readonly Dictionary<string, string> phoneRels = new Dictionary<string, string> {
            { "P_MOB", Rel + "mobile" }, { "P_WORK", Rel + "work" }, { "P_HOME", Rel + "home" }, { "P_MAIN", Rel + "main" },
            { "F_HOME", Rel + "home_fax" }, { "F_WORK", Rel + "work_fax" }, { "P_PAGER", Rel + "pager" }, { "P_OTHER", Rel + "other" } };
        // PhoneNumberType of the PhoneNumber table (as the iPhone sync stores them)
        private static readonly Dictionary<string, string> phoneTypes = new Dictionary<string, string> {
            { "P_MOB", "7" }, { "P_WORK", "1" }, { "P_HOME", "5" }, { "P_MAIN", "3" },
            { "F_HOME", "8" }, { "F_WORK", "4" }, { "P_PAGER", "10" }, { "P_OTHER", "11" } };
        /// <summary>
        /// The local Email1..3Address fields map by position onto the work, home and other
        /// addresses, in that order.
        /// </summary>
        private static readonly Dictionary<string, string> emailRels = new Dictionary<string, string> {
            { "EMAIL1", Rel + "work" }, { "EMAIL2", Rel + "home" }, { "EMAIL3", Rel + "other" } };
        /// <summary>
        /// Each prefix expands to _STREET, _ZIP, _CITY and _COUNTRY columns: AP is the home address
        /// and AB the work address.
        /// </summary>
        private static readonly Dictionary<string, string> addressRels = new Dictionary<string, string> {
            { "AP", Rel + "home" }, { "AB", Rel + "work" } };
        /// <summary>
        /// Each name becomes a String column with an R and an L prefix in the compare table. BIRTH
        /// is missing here because its R and L columns are DateTime. The names must match the
        /// dictionary keys above and the values of colNamesLocal2Sync without their leading L.
        /// </summary>
        private static readonly string[] textColumns = { "FIRSTN", "LASTN", "COMPANY", "DEPART", "JOB", "WWW",
            "P_MOB", "P_WORK", "P_HOME", "P_MAIN", "F_HOME", "F_WORK", "P_PAGER", "P_OTHER",
            "AP_STREET", "AP_ZIP", "AP_CITY", "AP_COUNTRY", "AB_STREET", "AB_ZIP", "AB_CITY", "AB_COUNTRY",
            "EMAIL1", "EMAIL2", "EMAIL3", "DESC" };

        private LocalDB localDB;
        private String pUserID;
        private GSyncServiceSettings gsettings;
        private GSyncServiceResult gresult;
        /// <summary>
        /// These collect the display names of contacts changed in the local folder and at Google;
        /// Sync appends both to gresult at the end.
        /// </summary>
        private SyncResultList sResultPimero, sResultGoogle;
        /// <summary>
        /// This may be null, and status then does nothing.
        /// </summary>
        private HttpApplicationState Application;
        private String sessionid;
        /// <summary>
        /// Holds the Google group id, set in buildCompareTable. It is used both as the mapping's
        /// host and as the group-membership href of new contacts.
        /// </summary>
        private String rHost;
        /// <summary>
        /// The mapping rows loaded in buildCompareTable. saveAction saves the whole set after each
        /// remote action and accepts its changes. makeLocalActions saves only the changes it made
        /// afterwards.
        /// </summary>
        private DataTable dtSyncRes;
        /// <summary>
        /// Every column of the local contact table needs a key here, because the build indexes this
        /// map with each column name; a missing one throws KeyNotFoundException.
        /// </summary>
        private Dictionary<String, String> colNamesLocal2Sync;
        private DataTable dtObjectTypes;
        private XmlLogger logger;
        private ContactsRequest request;

        public SyncContacts(LocalDB localDB, String userID, GSyncServiceSettings gsettings, GSyncServiceResult gresult, XmlLogger logger, HttpApplicationState Application, String sessionid)
        {
            this.localDB = localDB;
            this.pUserID = userID;
            this.gsettings = gsettings;
            this.gresult = gresult;
            this.logger = logger;
            this.Application = Application;
            this.sessionid = sessionid;
            // The keys are the local table's column names, and the values are compare-table
            // columns. The phone keys already have the compare-table suffix form.
            colNamesLocal2Sync = new Dictionary<string, string> {
                { "OID", "LID" }, { "GCRecord", "LGCRECORD" }, { "Description", "LDESC" }, { "Firstname", "LFIRSTN" }, { "Lastname", "LLASTN" },
                { "Birthday", "LBIRTH" }, { "CompanyName", "LCOMPANY" }, { "Department", "LDEPART" }, { "JobTitle", "LJOB" }, { "WebPage", "LWWW" },
                { "HomeAddressStreet", "LAP_STREET" }, { "HomeAddressPostalCode", "LAP_ZIP" }, { "HomeAddressCity", "LAP_CITY" }, { "HomeAddressCountry", "LAP_COUNTRY" },
                { "BusinessAddressStreet", "LAB_STREET" }, { "BusinessAddressPostalCode", "LAB_ZIP" }, { "BusinessAddressCity", "LAB_CITY" }, { "BusinessAddressCountry", "LAB_COUNTRY" },
                { "Email1Address", "LEMAIL1" }, { "Email2Address", "LEMAIL2" }, { "Email3Address", "LEMAIL3" },
                { "P_MOB", "LP_MOB" }, { "P_WORK", "LP_WORK" }, { "P_HOME", "LP_HOME" }, { "P_MAIN", "LP_MAIN" },
                { "F_HOME", "LF_HOME" }, { "F_WORK", "LF_WORK" }, { "P_PAGER", "LP_PAGER" }, { "P_OTHER", "LP_OTHER" } };
            // makeLocalActions looks up ObjectType ids by type name in this table.
            dtObjectTypes = localDB.GetObjectTypesTable();
            RequestSettings settings = new RequestSettings("GSyncService", gsettings.googleUsername, gsettings.googlePassword);
            // With AutoPaging on, enumerating Entries walks every page of the feed, not only the
            // first one.
            settings.AutoPaging = true;
            request = new ContactsRequest(settings);
        }

        /// <summary>
        /// The order of the steps decides conflicts. When both sides changed, makeRemoteActions
        /// pushes the local version, and makeLocalActions then skips the row because LHASH differs
        /// from HASHVAL, so the local version wins.
        /// </summary>
        public GSyncServiceResult Sync()
        {
            // Both folder settings are checked before any database or network call.
            if (String.IsNullOrEmpty(gsettings.pimeroContactFolder))
                throw new ArgumentException(Strings.NO_GARTAREL_CONTACT_FOLDER_SPECIFIED);
            if (String.IsNullOrEmpty(gsettings.googleContactFolder))
                throw new ArgumentException(Strings.NO_GOOGLE_CONTACT_FOLDER_SPECIFIED);

            String pimeroFolder = localDB.getGartarelFolderName(gsettings.pimeroContactFolder);
            // All groups are fetched and matched on the exact Id. That Id is also the membership
            // href used to filter and create contacts.
            Google.Contacts.Group group = request.GetGroups().Entries.FirstOrDefault(g => g.Id == gsettings.googleContactFolder);
            if (group == null)
                throw new Exception(Strings.GOOGLE_CONTACT_FOLDER_NOT_EXISTING);
            sResultPimero = new SyncResultList { foldername = pimeroFolder };
            sResultGoogle = new SyncResultList { foldername = group.Title };
            logger.WriteElementString("GoogleFolder", group.Title);
            logger.WriteElementString("PimeroFolder", pimeroFolder);

            // Only the text and URL are set here; the percentage stays as it was.
            status(null, Strings.LOADING_CONTACTS + group.Title + ", " + pimeroFolder, "https://www.google.com/contacts/");
            logger.WriteStartElement("BuildCompareTable");
            DataTable dtlSynchronizable, dtlFolderItem, dtlFolderContactItem, dtlContact2Folder, dtlPhoneNumber;
            // The local tables come out of the build so that makeLocalActions adds its rows to the
            // same DataSets and saves them together.
            DataTable dtCompare = buildCompareTable(out dtlSynchronizable, out dtlFolderItem, out dtlFolderContactItem, out dtlContact2Folder, out dtlPhoneNumber);
            logger.writedtCompare(dtCompare);
            logger.WriteEndElement();

            status(null, Strings.UPDATING_GOOGLE_CONTACTS + group.Title, null);
            logger.WriteStartElement("makeRemoteActions");
            makeRemoteActions(dtCompare);
            logger.WriteEndElement();

            status(null, Strings.UPDATING_GARTAREL_CONTACTS + pimeroFolder, null);
            logger.WriteStartElement("makeLocalActions");
            makeLocalActions(dtCompare, dtlSynchronizable, dtlFolderItem, dtlFolderContactItem, dtlContact2Folder, dtlPhoneNumber);
            logger.WriteEndElement();

            // The lists are appended, so a result object reused across folders holds one entry per
            // folder.
            gresult.lContactsGoogle.Add(sResultGoogle);
            gresult.lContactsPimero.Add(sResultPimero);
            return gresult;
        }

        /// <summary>
        /// Each non-empty argument overwrites the key made of sessionid plus "prozent", "text" or
        /// "url". A null or empty argument keeps the earlier value, so a call with only a
        /// percentage leaves the text unchanged.
        /// </summary>
        private void status(String prozent, String text, String url)
        {
            if (Application == null)
                return;
            if (!String.IsNullOrEmpty(prozent))
                Application[sessionid + "prozent"] = prozent;
            if (!String.IsNullOrEmpty(text))
                Application[sessionid + "text"] = text;
            if (!String.IsNullOrEmpty(url))
                Application[sessionid + "url"] = url;
        }

        /// <summary>
        /// Rows come from three sources and are merged by Match, first on RID and then on LID.
        /// Example: a mapping RID=a, LID=b gets its R columns from Google contact a and its L
        /// columns from local contact b. If contact b is gone, LHASH stays DBNull, and the row
        /// reads as a local delete.
        /// </summary>
        private DataTable buildCompareTable(out DataTable dtlSynchronizable, out DataTable dtlFolderItem, out DataTable dtlFolderContactItem, out DataTable dtlContact2Folder, out DataTable dtlPhoneNumber)
        {
            Hash hb = new Hash();
            DataTable dtCompare = new DataTable("COMPARE_CONTACT");
            // RIDNEW receives the id Google gives an inserted contact. CONFIRMED is set to "1" on
            // a remote insert or update.
            foreach (string col in new[] { "RID", "RIDNEW", "LID", "RHOST", "RHASH", "LHASH", "HASHVAL", "CONFIRMED", "LGCRECORD" })
                dtCompare.Columns.Add(col, typeof(String));
            foreach (string col in textColumns)
            {
                dtCompare.Columns.Add("R" + col, typeof(String));
                dtCompare.Columns.Add("L" + col, typeof(String));
            }
            dtCompare.Columns.Add("RBIRTH", typeof(DateTime));
            dtCompare.Columns.Add("LBIRTH", typeof(DateTime));
            // Holds the fetched Contact object itself, so makeRemoteActions can update or delete
            // it without another request.
            dtCompare.Columns.Add("RCONTACT", typeof(Contact));
            rHost = gsettings.googleContactFolder;
            // Starts with every mapping row. Match removes each row it finds, so at the end only
            // mappings whose contact is gone on both sides are left.
            List<DataRow> notMatched = new List<DataRow>();

            // the stored mappings
            dtSyncRes = localDB.GetSyncRes(rHost, "CONTACT", gsettings.pimeroContactFolder).Tables[0];
            // Only the ids and HASHVAL are copied. The R and L columns stay DBNull until a side
            // matches, and a DBNull RHASH or LHASH later marks a delete on that side.
            foreach (DataRow tempRow in dtSyncRes.Rows)
            {
                DataRow newRow = dtCompare.NewRow();
                newRow["RHOST"] = tempRow["RHOST"];
                newRow["RID"] = tempRow["RID"];
                newRow["LID"] = tempRow["LID"];
                newRow["HASHVAL"] = tempRow["HASHVAL"];
                dtCompare.Rows.Add(newRow);
                notMatched.Add(newRow);
            }

            // the group's contacts at Google
            logger.WriteStartElement("RemoteInput");
            // All of the user's contacts are fetched and filtered here by membership href equal to
            // the group id.
            foreach (Contact contact in request.GetContacts().Entries.Where(c => c.GroupMembership.Any(g => g.HRef == rHost)))
            {
                // The result is either the existing row or a new detached row; the detached one is
                // added after it is filled.
                DataRow drow = Match(dtCompare, "RID", contact.Id, notMatched);
                drow["RID"] = contact.Id;
                drow["RHOST"] = rHost;
                drow["RCONTACT"] = contact;
                drow["RFIRSTN"] = contact.Name.GivenName;
                drow["RLASTN"] = contact.Name.FamilyName;
                DateTime birthday;
                // Only exact yyyy-MM-dd values are taken; any other form leaves RBIRTH DBNull.
                if (DateTime.TryParseExact(contact.ContactEntry.Birthday, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out birthday))
                    drow["RBIRTH"] = birthday;
                // Only the first organization and the first website are read, matching what
                // WriteContact writes back.
                Organization org = contact.Organizations.FirstOrDefault();
                if (org != null)
                {
                    drow["RCOMPANY"] = org.Name;
                    drow["RDEPART"] = org.Department;
                    drow["RJOB"] = org.Title;
                }
                Website www = contact.ContactEntry.Websites.FirstOrDefault();
                if (www != null)
                    drow["RWWW"] = www.Href;
                foreach (var p in phoneRels)
                    drow["R" + p.Key] = contact.Phonenumbers.Where(n => n.Rel == p.Value).Select(n => n.Value).FirstOrDefault();
                foreach (var e in emailRels)
                    drow["R" + e.Key] = contact.Emails.Where(m => m.Rel == e.Value).Select(m => m.Address).FirstOrDefault();
                foreach (var a in addressRels)
                {
                    StructuredPostalAddress adr = contact.PostalAddresses.FirstOrDefault(x => x.Rel == a.Value);
                    if (adr != null)
                    {
                        drow["R" + a.Key + "_STREET"] = adr.Street;
                        drow["R" + a.Key + "_ZIP"] = adr.Postcode;
                        drow["R" + a.Key + "_CITY"] = adr.City;
                        drow["R" + a.Key + "_COUNTRY"] = adr.Country;
                    }
                }
                if (contact.Content != null)
                    drow["RDESC"] = Regex.Replace(contact.Content, "(?<!\r)\n", "\r\n");
                // The hash is computed after all R columns are filled; comparing it with HASHVAL
                // shows whether Google changed the contact.
                drow["RHASH"] = hb.GetGoogleContactRowHash(drow);
                logger.WriteElementString("RID", contact.Id);
                logger.WriteElementString("RHASH", "" + drow["RHASH"]);
                if (drow.RowState == DataRowState.Detached)
                    dtCompare.Rows.Add(drow);
            }
            logger.WriteEndElement();

            // the folder's contacts in the database
            logger.WriteStartElement("LocalInput");
            DataTable dtlContacts = localDB.GetContactTable_ByFolder(gsettings.pimeroContactFolder, out dtlSynchronizable, out dtlFolderItem, out dtlFolderContactItem, out dtlContact2Folder, out dtlPhoneNumber);
            foreach (DataRow lcontact in dtlContacts.Rows)
            {
                // Contacts carrying a GCRecord are skipped. A locally deleted contact therefore
                // leaves LHASH DBNull on its mapping row, which makeRemoteActions treats as a
                // delete.
                if (lcontact["GCRecord"] != DBNull.Value)
                    continue;
                DataRow drow = Match(dtCompare, "LID", lcontact["OID"].ToString(), notMatched);
                foreach (DataColumn dc in lcontact.Table.Columns)
                {
                    object value = lcontact[dc];
                    // The time part is dropped, so the value compares with Google's date-only
                    // birthday.
                    if (dc.ColumnName == "Birthday" && value != DBNull.Value)
                        value = ((DateTime)value).Date;
                    // Every local column is copied, including OID into LID and GCRecord into
                    // LGCRECORD.
                    drow[colNamesLocal2Sync[dc.ColumnName]] = value;
                }
                drow["RHOST"] = rHost;
                drow["LHASH"] = hb.GetLocalContactRowHash(drow);
                logger.WriteElementString("LID", "" + drow["LID"]);
                logger.WriteElementString("LHASH", "" + drow["LHASH"]);
                if (drow.RowState == DataRowState.Detached)
                    dtCompare.Rows.Add(drow);
            }
            logger.WriteEndElement();

            // mappings matched by neither side: deleted on both
            foreach (DataRow row in notMatched)
                dtCompare.Rows.Remove(row);
            return dtCompare;
        }

        /// <summary>
        /// The id is quoted for the filter, with single quotes doubled, so O'Neil becomes
        /// 'O''Neil'. Only exactly one hit counts. No hit, or several hits, returns a new detached
        /// row that is not yet in the table.
        /// </summary>
        private static DataRow Match(DataTable dtCompare, string idColumn, string id, List<DataRow> notMatched)
        {
            DataRow[] drows = dtCompare.Select(idColumn + "='" + ("" + id).Replace("'", "''") + "'");
            if (drows.Length == 1)
            {
                notMatched.Remove(drows[0]);
                return drows[0];
            }
            return dtCompare.NewRow();
        }

        private static string Name(DataRow row, string side)
        {
            // Example: FIRSTN "Ann" and LASTN DBNull give "Ann ", which is trimmed to "Ann".
            return (row[side + "FIRSTN"] + " " + row[side + "LASTN"]).Trim();
        }

        /// <summary>
        /// Local news, changes and deletes go to Google; each one's mapping is saved at once.
        /// </summary>
        private void makeRemoteActions(DataTable dtCompare)
        {
            // The divisor is at least 1. An empty table still performs one step, so the progress
            // moves on.
            gsettings.divpercent_entries = Math.Max(1, dtCompare.Rows.Count);
            if (dtCompare.Rows.Count == 0)
            {
                gsettings.performPercentStep();
                status(gsettings.getCurrentPercent(), null, null);
            }
            foreach (DataRow row in dtCompare.Rows)
            {
                gsettings.performPercentStep();
                status(gsettings.getCurrentPercent(), null, null);
                String RID = "" + row["RID"];
                String LID = "" + row["LID"];
                String action = "";
                try
                {
                    // A row counts as new only when the contact exists locally and has never been
                    // mapped.
                    if (LID != "" && RID == "" && row["HASHVAL"] == DBNull.Value)
                    {
                        action = "new";
                        sResultGoogle.lNew.Add(Name(row, "L"));
                        Contact contact = new Contact();
                        contact.GroupMembership.Add(new GroupMembership { HRef = rHost });
                        WriteContact(contact, row);
                        // Because the contact is inserted with the group membership set above, it
                        // lands in the synced group.
                        Contact inserted = request.Insert(new Uri("https://www.google.com/m8/feeds/contacts/default/full"), contact);
                        // The new id goes into RIDNEW, not RID. makeLocalActions needs a non-empty
                        // RID for any action, so it leaves this row alone.
                        row["RIDNEW"] = inserted.Id;
                        row["CONFIRMED"] = "1";
                    }
                    else if (RID != "" && LID != "" && row["RCONTACT"] != DBNull.Value)
                    {
                        Contact contact = (Contact)row["RCONTACT"];
                        if (row["LHASH"] == DBNull.Value)
                        {
                            action = "delete";
                            sResultGoogle.lDelete.Add(Name(row, "R"));
                            request.Delete(contact);
                        }
                        else if ("" + row["LHASH"] != "" + row["HASHVAL"])
                        {
                            action = "update";
                            sResultGoogle.lUpdate.Add(Name(row, "L"));
                            WriteContact(contact, row);
                            request.Update(contact);
                            row["CONFIRMED"] = "1";
                        }
                    }
                    logger.WriteElementString("ACTION", action);
                    // saveAction runs inside the try after the request. A failing request
                    // therefore stores no mapping, and the row is handled again on the next sync.
                    if (action != "")
                        saveAction(action, row);
                }
                catch (GDataRequestException e)
                {
                    logger.WriteException(e);
                    List<string> list = action == "new" ? sResultGoogle.lNew : action == "update" ? sResultGoogle.lUpdate : sResultGoogle.lDelete;
                    if (list.Count > 0)
                        list[list.Count - 1] = "Error: " + list[list.Count - 1];
                }
            }
        }

        /// <summary>
        /// Puts the local columns of row into the Google contact.
        /// </summary>
        private static void WriteContact(Contact contact, DataRow row)
        {
            contact.Name.GivenName = Text(row["LFIRSTN"]);
            contact.Name.FamilyName = Text(row["LLASTN"]);
            contact.Content = Text(row["LDESC"]);
            // This writes the same yyyy-MM-dd form that the build parses.
            contact.ContactEntry.Birthday = row["LBIRTH"] == DBNull.Value ? null : ((DateTime)row["LBIRTH"]).ToString("yyyy-MM-dd");
            contact.ContactEntry.Websites.Clear();
            if (Text(row["LWWW"]) != null)
                contact.ContactEntry.Websites.Add(new Website { Href = Text(row["LWWW"]) });
            contact.Organizations.Clear();
            // An organization is added only if at least one of its three fields has text.
            if (Text(row["LCOMPANY"]) != null || Text(row["LDEPART"]) != null || Text(row["LJOB"]) != null)
                contact.Organizations.Add(new Organization { Name = Text(row["LCOMPANY"]), Department = Text(row["LDEPART"]), Title = Text(row["LJOB"]) });
            contact.Phonenumbers.Clear();
            foreach (var p in phoneRels)
                if (Text(row["L" + p.Key]) != null)
                    contact.Phonenumbers.Add(new PhoneNumber { Rel = p.Value, Value = Text(row["L" + p.Key]) });
            contact.Emails.Clear();
            foreach (var e in emailRels)
                if (Text(row["L" + e.Key]) != null)
                    contact.Emails.Add(new EMail { Rel = e.Value, Address = Text(row["L" + e.Key]) });
            contact.PostalAddresses.Clear();
            foreach (var a in addressRels)
            {
                string p = "L" + a.Key;
                if (Text(row[p + "_STREET"]) != null || Text(row[p + "_ZIP"]) != null || Text(row[p + "_CITY"]) != null || Text(row[p + "_COUNTRY"]) != null)
                    contact.PostalAddresses.Add(new StructuredPostalAddress { Rel = a.Value, Street = Text(row[p + "_STREET"]),
                        Postcode = Text(row[p + "_ZIP"]), City = Text(row[p + "_CITY"]), Country = Text(row[p + "_COUNTRY"]) });
            }
        }

        /// <summary>
        /// DBNull and an empty string both give null; any other value is concatenated into a
        /// string, so 5 gives "5".
        /// </summary>
        private static string Text(object value)
        {
            string s = value == DBNull.Value ? null : "" + value;
            return String.IsNullOrEmpty(s) ? null : s;
        }

        /// <summary>
        /// Records one remote action in SYNCRES_CONTACT at once (the local hash is the agreed state).
        /// </summary>
        private void saveAction(String action, DataRow row)
        {
            if (action == "delete")
            {
                // A delete with no matching mapping changes nothing, but the save below still
                // runs.
                DataRow[] drows = dtSyncRes.Select("RID='" + ("" + row["RID"]).Replace("'", "''") + "'");
                if (drows.Length > 0)
                    drows[0].Delete();
            }
            else if (action == "new")
            {
                DataRow newRow = dtSyncRes.NewRow();
                newRow["RTYPE"] = "GOOGLE";
                newRow["RID"] = row["RIDNEW"];
                newRow["LID"] = row["LID"];
                newRow["RHOST"] = rHost;
                newRow["FOLDEROID"] = gsettings.pimeroContactFolder;
                newRow["CONFIRMED"] = row["CONFIRMED"];
                // The local hash becomes the agreed state of the new pair.
                newRow["HASHVAL"] = row["LHASH"];
                dtSyncRes.Rows.Add(newRow);
            }
            else if (action == "update")
            {
                DataRow[] drows = dtSyncRes.Select("RID='" + ("" + row["RID"]).Replace("'", "''") + "'");
                if (drows.Length > 0)
                    drows[0]["HASHVAL"] = row["LHASH"];
            }
            localDB.SaveSyncRes(dtSyncRes.DataSet, "CONTACT");
            dtSyncRes.DataSet.AcceptChanges();
        }

        /// <summary>
        /// Google's news, changes and deletes go into the database, saved together at the end.
        /// </summary>
        private void makeLocalActions(DataTable dtCompare, DataTable dtlSynchronizable, DataTable dtlFolderItem, DataTable dtlFolderContactItem, DataTable dtlContact2Folder, DataTable dtlPhoneNumber)
        {
            // Each lookup takes the first match; if the type name is missing, indexing [0] throws
            // before any row is handled.
            int contactType = (int)dtObjectTypes.Select("TypeName='BLL.FolderContactItem'")[0]["OID"];
            int phoneNumberType = (int)dtObjectTypes.Select("TypeName='BLL.PhoneNumber'")[0]["OID"];

            foreach (DataRow row in dtCompare.Rows)
            {
                String RID = "" + row["RID"];
                String LID = "" + row["LID"];
                String action = "";
                // A row counts as new only when the contact is at Google but has no mapping. Rows
                // inserted at Google earlier in this run have an empty RID and are skipped.
                if (RID != "" && LID == "" && row["HASHVAL"] == DBNull.Value)
                    action = "new";
                else if (RID != "" && LID != "")
                {
                    // An empty RHASH means the mapped contact is no longer in the group, and it is
                    // deleted locally even if it changed locally.
                    if (row["RHASH"] == DBNull.Value)
                        action = "delete";
                    else if ("" + row["RHASH"] != "" + row["HASHVAL"] && "" + row["LHASH"] == "" + row["HASHVAL"])
                        action = "update";
                }
                logger.WriteElementString("ACTION", action + " " + RID);

                // One timestamp serves all rows written for this contact.
                DateTime now = DateTime.Now;
                if (action == "new")
                {
                    // The new contact spans four rows, all keyed by this id. Only the folder link
                    // row has its own id.
                    LID = Guid.NewGuid().ToString();
                    DataRow syn = dtlSynchronizable.NewRow();
                    syn["OID"] = LID;
                    syn["Created"] = now;
                    syn["LastModified"] = now;
                    syn["ObjectType"] = contactType;
                    syn["OptimisticLockField"] = 0;
                    syn["UPDATE_ORIGINATOR_ID"] = 0;
                    dtlSynchronizable.Rows.Add(syn);
                    DataRow folderItem = dtlFolderItem.NewRow();
                    folderItem["OID"] = LID;
                    folderItem["Label"] = 0;
                    folderItem["IsPrivate"] = 0;
                    folderItem["UPDATE_ORIGINATOR_ID"] = 0;
                    dtlFolderItem.Rows.Add(folderItem);
                    DataRow contactItem = dtlFolderContactItem.NewRow();
                    contactItem["OID"] = LID;
                    contactItem["UPDATE_ORIGINATOR_ID"] = 0;
                    dtlFolderContactItem.Rows.Add(contactItem);
                    DataRow link = dtlContact2Folder.NewRow();
                    link["OID"] = Guid.NewGuid();
                    link["Folders"] = gsettings.pimeroContactFolder;
                    link["Items"] = LID;
                    link["OptimisticLockField"] = 0;
                    link["UPDATE_ORIGINATOR_ID"] = 0;
                    dtlContact2Folder.Rows.Add(link);
                    ReadContact(row, folderItem, contactItem);
                    foreach (var p in phoneTypes)
                        CheckPhoneNumber(row["R" + p.Key], dtlSynchronizable, dtlPhoneNumber, LID, p.Value, phoneNumberType);

                    DataRow newRow = dtSyncRes.NewRow();
                    newRow["RTYPE"] = "GOOGLE";
                    newRow["LID"] = LID;
                    newRow["RID"] = RID;
                    // Google's hash becomes the agreed state of the new pair.
                    newRow["HASHVAL"] = row["RHASH"];
                    newRow["CONFIRMED"] = 1;
                    newRow["RHOST"] = rHost;
                    newRow["FOLDEROID"] = gsettings.pimeroContactFolder;
                    dtSyncRes.Rows.Add(newRow);
                    sResultPimero.lNew.Add(Name(row, "R"));
                }
                else if (action == "update")
                {
                    DataRow[] syn = dtlSynchronizable.Select("OID='" + LID + "'");
                    if (syn.Length > 0)
                    {
                        syn[0]["LastModified"] = now;
                        // The lock counter is raised only when it already has a value.
                        if (syn[0]["OptimisticLockField"] != DBNull.Value)
                            syn[0]["OptimisticLockField"] = Convert.ToInt32(syn[0]["OptimisticLockField"]) + 1;
                    }
                    DataRow[] folderItem = dtlFolderItem.Select("OID='" + LID + "'");
                    DataRow[] contactItem = dtlFolderContactItem.Select("OID='" + LID + "'");
                    // The fields are written only when both of the contact's rows are found; the
                    // phone numbers are still checked either way.
                    if (folderItem.Length > 0 && contactItem.Length > 0)
                        ReadContact(row, folderItem[0], contactItem[0]);
                    foreach (var p in phoneTypes)
                        CheckPhoneNumber(row["R" + p.Key], dtlSynchronizable, dtlPhoneNumber, LID, p.Value, phoneNumberType);
                    DataRow[] drows = dtSyncRes.Select("LID='" + LID + "'");
                    if (drows.Length > 0)
                    {
                        drows[0]["HASHVAL"] = row["RHASH"];
                        drows[0]["CONFIRMED"] = 1;
                    }
                    sResultPimero.lUpdate.Add(Name(row, "R"));
                }
                else if (action == "delete")
                {
                    // The contact is flagged through GCRecord instead of removing rows. The IS
                    // NULL filter skips a contact that was already flagged.
                    DataRow[] syn = dtlSynchronizable.Select("OID='" + LID + "' AND GCRecord IS NULL");
                    if (syn.Length > 0)
                        syn[0]["GCRecord"] = "333";
                    DataRow[] drows = dtSyncRes.Select("LID='" + LID + "'");
                    if (drows.Length > 0)
                        drows[0].Delete();
                    sResultPimero.lDelete.Add(Name(row, "L"));
                }
            }

            // All local tables are written only after the loop, so an exception inside the loop
            // writes nothing. The mapping changes are saved after them.
            localDB.SaveContactTables(dtlSynchronizable.DataSet, dtlFolderItem.DataSet, dtlFolderContactItem.DataSet, dtlContact2Folder.DataSet, dtlPhoneNumber.DataSet);
            localDB.SaveSyncRes(dtSyncRes.DataSet.GetChanges(), "CONTACT");
        }

        /// <summary>
        /// Puts the Google columns of row into the contact's FolderItem and FolderContactItem rows.
        /// </summary>
        private static void ReadContact(DataRow row, DataRow folderItem, DataRow contactItem)
        {
            folderItem["Description"] = row["RDESC"];
            contactItem["Firstname"] = row["RFIRSTN"];
            contactItem["Lastname"] = row["RLASTN"];
            contactItem["Birthday"] = row["RBIRTH"];
            contactItem["CompanyName"] = row["RCOMPANY"];
            contactItem["Department"] = row["RDEPART"];
            contactItem["JobTitle"] = row["RJOB"];
            contactItem["WebPage"] = row["RWWW"];
            contactItem["HomeAddressStreet"] = row["RAP_STREET"];
            contactItem["HomeAddressPostalCode"] = row["RAP_ZIP"];
            contactItem["HomeAddressCity"] = row["RAP_CITY"];
            contactItem["HomeAddressCountry"] = row["RAP_COUNTRY"];
            contactItem["BusinessAddressStreet"] = row["RAB_STREET"];
            contactItem["BusinessAddressPostalCode"] = row["RAB_ZIP"];
            contactItem["BusinessAddressCity"] = row["RAB_CITY"];
            contactItem["BusinessAddressCountry"] = row["RAB_COUNTRY"];
            contactItem["Email1Address"] = row["REMAIL1"];
            contactItem["Email2Address"] = row["REMAIL2"];
            contactItem["Email3Address"] = row["REMAIL3"];
        }

        /// <summary>
        /// Adds, changes or (without a number) flags as deleted the contact's phone number of one type;
        /// each PhoneNumber row has its own SyncronizableItem row.
        /// </summary>
        private static void CheckPhoneNumber(object number, DataTable dtlSynchronizable, DataTable dtlPhoneNumber, string contactId, string numberType, int phoneNumberObjectType)
        {
            // The existing number is found by type and contact, and only the first hit is used.
            string value = Text(number);
            DataRow[] rows = dtlPhoneNumber.Select("PhoneNumberType='" + numberType + "' AND Contact='" + contactId + "'");
            string oid = rows.Length > 0 ? "" + rows[0]["OID"] : null;
            DataRow[] syn = oid == null ? new DataRow[0] : dtlSynchronizable.Select("OID='" + oid + "'");
            // An empty value flags the number's synchronizable row and creates nothing.
            if (value == null)
            {
                if (syn.Length > 0)
                    syn[0]["GCRecord"] = "333";
                return;
            }
            if (oid == null)
            {
                oid = Guid.NewGuid().ToString();
                DataRow synRow = dtlSynchronizable.NewRow();
                synRow["OID"] = oid;
                synRow["Created"] = DateTime.Now;
                synRow["LastModified"] = DateTime.Now;
                synRow["ObjectType"] = phoneNumberObjectType;
                synRow["OptimisticLockField"] = 0;
                synRow["UPDATE_ORIGINATOR_ID"] = 0;
                dtlSynchronizable.Rows.Add(synRow);
                DataRow newRow = dtlPhoneNumber.NewRow();
                newRow["OID"] = oid;
                newRow["Number"] = value;
                newRow["PhoneNumberType"] = numberType;
                newRow["Contact"] = contactId;
                newRow["UPDATE_ORIGINATOR_ID"] = 0;
                dtlPhoneNumber.Rows.Add(newRow);
            }
            else
            {
                // The lookup ignores GCRecord, so a number that was flagged earlier is reused
                // here. Clearing the flag brings it back: a mobile number removed at Google and
                // added again later keeps its row.
                rows[0]["Number"] = value;
                if (syn.Length > 0)
                {
                    syn[0]["GCRecord"] = DBNull.Value;
                    syn[0]["LastModified"] = DateTime.Now;
                }
            }
        }
    }
}
