/*
 * Lets the Sync Framework server provider read and write the FolderItem table of a Firebird
 * database entirely through stored procedures. The constructor builds eight commands on the
 * inherited SyncAdapter properties. Three apply client inserts, updates and deletes, and two look
 * up the server's copy of a row when an apply reports a conflict. The other three list server
 * changes between two anchors for download. It then sets the table name that pairs the adapter
 * with a sync table. Nothing here opens a connection or holds state beyond those inherited
 * properties.
 */
namespace SFService
{
    public class FolderItemSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
    {
        public FolderItemSyncAdapter()
        {
            // Commands are built before the table name is set, but neither step reads what the
            // other writes, so either order gives the same adapter.
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        /// <summary>
        /// The attribute makes the debugger step over this method rather than into it, so
        /// breakpoints are needed to stop inside it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands()
        {
            // Each command is an FbCommand stored through the IDbCommand-typed base property. With
            // CommandType.StoredProcedure the Firebird client turns CommandText into an EXECUTE
            // PROCEDURE call and passes input parameters in the order they are added, so the order
            // of the Add calls below must follow the procedure's declared inputs.
            this.InsertCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.InsertCommand.CommandText = "SP_INSERT_FolderItem";
            this.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // Column parameters carry the column name with an @ prefix and are filled by the
            // provider, by name, from the client row being applied. A parameter renamed here
            // without the matching column stops receiving its value.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODescription", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OIsPrivate", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLabel", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSubject", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            // Session parameters prefixed @sync_ are supplied by the provider rather than taken
            // from the row; @sync_client_id_hash carries a hash of the identity of the client
            // sending the change.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // @sync_row_count is the only output the provider reads back. A value of 0 tells it
            // the change was not applied, and it then runs the conflict-selection commands for
            // that row; a value of 1 counts as success.
            FirebirdSql.Data.FirebirdClient.FbParameter p0 = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            p0.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(p0);
            // Delete carries only the key and session values. @sync_last_received_anchor is the
            // client's last download point, so the procedure can compare the server row's change
            // time against it. @sync_force_write is set on a retry after conflict resolution has
            // chosen the client's change.
            this.DeleteCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.DeleteCommand.CommandText = "SP_DELETE_FolderItem";
            this.DeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            FirebirdSql.Data.FirebirdClient.FbParameter p1 = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            p1.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(p1);
            // Update takes the same seven column parameters as insert, then the same force-write,
            // anchor and client-hash values as delete, and returns its count through
            // @sync_row_count.
            this.UpdateCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.UpdateCommand.CommandText = "SP_UPDATE_FolderItem";
            this.UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ODescription", FirebirdSql.Data.FirebirdClient.FbDbType.Binary));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OIsPrivate", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OLabel", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSubject", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            FirebirdSql.Data.FirebirdClient.FbParameter p2 = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            p2.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(p2);
            // Run by the provider after an apply reports 0 rows, with the key of the failing row,
            // to fetch the server's current version and describe the conflict.
            this.SelectConflictUpdatedRowsCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_FolderItem";
            this.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // The deleted-row lookup takes @OSFLASTMODIFIED from the client row as well as the
            // key, whereas the updated-row lookup above takes the key alone.
            this.SelectConflictDeletedRowsCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_FolderItem";
            this.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // The three incremental selects share one signature. The provider passes the anchor
            // saved from the client's previous download and a new anchor read at the start of this
            // session, so a procedure can return changes between them. For example, with anchors
            // of 10:00 and 10:05, a row changed at 10:03 falls inside the window and one changed
            // at 10:06 waits for the next session. Because the hash is passed too, changes sent by
            // the same client can be told apart.
            this.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_FolderItem";
            this.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Updates use the same two-anchor window as inserts, so a row inserted and then
            // changed within one window is reported by whichever procedure selects it.
            this.SelectIncrementalUpdatesCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_FolderItem";
            this.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Deletes also use that window. The procedure has to find rows that no longer exist in
            // FolderItem, so it needs some record of deletions, which is kept outside this
            // adapter.
            this.SelectIncrementalDeletesCommand = ((System.Data.IDbCommand)(new FirebirdSql.Data.FirebirdClient.FbCommand()));
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_FolderItem";
            this.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties()
        {
            // The provider pairs this adapter with the sync table of the same name in the session,
            // so this string must match the table name the client uses.
            this.TableName = "FolderItem";
        }
    }
}
