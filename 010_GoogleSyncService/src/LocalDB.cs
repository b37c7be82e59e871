/*
 * Reads and writes a Firebird database through ADO.NET DataSets for a sync service. It covers
 * users, owned appointment and contact folders, non-recurring appointments and contacts with their
 * related tables, per-host sync records and the XPObjectType list. Every method except
 * SaveGenericDataSet opens its own FbConnection from the stored connection string and closes it in
 * a finally block, so calls share no open connection or transaction and may come in any order.
 * Appointment and contact reads return several out tables, each renamed after its database table.
 * The matching save methods hand those tables, wrapped in DataSets, to SaveGenericDataSet, which
 * uses the first table's name to address the database table, all inside one transaction.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Globalization;







namespace GoogleSyncService
{
    /// <summary>
    /// Holds only configuration: a connection string, plus a culture and pattern used to turn
    /// DateTime values into SQL text. Each query method builds and discards its own connection.
    /// </summary>
    public class LocalDB
    {
        /// <summary>
        /// Set once by the constructor and used for every new FbConnection. An empty or invalid
        /// value makes the first Open in any method throw.
        /// </summary>
        private string connsstr = "";
        /// <summary>
        /// Used together with sqlDateTimeFormat in GetNonRecurringTable_ByFolder. The ':' in the
        /// pattern is replaced by the culture's time separator, so fixing the culture keeps the
        /// generated literals independent of the machine's current culture.
        /// </summary>
        CultureInfo myCultureInfo = new CultureInfo("de-DE");

        /// <summary>
        /// Minute precision: seconds are dropped, so a time of 14:07:59 is written as 14:07 in the
        /// WHERE clause.
        /// </summary>
        private string sqlDateTimeFormat = "yyyy-MM-dd HH:mm";


        public LocalDB(string connectionString)
        {
            connsstr=connectionString;
        }

        /// <summary>
        /// Returns a DataSet with one table holding every sync record for the given host and
        /// folder. The table is empty when nothing matches. The type argument is appended to the
        /// table name, so type "X" reads SYNCRES_X. The caller can edit the returned set and pass
        /// it to SaveSyncRes.
        /// </summary>
        internal DataSet GetSyncRes(string rHost, string type, string folderId)
        {           
            // Declared outside the try so the finally block can close it even when Open or Fill
            // throws.
            FbConnection fbconn = null;
            try
            {
                fbconn = new FbConnection(connsstr);
                fbconn.Open();
                string sql = "SELECT * FROM SYNCRES_"+type+" WHERE RHOST = @rHost AND FOLDEROID = @folderId";
                using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
                {
                    fbda.SelectCommand.Parameters.AddWithValue("@rHost", rHost);
                    fbda.SelectCommand.Parameters.AddWithValue("@folderId", folderId);
                    DataSet ds = new DataSet();
                    fbda.Fill(ds);
                    // Returning inside using and try is fine: the adapter is disposed and the
                    // finally closes the connection after the return value is taken.
                    return ds;


                }
            }
            finally
            {
                if (fbconn != null)
                {
                    fbconn.Close();
                }

            }

        }

        /// <summary>
        /// Writes the caller's changes to SYNCRES_&lt;type&gt;. It does nothing for a null set or
        /// an empty first table. The set must hold at least one table, because Tables[0] is read
        /// before anything else.
        /// </summary>
        internal void SaveSyncRes(DataSet dsSyncRes, string type)
        {
            if (dsSyncRes == null)
                return;
            if (dsSyncRes.Tables[0].Rows.Count==0)
                return;

            FbConnection fbconn = null;
            try
            {
                fbconn = new FbConnection(connsstr);
                fbconn.Open();
                // Only rows with a null CONFIRMED are loaded back. This query also gives the
                // command builder the source it derives INSERT, UPDATE and DELETE statements from.
                string sql = "SELECT * FROM SYNCRES_" + type + " WHERE CONFIRMED IS NULL";
                using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
                {
                    // Fill targets the caller's own table by name. Rows it loads arrive unchanged,
                    // because changes are accepted during the fill, so Update writes only rows the
                    // caller added, modified or deleted.
                    fbda.Fill(dsSyncRes, dsSyncRes.Tables[0].TableName);
                    // The builder attaches itself to the adapter; creating it before Update is
                    // what lets Update produce commands.
                    FbCommandBuilder builder = new FbCommandBuilder(fbda);

                    fbda.Update(dsSyncRes, dsSyncRes.Tables[0].TableName);

                }
            }
            finally
            {
                if (fbconn != null)
                {
                    fbconn.Close();
                }

            }

        }

        /// <summary>
        /// Returns the OID of the first User row whose Login and Password both equal the arguments,
        /// converted to a string. It returns null when no row matches, and an empty string if that
        /// OID is a database null.
        /// </summary>
        internal string GetUserId(string login, string pass)
        {
            FbConnection fbconn = null;
            try
            {
                fbconn = new FbConnection(connsstr);
                fbconn.Open();                
                // "User", "Login" and "Password" are quoted because Firebird treats quoted
                // identifiers as exact, case-sensitive names.
                string sql = "SELECT * FROM \"User\" WHERE \"Login\" = @login AND \"Password\" = @pass";
                using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
                {
                    fbda.SelectCommand.Parameters.AddWithValue("@login", login);
                    fbda.SelectCommand.Parameters.AddWithValue("@pass", pass);
                    DataSet ds = new DataSet();
                    fbda.Fill(ds);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        return System.Convert.ToString(ds.Tables[0].Rows[0]["OID"]);
                    }
                    else
                    {
                        return null;
                    }

                }
            }
            finally
            {
                if (fbconn != null)
                {
                    fbconn.Close();
                }

            }       
             

        }


        /// <summary>
        /// Returns the Name of the folder with the given oid. It throws instead of returning null
        /// when no row matches. A folder whose SyncronizableItem row has a non-null GCRecord is
        /// treated as not existing.
        /// </summary>
        internal string getGartarelFolderName(string folderid)
        {           

            FbConnection fbconn = null;
            try
            {
                fbconn = new FbConnection(connsstr);
                fbconn.Open();
                string sql = "SELECT \"Folder\".\"Name\" FROM \"Folder\" INNER JOIN \"SyncronizableItem\" ON \"Folder\".oid = \"SyncronizableItem\".oid  WHERE \"SyncronizableItem\".\"GCRecord\" is null AND \"Folder\".oid = @folderId";                
                using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
                {
                    fbda.SelectCommand.Parameters.AddWithValue("@folderId", folderid);
                    DataSet ds = new DataSet();
                    fbda.Fill(ds);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        return System.Convert.ToString(ds.Tables[0].Rows[0]["Name"]);
                    }
                    else
                    {
                        throw new Exception("Gartarel-folder not existing!");

                    }
                    

                }
            }
            finally
            {
                if (fbconn != null)
                {
                    fbconn.Close();
                }

            }
        }

        /// <summary>
        /// Lists the appointment folders owned by userId as OID and NAME columns, sorted by NAME.
        /// Folders whose SyncronizableItem has a GCRecord are left out. The result is an empty
        /// table when the user owns none.
        /// </summary>
        internal DataTable GetApptFoldersForUser(string userId)
        {
            
                FbConnection fbconn = null;
                try
                {
                    fbconn = new FbConnection(connsstr);
                    fbconn.Open();
                    // The alias NAME is unquoted, so Firebird stores it in upper case; ORDER BY
                    // NAME and callers reading the column must use that spelling.
                    string sql = " SELECT AF.OID, F.\"Name\" as NAME FROM \"ApptFolder\" AF INNER JOIN \"Folder\" F ON (AF.OID=F.OID) " +
                        "INNER JOIN \"SyncronizableItem\" S ON (S.OID=F.OID) WHERE S.\"GCRecord\" is null and F.\"Owner\" = @userId ORDER BY NAME";                    
                    using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
                    {
                        fbda.SelectCommand.Parameters.AddWithValue("@userId", userId);
                        DataSet ds = new DataSet();
                        fbda.Fill(ds);
                        return ds.Tables[0];                                       
                    }
                }
                finally
                {
                    if (fbconn != null)
                    {
                        fbconn.Close();
                    }

                }
            
             
        }

        /// <summary>
        /// Same shape and filters as GetApptFoldersForUser, but it reads ContactFolder rows, so
        /// callers can treat both lists alike.
        /// </summary>
        internal DataTable GetContactFoldersForUser(string userId)
        {
            FbConnection fbconn = null;
            try
            {
                fbconn = new FbConnection(connsstr);
                fbconn.Open();
                string sql = " SELECT CF.OID, F.\"Name\" as NAME FROM \"ContactFolder\" CF INNER JOIN \"Folder\" F ON (CF.OID=F.OID) " +
                        "INNER JOIN \"SyncronizableItem\" S ON (S.OID=F.OID) WHERE S.\"GCRecord\" is null and F.\"Owner\" = @userId ORDER BY NAME";
                using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
                {
                    fbda.SelectCommand.Parameters.AddWithValue("@userId", userId);
                    DataSet ds = new DataSet();
                    fbda.Fill(ds);
                    return ds.Tables[0];
                }
            }
            finally
            {
                if (fbconn != null)
                {
                    fbconn.Close();
                }

            }


        }



        /// <summary>
        /// Reads the non-recurring appointments of one folder, limited to a time window. The
        /// window's start is ignored when noScopeStart is true and its end when noScopeEnd is true.
        /// The out tables hold the raw rows of each joined table for the same set of items, named
        /// for saving back. The return value is a flat table of display columns.
        /// </summary>
        internal DataTable GetNonRecurringTable_ByFolder(string folderId, DateTime start, bool noScopeStart, DateTime end, bool noScopeEnd, out DataTable dtlSynchronizable, out DataTable dtlFolderItem, out DataTable dtlFolderRecurItem, out DataTable dtlFolderApptItem, out DataTable dtlAppt2Folder)
        {

            // Every branch appends IsRecurrening = 0 and the folder link condition, so only the
            // time part differs between cases.
            string whereCond;

            // Both bounds set: the four OR groups catch items that lie inside the window, cover it
            // whole, end inside it, or start inside it. For a window from 10:00 to 12:00, an item
            // from 09:00 to 11:00 matches the third group, one from 11:00 to 13:00 the fourth, and
            // one from 08:00 to 13:00 the second.
            if (noScopeStart == false && noScopeEnd == false)
                    whereCond = " WHERE ( (\"FolderRecurItem\".\"Start\" >= '" + start.ToString(sqlDateTimeFormat, myCultureInfo) + "'  AND \"FolderRecurItem\".\"End\" < '" + end.ToString(sqlDateTimeFormat, myCultureInfo) +
                    "') OR (\"FolderRecurItem\".\"Start\" <= '" + start.ToString(sqlDateTimeFormat, myCultureInfo) + "'  AND \"FolderRecurItem\".\"End\" >= '" + end.ToString(sqlDateTimeFormat, myCultureInfo) +
                    "') OR (\"FolderRecurItem\".\"End\" > '" + start.ToString(sqlDateTimeFormat, myCultureInfo) + "'  AND \"FolderRecurItem\".\"End\" < '" + end.ToString(sqlDateTimeFormat, myCultureInfo) +
                    "') OR (\"FolderRecurItem\".\"Start\" >= '" + start.ToString(sqlDateTimeFormat, myCultureInfo) + "'  AND \"FolderRecurItem\".\"Start\" < '" + end.ToString(sqlDateTimeFormat, myCultureInfo) + 
                    "')) AND \"FolderRecurItem\".\"IsRecurrening\" = 0 AND (\"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = @folderId)";
                else if (noScopeStart == false)
                    whereCond = " WHERE ( (\"FolderRecurItem\".\"Start\" >= '" + start.ToString(sqlDateTimeFormat, myCultureInfo) + "') OR (\"FolderRecurItem\".\"End\" >= '" + start.ToString(sqlDateTimeFormat, myCultureInfo) +
                        "')) AND \"FolderRecurItem\".\"IsRecurrening\" = 0 AND (\"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = @folderId)";
                else if (noScopeEnd == false)
                    whereCond = " WHERE ( (\"FolderRecurItem\".\"Start\" <= '" + end.ToString(sqlDateTimeFormat, myCultureInfo) + "') OR (\"FolderRecurItem\".\"End\" <= '" + end.ToString(sqlDateTimeFormat, myCultureInfo) +
                        "')) AND \"FolderRecurItem\".\"IsRecurrening\" = 0 AND (\"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = @folderId)";
                else
                    whereCond = " WHERE \"FolderRecurItem\".\"IsRecurrening\" = 0 AND (\"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = @folderId)";

                FbConnection fbconn=null;
				try
				{
					fbconn = new FbConnection(connsstr);
					fbconn.Open();
                    // The five item queries repeat the same joins and whereCond, so each out table
                    // covers the same OIDs. Changing the filter in one but not the others would
                    // leave the tables out of step.
                    string sql = "SELECT \"SyncronizableItem\".* FROM \"FolderRecurItem\" INNER JOIN \"FolderItem\" ON (\"FolderRecurItem\".OID = \"FolderItem\".OID) " +
                                "INNER JOIN \"SyncronizableItem\" ON (\"FolderRecurItem\".OID = \"SyncronizableItem\".OID) INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" " +
                                "ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\")" + whereCond;
					using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
					{
                        fbda.SelectCommand.Parameters.AddWithValue("@folderId", folderId);
						DataSet ds = new DataSet();
						fbda.Fill(ds);
						dtlSynchronizable = ds.Tables[0];
                        // The table name is what SaveGenericDataSet later uses as the database
                        // table, so it must match the real, case-sensitive table name.
                        dtlSynchronizable.TableName = "SyncronizableItem";
					}
                    sql = "SELECT \"FolderItem\".* FROM \"FolderRecurItem\" INNER JOIN \"FolderItem\" ON (\"FolderRecurItem\".OID = \"FolderItem\".OID) " +
                                "INNER JOIN \"SyncronizableItem\" ON (\"FolderRecurItem\".OID = \"SyncronizableItem\".OID) INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" " +
                                "ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\")" + whereCond;
					using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
					{
                        fbda.SelectCommand.Parameters.AddWithValue("@folderId", folderId);
						DataSet ds = new DataSet();
						fbda.Fill(ds);
						dtlFolderItem = ds.Tables[0];
						dtlFolderItem.TableName = "FolderItem";
					}
                    sql = "SELECT \"FolderRecurItem\".* FROM \"FolderRecurItem\" INNER JOIN \"FolderItem\" ON (\"FolderRecurItem\".OID = \"FolderItem\".OID) " +
                                "INNER JOIN \"SyncronizableItem\" ON (\"FolderRecurItem\".OID = \"SyncronizableItem\".OID) INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" " +
                                "ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\")" + whereCond;
					using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
					{
                        fbda.SelectCommand.Parameters.AddWithValue("@folderId", folderId);
						DataSet ds = new DataSet();
						fbda.Fill(ds);
						dtlFolderRecurItem = ds.Tables[0];
						dtlFolderRecurItem.TableName = "FolderRecurItem";
                    }
                    // Joining FolderApptItem as well keeps only items that are appointments, in
                    // addition to the filters shared with the queries above.
                    sql = "SELECT \"FolderApptItem\".* FROM \"FolderApptItem\" INNER JOIN \"FolderRecurItem\" ON (\"FolderApptItem\".OID = \"FolderRecurItem\".OID) " +
                                "INNER JOIN \"FolderItem\" ON (\"FolderApptItem\".OID = \"FolderItem\".OID) INNER JOIN \"SyncronizableItem\" ON (\"FolderApptItem\".OID = \"SyncronizableItem\".OID) " +
                                "INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\")" + whereCond;
					using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
					{
                        fbda.SelectCommand.Parameters.AddWithValue("@folderId", folderId);
						DataSet ds = new DataSet();
						fbda.Fill(ds);
						dtlFolderApptItem = ds.Tables[0];
						dtlFolderApptItem.TableName = "FolderApptItem";
					}
                    // The link table is read for the whole folder with no time or recurrence
                    // filter. It can therefore hold links to items missing from the other tables.
                    sql = "SELECT * FROM \"FolderApptItemItems_Ap_DFF0F5F4\" WHERE \"Folders\" = @folderId";
					using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
					{
                        fbda.SelectCommand.Parameters.AddWithValue("@folderId", folderId);
						DataSet ds = new DataSet();
						fbda.Fill(ds);
						dtlAppt2Folder = ds.Tables[0];
						dtlAppt2Folder.TableName = "FolderApptItemItems_Ap_DFF0F5F4";
					}

                    
                    // Joins the same rows into aliased columns for the caller. Unlike the out
                    // tables, this result is not named for saving.
                    sql = "SELECT \"FolderItem\".\"Description\" AS \"Description\" , \"FolderItem\".\"Subject\" AS \"Subject\", \"FolderRecurItem\".\"Location\"  AS \"Location\", \"FolderRecurItem\".\"Status\", \"FolderRecurItem\".\"Start\" AS \"Start\" , \"FolderRecurItem\".OID AS \"OID\", \"FolderRecurItem\".\"End\" AS \"End\", \"SyncronizableItem\".\"GCRecord\", \"FolderRecurItem\".\"AllDay\" AS \"AllDay\" FROM \"FolderApptItem\" INNER JOIN \"FolderRecurItem\" ON (\"FolderApptItem\".OID = \"FolderRecurItem\".OID) " +
                                "INNER JOIN \"FolderItem\" ON (\"FolderApptItem\".OID = \"FolderItem\".OID) INNER JOIN \"SyncronizableItem\" ON (\"FolderApptItem\".OID = \"SyncronizableItem\".OID) " +
                                "INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\")" + whereCond;
					using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
					{
                        fbda.SelectCommand.Parameters.AddWithValue("@folderId", folderId);
						DataSet ds = new DataSet();
						fbda.Fill(ds);
                        // All five out parameters are assigned by now, as C# requires. If any
                        // query throws, the method exits through the finally without returning.
                        return ds.Tables[0];
                        
					}
				}
				finally
				{
					if (fbconn != null)
					{
						fbconn.Close();
					}

				}
        }

        /// <summary>
        /// Reads one contact folder. The out tables hold raw rows per database table, named for
        /// SaveContactTables, and the return value is a flat table with one row per contact in the
        /// folder.
        /// </summary>
        internal DataTable GetContactTable_ByFolder(string folderId, 
                                                    out DataTable dtlSynchronizable, out DataTable dtlFolderItem, out DataTable dtlFolderContactItem, out DataTable dtlContact2Folder,
                                                    out DataTable dtlPhoneNumbers)
        {
            FbConnection fbconn = null;
            try
            {
                fbconn = new FbConnection(connsstr);
                fbconn.Open();
                // This query has no folder condition, so dtlSynchronizable holds every
                // SyncronizableItem row in the database, not only this folder's.
                string sql = "SELECT \"SyncronizableItem\".* FROM \"SyncronizableItem\"";
                using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
                {
                    DataSet ds = new DataSet();
                    fbda.Fill(ds);
                    dtlSynchronizable = ds.Tables[0];
                    dtlSynchronizable.TableName = "SyncronizableItem";
                }
                sql = "SELECT \"FolderItem\".* FROM \"FolderContactItem\" INNER JOIN \"FolderItem\" ON (\"FolderContactItem\".OID = \"FolderItem\".OID) INNER JOIN \"SyncronizableItem\" ON (\"FolderContactItem\".OID = \"SyncronizableItem\".OID) INNER JOIN \"FolderContactItemItems_E07C250E\" ON (\"SyncronizableItem\".OID = \"FolderContactItemItems_E07C250E\".\"Items\") WHERE \"FolderContactItemItems_E07C250E\".\"Folders\" = @folderId ";
                using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
                {
                    fbda.SelectCommand.Parameters.AddWithValue("@folderId", folderId);
                    DataSet ds = new DataSet();
                    fbda.Fill(ds);
                    dtlFolderItem = ds.Tables[0];
                    dtlFolderItem.TableName = "FolderItem";
                }
                sql = "SELECT \"FolderContactItem\".* FROM \"FolderContactItem\" INNER JOIN \"FolderItem\" ON (\"FolderContactItem\".OID = \"FolderItem\".OID) INNER JOIN \"SyncronizableItem\" ON (\"FolderContactItem\".OID = \"SyncronizableItem\".OID) INNER JOIN \"FolderContactItemItems_E07C250E\" ON (\"SyncronizableItem\".OID = \"FolderContactItemItems_E07C250E\".\"Items\") WHERE \"FolderContactItemItems_E07C250E\".\"Folders\" = @folderId";
                using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
                {
                    fbda.SelectCommand.Parameters.AddWithValue("@folderId", folderId);
                    DataSet ds = new DataSet();
                    fbda.Fill(ds);
                    dtlFolderContactItem = ds.Tables[0];
                    dtlFolderContactItem.TableName = "FolderContactItem";
                }
                // All link rows of the folder, in the same filter as the item queries above, so
                // the link table and item tables cover the same contacts.
                sql = "SELECT * FROM \"FolderContactItemItems_E07C250E\" WHERE \"Folders\" = @folderId";
                using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
                {
                    fbda.SelectCommand.Parameters.AddWithValue("@folderId", folderId);
                    DataSet ds = new DataSet();
                    fbda.Fill(ds);
                    dtlContact2Folder = ds.Tables[0];
                    dtlContact2Folder.TableName = "FolderContactItemItems_E07C250E";
                }

                // Phone numbers are reached through the contact and its folder link, so only
                // numbers of contacts in this folder are loaded.
                sql = "SELECT PN.* FROM \"PhoneNumber\" PN INNER JOIN \"FolderContactItem\" FCI ON (FCI.OID = PN.\"Contact\") INNER JOIN \"FolderItem\" FI ON (FI.OID = FCI.OID) "+
                    "INNER JOIN \"FolderContactItemItems_E07C250E\" C2F ON (C2F.\"Items\" = FI.OID) WHERE C2F.\"Folders\" = @folderId";
                using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
                {
                    fbda.SelectCommand.Parameters.AddWithValue("@folderId", folderId);
                    DataSet ds = new DataSet();
                    fbda.Fill(ds);
                    dtlPhoneNumbers = ds.Tables[0];
                    dtlPhoneNumbers.TableName = "PhoneNumber";
                }

                // Each FIRST 1 subselect yields at most one number of the given PhoneNumberType
                // for the contact, or null when there is none. With no ORDER BY, which number wins
                // among several of one type is not fixed.
                sql = "SELECT \"FolderItem\".\"Description\" AS \"Description\" , \"SyncronizableItem\".\"GCRecord\", FCI.OID, "+
                    "FCI.\"Firstname\", FCI.\"Lastname\", FCI.\"Birthday\" , FCI.\"CompanyName\" ,FCI.\"Department\" , FCI.\"JobTitle\" ,FCI.\"HomeAddressStreet\" ,FCI.\"HomeAddressPostalCode\" , " +
                    "FCI.\"HomeAddressCity\" ,FCI.\"HomeAddressCountry\" ,FCI.\"BusinessAddressStreet\" , FCI.\"BusinessAddressPostalCode\" ,FCI.\"BusinessAddressCity\" ,FCI.\"BusinessAddressCountry\" , " +
                    "FCI.\"Email1Address\" ,FCI.\"Email2Address\" ,FCI.\"Email3Address\",  FCI.\"WebPage\",  " +
					"( SELECT FIRST 1 PN.\"Number\" FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 1) as P_WORK, " +
					"( SELECT FIRST 1 PN.\"Number\" FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 5) as P_HOME, " +
					"( SELECT FIRST 1 PN.\"Number\" FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 7) as P_MOB, " +
					"( SELECT FIRST 1 PN.\"Number\" FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 3) as P_MAIN, " +
					"( SELECT FIRST 1 PN.\"Number\" FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 10) as P_PAGER, " +
					"( SELECT FIRST 1 PN.\"Number\" FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 11) as P_OTHER, " +
					"( SELECT FIRST 1 PN.\"Number\" FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 4) as F_WORK, " +
					"( SELECT FIRST 1 PN.\"Number\" FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 8) as F_HOME " +
                    "FROM \"FolderContactItem\" FCI INNER JOIN \"FolderItem\" ON (FCI.OID = \"FolderItem\".OID) INNER JOIN \"SyncronizableItem\" ON (FCI.OID = \"SyncronizableItem\".OID) INNER JOIN \"FolderContactItemItems_E07C250E\" ON (FCI.OID = \"FolderContactItemItems_E07C250E\".\"Items\") WHERE \"FolderContactItemItems_E07C250E\".\"Folders\" = @folderId";
                using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
                {
                    fbda.SelectCommand.Parameters.AddWithValue("@folderId", folderId);
                    DataSet ds = new DataSet();
                    fbda.Fill(ds);
                    return ds.Tables[0];
                }
            }
            finally
            {
                if (fbconn != null)
                {
                    fbconn.Close();
                }

            }
        }

        /// <summary>
        /// Writes the five tables read by GetNonRecurringTable_ByFolder in one transaction: either
        /// all succeed or none are committed. A null DataSet is skipped by SaveGenericDataSet.
        /// </summary>
        internal void SaveNonRecurringTables(DataSet dslSynchronizable, DataSet dslFolderItem, DataSet dslFolderRecurItem, DataSet dslFolderApptItem, DataSet dslAppt2Folder)
        
		{
			FbConnection fbconn = null;
			FbTransaction fbtrans = null;
			try
			{
				fbconn = new FbConnection(connsstr);
				fbconn.Open();
				try
				{
					// Insert changes
					fbtrans = fbconn.BeginTransaction();
					// Saved in this order, starting with SyncronizableItem and ending with the
					// link table, each against its own table name.
					SaveGenericDataSet(fbconn, fbtrans, dslSynchronizable, "OID");
					SaveGenericDataSet(fbconn, fbtrans, dslFolderItem, "OID");
					SaveGenericDataSet(fbconn, fbtrans, dslFolderRecurItem, "OID");
					SaveGenericDataSet(fbconn, fbtrans, dslFolderApptItem, "OID");
                    SaveGenericDataSet(fbconn, fbtrans, dslAppt2Folder, "OID");
					// Commit changes
					fbtrans.Commit();
				}
				catch(Exception ex)
				{
					fbtrans.Rollback();
                    // The caller sees a generic Exception whose message names the original
                    // exception type. The original stays available as InnerException.
                    throw new Exception("LocalDB: "+ex.GetType().ToString(),ex);
				}
			}
			finally
			{
				if (fbconn != null)
				{
					fbconn.Close();
				}

			}

        }

        /// <summary>
        /// Contact counterpart of SaveNonRecurringTables: the five sets from
        /// GetContactTable_ByFolder are written in order inside one transaction and rolled back
        /// together on any failure.
        /// </summary>
        internal void SaveContactTables(DataSet dslSynchronizable, DataSet dslFolderItem, DataSet dslFolderContactItem, DataSet dslContact2Folder, DataSet dslPhoneNumber)
        {

            FbConnection fbconn = null;
            FbTransaction fbtrans = null;
            try
            {
                fbconn = new FbConnection(connsstr);
                fbconn.Open();
                try
                {
                    // Insert changes
                    fbtrans = fbconn.BeginTransaction();
                    SaveGenericDataSet(fbconn, fbtrans, dslSynchronizable, "OID");
                    SaveGenericDataSet(fbconn, fbtrans, dslFolderItem, "OID");
                    SaveGenericDataSet(fbconn, fbtrans, dslFolderContactItem, "OID");
                    SaveGenericDataSet(fbconn, fbtrans, dslContact2Folder, "OID");
                    SaveGenericDataSet(fbconn, fbtrans, dslPhoneNumber, "OID");
                    
                    // Commit changes
                    fbtrans.Commit();
                }
                catch (Exception ex)
                {
                    fbtrans.Rollback();
                    throw new Exception("LocalDB: " + ex.GetType().ToString(), ex);
                }
            }
            finally
            {
                if (fbconn != null)
                {
                    fbconn.Close();
                }

            }

        }


		/// <summary>
		/// Writes the pending changes of the first table in ds back to the database table of the
		/// same name, inside the caller's transaction. A null ds is skipped. The caller commits or
		/// rolls back.
		/// </summary>
		private void SaveGenericDataSet(FbConnection fbcon, FbTransaction fbtrans, DataSet ds, string keyColumn)
		{
			if (ds == null)	
				return;
			
            // String comparisons inside the DataSet, including key matching during Fill, now
            // distinguish case.
            ds.CaseSensitive = true;
			string tbl = ds.Tables[0].TableName;
			// The table name is quoted, so it must match the database name exactly. keyColumn is
			// unquoted, so Firebird resolves it in upper case. The IS NULL filter keeps Fill from
			// loading existing keyed rows, so it mainly binds the adapter to the table without
			// adding stored data.
			string sql = "SELECT * FROM \"" + tbl + "\" WHERE "+keyColumn + " IS NULL";
			using (FbDataAdapter getda = new FbDataAdapter(sql, fbcon))
			{
				// On a Firebird connection with an active transaction, the select must join that
				// transaction to run.
				getda.SelectCommand.Transaction = fbtrans;
                getda.Fill(ds, tbl);

                // The builder derives INSERT, UPDATE and DELETE statements from the select above.
                FbCommandBuilder builder = new FbCommandBuilder(getda);

				// GetUpdateCommand makes the builder generate its commands now, and the returned
				// update command is put into fbtrans before Update runs.
				builder.GetUpdateCommand().Transaction=fbtrans;
                // Update sends only rows whose state is Added, Modified or Deleted. Rows Fill just
                // loaded are unchanged and are not written.
                getda.Update(ds, tbl);
			}

			return;
		}


		/// <summary>
		/// Returns the whole XPObjectType table in one DataTable, unfiltered. It is an empty table
		/// when the database holds no types.
		/// </summary>
		internal DataTable GetObjectTypesTable()
		{
			FbConnection fbconn = null;
			try
			{
				fbconn = new FbConnection(connsstr);
				fbconn.Open();
				string sql = "SELECT * FROM \"XPObjectType\"";
				using (FbDataAdapter fbda = new FbDataAdapter(sql, fbconn))
				{
					DataSet ds = new DataSet();
					fbda.Fill(ds);
					return ds.Tables[0];                    
				}
			}
			finally
			{
				if (fbconn != null)
				{
					fbconn.Close();
				}

			}
        }


        
    }
    
}
