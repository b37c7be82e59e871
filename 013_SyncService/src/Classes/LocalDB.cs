/*
 * Reads and writes a Firebird database for a sync service, using ADO.NET data adapters that fill
 * disconnected DataSets and DataTables. Each public method opens its own connection from the
 * stored connection string and closes it in a finally block, so every result stays usable after
 * the call returns. Read methods list a user's appointment and contact folders, load one folder's
 * appointments or contacts as several raw tables plus one flat view, and read per-type sync-result
 * tables. Write methods take DataSets whose first table's name is the target database table, and
 * let a command builder derive the INSERT, UPDATE and DELETE statements from a select on that
 * table.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Globalization;

namespace SyncService.Classes
{
    public class LocalDB
    {
        /// <summary>
        /// Connection string from the constructor; each method opens a fresh connection with it and
        /// never holds one open between calls.
        /// </summary>
        private string connsstr = "";
        /// <summary>
        /// Culture passed when date bounds are formatted; the custom pattern below fixes the
        /// layout, and the culture supplies the calendar and the time separator.
        /// </summary>
        private CultureInfo annoSoltariaDateInfo = new CultureInfo("de-DE");
        /// <summary>
        /// Pattern for date bounds written straight into SQL text; seconds are dropped, so a bound
        /// compares as the start of its minute.
        /// </summary>
        private string sqlDateTimeFormat = "yyyy-MM-dd HH:mm";

        /// <summary>
        /// Stores the connection string only; nothing connects until a method is called.
        /// </summary>
        public LocalDB(string connectionString)
        {
            connsstr = connectionString;
        }

        #region GetSyncRes, SaveSyncRes

        /// <summary>
        /// Returns every row of the sync-result table for the given type that matches the remote
        /// host and folder; null host or folder is sent as an empty string and matches only rows
        /// storing an empty string.
        /// </summary>
        internal DataSet GetSyncRes(string rHost, string type, string folderId)
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(connsstr);
                fbcon.Open();

                // The type is appended to the table name, so type "X" reads SYNCRES_X; only the
                // host and folder values go in as parameters.
                string sql = "SELECT * FROM SYNCRES_" + type +
                            " WHERE RHOST = @rHost" +
                            " AND FOLDEROID = @folderId";

                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@rHost", rHost ?? string.Empty);
                    da.SelectCommand.Parameters.AddWithValue("@folderId", folderId ?? string.Empty);
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);
                    return dtres;
                }
            }
            finally
            {
                // The connection is closed even when Open or Fill throws; the exception still
                // reaches the caller.
                if (fbcon != null)
                    fbcon.Close();
            }
        }

        /// <summary>
        /// Writes the pending changes in the first table of the set to SYNCRES_&lt;type&gt;; a null
        /// set is ignored, and a set with no tables throws on the Tables[0] access.
        /// </summary>
        internal void SaveSyncRes(DataSet dsSyncRes, string type)
        {
            if (dsSyncRes == null)
                return;

            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(connsstr);
                fbcon.Open();

                // This select does two jobs: Fill loads the unconfirmed rows, and the command
                // builder derives its write statements from it.
                string sql = "SELECT * FROM SYNCRES_" + type + " WHERE CONFIRMED IS NULL";

                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    // Rows loaded here arrive unchanged, so on their own they add nothing for
                    // Update to write.
                    da.Fill(dsSyncRes, dsSyncRes.Tables[0].TableName);
                    // The builder attaches itself to the adapter and supplies INSERT, UPDATE and
                    // DELETE commands on demand; the variable is not used after this.
                    FbCommandBuilder cb = new FbCommandBuilder(da);

                    // Sends each added, modified or deleted row of the named table to the
                    // database, using the commands derived above.
                    da.Update(dsSyncRes, dsSyncRes.Tables[0].TableName);
                }
            }
            finally
            {
                if (fbcon != null)
                    fbcon.Close();
            }
        }

        #endregion

        #region GetObjects

        /// <summary>
        /// Returns the OID of the user whose login and password both match, as a string, or null
        /// when no row matches.
        /// </summary>
        internal string GetUserId(string login, string pass)
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(connsstr);
                fbcon.Open();

                string sql = "SELECT * FROM \"User\" WHERE \"Login\" = @login" +
                             " AND \"Password\" = @pass";

                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@login", login ?? string.Empty);
                    da.SelectCommand.Parameters.AddWithValue("@pass", pass ?? string.Empty);
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);

                    // A DBNull OID becomes an empty string through the + "" concatenation, not
                    // null.
                    if (dtres.Tables[0].Rows.Count > 0)
                    {
                        //0 is only one because login must be unique
                        return dtres.Tables[0].Rows[0]["OID"] + "";
                    }

                    // Null here means no matching user; callers can tell it apart from an empty
                    // OID.
                    return null;
                }
            }
            finally
            {
                if (fbcon != null)
                    fbcon.Close();
            }
        }

        /// <summary>
        /// Lists the appointment folders owned by the user, with OID and NAME sorted by name,
        /// skipping folders whose SyncronizableItem row has GCRecord set.
        /// </summary>
        internal DataTable GetApptFoldersForUser(string userId)
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(connsstr);
                fbcon.Open();
                string sql = @" SELECT AF.OID, F.""Name"" as NAME 

                     FROM ""ApptFolder"" AF
                      INNER JOIN ""Folder"" F
                      ON (AF.OID=F.OID)
                      INNER JOIN ""SyncronizableItem"" S
                            ON (S.OID=F.OID)
                      WHERE S.""GCRecord"" is null and F.""Owner"" = @userId ORDER BY NAME";

                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@userId", userId ?? string.Empty);
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);

                    // Only the table is returned; an owner with no folders gives an empty table,
                    // not null.
                    return dtres.Tables[0];
                }
            }
            finally
            {
                if (fbcon != null)
                    fbcon.Close();
            }
        }

        /// <summary>
        /// Same query shape as GetApptFoldersForUser, but joined through ContactFolder so that only
        /// contact folders come back.
        /// </summary>
        internal DataTable GetContactFoldersForUser(string userId)
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(connsstr);
                fbcon.Open();
                string sql = @" SELECT CF.OID, F.""Name"" as NAME 

                     FROM ""ContactFolder"" CF
                      INNER JOIN ""Folder"" F
                      ON (CF.OID=F.OID)
                      INNER JOIN ""SyncronizableItem"" S
                            ON (S.OID=F.OID)
                      WHERE S.""GCRecord"" is null and F.""Owner"" = @userId ORDER BY NAME";

                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@userId", userId ?? string.Empty);
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);

                    return dtres.Tables[0];
                }
            }
            finally
            {
                if (fbcon != null)
                    fbcon.Close();
            }
        }
        #endregion


        #region Non Recurring Table

        /// <summary>
        /// Loads the non-recurring appointments of one folder whose Start lies within [start, end].
        /// The out tables hold the raw rows of each entity table, and the return value is a flat
        /// view of the same appointments; all six queries run on one open connection.
        /// </summary>
        internal DataTable GetNonRecurringTable_ByFolder(string folderId, DateTime start,
                                     DateTime end,
                                     out DataTable dtlSynchronizable, out DataTable dtlFolderItem,
                                     out DataTable dtlFolderRecurItem, out DataTable dtlFolderApptItem,
                                     out DataTable dtlAppt2Folder)
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(connsstr);
                fbcon.Open();
                string sql;
                // Both bounds become literals such as "2024-03-05 14:07", so an appointment
                // starting later within the end minute falls outside the range.
                string sdate = start.ToString(sqlDateTimeFormat,annoSoltariaDateInfo);
                string edate = end.ToString(sqlDateTimeFormat, annoSoltariaDateInfo);

                // The same joins and filter (date range, IsRecurrening = 0, link row to the
                // folder) repeat in the queries below, each selecting the columns of a different
                // table.
                sql =   "SELECT \"SyncronizableItem\".* " +
                        "FROM \"FolderRecurItem\"" +
                        " INNER JOIN \"FolderItem\" ON (\"FolderRecurItem\".OID = \"FolderItem\".OID) " +
                        " INNER JOIN \"SyncronizableItem\"" +
                            " ON (\"FolderRecurItem\".OID = \"SyncronizableItem\".OID) " +
                        " INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\"" +
                            " ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\") " +
                        " WHERE (\"FolderRecurItem\".\"Start\" >= '" + sdate + "'" +
                        "  AND \"FolderRecurItem\".\"Start\" <= '" + edate + "') AND \"FolderRecurItem\".\"IsRecurrening\" = 0 AND " +
                        " (\"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = @folderId)";

                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@folderId", folderId ?? string.Empty);
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);
                    dtlSynchronizable = dtres.Tables[0];
                    // Each out table is renamed to its database table; SaveGenericDataSet uses a
                    // set's first table name as the target table, so these names must match when
                    // such tables are saved back.
                    dtlSynchronizable.TableName = "SyncronizableItem";
                }

                sql =   "SELECT \"FolderItem\".* " +
                       " FROM \"FolderRecurItem\" INNER JOIN \"FolderItem\"" +
                            " ON (\"FolderRecurItem\".OID = \"FolderItem\".OID) " +
                       " INNER JOIN \"SyncronizableItem\" " +
                           " ON (\"FolderRecurItem\".OID = \"SyncronizableItem\".OID) " +
                       " INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" " +
                           " ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\") " +
                       " WHERE (\"FolderRecurItem\".\"Start\" >= '" + sdate + "' " +
                            " AND \"FolderRecurItem\".\"Start\" <= '" + edate + "') AND \"FolderRecurItem\".\"IsRecurrening\" = 0 AND "+
                            "(\"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = @folderId)";
                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@folderId", folderId ?? string.Empty);
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);

                    dtlFolderItem = dtres.Tables[0];
                    dtlFolderItem.TableName = "FolderItem";
                }

                sql = "SELECT \"FolderRecurItem\".* " +
                       " FROM \"FolderRecurItem\" INNER JOIN \"FolderItem\"" +
                            " ON (\"FolderRecurItem\".OID = \"FolderItem\".OID) " +
                       " INNER JOIN \"SyncronizableItem\" " +
                           " ON (\"FolderRecurItem\".OID = \"SyncronizableItem\".OID) " +
                       " INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\" " +
                           " ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\") " +
                       " WHERE (\"FolderRecurItem\".\"Start\" >= '" + sdate + "' " +
                            " AND \"FolderRecurItem\".\"Start\" <= '" + edate + "') AND \"FolderRecurItem\".\"IsRecurrening\" = 0 AND " +
                            "(\"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = @folderId)";
                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@folderId", folderId ?? string.Empty);
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);

                    dtlFolderRecurItem = dtres.Tables[0];
                    dtlFolderRecurItem.TableName = "FolderRecurItem";
                }

                sql =   "SELECT \"FolderApptItem\".* " +
                       " FROM \"FolderApptItem\" INNER JOIN \"FolderRecurItem\"" +
                            " ON (\"FolderApptItem\".OID = \"FolderRecurItem\".OID) " +
                       " INNER JOIN \"FolderItem\"" +
                            " ON (\"FolderApptItem\".OID = \"FolderItem\".OID) " +
                       " INNER JOIN \"SyncronizableItem\"" +
                           " ON (\"FolderApptItem\".OID = \"SyncronizableItem\".OID) " +
                       " INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\"" +
                           " ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\") " +
                       " WHERE (\"FolderRecurItem\".\"Start\" >= '" + sdate + "' " +
                            " AND \"FolderRecurItem\".\"Start\" <= '" + edate + "') AND \"FolderRecurItem\".\"IsRecurrening\" = 0 AND "+
                            "(\"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = @folderId)";
                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@folderId", folderId ?? string.Empty);
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);

                    dtlFolderApptItem = dtres.Tables[0];
                    dtlFolderApptItem.TableName = "FolderApptItem";
                }

                // This link query has no date or recurrence filter and returns every appointment
                // link of the folder, including links to appointments left out of the tables
                // above.
                sql = "SELECT * FROM \"FolderApptItemItems_Ap_DFF0F5F4\"" +
                       " WHERE \"Folders\" = @folderId";
                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@folderId", folderId ?? string.Empty);
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);
                    dtlAppt2Folder = dtres.Tables[0];
                    dtlAppt2Folder.TableName = "FolderApptItemItems_Ap_DFF0F5F4";
                }

                // The flat view takes description and subject from FolderItem, and place, status,
                // times and the all-day flag from FolderRecurItem, with GCRecord included so
                // callers can see deleted rows.
                sql =   "SELECT \"FolderItem\".\"Description\" AS \"Description\" ," +
                        " \"FolderItem\".\"Subject\" AS \"Subject\"," +
                        " \"FolderRecurItem\".\"Location\"  AS \"Location\"," +
                        " \"FolderRecurItem\".\"Status\"," +
                        " \"FolderRecurItem\".\"Start\" AS \"Start\" ," +
                        " \"FolderRecurItem\".OID AS \"OID\"," +
                        " \"FolderRecurItem\".\"End\" AS \"End\"," +
                        " \"SyncronizableItem\".\"GCRecord\"," +
                        " \"FolderRecurItem\".\"AllDay\" AS \"AllDay\"" +
                       " FROM \"FolderApptItem\" INNER JOIN \"FolderRecurItem\"" +
                            " ON (\"FolderApptItem\".OID = \"FolderRecurItem\".OID) " +
                       " INNER JOIN \"FolderItem\"" +
                            " ON (\"FolderApptItem\".OID = \"FolderItem\".OID) " +
                       " INNER JOIN \"SyncronizableItem\"" +
                           " ON (\"FolderApptItem\".OID = \"SyncronizableItem\".OID) " +
                       " INNER JOIN \"FolderApptItemItems_Ap_DFF0F5F4\"" +
                           " ON (\"SyncronizableItem\".OID = \"FolderApptItemItems_Ap_DFF0F5F4\".\"Items\") " +
                       " WHERE (\"FolderRecurItem\".\"Start\" >= '" + sdate + "' " +
                            " AND \"FolderRecurItem\".\"Start\" <= '" + edate + "') AND \"FolderRecurItem\".\"IsRecurrening\" = 0 AND " +
                            "(\"FolderApptItemItems_Ap_DFF0F5F4\".\"Folders\" = @folderId)";
                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@folderId", folderId ?? string.Empty);
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);

                    return dtres.Tables[0];
                }
            }
            finally
            {
                if (fbcon != null)
                    fbcon.Close();
            }
        }

        #endregion

        #region Contact Table

        /// <summary>
        /// Loads one folder's contacts, optionally narrowed by a last-name prefix, as raw tables
        /// through the out parameters plus a flat view that is returned. All queries share one open
        /// connection.
        /// </summary>
        internal DataTable GetContactTable_ByFolder(string folderId, string fCharLastName,
                                     out DataTable dtlSynchronizable, out DataTable dtlFolderItem,
                                     out DataTable dtlFolderContactItem, out DataTable dtlContact2Folder, out DataTable dtlPhoneNumbers)
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(connsstr);

                fbcon.Open();
                string sql;

                // Unlike the other queries, this one has no folder or name filter and returns
                // every SyncronizableItem row.
                sql =   "SELECT \"SyncronizableItem\".* " +
                        "FROM \"SyncronizableItem\"";

                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);
                    dtlSynchronizable = dtres.Tables[0];
                    dtlSynchronizable.TableName = "SyncronizableItem";
                }

                sql =   "SELECT \"FolderItem\".* " +
                        "FROM \"FolderContactItem\" INNER JOIN \"FolderItem\" " +
                            "ON (\"FolderContactItem\".OID = \"FolderItem\".OID) " +
                        "INNER JOIN \"SyncronizableItem\" " +
                            "ON (\"FolderContactItem\".OID = \"SyncronizableItem\".OID) " +
                        "INNER JOIN \"FolderContactItemItems_E07C250E\" " +
                            "ON (\"SyncronizableItem\".OID = \"FolderContactItemItems_E07C250E\".\"Items\")" +
                            " WHERE \"FolderContactItemItems_E07C250E\".\"Folders\" = @folderId ";

                // A non-empty prefix matches with LIKE against the upper-cased last name; an empty
                // or null prefix selects only contacts whose last name is empty or null, not all
                // contacts.
                if (!string.IsNullOrEmpty(fCharLastName))
                    sql = sql + " AND UPPER(\"FolderContactItem\".\"Lastname\") LIKE @lastName";
                else
                    sql += " AND (\"FolderContactItem\".\"Lastname\" = '' OR \"FolderContactItem\".\"Lastname\" IS NULL)";

                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@folderId", folderId ?? string.Empty);
                    // The prefix is sent as given with "%" appended ("M" becomes "M%"); because
                    // the column is upper-cased, only upper-case prefix letters can match.
                    if (!string.IsNullOrEmpty(fCharLastName))
                        da.SelectCommand.Parameters.AddWithValue("@lastName", fCharLastName + "%");
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);

                    dtlFolderItem = dtres.Tables[0];
                    dtlFolderItem.TableName = "FolderItem";
                }

                sql =   "SELECT \"FolderContactItem\".* " +
                        "FROM \"FolderContactItem\" INNER JOIN \"FolderItem\" " +
                            "ON (\"FolderContactItem\".OID = \"FolderItem\".OID) " +
                        "INNER JOIN \"SyncronizableItem\" " +
                            "ON (\"FolderContactItem\".OID = \"SyncronizableItem\".OID) " +
                        "INNER JOIN \"FolderContactItemItems_E07C250E\" " +
                            "ON (\"SyncronizableItem\".OID = \"FolderContactItemItems_E07C250E\".\"Items\")" +
                            " WHERE \"FolderContactItemItems_E07C250E\".\"Folders\" = @folderId";

                if (!string.IsNullOrEmpty(fCharLastName))
                    sql = sql + " AND UPPER(\"FolderContactItem\".\"Lastname\") LIKE @lastName";
                else
                    sql += " AND (\"FolderContactItem\".\"Lastname\" = '' OR \"FolderContactItem\".\"Lastname\" IS NULL)";

                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@folderId", folderId ?? string.Empty);
                    if (!string.IsNullOrEmpty(fCharLastName))
                        da.SelectCommand.Parameters.AddWithValue("@lastName", fCharLastName + "%");
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);

                    dtlFolderContactItem = dtres.Tables[0];
                    dtlFolderContactItem.TableName = "FolderContactItem";
                }

                // The folder links are loaded without the last-name filter, so this table can list
                // contacts missing from the tables above.
                sql = "SELECT * FROM \"FolderContactItemItems_E07C250E\"" +
                      " WHERE \"Folders\" = @folderId";

                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@folderId", folderId ?? string.Empty);
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);
                    dtlContact2Folder = dtres.Tables[0];
                    dtlContact2Folder.TableName = "FolderContactItemItems_E07C250E";
                }


                // Phone numbers are joined through FolderItem and the folder link, and narrowed by
                // the same last-name rule as the contact rows.
                sql =   "SELECT PN.* " +
                        "FROM \"PhoneNumber\" PN " +
                        " INNER JOIN \"FolderContactItem\" FCI " +
                            " ON (FCI.OID = PN.\"Contact\") " +
                        " INNER JOIN \"FolderItem\" FI " +
                            " ON (FI.OID = FCI.OID) " +
                        " INNER JOIN \"FolderContactItemItems_E07C250E\" C2F " +
                            " ON (C2F.\"Items\" = FI.OID) " +
                        " WHERE C2F.\"Folders\" = @folderId";

                if (!string.IsNullOrEmpty(fCharLastName))
                    sql = sql + " AND UPPER(FCI.\"Lastname\") LIKE @lastName";
                else
                    sql += " AND (FCI.\"Lastname\" = '' OR FCI.\"Lastname\" IS NULL)";

                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@folderId", folderId ?? string.Empty);
                    if (!string.IsNullOrEmpty(fCharLastName))
                        da.SelectCommand.Parameters.AddWithValue("@lastName", fCharLastName + "%");
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);

                    dtlPhoneNumbers = dtres.Tables[0];
                    dtlPhoneNumbers.TableName = "PhoneNumber";
                }

                // Each phone column comes from a correlated subquery on one PhoneNumberType code;
                // with no ORDER BY, a contact with several numbers of one code gets one of them
                // with no fixed choice, and a contact with none gets null.
                sql =   "SELECT \"FolderItem\".\"Description\" AS \"Description\" ," +
                        " \"SyncronizableItem\".\"GCRecord\"," +
                        " FCI.OID," +
                        " FCI.\"Firstname\"," +
                        " FCI.\"Lastname\"," +
                        " FCI.\"Birthday\" ," +
                        " FCI.\"CompanyName\" ," +
                        "FCI.\"Department\" ," +
                        "FCI.\"JobTitle\" ," +
                        "FCI.\"HomeAddressStreet\" ," +
                        "FCI.\"HomeAddressPostalCode\" ," +
                        "FCI.\"HomeAddressCity\" ," +
                        "FCI.\"HomeAddressCountry\" ," +
                        "FCI.\"BusinessAddressStreet\" ," +
                        "FCI.\"BusinessAddressPostalCode\" ," +
                        "FCI.\"BusinessAddressCity\" ," +
                        "FCI.\"BusinessAddressCountry\" ," +
                        "FCI.\"Email1Address\" ," +
                        "FCI.\"Email2Address\" ," +
                        "FCI.\"Email3Address\"," +
                        "FCI.\"WebPage\"," +
                        " ( SELECT FIRST 1 PN.\"Number\"  FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 1) as P_WORK," +
                        " ( SELECT FIRST 1 PN.\"Number\"  FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 5) as P_HOME," +
                        " ( SELECT FIRST 1 PN.\"Number\"  FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 7) as P_MOB," +
                        " ( SELECT FIRST 1 PN.\"Number\"  FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 3) as P_MAIN," +
                        " ( SELECT FIRST 1 PN.\"Number\"  FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 10) as P_PAGER," +
                        " ( SELECT FIRST 1 PN.\"Number\"  FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 11) as P_OTHER," +
                        " ( SELECT FIRST 1 PN.\"Number\"  FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 4) as F_WORK," +
                        " ( SELECT FIRST 1 PN.\"Number\"  FROM \"PhoneNumber\" PN WHERE PN.\"Contact\"=FCI.OID AND PN.\"PhoneNumberType\" = 8) as F_HOME" +
                        " FROM \"FolderContactItem\" FCI " +
                            " INNER JOIN \"FolderItem\" " +
                                "ON (FCI.OID = \"FolderItem\".OID) " +
                            "INNER JOIN \"SyncronizableItem\" " +
                                "ON (FCI.OID = \"SyncronizableItem\".OID) " +
                            "INNER JOIN \"FolderContactItemItems_E07C250E\" " +
                                "ON (FCI.OID = \"FolderContactItemItems_E07C250E\".\"Items\")" +
                            " WHERE \"FolderContactItemItems_E07C250E\".\"Folders\" = @folderId";

                // The last-name filter added here must stay the same as in the queries above, or
                // the flat view and the raw tables would cover different contacts.
                if (!string.IsNullOrEmpty(fCharLastName))
                    sql = sql + " AND UPPER(FCI.\"Lastname\") LIKE @lastName";
                else
                    sql += " AND (FCI.\"Lastname\" = '' OR FCI.\"Lastname\" IS NULL)";

                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@folderId", folderId ?? string.Empty);
                    if (!string.IsNullOrEmpty(fCharLastName))
                        da.SelectCommand.Parameters.AddWithValue("@lastName", fCharLastName + "%");
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);

                    return dtres.Tables[0];
                }
            }
            finally
            {
                if (fbcon != null)
                    fbcon.Close();
            }
        }

        #endregion

        /// <summary>
        /// Saves appointment changes table by table on one connection in the order shown; no
        /// transaction is opened here, so if one save throws, the sets before it remain written.
        /// </summary>
        internal void SaveNonRecurringTables(DataSet dslSynchronizable,
                                                  DataSet dslFolderItem,
                                                  DataSet dslFolderRecurItem,
                                                  DataSet dslFolderApptItem,
                                                  DataSet dslAppt2Folder)
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(connsstr);

                fbcon.Open();

                // Null sets are skipped inside SaveGenericDataSet, so a caller can pass only the
                // tables it changed.
                SaveGenericDataSet(fbcon, dslSynchronizable, "OID");
                SaveGenericDataSet(fbcon, dslFolderItem, "OID");
                SaveGenericDataSet(fbcon, dslFolderRecurItem, "OID");
                SaveGenericDataSet(fbcon, dslFolderApptItem, "OID");
                SaveGenericDataSet(fbcon, dslAppt2Folder, "OID");
            }
            finally
            {
                if (fbcon != null)
                    fbcon.Close();
            }
        }

        /// <summary>
        /// Same pattern as SaveNonRecurringTables, for contact tables and phone numbers.
        /// </summary>
        internal void SaveContactTables(DataSet dslSynchronizable,
                                                  DataSet dslFolderItem,
                                                  DataSet dslFolderContactItem,
                                                  DataSet dslContact2Folder,
                                                  DataSet dslPhoneNumber)
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(connsstr);

                fbcon.Open();

                SaveGenericDataSet(fbcon, dslSynchronizable, "OID");
                SaveGenericDataSet(fbcon, dslFolderItem, "OID");
                SaveGenericDataSet(fbcon, dslFolderContactItem, "OID");
                SaveGenericDataSet(fbcon, dslContact2Folder, "OID");
                SaveGenericDataSet(fbcon, dslPhoneNumber, "OID");
            }
            finally
            {
                if (fbcon != null)
                    fbcon.Close();
            }
        }


        /// <summary>
        /// Writes the changed rows of a set's first table to the database table of the same name;
        /// keyColumn only forms the select that the command builder works from.
        /// </summary>
        private void SaveGenericDataSet(FbConnection fbcon, DataSet ds, string keyColumn)
        {
            if (ds == null)
                return;

            // Makes string comparisons within the set (filters, sorts, lookups) case-sensitive
            // before rows are merged into it.
            ds.CaseSensitive = true;
            // The table name doubles as the database table name and the DataSet table name in Fill
            // and Update.
            string sql =  ds.Tables[0].TableName;
            // The filter asks for rows whose key is null, so Fill adds only such rows; the
            // statement mainly gives the adapter the table and columns for the command builder.
            // The table name is quoted, but the key column is not.
            string sqlsel = "SELECT * FROM \"" + sql + "\" WHERE " + keyColumn + " IS NULL";

            using (FbDataAdapter da = new FbDataAdapter(sqlsel, fbcon))
            {
                // Filling into the caller's table leaves its pending row changes for Update to
                // send.
                da.Fill(ds, sql);
                FbCommandBuilder cb = new FbCommandBuilder(da);
                // Update writes each added, modified and deleted row; rows with no changes are
                // left alone.
                da.Update(ds, sql);
            }
        }


        /// <summary>
        /// Returns the whole XPObjectType table with no filter.
        /// </summary>
        internal DataTable GetObjectTypesTable()
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(connsstr);

                fbcon.Open();
                string sql = "SELECT * FROM \"XPObjectType\"";

                using (FbDataAdapter da = new FbDataAdapter(sql, fbcon))
                {
                    DataSet dtres = new DataSet();
                    da.Fill(dtres);

                    return dtres.Tables[0];
                }
            }
            finally
            {
                if (fbcon != null)
                    fbcon.Close();
            }
        }


        /// <summary>
        /// Reports whether a folder with this OID exists whose SyncronizableItem row has no
        /// GCRecord.
        /// </summary>
        internal bool CheckFolderId(string folderId)
        {
            FbConnection fbcon = null;
            try
            {
                fbcon = new FbConnection(connsstr);

                fbcon.Open();

                // Count(*) always returns one row, so ExecuteScalar gets a number even when
                // nothing matches.
                string sql = "SELECT Count(*) FROM " +
                                 "\"Folder\" FO " +
                                 " INNER JOIN \"SyncronizableItem\" SY " +
                                 "ON FO.OID = SY.oid " +
                                 "WHERE FO.OID = @folderId " +
                                 "AND SY.\"GCRecord\" IS NULL";

                using (FbCommand command = new FbCommand(sql, fbcon))
                {
                    command.Parameters.AddWithValue("@folderId", folderId ?? string.Empty);
                    var result = command.ExecuteScalar();
                    // A count of zero gives false; any count above zero gives true.
                    int cfolder = Convert.ToInt32(result);
                    return cfolder > 0;
                }
            }
            catch (Exception)
            {
                // Every exception, including a failed connection, counts as "folder not found", so
                // callers cannot tell a missing folder from a database error.
                return false;
            }
            finally
            {
                if (fbcon != null)
                    fbcon.Close();
            }
        }
    }
}
