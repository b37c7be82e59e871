#pragma warning disable 1591

namespace SFService {
    
    
    /// <summary>
    /// Represents the SyncAdapter for the UserUsers_GroupGroups table.
    /// </summary>
    public class UserUsers_GroupGroupsSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        /// <summary>
        /// Initializes adapter commands and properties.
        /// </summary>
        public UserUsers_GroupGroupsSyncAdapter() {
            // Both initializers run during construction, so an instance is fully configured before
            // any provider receives it. Their order does not matter, since neither reads the
            // other's output.
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        /// <summary>
        /// Initializes the different commands used for server synchronization.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            // The insert passes the row's key @OOID, the two Char link columns @OGroups and
            // @OUsers, and the Integer @OOptimisticLockField. It also passes the last-modified
            // stamp, the sync-source value and the uploading client's id hash.
            this.InsertCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.InsertCommand.CommandText = "SP_INSERT_UserUsers_GroupGroups";
            this.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OGroups", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // @OOptimisticLockField travels with the row like any other column. This adapter does
            // not read or compare it; any check on it happens inside the procedure.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OUsers", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // The provider reads this output count after the insert. A value of 0 means the row
            // was not written, and the provider turns to the conflict selects to find out why.
            FirebirdSql.Data.FirebirdClient.FbParameter pSyncRowCountOriginalSelect = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pSyncRowCountOriginalSelect.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(pSyncRowCountOriginalSelect);
            // Delete passes only the key, not the link columns. @sync_force_write tells the
            // procedure whether to delete even when the server row changed after
            // @sync_last_received_anchor. The provider sets it, for example, when a conflict is
            // settled in the client's favour.
            this.DeleteCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.DeleteCommand.CommandText = "SP_DELETE_UserUsers_GroupGroups";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // A separate FbParameter instance is needed for each command, because one parameter
            // object cannot sit in two collections.
            FirebirdSql.Data.FirebirdClient.FbParameter pSyncRowCountOriginalSelect1 = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pSyncRowCountOriginalSelect1.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(pSyncRowCountOriginalSelect1);
            // Update sends every column the insert does, in the same order. It adds the
            // force-write flag and last-received anchor before the client hash, so its list is a
            // superset of the insert's.
            this.UpdateCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.UpdateCommand.CommandText = "SP_UPDATE_UserUsers_GroupGroups";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OGroups", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOptimisticLockField", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OUsers", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // As with insert and delete, a returned count of 0 marks the update as a conflict
            // rather than a success.
            FirebirdSql.Data.FirebirdClient.FbParameter pSyncRowCountOriginalSelect2 = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pSyncRowCountOriginalSelect2.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(pSyncRowCountOriginalSelect2);
            // The provider runs this when a write affects no rows. It fetches the server's current
            // version of the row by @OOID so both versions can be handed to conflict handling.
            this.SelectConflictUpdatedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_UserUsers_GroupGroups";
            this.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // This lookup takes @OSFLASTMODIFIED as well as @OOID, so the procedure gets the
            // client's last-modified stamp alongside the key.
            this.SelectConflictDeletedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_UserUsers_GroupGroups";
            this.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // The provider fills the two TimeStamp anchors with the previous and current sync
            // points, and the procedure returns inserts that fall between them. For example, last
            // 08:00 and new 08:30 covers the half hour in between.
            this.SelectIncrementalInsertsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_UserUsers_GroupGroups";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Updates are selected over the same anchor window. The client id hash is supplied
            // here too, matching the insert and delete selects.
            this.SelectIncrementalUpdatesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_UserUsers_GroupGroups";
            this.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Deleted link rows are reported over the same window. Because deletes arrive as a
            // separate result, the client can remove a user-group link it never received as an
            // update.
            this.SelectIncrementalDeletesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_UserUsers_GroupGroups";
            this.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalDeletesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
        }
        
        /// <summary>
        /// Initializes additional properties of the adapter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeAdapterProperties() {
            // This string is the key that matches the adapter to its table in the sync
            // configuration. It must stay identical to the table name used on the client side.
            this.TableName = "UserUsers_GroupGroups";
        }
    }
}

#pragma warning restore 1591
