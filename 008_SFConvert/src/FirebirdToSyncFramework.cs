/*
 * Prepares a Firebird database for syncing by creating bookkeeping tables and then generating
 * column changes, triggers and stored procedures as SQL text built from the system catalog. Every
 * method runs its commands on the single connection field, so OpenDatabase must come first. The
 * client flag picks between the client and server variants of the procedures. The order of calls
 * matters: MAXCOUNT and METAGUID must exist before the triggers run, AddTombStoneTable must come
 * before AddNewTrigger (which copies the tombstone's columns), and AddNewColumns must come before
 * AddProcedures (which selects the sync columns).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using FirebirdSql.Data.FirebirdClient;

namespace SFConvert
{
    /// <summary>
    /// Makes a Firebird database sync-ready for the sync adapters of SFService (server) and
    /// EvvaBex (client): bookkeeping tables, the columns SFLASTMODIFIED (wall clock of the last
    /// change, compared on conflicts) and SYNC_SOURCE (hash of the client where the change was
    /// made), the local change counter SFCREATIONDATE/SFLASTEDITDATE (MAXCOUNT.ROWCOUNT, one
    /// second per change, used as anchor), UPDATE_ORIGINATOR_ID (written by the server's web apps
    /// and import, not synced), tombstone tables, triggers and the eight procedures per table. The
    /// procedures take their parameters in the order of the adapters: the table's synced columns
    /// sorted ordinally, then the session parameters.
    /// </summary>
    public class FirebirdToSyncFramework
    {
        /// <summary>
        /// Base value of the change counter. Existing rows are dated from it, and the batch
        /// computation falls back to it when a client has no last anchor.
        /// </summary>
        private const string CounterStart = "2000-01-01 00:00:00";
        /// <summary>
        /// These columns are kept per database: they are never passed to the procedures, and they
        /// are never copied into tombstones.
        /// </summary>
        private static readonly string[] LocalCols = { "SFLASTEDITDATE", "SFCREATIONDATE", "UPDATE_ORIGINATOR_ID" };
        /// <summary>
        /// Compared against trimmed catalog names in GetTablesFromDatabase.
        /// </summary>
        private static readonly string[] OwnTables = { "MAXCOUNT", "SYNCSTATS", "CLIENTBATCHTABLE", "REGISTEREDCLIENTS" };

        /// <summary>
        /// Chooses the client or server variant in AddProcedures and AddProcedureGetAnchor.
        /// </summary>
        private readonly bool client;
        /// <summary>
        /// Null until OpenDatabase is called; every FbCommand in the class uses it.
        /// </summary>
        private FbConnection conn;

        public FirebirdToSyncFramework(bool client)
        {
            this.client = client;
        }

        public void OpenDatabase(string connectionString)
        {
            conn = new FbConnection(connectionString);
            conn.Open();
        }

        public void CloseDatabase()
        {
            // The null check lets CloseDatabase be called even when OpenDatabase never ran.
            if (conn != null)
            {
                conn.Close();
            }
        }

        /// <summary>Client: METAGUID with the client's id and the server it belongs to, ANCHOR.</summary>
        public void AddClientTables()
        {
            // CreateTable returns true only when it has just created the table, so the GUID is
            // inserted once and a rerun keeps the existing id. SERVERGUID is not filled here.
            if (CreateTable("METAGUID", "GUIDMETA VARCHAR(36) CHARACTER SET UTF8, GUIDHASH INTEGER, SERVERGUID VARCHAR(36) CHARACTER SET UTF8"))
            {
                InsertGuid();
            }
            // Rows are added per table by FillAnchorTables.
            CreateTable("ANCHOR", "TABLENAME VARCHAR(100) CHARACTER SET UTF8, RECEIVEDANCHOR BLOB SUB_TYPE 0, SENTANCHOR BLOB SUB_TYPE 0");
        }

        /// <summary>Server: METAGUID with the server's id.</summary>
        public void AddServerGuid()
        {
            if (CreateTable("METAGUID", "GUIDMETA VARCHAR(36) CHARACTER SET UTF8, GUIDHASH INTEGER"))
            {
                InsertGuid();
            }
        }

        /// <summary>MAXCOUNT.ROWCOUNT: the database's change counter, a timestamp moved by one second per change.</summary>
        public void AddChangeCounterTable()
        {
            // The single counter row is seeded only on creation, so a rerun never resets the
            // counter; the triggers update this one row.
            if (CreateTable("MAXCOUNT", "ROWCOUNT TIMESTAMP, UTCVALUE SMALLINT"))
            {
                Exec("INSERT INTO MAXCOUNT (ROWCOUNT, UTCVALUE) VALUES (TIMESTAMP '" + CounterStart + "', 0)");
            }
        }

        public void AddRegisteredLicenseTable()
        {
            // The table is only created here; nothing in this class writes to it.
            CreateTable("REGISTEREDCLIENTS", "CLIENTID VARCHAR(36) CHARACTER SET UTF8, CLIENTIDHASH INTEGER, " +
                "CLIENTINFORMATION VARCHAR(500) CHARACTER SET UTF8, LASTLOGIN VARCHAR(50) CHARACTER SET UTF8");
        }

        /// <summary>CLIENTBATCHTABLE: the last batch anchor handed to each client.</summary>
        public void AddNewAnchor()
        {
            CreateTable("CLIENTBATCHTABLE", "CLIENTIDHASH INTEGER, LASTANCHOR TIMESTAMP, NEWANCHOR TIMESTAMP");
        }

        /// <summary>The deleted rows of a table: its plain columns, when, where and at which count they were deleted.</summary>
        public void AddTombStoneTable(string table)
        {
            StringBuilder cols = new StringBuilder();
            // Skips columns of type 261 (mapped to BLOB by GetColumns) and the sync columns. Names
            // are uppercased so that AddNewTrigger can match them case-insensitively.
            foreach (Column c in GetColumns(table))
            {
                if (c.Type != 261 && !IsSyncColumn(c.Name))
                {
                    cols.Append(Quote(c.Name.ToUpperInvariant())).Append(' ').Append(c.SqlType).Append(", ");
                }
            }
            // SFLASTEDITDATE receives the counter value at deletion, which is what SP_INCDEL
            // filters its window on.
            cols.Append("SFLASTMODIFIED TIMESTAMP, SYNC_SOURCE INTEGER, SFLASTEDITDATE TIMESTAMP");
            // CreateTable emits the name unquoted, so Firebird stores it in uppercase. The
            // uppercase tombstone name therefore matches CreateTable's exact existence check on
            // later runs.
            CreateTable(TombStone(table), cols.ToString());
        }

        /// <summary>Adds the sync columns; rows already there count as made at the counter's start by no client.</summary>
        public void AddNewColumns(string table)
        {
            // GetColumns trims the catalog names, so they are compared exactly as stored.
            List<string> have = GetColumns(table).ConvertAll(c => c.Name);
            string[] names = { "SFLASTMODIFIED", "SYNC_SOURCE", "SFCREATIONDATE", "SFLASTEDITDATE", "UPDATE_ORIGINATOR_ID" };
            string[] types = { "TIMESTAMP", "INTEGER", "TIMESTAMP", "TIMESTAMP", "INTEGER" };
            for (int i = 0; i < names.Length; i++)
            {
                if (!have.Contains(names[i]))
                {
                    // Added unquoted, so each column is stored in uppercase, matching the names
                    // checked above.
                    Exec("ALTER TABLE " + Quote(table) + " ADD " + names[i] + " " + types[i]);
                }
            }
            // COALESCE fills only NULLs, so a rerun keeps existing values. New rows get creation
            // 2000-01-01 00:00:00 and edit 00:00:01, so each counts as created and edited before
            // any anchor. If the LASTEDITDATE trigger is already installed, it fires on this
            // UPDATE and restamps every row from the counter.
            Exec("UPDATE " + Quote(table) + " SET SFLASTMODIFIED = COALESCE(SFLASTMODIFIED, CURRENT_TIMESTAMP), SYNC_SOURCE = COALESCE(SYNC_SOURCE, 0), " +
                 "SFCREATIONDATE = COALESCE(SFCREATIONDATE, TIMESTAMP '" + CounterStart + "'), " +
                 "SFLASTEDITDATE = COALESCE(SFLASTEDITDATE, DATEADD(SECOND, 1, TIMESTAMP '" + CounterStart + "'))");
        }

        /// <summary>ORDERCOL: the depth of a row in its parent tree, so parents are sent before their children.</summary>
        public void AddOrderCol(string table, string key, string parent)
        {
            if (!GetColumns(table).Exists(c => c.Name == "ORDERCOL"))
            {
                Exec("ALTER TABLE " + Quote(table) + " ADD ORDERCOL INTEGER");
            }
            // Clears old depths so that a changed tree is computed from scratch.
            Exec("UPDATE " + Quote(table) + " SET ORDERCOL = NULL");
            Exec("UPDATE " + Quote(table) + " SET ORDERCOL = 0 WHERE " + Quote(parent) + " IS NULL");
            // Each pass gives a depth to rows whose parent already has one. Example: root A gets
            // 0, child B gets 1 on the first pass, grandchild C gets 2 on the second. Rows whose
            // parent is missing, or that lie on a cycle, stay NULL.
            string step = "UPDATE " + Quote(table) + " C SET ORDERCOL = (SELECT P.ORDERCOL + 1 FROM " + Quote(table) + " P WHERE P." + Quote(key) +
                          " = C." + Quote(parent) + ") WHERE C.ORDERCOL IS NULL AND EXISTS (SELECT 1 FROM " + Quote(table) + " P WHERE P." +
                          Quote(key) + " = C." + Quote(parent) + " AND P.ORDERCOL IS NOT NULL)";
            // Stops when a pass updates no rows, after depth plus one passes.
            while (Exec(step) > 0)
            {
            }
        }

        /// <summary>
        /// LASTEDITDATE_INSERT&lt;number&gt; stamps every insert and update with the change counter and,
        /// unless a sync procedure writes the row, with this database's client hash and the time;
        /// DELETE_&lt;table&gt; keeps the deleted row in the tombstone table.
        /// </summary>
        public void AddNewTrigger(string table, int number)
        {
            string t = Quote(table);
            // The trigger name depends only on number, so each table needs its own number. While a
            // sync procedure has set the SYNC_SOURCE context, the incoming source and time are
            // kept. Inserts move the counter by 2: from 10:00:00 the new values are C = 10:00:02,
            // creation 10:00:01 and edit 10:00:02, so creation is always below edit. An update
            // moves it by 1, touching only the edit value.
            Exec("CREATE OR ALTER TRIGGER LASTEDITDATE_INSERT" + number + " FOR " + t + " ACTIVE BEFORE INSERT OR UPDATE POSITION 0 AS\n" +
                 "DECLARE VARIABLE C TIMESTAMP;\n" +
                 "BEGIN\n" +
                 "  IF (RDB$GET_CONTEXT('USER_TRANSACTION', 'SYNC_SOURCE') IS NULL) THEN\n" +
                 "  BEGIN\n" +
                 "    NEW.SYNC_SOURCE = COALESCE((SELECT FIRST 1 GUIDHASH FROM METAGUID), 0);\n" +
                 "    NEW.SFLASTMODIFIED = CURRENT_TIMESTAMP;\n" +
                 "  END\n" +
                 "  UPDATE MAXCOUNT SET ROWCOUNT = DATEADD(SECOND, IIF(INSERTING, 2, 1), ROWCOUNT) RETURNING ROWCOUNT INTO :C;\n" +
                 "  IF (INSERTING) THEN NEW.SFCREATIONDATE = DATEADD(SECOND, -1, C);\n" +
                 "  NEW.SFLASTEDITDATE = C;\n" +
                 "END");

            StringBuilder cols = new StringBuilder(), vals = new StringBuilder();
            List<Column> own = GetColumns(table);
            // Copies the tombstone columns that also exist in the table. The match is
            // case-insensitive because the tombstone names were uppercased, while OLD uses the
            // source column's original spelling.
            foreach (Column c in GetColumns(TombStone(table)))
            {
                Column src = own.Find(o => o.Name.ToUpperInvariant() == c.Name);
                if (src != null && !IsSyncColumn(c.Name))
                {
                    cols.Append(Quote(c.Name)).Append(", ");
                    vals.Append("OLD.").Append(Quote(src.Name)).Append(", ");
                }
            }
            // Removing any earlier tombstone with the same OID keeps one tombstone per key. The
            // row must have an OID column. SYNC_SOURCE comes from the context when a sync
            // procedure deletes, otherwise from this database's hash.
            Exec("CREATE OR ALTER TRIGGER DELETE_" + ShortName(table) + " FOR " + t + " ACTIVE AFTER DELETE POSITION 0 AS\n" +
                 "DECLARE VARIABLE C TIMESTAMP;\n" +
                 "BEGIN\n" +
                 "  UPDATE MAXCOUNT SET ROWCOUNT = DATEADD(SECOND, 1, ROWCOUNT) RETURNING ROWCOUNT INTO :C;\n" +
                 "  DELETE FROM " + TombStone(table) + " WHERE OID = OLD.\"OID\";\n" +
                 "  INSERT INTO " + TombStone(table) + " (" + cols + "SFLASTMODIFIED, SYNC_SOURCE, SFLASTEDITDATE) VALUES (" + vals +
                 "CURRENT_TIMESTAMP, COALESCE(CAST(RDB$GET_CONTEXT('USER_TRANSACTION', 'SYNC_SOURCE') AS INTEGER), " +
                 "(SELECT FIRST 1 GUIDHASH FROM METAGUID), 0), :C);\n" +
                 "END");
        }

        /// <summary>Client: the table's row in ANCHOR, keyed by the name in double quotes.</summary>
        public void FillAnchorTables(string table)
        {
            // Inserts only when the name is absent, so repeated calls add one row. The name is
            // stored wrapped in double quotes.
            FbCommand cmd = new FbCommand("INSERT INTO ANCHOR (TABLENAME) SELECT CAST(@name AS VARCHAR(100)) FROM RDB$DATABASE " +
                                          "WHERE NOT EXISTS (SELECT 1 FROM ANCHOR WHERE TABLENAME = @name)", conn);
            cmd.Parameters.AddWithValue("@name", "\"" + table + "\"");
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// SP_INSERT/UPDATE/DELETE/CONUPD/CONDEL/INCINS/INCUPD/INCDEL_&lt;table&gt;. The server's
        /// procedures refuse a write to a row another client changed after the caller's last
        /// received anchor (unless forced) and leave out the caller's own changes; the client's
        /// procedures take the server's rows as they come and select only changes made here.
        /// </summary>
        public void AddProcedures(string table, bool hierarchical, ArrayList skipCols)
        {
            // Keeps SFLASTMODIFIED and SYNC_SOURCE in the list. skipCols entries must match
            // catalog names exactly.
            List<Column> cols = GetColumns(table).FindAll(c => Array.IndexOf(LocalCols, c.Name) < 0 && (skipCols == null || !skipCols.Contains(c.Name)));
            // Ordinal order puts uppercase before lowercase, so "Name" sorts before "OID", and
            // "Zeta" before "alpha".
            cols.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
            string t = Quote(table), s = ShortName(table), ts = TombStone(table);

            StringBuilder inParams = new StringBuilder(), outParams = new StringBuilder(), names = new StringBuilder(),
                          values = new StringBuilder(), sets = new StringBuilder(), into = new StringBuilder();
            foreach (Column c in cols)
            {
                // Each parameter is "O" plus the column name, so OID becomes "OOID", the key the
                // procedures match on. Its type follows the column through TYPE OF COLUMN.
                string p = Quote("O" + c.Name), typeOf = " TYPE OF COLUMN " + t + "." + Quote(c.Name);
                inParams.Append(p).Append(typeOf).Append(", ");
                outParams.Append(outParams.Length > 0 ? ", " : "").Append(p).Append(typeOf);
                names.Append(names.Length > 0 ? ", " : "").Append(Quote(c.Name));
                values.Append(values.Length > 0 ? ", " : "").Append(':').Append(p);
                // OID is the match key, so it is never assigned.
                if (c.Name != "OID")
                {
                    sets.Append(sets.Length > 0 ? ", " : "").Append(Quote(c.Name)).Append(" = :").Append(p);
                }
                into.Append(into.Length > 0 ? ", " : "").Append(':').Append(p);
            }
            string keyType = " TYPE OF COLUMN " + t + ".\"OID\"";
            // Setting the context before writing makes the triggers keep the incoming source and
            // time, and record the caller in tombstones. The client uses 0. clearSource resets it
            // so that later local writes in the same transaction are stamped as local.
            string setSource = "  D = RDB$SET_CONTEXT('USER_TRANSACTION', 'SYNC_SOURCE', " + (client ? "0" : ":SYNC_CLIENT_ID_HASH") + ");\n";
            string clearSource = "  D = RDB$SET_CONTEXT('USER_TRANSACTION', 'SYNC_SOURCE', NULL);\n";
            // A server write passes only if it is forced, there is no anchor, the row is unchanged
            // since the caller's last anchor, or the caller made the last change. Example: anchor
            // 10:00:05 and row edited at 10:00:07 by another client give 0 rows, which is reported
            // in SYNC_ROW_COUNT.
            string guard = client ? "" :
                " AND (:SYNC_FORCE_WRITE OR :SYNC_LAST_RECEIVED_ANCHOR IS NULL OR SFLASTEDITDATE <= :SYNC_LAST_RECEIVED_ANCHOR OR SYNC_SOURCE = :SYNC_CLIENT_ID_HASH)";
            string insert = "INSERT INTO " + t + " (" + names + ") VALUES (" + values + ");\n";
            string upsert = "UPDATE OR INSERT INTO " + t + " (" + names + ") VALUES (" + values + ") MATCHING (\"OID\");\n";
            // A half-open window: after the last anchor, up to and including the new one.
            string window = "SFLASTEDITDATE > :SYNC_LAST_RECEIVED_ANCHOR AND SFLASTEDITDATE <= :SYNC_NEW_RECEIVED_ANCHOR";
            // The client selects rows stamped with the hash it is passed. The server uses IS
            // DISTINCT FROM, so rows with a NULL source are still sent.
            string mine = client ? " AND SYNC_SOURCE = :SYNC_CLIENT_ID_HASH" : " AND SYNC_SOURCE IS DISTINCT FROM :SYNC_CLIENT_ID_HASH";
            // A parent's ORDERCOL is one less than its children's, so hierarchical tables return
            // parents first.
            string order = hierarchical ? " ORDER BY ORDERCOL" : "";
            string anchors = "SYNC_LAST_RECEIVED_ANCHOR TIMESTAMP, SYNC_NEW_RECEIVED_ANCHOR TIMESTAMP, SYNC_CLIENT_ID_HASH INTEGER";
            // Shared header; D only receives the result of RDB$SET_CONTEXT.
            const string rowCount = "RETURNS (SYNC_ROW_COUNT INTEGER)\nAS\nDECLARE VARIABLE D INTEGER;\nBEGIN\n";

            // The server inserts only when the OID is absent and otherwise returns 0. The client
            // upserts and always reports 1.
            Exec("CREATE OR ALTER PROCEDURE SP_INSERT_" + s + " (" + inParams + "SYNC_CLIENT_ID_HASH INTEGER)\n" + rowCount + setSource +
                 (client ? "  " + upsert + "  SYNC_ROW_COUNT = 1;\n"
                         : "  SYNC_ROW_COUNT = 0;\n  IF (NOT EXISTS (SELECT 1 FROM " + t + " WHERE \"OID\" = :\"OOID\")) THEN\n  BEGIN\n    " + insert +
                           "    SYNC_ROW_COUNT = ROW_COUNT;\n  END\n") + clearSource + "END");

            // On the server, if the guarded update changes nothing, the write is forced and the
            // row is gone, the row is inserted instead.
            Exec("CREATE OR ALTER PROCEDURE SP_UPDATE_" + s + " (" + inParams +
                 "SYNC_FORCE_WRITE BOOLEAN, SYNC_LAST_RECEIVED_ANCHOR TIMESTAMP, SYNC_CLIENT_ID_HASH INTEGER)\n" + rowCount + setSource +
                 (client ? "  " + upsert + "  SYNC_ROW_COUNT = 1;\n"
                         : "  UPDATE " + t + " SET " + sets + " WHERE \"OID\" = :\"OOID\"" + guard + ";\n  SYNC_ROW_COUNT = ROW_COUNT;\n" +
                           "  IF (SYNC_ROW_COUNT = 0 AND SYNC_FORCE_WRITE AND NOT EXISTS (SELECT 1 FROM " + t + " WHERE \"OID\" = :\"OOID\")) THEN\n" +
                           "  BEGIN\n    " + insert + "    SYNC_ROW_COUNT = ROW_COUNT;\n  END\n") + clearSource + "END");

            // The client reports 1 even when no row was deleted.
            Exec("CREATE OR ALTER PROCEDURE SP_DELETE_" + s + " (\"OOID\"" + keyType +
                 ", SYNC_FORCE_WRITE BOOLEAN, SYNC_LAST_RECEIVED_ANCHOR TIMESTAMP, SYNC_CLIENT_ID_HASH INTEGER)\n" + rowCount + setSource +
                 "  DELETE FROM " + t + " WHERE \"OID\" = :\"OOID\"" + guard + ";\n" +
                 "  SYNC_ROW_COUNT = " + (client ? "1" : "ROW_COUNT") + ";\n" + clearSource + "END");

            // Returns the current row so a conflict can be resolved against it.
            Exec("CREATE OR ALTER PROCEDURE SP_CONUPD_" + s + " (KEY_OID" + keyType + ")\nRETURNS (" + outParams + ")\nAS\nBEGIN\n" +
                 "  FOR SELECT " + names + " FROM " + t + " WHERE \"OID\" = :KEY_OID INTO " + into + " DO SUSPEND;\nEND");

            // Reads the tombstone, not the table, for the deleted key.
            Exec("CREATE OR ALTER PROCEDURE SP_CONDEL_" + s + " (KEY_OID" + keyType + ", KEY_MODIFIED TIMESTAMP)\n" +
                 "RETURNS (\"OOID\"" + keyType + ", \"OSFLASTMODIFIED\" TIMESTAMP)\nAS\nBEGIN\n" +
                 "  FOR SELECT OID, SFLASTMODIFIED FROM " + ts + " WHERE OID = :KEY_OID INTO :\"OOID\", :\"OSFLASTMODIFIED\" DO SUSPEND;\nEND");

            // A null last anchor means a first sync: every row created up to the new anchor is
            // returned.
            Exec("CREATE OR ALTER PROCEDURE SP_INCINS_" + s + " (" + anchors + ")\nRETURNS (" + outParams + ")\nAS\nBEGIN\n" +
                 "  FOR SELECT " + names + " FROM " + t + " WHERE (:SYNC_LAST_RECEIVED_ANCHOR IS NULL OR SFCREATIONDATE > :SYNC_LAST_RECEIVED_ANCHOR)" +
                 " AND SFCREATIONDATE <= :SYNC_NEW_RECEIVED_ANCHOR" + mine + order + " INTO " + into + " DO SUSPEND;\nEND");

            // Returns rows created before the window and edited inside it. With last 10:00:05 and
            // new 10:00:09, a row created at 10:00:03 and edited at 10:00:07 appears here, while
            // one created at 10:00:06 appears only in SP_INCINS. A null last anchor returns
            // nothing.
            Exec("CREATE OR ALTER PROCEDURE SP_INCUPD_" + s + " (" + anchors + ")\nRETURNS (" + outParams + ")\nAS\nBEGIN\n" +
                 "  FOR SELECT " + names + " FROM " + t + " WHERE SFCREATIONDATE <= :SYNC_LAST_RECEIVED_ANCHOR AND " + window + mine + order +
                 " INTO " + into + " DO SUSPEND;\nEND");

            Exec("CREATE OR ALTER PROCEDURE SP_INCDEL_" + s + " (" + anchors + ")\nRETURNS (\"OOID\"" + keyType + ", \"OSFLASTMODIFIED\" TIMESTAMP)\nAS\nBEGIN\n" +
                 "  FOR SELECT OID, SFLASTMODIFIED FROM " + ts + " WHERE " + window + mine + " INTO :\"OOID\", :\"OSFLASTMODIFIED\" DO SUSPEND;\nEND");
        }

        /// <summary>
        /// SP_GETNEWBATCHANCHOR. Server: from the caller's last anchor and the batch size, the end
        /// of the next batch, the counter's current value and the number of batches still to go.
        /// Client: the counter's current value.
        /// </summary>
        public void AddProcedureGetAnchor()
        {
            // The client has no batching and returns only the counter.
            if (client)
            {
                Exec("CREATE OR ALTER PROCEDURE SP_GETNEWBATCHANCHOR\nRETURNS (SYNC_NEW_RECEIVED_ANCHOR TIMESTAMP)\nAS\nBEGIN\n" +
                     "  SELECT ROWCOUNT FROM MAXCOUNT INTO :SYNC_NEW_RECEIVED_ANCHOR;\nEND");
                return;
            }
            // Example: last 10:00:00, counter 10:00:25 and batch size 10 give new anchor 10:00:10
            // and a count of (25 + 9) / 10 = 3. A batch size that is null or not positive, or a
            // gap within the size, yields one batch ending at the counter. The result is recorded
            // per client in CLIENTBATCHTABLE.
            Exec("CREATE OR ALTER PROCEDURE SP_GETNEWBATCHANCHOR (SYNC_LAST_RECEIVED_ANCHOR TIMESTAMP, SYNC_BATCH_SIZE INTEGER, SYNC_CLIENT_ID_HASH INTEGER)\n" +
                 "RETURNS (SYNC_MAX_RECEIVED_ANCHOR TIMESTAMP, SYNC_NEW_RECEIVED_ANCHOR TIMESTAMP, SYNC_BATCH_COUNT INTEGER)\nAS\n" +
                 "DECLARE VARIABLE L TIMESTAMP;\nDECLARE VARIABLE DIFF BIGINT;\nBEGIN\n" +
                 "  SELECT ROWCOUNT FROM MAXCOUNT INTO :SYNC_MAX_RECEIVED_ANCHOR;\n" +
                 "  L = COALESCE(SYNC_LAST_RECEIVED_ANCHOR, TIMESTAMP '" + CounterStart + "');\n" +
                 "  DIFF = DATEDIFF(SECOND FROM L TO SYNC_MAX_RECEIVED_ANCHOR);\n" +
                 "  IF (COALESCE(SYNC_BATCH_SIZE, 0) <= 0 OR DIFF <= SYNC_BATCH_SIZE) THEN\n" +
                 "  BEGIN\n    SYNC_NEW_RECEIVED_ANCHOR = SYNC_MAX_RECEIVED_ANCHOR;\n    SYNC_BATCH_COUNT = 1;\n  END\n" +
                 "  ELSE\n  BEGIN\n    SYNC_NEW_RECEIVED_ANCHOR = DATEADD(SECOND, SYNC_BATCH_SIZE, L);\n" +
                 "    SYNC_BATCH_COUNT = (DIFF + SYNC_BATCH_SIZE - 1) / SYNC_BATCH_SIZE;\n  END\n" +
                 "  UPDATE OR INSERT INTO CLIENTBATCHTABLE (CLIENTIDHASH, LASTANCHOR, NEWANCHOR) VALUES (:SYNC_CLIENT_ID_HASH, :SYNC_LAST_RECEIVED_ANCHOR, " +
                 ":SYNC_NEW_RECEIVED_ANCHOR) MATCHING (CLIENTIDHASH);\nEND");
        }

        /// <summary>Client: SYNCSTATS, per table the counter value up to which the statistics were shown.</summary>
        public void AddSyncStatsTable(ArrayList tables)
        {
            // Both values start at CounterStart. Names are stored as passed, without the quotes
            // that ANCHOR uses.
            CreateTable("SYNCSTATS", "TABLENAME VARCHAR(100) CHARACTER SET UTF8, STATCOUNT TIMESTAMP, STATMAXCOUNT TIMESTAMP");
            foreach (string table in tables)
            {
                FbCommand cmd = new FbCommand("INSERT INTO SYNCSTATS (TABLENAME, STATCOUNT, STATMAXCOUNT) SELECT CAST(@name AS VARCHAR(100)), " +
                    "TIMESTAMP '" + CounterStart + "', TIMESTAMP '" + CounterStart + "' FROM RDB$DATABASE WHERE NOT EXISTS " +
                    "(SELECT 1 FROM SYNCSTATS WHERE TABLENAME = @name)", conn);
                cmd.Parameters.AddWithValue("@name", table);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The user tables, as Firebird lists them (names padded with blanks), without the sync bookkeeping.</summary>
        public ArrayList GetTablesFromDatabase()
        {
            ArrayList tables = new ArrayList();
            // Keeps non-system tables; views are excluded through the NULL RDB$VIEW_BLR.
            FbCommand cmd = new FbCommand("SELECT RDB$RELATION_NAME FROM RDB$RELATIONS WHERE COALESCE(RDB$SYSTEM_FLAG, 0) = 0 AND RDB$VIEW_BLR IS NULL " +
                                          "ORDER BY RDB$RELATION_NAME", conn);
            using (FbDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    string name = reader.GetString(0);
                    // The checks use the trimmed name, but the padded name is what gets returned.
                    if (!name.Trim().EndsWith("_TOMBSTONE") && Array.IndexOf(OwnTables, name.Trim()) < 0)
                    {
                        tables.Add(name);
                    }
                }
            }
            return tables;
        }

        /// <summary>The name in procedure and trigger names: XPO's 31-character link tables go by "A" and their hash.</summary>
        public static string ShortName(string table)
        {
            // A 31-character name becomes "A" plus its last 8 characters, 9 characters in all.
            // Shorter names are returned unchanged.
            return table.Length == 31 ? "A" + table.Substring(23) : table;
        }

        private static string TombStone(string table)
        {
            return ShortName(table).ToUpperInvariant() + "_TOMBSTONE";
        }

        private static bool IsSyncColumn(string name)
        {
            return name == "SFLASTMODIFIED" || name == "SYNC_SOURCE" || Array.IndexOf(LocalCols, name) >= 0;
        }

        private static string Quote(string name)
        {
            // Quoted identifiers keep their exact case, so names must match the case stored in the
            // catalog.
            return "\"" + name + "\"";
        }

        private void InsertGuid()
        {
            // The triggers stamp GUIDHASH into SYNC_SOURCE for local changes.
            Guid guid = Guid.NewGuid();
            FbCommand cmd = new FbCommand("INSERT INTO METAGUID (GUIDMETA, GUIDHASH) VALUES (@guid, @hash)", conn);
            cmd.Parameters.AddWithValue("@guid", guid.ToString());
            cmd.Parameters.AddWithValue("@hash", guid.GetHashCode());
            cmd.ExecuteNonQuery();
        }

        private bool CreateTable(string name, string columns)
        {
            // An exact match on the stored name, so callers pass names as stored, uppercase for
            // unquoted ones.
            FbCommand cmd = new FbCommand("SELECT COUNT(*) FROM RDB$RELATIONS WHERE RDB$RELATION_NAME = @name", conn);
            cmd.Parameters.AddWithValue("@name", name);
            if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
            {
                return false;
            }
            Exec("CREATE TABLE " + name + " (" + columns + ")");
            return true;
        }

        private int Exec(string sql)
        {
            // Returns the number of affected rows, which the ORDERCOL loop relies on.
            return new FbCommand(sql, conn).ExecuteNonQuery();
        }

        /// <summary>
        /// Name is the trimmed catalog name, Type the raw RDB$FIELD_TYPE code, and SqlType the DDL
        /// text used for tombstone columns.
        /// </summary>
        private class Column
        {
            public string Name;
            public int Type;
            public string SqlType;
        }

        private List<Column> GetColumns(string table)
        {
            List<Column> cols = new List<Column>();
            // TRIM removes the blank padding of catalog names.
            FbCommand cmd = new FbCommand("SELECT TRIM(RF.RDB$FIELD_NAME), F.RDB$FIELD_TYPE, F.RDB$FIELD_SUB_TYPE, F.RDB$CHARACTER_LENGTH, " +
                "F.RDB$FIELD_PRECISION, F.RDB$FIELD_SCALE FROM RDB$RELATION_FIELDS RF JOIN RDB$FIELDS F ON F.RDB$FIELD_NAME = RF.RDB$FIELD_SOURCE " +
                "WHERE RF.RDB$RELATION_NAME = @name ORDER BY RF.RDB$FIELD_POSITION", conn);
            cmd.Parameters.AddWithValue("@name", table);
            using (FbDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    Column c = new Column();
                    c.Name = r.GetString(0);
                    c.Type = Convert.ToInt32(r[1]);
                    int sub = r.IsDBNull(2) ? 0 : Convert.ToInt32(r[2]);
                    int len = r.IsDBNull(3) ? 0 : Convert.ToInt32(r[3]);
                    // Precision defaults to 18 when it is NULL. The catalog stores scale as a
                    // negative number, so -2 becomes 2.
                    int prec = r.IsDBNull(4) ? 18 : Convert.ToInt32(r[4]);
                    int scale = r.IsDBNull(5) ? 0 : -Convert.ToInt32(r[5]);
                    switch (c.Type)
                    {
                        // Integer storage with a scale becomes NUMERIC: precision 4 or 9 for
                        // these, and the catalog precision (at least the scale) for code 16.
                        case 7: c.SqlType = scale > 0 ? "NUMERIC(4, " + scale + ")" : "SMALLINT"; break;
                        case 8: c.SqlType = scale > 0 ? "NUMERIC(9, " + scale + ")" : "INTEGER"; break;
                        case 16: c.SqlType = scale > 0 ? "NUMERIC(" + Math.Max(prec, scale) + ", " + scale + ")" : "BIGINT"; break;
                        case 10: c.SqlType = "FLOAT"; break;
                        case 27: c.SqlType = "DOUBLE PRECISION"; break;
                        case 12: c.SqlType = "DATE"; break;
                        case 13: c.SqlType = "TIME"; break;
                        case 14: c.SqlType = "CHAR(" + len + ") CHARACTER SET UTF8"; break;
                        case 37: c.SqlType = "VARCHAR(" + len + ") CHARACTER SET UTF8"; break;
                        case 23: c.SqlType = "BOOLEAN"; break;
                        case 261: c.SqlType = "BLOB SUB_TYPE " + sub; break;
                        // Any code not listed above is written as TIMESTAMP.
                        default: c.SqlType = "TIMESTAMP"; break;
                    }
                    cols.Add(c);
                }
            }
            return cols;
        }
    }
}
