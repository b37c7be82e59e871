/*
 * Configures a Sync Framework server-side adapter that maps the UserTaskReminder table onto
 * Firebird stored procedures. The constructor builds eight FbCommand objects. Each one is bound by
 * name to a procedure, with CommandType.StoredProcedure. It then sets TableName, which ties the
 * adapter to the table of that name in the sync schema. At run time the server sync provider fills
 * the @sync_ session parameters and the row-value parameters, and runs the commands: the
 * incremental selects send changes down, insert, update and delete apply uploaded changes, and the
 * conflict selects look up rows whose apply failed. The class keeps no state beyond the inherited
 * command and table-name properties.
 */
#pragma warning disable 1591

namespace SFService {
    
    
    /// <summary>
    /// Represents the SyncAdapter for the UserTaskReminder table.
    /// </summary>
    public class UserTaskReminderSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter {
        
        /// <summary>
        /// Initializes adapter commands and properties.
        /// </summary>
        public UserTaskReminderSyncAdapter() {
            // Commands are built first and TableName second. Neither method reads anything the
            // other sets, so only their completion matters: both have run by the time the
            // constructor returns.
            this.InitializeCommands();
            this.InitializeAdapterProperties();
        }
        
        /// <summary>
        /// Initializes the different commands used for server synchronization.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeCommands() {
            // The insert receives the row's column values plus @sync_client_id_hash, which the
            // provider fills with a hash of the uploading client's identity. Unlike update and
            // delete, it has no force-write or anchor parameter.
            this.InsertCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.InsertCommand.CommandText = "SP_INSERT_UserTaskReminder";
            this.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            // The declared FbDbType of each parameter must agree with the procedure's input: the
            // ID and Task values go as Char, the last-modified stamp as TimeStamp and the
            // sync-source value as Integer. A column type change in the table means a matching
            // change in each command that carries that column.
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OTask", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.InsertCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // @sync_row_count is an output parameter. After the call the provider reads it to
            // learn how many rows the procedure changed. A count of 0 is treated as a failed
            // apply, which sends the provider to the conflict-select commands for that row.
            FirebirdSql.Data.FirebirdClient.FbParameter pSyncRowCountOriginalSelect = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pSyncRowCountOriginalSelect.Direction = System.Data.ParameterDirection.Output;
            this.InsertCommand.Parameters.Add(pSyncRowCountOriginalSelect);
            // Delete identifies the row by @OOID alone. @sync_last_received_anchor passes the
            // point from which the client last synced. The provider sets @sync_force_write when
            // the delete must be applied regardless of a conflict, such as after a resolution in
            // the client's favour.
            this.DeleteCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.DeleteCommand.CommandText = "SP_DELETE_UserTaskReminder";
            this.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.DeleteCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Each write command gets its own output parameter object, because an FbParameter can
            // belong to only one parameter collection at a time.
            FirebirdSql.Data.FirebirdClient.FbParameter pSyncRowCountOriginalSelect1 = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pSyncRowCountOriginalSelect1.Direction = System.Data.ParameterDirection.Output;
            this.DeleteCommand.Parameters.Add(pSyncRowCountOriginalSelect1);
            // Update carries the same column values as the insert. It adds the force-write flag
            // and last-received anchor used by delete, placed before the client hash, and returns
            // its affected-row count in @sync_row_count in the same way.
            this.UpdateCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.UpdateCommand.CommandText = "SP_UPDATE_UserTaskReminder";
            this.UpdateCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSYNC_SOURCE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OTask", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_force_write", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.UpdateCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            FirebirdSql.Data.FirebirdClient.FbParameter pSyncRowCountOriginalSelect2 = new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_row_count", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
            pSyncRowCountOriginalSelect2.Direction = System.Data.ParameterDirection.Output;
            this.UpdateCommand.Parameters.Add(pSyncRowCountOriginalSelect2);
            // The provider uses this after a write reports zero rows, to fetch the current server
            // row by @OOID so the conflict can be raised with both versions.
            this.SelectConflictUpdatedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictUpdatedRowsCommand.CommandText = "SP_CONUPD_UserTaskReminder";
            this.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictUpdatedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            // The deleted-row conflict lookup also passes @OSFLASTMODIFIED along with the key,
            // unlike the updated-row lookup, which passes only @OOID.
            this.SelectConflictDeletedRowsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectConflictDeletedRowsCommand.CommandText = "SP_CONDEL_UserTaskReminder";
            this.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OOID", FirebirdSql.Data.FirebirdClient.FbDbType.Char));
            this.SelectConflictDeletedRowsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@OSFLASTMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            // All three incremental selects share one parameter set. The provider passes the
            // anchor saved at the client's previous sync and the new anchor taken for this sync,
            // both as TimeStamp, so each procedure returns changes in that window. For example,
            // last 09:00 and new 10:00 covers rows stamped within that hour.
            this.SelectIncrementalInsertsCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalInsertsCommand.CommandText = "SP_INCINS_UserTaskReminder";
            this.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalInsertsCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // The same anchor window is applied to updated rows; keeping the three parameter lists
            // identical lets the provider bind them alike.
            this.SelectIncrementalUpdatesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalUpdatesCommand.CommandText = "SP_INCUPD_UserTaskReminder";
            this.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_last_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_new_received_anchor", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp));
            this.SelectIncrementalUpdatesCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@sync_client_id_hash", FirebirdSql.Data.FirebirdClient.FbDbType.Integer));
            // Deleted rows are selected over the same window, so a row removed after the new
            // anchor is picked up by the next sync instead.
            this.SelectIncrementalDeletesCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
            this.SelectIncrementalDeletesCommand.CommandText = "SP_INCDEL_UserTaskReminder";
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
            // The provider pairs this adapter with a sync table by this exact string, so it has to
            // match the table name used on the client side.
            this.TableName = "UserTaskReminder";
        }
    }
}

#pragma warning restore 1591
